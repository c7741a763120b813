/*
 * Identifies a feature by its code and keyword, with value equality so that two separately built
 * ids with the same pair compare equal and hash alike.
 */
namespace Brinetra.GALBERA.SMCS
{
   public class FeatureId
   {
      //---------------------------------------------------------------------------*/
        #region private member variables
      private string _keyword;
      private string _code;
      #endregion
      
      //---------------------------------------------------------------------------*/
        #region  public member properties
      public string Keyword
      {
         get { return _keyword; }
      }

      public string Code
      {
         get { return _code; }
      }
      #endregion

      //---------------------------------------------------------------------------*/
                 #region constructor

      /// <summary>
      /// Constructs an FeatureId class using the a keyword code pair
      /// </summary>
      public FeatureId(string code, string keyword) 
      {
         _code = code;
         _keyword = keyword;
      }
            #endregion
        //---------------------------------------------------------------------------*/
        #region  equality methods

      public override bool Equals(object obj)
      {
         bool equal = false;

         if (obj!= null && obj is FeatureId )
         {
            FeatureId compare = (FeatureId)obj;
            // Both parts must match. A null keyword or code in this instance throws here instead
            // of comparing.
            equal = (_keyword.Equals(compare._keyword)) && 
                    (_code.Equals(compare._code));
         }
        
         return equal;
      }

      public override int GetHashCode()
      {
         // The hashes are combined with XOR, which agrees with Equals because equal ids hash
         // equally; a swapped code/keyword pair collides but still compares unequal.
         return (_code.GetHashCode() ^ _keyword.GetHashCode());
      }
            #endregion
   }
}
