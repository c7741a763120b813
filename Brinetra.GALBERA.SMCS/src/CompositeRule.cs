/*
 * Abstract base for rules built from other rules, such as ANDRule.
 */
namespace Brinetra.GALBERA.SMCS {
  public abstract class CompositeRule: Rule {
    protected CompositeRule() {
    }
  }
}
