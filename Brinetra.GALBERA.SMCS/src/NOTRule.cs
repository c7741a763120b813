namespace Brinetra.GALBERA.SMCS {
  /// <summary>
  /// Matches only when its operand does not.
  /// </summary>
  public class NOTRule : CompositeRule {
    private Rule _operand;

    public NOTRule(Rule operand) {
      _operand = operand;
    }

    public override string ToString() {
      return base.ToString() + _operand;
    }

    public override bool Execute(FeatureKey key)
    {
      return !_operand.Execute(key);
    }

    public override void Accept(IRuleVisitor visitor) {
      _operand.Accept(visitor);
      visitor.Visit(this);
    }
  }
}
