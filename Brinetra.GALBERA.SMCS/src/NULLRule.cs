/*
 * Rule that rejects every key. The parser stores it as the root when parsing fails, just before
 * throwing.
 */
namespace Brinetra.GALBERA.SMCS {
  public class NULLRule : Rule {
    public override bool Execute(FeatureKey key)
    {
      return false;
    }

    public override void Accept(IRuleVisitor visitor) {
      visitor.Visit(this);
    }
  }
}
