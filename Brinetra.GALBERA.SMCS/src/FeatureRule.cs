/*
 * Leaf rule that holds when the given FeatureKey contains its keyword. It joins the visitor scheme
 * through Accept so that rule walkers can tell it apart from other Rule kinds.
 */
namespace Brinetra.GALBERA.SMCS
{
   /// <summary>
   /// A FeatureRule is satisfied when the feature key contains the rule's keyword.
   /// </summary>
   /// 
   public class FeatureRule : Rule
   {
        //---------------------------------------------------------------------------*/
        #region private member variables
      private string _keyword;
        #endregion

        //---------------------------------------------------------------------------*/
        #region  public member properties
      public string Keyword
      {
         get { return _keyword; }
      }
      #endregion

      public FeatureRule(string keyword)
      {
         _keyword = keyword;
      }

      public override string ToString()
      {
         string ruleString;

         // The keyword is appended to the base text, separated by a space.
         ruleString = base.ToString() + " " + _keyword;
         return ruleString;
      }

        //---------------------------------------------------------------------------*/
        #region Methods
      public override bool Execute(FeatureKey key) 
      {
         // The outcome rests entirely on FeatureKey.KeywordExists; no other state is checked.
         return key.KeywordExists(_keyword);
      }
      #endregion

      public override void Accept(IRuleVisitor visitor)
      {
         // Calling Visit with this exact type selects the visitor's FeatureRule overload at
         // compile time.
         visitor.Visit(this);
      }
   }
}
