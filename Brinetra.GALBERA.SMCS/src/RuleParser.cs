/*
 * Turns rule text into a tree of Rule objects using a GOLD LALR parser whose grammar file is named
 * in the library's config. As the parser reduces each grammar rule, ProcessRule builds the
 * matching Rule node from the child tokens' UserObjects. On acceptance, the root token's object
 * becomes the result of Parse. Parse or token errors replace the root with a NULLRule and throw.
 * Default hands out one shared instance whose fields change with each Parse call.
 */
using System;
using System.Configuration;
using com.calitha.goldparser;

namespace Brinetra.GALBERA.SMCS {
  public class RuleParser {
    private static RuleParser _uniqueInstance;

    private LALRParser _parser;

    /// <summary>
    /// Remembered only so that FailParsing can quote the rule text in its exception.
    /// </summary>
    private string ruleString;

    // We need to know the root node of the rule tree so that we
    // can trace through it returning the result
    private Rule _rootRule;

    /// <summary>
    /// Reads the GrammarFile app setting from the library's config file. If the key is absent, the
    /// indexer returns null and reading Value throws a NullReferenceException.
    /// </summary>
    private string DefaultRuleGrammer() {
      ExeConfigurationFileMap FileMap = new ExeConfigurationFileMap();
      FileMap.ExeConfigFilename = "Brinetra.GALBERA.SMCS.dll.config";
      Configuration Config = ConfigurationManager.OpenMappedExeConfiguration(FileMap, ConfigurationUserLevel.None);
      AppSettingsSection AppSection = (AppSettingsSection) Config.GetSection("appSettings");
      return AppSection.Settings["GrammarFile"].Value;
    }

    /// <summary>
    /// Runs on each reduction, children before parents, so operand tokens already carry their Rule
    /// in UserObject. Only the names below create objects; other reductions leave UserObject unset,
    /// and the Tokeniser skips them. A Bracket passes its inner rule up unchanged.
    /// </summary>
    private void ProcessRule(ReduceEventArgs args) {
      NonterminalToken token = args.Token;

      string name = args.Rule.Lhs.Name;

      if(name == "Bracket") {
        Tokeniser tokeniser = new Tokeniser(args.Token);
        token.UserObject = tokeniser.GetNextUserObject();
      }

      if(name == "FEATURERule") {
        token.UserObject = new FeatureRule(token.Tokens[0].ToString());
      }

      if(name == "BOOLRule") {
        // Convert.ToBoolean accepts "true" or "false" in any case and throws FormatException on
        // other text.
        token.UserObject = new BOOLRule(Convert.ToBoolean(token.Tokens[0].ToString()));
      }

      if(name == "NOTRule") {
        Tokeniser tokeniser = new Tokeniser(args.Token);
        Rule rule = (Rule)tokeniser.GetNextUserObject();
        token.UserObject = new NOTRule(rule);
      }

      if(name == "ANDRule") {
        Tokeniser tokeniser = new Tokeniser(args.Token);
        // Operands are taken in token order, skipping operator tokens whose UserObject is null, so
        // "A AND B" yields A on the left and B on the right.
        Rule leftOperand = (Rule)tokeniser.GetNextUserObject();
        Rule rightOperand = (Rule)tokeniser.GetNextUserObject();
        token.UserObject = new ANDRule(leftOperand, rightOperand);
      }

      if(name == "ORRule") {
        Tokeniser tokeniser = new Tokeniser(args.Token);
        Rule leftOperand = (Rule)tokeniser.GetNextUserObject();
        Rule rightOperand = (Rule)tokeniser.GetNextUserObject();
        token.UserObject = new ORRule(leftOperand, rightOperand);
      }
    }
    private void RegisterEvents(LALRParser parser) {
      parser.OnAccept += AcceptHandler;
      parser.OnReduce += ReduceHandler;
      parser.OnParseError += ParseErrorHandler;
      parser.OnTokenError += TokenErrorHandler;
    }

    // Get the root rule
    private void AcceptHandler(LALRParser parser, AcceptEventArgs args) {
      _rootRule = (Rule) args.Token.UserObject;
    }
    // Construct children
    private void ReduceHandler(LALRParser parser, ReduceEventArgs args) {
      ProcessRule(args);
    }

    /// <summary>
    /// Walks a reduction's child tokens, returning each non-null UserObject in turn and null once
    /// they run out.
    /// </summary>
    private class Tokeniser {

      private NonterminalToken token;
      private Token[] tokens;
      private int currentIndex;

      public Tokeniser(NonterminalToken aToken) {
	token = aToken;
	tokens = aToken.Tokens;
	currentIndex = 0;
      }

      public object GetNextUserObject() {
	for(int i = currentIndex; i < tokens.Length; i++)
	  {
	    object userObject = tokens[i].UserObject;
	    // The index also advances past skipped tokens, so the next call starts just after the
	    // object returned.
	    currentIndex++;
	    if(userObject != null)
	      {
		return userObject;
	      }
	  }
	return null;
      }
    }

    private void ParseErrorHandler(LALRParser parser, ParseErrorEventArgs args) {
      FailParsing();
    }
    private void TokenErrorHandler(LALRParser parser, TokenErrorEventArgs args) {
      FailParsing();
    }

    private void FailParsing() {
      _rootRule = new NULLRule();
      throw new ArgumentException("The rule: \"" + ruleString + "\" has failed");
    }

    protected RuleParser() {
      CGTReader reader = new CGTReader(DefaultRuleGrammer());

      _parser = reader.CreateNewParser();

      _parser.TrimReductions = true; // remove all nodes with only a single child

      RegisterEvents(_parser);
    }

    /// <summary>
    /// Created on first use. Every caller then shares one parser together with its root-rule and
    /// rule-string fields.
    /// </summary>
    public static RuleParser Default() {
      if(_uniqueInstance == null) {
	_uniqueInstance = new RuleParser();
      }
      return _uniqueInstance;
    }

    /// <summary>
    /// Returns the root that AcceptHandler set during this call. On a parse failure, the exception
    /// from FailParsing propagates instead.
    /// </summary>
    public Rule Parse(string rule) {
      ruleString = rule;
      _parser.Parse(rule);
      // get the root rule
      return _rootRule;
    }
  }
}
