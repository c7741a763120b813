namespace Brinetra.GALBERA.SMCS {
  /// <summary>
  /// A node of a parsed feature rule: it tells whether a feature key satisfies it, and takes
  /// visitors.
  /// </summary>
  public abstract class Rule {
    public abstract bool Execute(FeatureKey key);

    public abstract void Accept(IRuleVisitor visitor);

    public override string ToString() {
      return GetType().Name;
    }
  }
}
