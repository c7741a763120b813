/*
 * Combines two child rules so that a feature key passes only when both children accept it. The
 * parser builds it from an ANDRule reduction, and visitors reach both operands before this node.
 */
namespace Brinetra.GALBERA.SMCS {
  public class ANDRule : CompositeRule {
    private Rule _leftOperand;
    private Rule _rightOperand;

    public ANDRule(Rule leftOperand, Rule rightOperand) {
      _leftOperand = leftOperand;
      _rightOperand = rightOperand;
    }

    public override string ToString() {
      return base.ToString() + _leftOperand + _rightOperand;
    }

    public override bool Execute(FeatureKey key)
    {
      // Both operands always run with no short-circuit, so the right rule executes even when the
      // left one is false.
      bool leftCondition = _leftOperand.Execute(key);
      bool rightCondition = _rightOperand.Execute(key);

      bool result = leftCondition && rightCondition;

      return result;
    }

    public override void Accept(IRuleVisitor visitor) {
      _leftOperand.Accept(visitor);
      _rightOperand.Accept(visitor);
      visitor.Visit(this);
    }
  }
}
