/*
 * Pairs a file name with a rule parsed from text at construction, and IsApplicable reports whether
 * a feature key satisfies that rule. A rule that fails to parse throws from the constructor.
 */
namespace Brinetra.GALBERA.SMCS {
  public class CodingFile {
    public Rule CodingRule
    {
      get{return _rule;}
    }

    public string File
    {
      get{return _ecdFile;}
    }

    private Rule _rule;

    private string _ecdFile;

    public CodingFile(string logic, string ecdName) {
      RuleParser parser = RuleParser.Default();
      _rule = parser.Parse(logic);

      _ecdFile = ecdName;
    }

    public bool IsApplicable(FeatureKey featureKey)
    {
      return _rule.Execute(featureKey);
    }
  }
}
