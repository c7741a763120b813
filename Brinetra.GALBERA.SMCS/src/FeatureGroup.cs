using System;
using System.Collections;
using C5;

namespace Brinetra.GALBERA.SMCS
{
   /// <summary>
   /// A FeatureGroup holds subfeatures with logically and functionally related to 
   /// one another.  All features belonging to a feature group are designed to not 
   /// overlap one another.  FeatureGroups may represent a single ECU's configuration
   /// or as a set of general capabilities.
   /// </summary>
   /// 

   public class FeatureGroup
   {
        //---------------------------------------------------------------------------*/
        #region private member variables
      private FeatureGroupId _id;
      /// <summary>
      /// The features are kept in a C5 HashSet, so no order is kept and duplicates under the set's
      /// equality are dropped.
      /// </summary>
      private FeatureTypes _featureType;
      private ICollection<Feature> _features;
      private FeatureGroupSize _size;
      private int _index;
      private Mask _mask;
        #endregion

        //---------------------------------------------------------------------------*/
        #region  public member properties
      public FeatureGroupId Id 
      {
         get { return _id; }
      }

      public Mask Mask
      {
         get { return _mask; }
      }

      public FeatureTypes Type
      {
         get { return _featureType; }
      }

      public int Index
      {
         get { return _index; }
      }

      /// <summary>
      /// Adds a Feature to the group.  A Feature's mask must not exceed the group's
      /// group.  Exceptions will be thrown if the condition is violated.
      /// </summary>
      /// <param name="feature"></param>
      public void Add(Feature feature)
      {
         // Validation runs before insertion, so a rejected feature never enters the group.
         ValidateFeature(feature);
         _features.Add(feature);
      }

      public int FeatureCount
      {
         get { return _features.Count; }
      }

      public int MaxMaskValue
      {
         // 2 raised to the numeric Size value; for example, a Size of 8 gives 256.
         get { return (int)Math.Pow(2, (int)_size); }
      }

      public FeatureGroupSize Size
      {
         get { return _size; }
      }

      public ICollection<string> Keywords
      {
         get
         {
            // A new set is built on each call. Features sharing a keyword collapse into one entry,
            // so the count may be below FeatureCount.
            ICollection<string> keywords = new HashSet<string>();
            _features.Apply(delegate(Feature e) { keywords.Add(e.Keyword); } );
            return keywords;
         }
      }

      public ICollection<string> Codes
      {
         get
         {
            ICollection<string> codes = new HashSet<string>();
            _features.Apply( delegate(Feature e) { codes.Add(e.Code); } );
            return codes;
         }
      }

      public ICollection<Feature> MatchFeatures(Mask mask)
      {
         // Bits outside the group mask are dropped before matching, so other groups' bits never
         // affect the result. For example, group 0x0C with input 0x0F gives 0x0C.
         Mask maskedValue = mask.Intersection(_mask);
         ICollection<Feature> matchedFeatures = new HashSet<Feature>();

         _features.Apply( delegate(Feature e) 
         { 
            // The group's type decides the test: Value groups compare for equality, all other
            // groups test for overlap.
            if (e.IsMatched(_featureType, maskedValue))
            {
               matchedFeatures.Add(e);
            }
         }
         );

         return matchedFeatures;
      }

      /// <summary>
      /// Ensures no feature within the group exceeds the group's mask.
      /// Exception is thrown if condition is true.
      /// </summary>
      public void Validate()
      {
         // Every feature is rechecked, and the first one that fails stops the scan with an
         // ArgumentException.
         _features.Apply( delegate(Feature feature) 
         {
            ValidateFeature(feature);
         });
      }

      public void ValidateFeature(Feature feature)
      {
         // Rule: a feature's mask must be a subset of the group mask. A zero feature mask always
         // passes.
         if(FeatureExceedsGroupMask(feature))
         {
            string errMsg = "Feature " + feature.Keyword + " exceeds group mask";
            throw new ArgumentException(errMsg);
         }
      }

      /// <summary>
      /// Returns the features associated with the keywords.
      /// </summary>
      /// <param name="keywords"></param>
      /// <returns></returns>
      public ICollection<Feature> FeaturesForKeywords(ICollection<string> keywords)
      {
         ICollection<Feature> features = new HashSet<Feature>();

         // Nested scan over keywords and features, so the cost is the product of both counts.
         // Every feature sharing a keyword is returned.
         keywords.Apply( delegate(string keyword) 
         {
            _features.Apply(delegate(Feature feature)
            {
               if(keyword == feature.Keyword)
               {
                  features.Add(feature);
               }
            }
            );
         }
         );
         return features;
      }

      /// <summary>
      /// Returns the feature associated with the code.
      /// </summary>
      /// <param name="codes"></param>
      /// <returns></returns>
      public ICollection<Feature> FeaturesForCodes(ICollection<string> codes)
      {
         ICollection<Feature> features = new HashSet<Feature>();

         // Same nested scan as FeaturesForKeywords, matched on Code instead.
         codes.Apply( delegate(string code) 
         {
            _features.Apply(delegate(Feature feature)
            {
               if(code == feature.Code)
               {
                  features.Add(feature);
               }
            }
            );
         }
         );
         return features;
      }

      /// <summary>
      /// Returns the intersection of the group's codes and the codes passed into the method.
      /// </summary>
      /// <param name="codes"></param>
      /// <returns></returns>
      public ICollection<string> CodeIntersection(ICollection<string> codes)
      {
         ICollection<string> intersection = new HashSet<string>();

         // Copying into a fresh set first keeps RetainAll from altering the caller's collection.
         intersection.AddAll(Codes);
         intersection.RetainAll(codes);

         return intersection;
      }

      /// <summary>
      /// Returns the intersection of the group's keywords and the keywords passed into the method.
      /// </summary>
      /// <param name="keywords"></param>
      /// <returns></returns>
      public ICollection<string> KeywordIntersection(ICollection<string> keywords)
      {
         ICollection<string> intersection = new HashSet<string>();

         intersection.AddAll(Keywords);
         intersection.RetainAll(keywords);

         return intersection;
      }

      /// <summary>
      /// Determines the resulting mask by applying the keywords.
      /// </summary>
      public Mask CodeFromKeywords(Mask mask, ICollection<string> keywords)
      {
         ICollection<string> intersection;
         ICollection<Feature> features;
         
         // Keywords this group does not know are ignored. An empty result leaves the mask
         // unchanged.
         intersection = KeywordIntersection(keywords);
         features = FeaturesForKeywords(intersection);

         features.Apply(delegate(Feature feature)
         {
            // Each feature's bits, clipped to the group mask, are ORed into the running mask, and
            // existing bits are never cleared. For example, mask 0x01, group 0x0C and feature 0x04
            // give 0x05.
            mask = mask.Union(feature.ApplyFeature(_featureType, _mask));
         }
         );

         return mask;
      }

      /// <summary>
      /// Determines the resulting mask by applying the code.
      /// </summary>
      public Mask CodeFromCodes(Mask mask, ICollection<string> codes)
      {
         ICollection<string> intersection;
         ICollection<Feature> features;

         // Codes this group does not know are ignored. An empty result leaves the mask unchanged.
         intersection = CodeIntersection(codes);
         features = FeaturesForCodes(intersection);

         features.Apply(delegate(Feature feature)
         {
            mask = mask.Union(feature.ApplyFeature(_featureType, _mask));
         }
         );

         return mask;
      }

      private bool FeatureExceedsGroupMask(Feature feature)
      {
         Mask featureMask = feature.Mask;
         return !featureMask.IsSubset(_mask);
      }

        #endregion

      //---------------------------------------------------------------------------*/
                 #region constructor


      /// <summary>
      /// A Feature group manages subfeature's deconflictions
      /// </summary>
      /// <param name="id">contains the name and id for the FeatureGroup</param>
      /// <param name="mask">contains the appropriate mask for the group</param>
      public FeatureGroup(string id, FeatureTypes type, Mask mask, int index, FeatureGroupSize size) 
      {
         // The two constructors differ only in how the id is supplied.
         _id = new FeatureGroupId(id);
         _index = index;
         _mask = mask;
         _featureType = type;
         _size = size;
         _features = new HashSet<Feature>();

         // A zero group mask is rejected, so every group covers at least one bit.
         if (_mask.IsZero)
         {
            throw new ArgumentException("A group mask cannot be zero");
         }
      }
      
      /// <summary>
      /// A Feature group manages subfeature's deconflictions
      /// </summary>
      /// <param name="id">contains the name and id for the FeatureGroup</param>
      /// <param name="mask">contains the appropriate mask for the group</param>
      public FeatureGroup(FeatureGroupId id, FeatureTypes type, Mask mask, int index, FeatureGroupSize size)
      {
         _id = id;
         _index = index;
         _mask = mask;
         _featureType = type;
         _size = size;
         _features = new HashSet<Feature>();

         if (_mask.IsZero)
         {
            throw new ArgumentException("A group mask cannot be zero");
         }
      }
       #endregion
   }
}
