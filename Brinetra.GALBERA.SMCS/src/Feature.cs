/*
 * Represents one selectable configuration value: a code/keyword identity plus a mask, text fields
 * and a set flag. IsMatched checks whether an already masked value selects this feature, and
 * ApplyFeature returns the bits this feature contributes to a group mask. Both dispatch on
 * FeatureTypes: Value compares whole masks, and every other type works bit by bit.
 */
using System;

namespace Brinetra.GALBERA.SMCS
{
   /// <summary>
   /// A Feature is a configuration element of an GALBERA.  It has a Code representation,
   /// a ddkeys representation, and an ecd fragment representation
   /// </summary>
   /// 

   public class Feature 
   {
        //---------------------------------------------------------------------------*/
        #region private member variables
      private FeatureId _id;
      private string _description;
      private string _comment;
      private Mask _mask;
      private string _config;
      /// <summary>
      /// The set flag is true unless the seven-argument constructor passes false. It decides
      /// whether a bitwise feature means its bits are on or off.
      /// </summary>
      protected bool _set;
      #endregion

      //---------------------------------------------------------------------------*/
        #region  public member properties

      public FeatureId Id
      {
         get { return _id; }
      }
      public string Code 
      {
         get { return _id.Code; }
      }

      public string Keyword
      {
         get { return _id.Keyword; }
      }

      public string Description
      {
         get { return _description; }
      }

      public string Comment
      {
         get { return _comment; }
      }

      public Mask Mask
      {
         get { return _mask; }
      }

      public string Config
      {
         get { return _config; }
      }

      public bool Set
      {
         get { return _set; }
      }

      #endregion

      //---------------------------------------------------------------------------*/
                #region constructor

      public Feature(string code, string keyword, string description, string comment, Mask mask, string config)
      {
         FeatureId id = new FeatureId(code, keyword);
         _id = id;
         _description = description;
         _comment = comment;
         _mask = mask;
         _config = config;
         _set = true;
      }

      public Feature(FeatureId id, string description, string comment, Mask mask, string config)
      {
         _id = id;
         _description = description;
         _comment = comment;
         _mask = mask;
         _config = config;
         _set = true;
      }

      public Feature(string code, string keyword, string description, string comment, Mask mask, string config, bool set) : this(code, keyword, description, comment, mask, config)
      {
         _set = set;
      }
       #endregion

      //---------------------------------------------------------------------------*/
        #region Methods
      public bool IsMatched(FeatureTypes type, Mask maskedValue)
      {
         // Any type other than Value, including ones added later, takes the bitwise path.
         if (type ==FeatureTypes.Value)
         {
            return MatchedValue(maskedValue);
         }
         else
         {
            return MatchedBitwise(maskedValue);
         }
      }

      public bool MatchedBitwise(Mask maskedValue)
      {
         // A set feature matches when its mask overlaps the value, and an unset one matches when
         // nothing overlaps. For example, with mask 0x04 and value 0x06, a set feature matches and
         // an unset one does not.
         if (Convert.ToBoolean(_mask.Intersects(maskedValue) == _set))
         {
            return true;
         }
         else 
         {
            return false;
         }
      }

      public bool MatchedValue(Mask maskedValue)
      {
         // This is exact equality, so the caller must first clear bits outside the group, as
         // MatchFeatures in FeatureGroup does.
         return _mask.Equals(maskedValue);
      }

      public Mask ApplyFeature(FeatureTypes match, Mask groupMask)
      {
         if (match == FeatureTypes.Value)
         {
            return ApplyValueFeature(groupMask);
         }
         else
         {
            return ApplyBitwiseFeature(groupMask);
         }
      }

      public Mask ApplyValueFeature(Mask groupMask)
      {
         // Value features ignore the set flag and always contribute their own bits within the
         // group.
         return groupMask.Intersection(this._mask);
      }

      public Mask ApplyBitwiseFeature(Mask groupMask)
      {
         if (_set)
         {
            return (groupMask.Intersection(this._mask));
         }
         // An unset bitwise feature contributes an empty mask, so a union with it leaves the
         // result unchanged.
         return Mask.Create(0);
      }
       #endregion
   }
}
