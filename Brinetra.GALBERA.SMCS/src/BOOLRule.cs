namespace Brinetra.GALBERA.SMCS {
  /// <summary>
  /// A constant rule: true matches every key, false none.
  /// </summary>
  public class BOOLRule : Rule {
    private bool _value;

    public BOOLRule(bool value) {
      _value = value;
    }

    public override string ToString() {
      return base.ToString() + " " + _value;
    }

    public override bool Execute(FeatureKey key)
    {
      return _value;
    }

    public override void Accept(IRuleVisitor visitor) {
      visitor.Visit(this);
    }
  }
}
