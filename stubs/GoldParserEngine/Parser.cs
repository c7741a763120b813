// Stand-in for the Calitha GOLD parser engine (com.calitha.goldparser, not served as a package).
// CGTReader reads a grammar given as plain text instead of GOLD's compiled binary table and builds
// the LR parse table itself (SLR(1)); LALRParser tokenises and parses with it, raising the engine's
// events: a reduction per rule (bottom up), accept with the root token, and token/parse errors.
//
// Grammar text, one entry a line, '#' starts a comment line:
//   Name = regex          a terminal; the longest match wins, an earlier line wins a tie;
//                         a terminal named Whitespace is skipped
//   <Lhs> ::= A <B> C     a rule; terminals by name, nonterminals in <>; the first rule's <Lhs>
//                         is the start symbol
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace com.calitha.goldparser
{
    public class Symbol
    {
        public Symbol(string name, bool terminal) { Name = name; IsTerminal = terminal; }

        public string Name { get; private set; }

        public bool IsTerminal { get; private set; }

        public override string ToString() { return IsTerminal ? Name : "<" + Name + ">"; }
    }

    public class Rule
    {
        public Rule(Symbol lhs, Symbol[] rhs) { Lhs = lhs; Rhs = rhs; }

        public Symbol Lhs { get; private set; }

        public Symbol[] Rhs { get; private set; }

        public override string ToString() { return Lhs + " ::= " + string.Join(" ", Rhs.Select(s => s.ToString())); }
    }

    public abstract class Token
    {
        public object UserObject { get; set; }
    }

    public class TerminalToken : Token
    {
        public TerminalToken(Symbol symbol, string text) { Symbol = symbol; Text = text; }

        public Symbol Symbol { get; private set; }

        public string Text { get; private set; }

        public override string ToString() { return Text; }
    }

    public class NonterminalToken : Token
    {
        public NonterminalToken(Rule rule, Token[] tokens) { Rule = rule; Tokens = tokens; }

        public Rule Rule { get; private set; }

        public Token[] Tokens { get; private set; }

        public override string ToString() { return Rule.ToString(); }
    }

    public class ReduceEventArgs : EventArgs
    {
        public ReduceEventArgs(Rule rule, NonterminalToken token) { Rule = rule; Token = token; }

        public Rule Rule { get; private set; }

        public NonterminalToken Token { get; private set; }
    }

    public class AcceptEventArgs : EventArgs
    {
        public AcceptEventArgs(NonterminalToken token) { Token = token; }

        public NonterminalToken Token { get; private set; }
    }

    /// <summary>No terminal matches the input at this point.</summary>
    public class TokenErrorEventArgs : EventArgs
    {
    }

    /// <summary>The next token cannot follow what was read.</summary>
    public class ParseErrorEventArgs : EventArgs
    {
    }

    public delegate void AcceptHandler(LALRParser parser, AcceptEventArgs args);

    public delegate void ReduceHandler(LALRParser parser, ReduceEventArgs args);

    public delegate void TokenErrorHandler(LALRParser parser, TokenErrorEventArgs args);

    public delegate void ParseErrorHandler(LALRParser parser, ParseErrorEventArgs args);

    /// <summary>Reads a grammar file and builds the parse table.</summary>
    public class CGTReader
    {
        private readonly List<KeyValuePair<Symbol, Regex>> _terminals = new List<KeyValuePair<Symbol, Regex>>();
        private readonly List<Rule> _rules = new List<Rule>();
        private readonly Dictionary<string, Symbol> _symbols = new Dictionary<string, Symbol>();
        private readonly Symbol _eof = new Symbol("EOF", true);
        private readonly List<Dictionary<Symbol, int>> _actions = new List<Dictionary<Symbol, int>>();

        public CGTReader(string path)
        {
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                int rule = line.IndexOf("::=", StringComparison.Ordinal);
                if (rule > 0)
                {
                    Symbol lhs = Intern(line.Substring(0, rule).Trim());
                    string[] rhs = line.Substring(rule + 3).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    _rules.Add(new Rule(lhs, rhs.Select(Intern).ToArray()));
                }
                else
                {
                    int eq = line.IndexOf('=');
                    if (eq <= 0)
                        throw new InvalidDataException("Bad grammar line: " + line);
                    Symbol terminal = Intern(line.Substring(0, eq).Trim());
                    _terminals.Add(new KeyValuePair<Symbol, Regex>(terminal, new Regex(@"\G(?:" + line.Substring(eq + 1).Trim() + ")")));
                }
            }
            if (_rules.Count == 0)
                throw new InvalidDataException("The grammar has no rules: " + path);
            BuildTable();
        }

        public LALRParser CreateNewParser()
        {
            return new LALRParser(_terminals, _rules, _actions, _eof);
        }

        private Symbol Intern(string name)
        {
            bool terminal = !(name.StartsWith("<") && name.EndsWith(">"));
            if (!terminal)
                name = name.Substring(1, name.Length - 2);
            Symbol symbol;
            string key = (terminal ? "t:" : "n:") + name;
            if (!_symbols.TryGetValue(key, out symbol))
                _symbols[key] = symbol = new Symbol(name, terminal);
            return symbol;
        }

        // Table entries: shift to state s is s + 1, reduce by rule r is -(r + 1), accept is 0.
        private void BuildTable()
        {
            Symbol start = new Symbol("S'", false);
            Rule augmented = new Rule(start, new[] { _rules[0].Lhs });
            List<Rule> rules = new List<Rule>(_rules) { augmented };
            Dictionary<Symbol, HashSet<Symbol>> follow = Follow(rules, start);

            var states = new List<HashSet<KeyValuePair<Rule, int>>>();
            states.Add(Closure(rules, new[] { new KeyValuePair<Rule, int>(augmented, 0) }));
            for (int s = 0; s < states.Count; s++)
            {
                var actions = new Dictionary<Symbol, int>();
                _actions.Add(actions);
                foreach (var item in states[s])
                {
                    if (item.Value == item.Key.Rhs.Length)
                    {
                        if (item.Key == augmented)
                            SetAction(actions, _eof, 0);
                        else
                            foreach (Symbol next in follow[item.Key.Lhs])
                                SetAction(actions, next, -(_rules.IndexOf(item.Key) + 1));
                    }
                }
                foreach (Symbol x in states[s].Where(i => i.Value < i.Key.Rhs.Length).Select(i => i.Key.Rhs[i.Value]).Distinct().ToList())
                {
                    var target = Closure(rules, states[s].Where(i => i.Value < i.Key.Rhs.Length && i.Key.Rhs[i.Value] == x)
                        .Select(i => new KeyValuePair<Rule, int>(i.Key, i.Value + 1)));
                    int t = states.FindIndex(st => st.SetEquals(target));
                    if (t < 0)
                    {
                        states.Add(target);
                        t = states.Count - 1;
                    }
                    SetAction(actions, x, t + 1);
                }
            }
        }

        private static void SetAction(Dictionary<Symbol, int> actions, Symbol symbol, int action)
        {
            int old;
            if (actions.TryGetValue(symbol, out old) && old != action)
                throw new InvalidDataException("The grammar has a conflict on " + symbol);
            actions[symbol] = action;
        }

        private static HashSet<KeyValuePair<Rule, int>> Closure(List<Rule> rules, IEnumerable<KeyValuePair<Rule, int>> kernel)
        {
            var items = new HashSet<KeyValuePair<Rule, int>>(kernel);
            var work = new Queue<KeyValuePair<Rule, int>>(items);
            while (work.Count > 0)
            {
                var item = work.Dequeue();
                if (item.Value >= item.Key.Rhs.Length || item.Key.Rhs[item.Value].IsTerminal)
                    continue;
                foreach (Rule r in rules.Where(r => r.Lhs == item.Key.Rhs[item.Value]))
                {
                    var added = new KeyValuePair<Rule, int>(r, 0);
                    if (items.Add(added))
                        work.Enqueue(added);
                }
            }
            return items;
        }

        private Dictionary<Symbol, HashSet<Symbol>> Follow(List<Rule> rules, Symbol start)
        {
            var nonterminals = rules.Select(r => r.Lhs).Distinct().ToList();
            var first = nonterminals.ToDictionary(n => n, n => new HashSet<Symbol>());
            var nullable = new HashSet<Symbol>();
            var follow = nonterminals.ToDictionary(n => n, n => new HashSet<Symbol>());
            follow[start].Add(_eof);
            bool changed = true;
            while (changed)
            {
                changed = false;
                foreach (Rule r in rules)
                {
                    bool allNullable = true;
                    foreach (Symbol x in r.Rhs)
                    {
                        changed |= x.IsTerminal ? first[r.Lhs].Add(x) : UnionInto(first[r.Lhs], first[x]);
                        if (x.IsTerminal || !nullable.Contains(x)) { allNullable = false; break; }
                    }
                    if (allNullable)
                        changed |= nullable.Add(r.Lhs);
                    // FOLLOW: what can come after each nonterminal of the right-hand side.
                    HashSet<Symbol> trailer = new HashSet<Symbol>(follow[r.Lhs]);
                    for (int i = r.Rhs.Length - 1; i >= 0; i--)
                    {
                        Symbol x = r.Rhs[i];
                        if (x.IsTerminal)
                        {
                            trailer = new HashSet<Symbol> { x };
                            continue;
                        }
                        changed |= UnionInto(follow[x], trailer);
                        if (nullable.Contains(x))
                            trailer.UnionWith(first[x]);
                        else
                            trailer = new HashSet<Symbol>(first[x]);
                    }
                }
            }
            return follow;
        }

        private static bool UnionInto(HashSet<Symbol> target, HashSet<Symbol> source)
        {
            int before = target.Count;
            target.UnionWith(source);
            return target.Count != before;
        }
    }

    public class LALRParser
    {
        private readonly List<KeyValuePair<Symbol, Regex>> _terminals;
        private readonly List<Rule> _rules;
        private readonly List<Dictionary<Symbol, int>> _actions;
        private readonly Symbol _eof;

        internal LALRParser(List<KeyValuePair<Symbol, Regex>> terminals, List<Rule> rules, List<Dictionary<Symbol, int>> actions, Symbol eof)
        {
            _terminals = terminals;
            _rules = rules;
            _actions = actions;
            _eof = eof;
        }

        /// <summary>
        /// When set, a rule whose right-hand side is one nonterminal raises no reduction: that
        /// child's token stands for the rule.
        /// </summary>
        public bool TrimReductions { get; set; }

        public event AcceptHandler OnAccept;

        public event ReduceHandler OnReduce;

        public event TokenErrorHandler OnTokenError;

        public event ParseErrorHandler OnParseError;

        /// <summary>Parses the input; returns the root token, or null after an error event.</summary>
        public NonterminalToken Parse(string input)
        {
            var states = new Stack<int>();
            var tokens = new Stack<Token>();
            states.Push(0);
            int position = 0;
            TerminalToken lookahead = NextToken(input, ref position);
            while (lookahead != null)
            {
                int action;
                if (!_actions[states.Peek()].TryGetValue(lookahead.Symbol, out action))
                {
                    if (OnParseError != null)
                        OnParseError(this, new ParseErrorEventArgs());
                    return null;
                }
                if (action == 0)
                {
                    NonterminalToken root = tokens.Peek() as NonterminalToken;
                    if (OnAccept != null)
                        OnAccept(this, new AcceptEventArgs(root));
                    return root;
                }
                if (action > 0)
                {
                    states.Push(action - 1);
                    tokens.Push(lookahead);
                    lookahead = NextToken(input, ref position);
                    continue;
                }
                Rule rule = _rules[-action - 1];
                Token[] children = new Token[rule.Rhs.Length];
                for (int i = children.Length - 1; i >= 0; i--)
                {
                    states.Pop();
                    children[i] = tokens.Pop();
                }
                Token reduced;
                if (TrimReductions && children.Length == 1 && !rule.Rhs[0].IsTerminal)
                {
                    reduced = children[0];
                }
                else
                {
                    NonterminalToken token = new NonterminalToken(rule, children);
                    if (OnReduce != null)
                        OnReduce(this, new ReduceEventArgs(rule, token));
                    reduced = token;
                }
                tokens.Push(reduced);
                states.Push(_actions[states.Peek()][rule.Lhs] - 1);
            }
            return null;
        }

        private TerminalToken NextToken(string input, ref int position)
        {
            while (position < input.Length)
            {
                Symbol best = null;
                int length = 0;
                foreach (var terminal in _terminals)
                {
                    Match m = terminal.Value.Match(input, position);
                    if (m.Success && m.Length > length)
                    {
                        best = terminal.Key;
                        length = m.Length;
                    }
                }
                if (best == null)
                {
                    if (OnTokenError != null)
                        OnTokenError(this, new TokenErrorEventArgs());
                    return null;
                }
                string text = input.Substring(position, length);
                position += length;
                if (best.Name != "Whitespace")
                    return new TerminalToken(best, text);
            }
            return new TerminalToken(_eof, "");
        }
    }
}

namespace GoldParserEngine
{
    /// <summary>The engine assembly's own namespace, imported by name by its users.</summary>
    internal static class EngineInfo
    {
    }
}
