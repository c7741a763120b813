/*
 * Evaluates a flat arithmetic expression described in XML and stores the result in the DOP named
 * by DOP-Ref. ParseXmlNode walks the child nodes as alternating operands and operators, reads
 * operand values from literals or numeric DOPs, and builds a JScript expression string alongside a
 * MathValue list. ImportChildNodes keeps the node and parses once so Check can report errors.
 * Excute parses again so DOP operands are read at run time, then evaluates the string with the
 * JScript engine.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace BaseSentences
{
    public class MathStep : Step
    {
        public string DOPRef
        {
            get { return _DOPRef; }
            set { _DOPRef = value; }
        }
        private string _DOPRef = "";
        
        /// <summary>
        /// Holds one MathValue per operand, in order. Each value's Operate records the operator
        /// after it, and the last value keeps the default Add.
        /// </summary>
        List<MathValue> listMathValue = new List<MathValue>();
        private string jsExpression = "";
        private XmlNode _Node;
        /// <summary>
        /// Parse errors are collected here, separated by ";", and Check fails whenever this is not
        /// empty.
        /// </summary>
        private string ParseErrorMessage = "";
        public MathStep(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        {
            
        }
        /// <summary>
        /// Resets the list and the expression first, so repeated calls rebuild from the stored
        /// node. Returns false only for a DOP operand that cannot be found or is not numeric.
        /// </summary>
        private bool ParseXmlNode()
        {
            listMathValue = new List<MathValue>();
            jsExpression = "";
            XmlNode node = _Node;
          
            // DOP-Ref is required; without it this line throws.
            this.DOPRef = node.Attributes["DOP-Ref"].Value;
           XmlNodeList nodeList= node.ChildNodes;
            int index = 0;
            // Positions alternate: children 0, 2 and 4 are operands, and 1 and 3 are operators.
            // For children 3, Add, Speed, Mul, 2, the list holds three values with Add, Mul and
            // the default Add. The string joins the three operand texts as "a + b * c", which
            // JScript evaluates with the usual precedence.
            bool IsValue = false;
            while(index<nodeList.Count)
            {
                XmlNode n = nodeList[index];
                index++;
                if (!IsValue)
                {
                    MathValue mv = new MathValue();
                   // Every operand node needs IsDOP. Only a case-insensitive "true" reads a DOP;
                   // any other value treats Parameter as a literal.
                   string isDop = n.Attributes["IsDOP"].Value != null ? n.Attributes["IsDOP"].Value.ToUpper() : "";
                   if (isDop == "TRUE")
                   {
                       DOPStep dop = this.FindDop(n.Attributes["Parameter"].Value);
                       // A DOP operand must exist and be DOUBLE, FLOAT, INT or UINT; otherwise
                       // parsing stops and returns false.
                       if (dop == null || (dop.Type != VariableType.DOUBLE && dop.Type != VariableType.FLOAT && dop.Type != VariableType.INT
                           && dop.Type != VariableType.UINT))
                       {
                           if (ParseErrorMessage.Length > 0) { ParseErrorMessage += ";"; }
                           ParseErrorMessage += "<MathStep> DOPRef'Type  Is Invalid:" + this.DOPRef;
                           return false;
                       }
                       // The DOP's current value is read at parse time, which is why Excute parses
                       // again before evaluating.
                       mv.Value = DOPStep.ConvertToDecimal(this.FindDop(n.Attributes["Parameter"].Value).Value);
                       jsExpression += DOPStep.ConvertToString(this.FindDop(n.Attributes["Parameter"].Value).Value);
                    
                   }
                   else
                   {
                       // A non-numeric literal is only recorded as an error; its converted value
                       // and text still go into the expression.
                       if (!DOPStep.IsDecimal((n.Attributes["Parameter"].Value)))
                       {
                           if (ParseErrorMessage.Length > 0) { ParseErrorMessage += ";"; }
                           ParseErrorMessage = ParseErrorMessage + n.Attributes["Parameter"].Value + " Is Not Number";
                       }
                       mv.Value = DOPStep.ConvertToDecimal((n.Attributes["Parameter"].Value));
                       jsExpression += DOPStep.ConvertToString((n.Attributes["Parameter"].Value));
                     
                   }
                    listMathValue.Add(mv);
                }
                else
                {
                    MathValue mv = listMathValue[listMathValue.Count - 1];
                    // Operator names match EnumMathSymbol case-insensitively, and an unknown name
                    // makes Enum.Parse throw. A parsed value outside the four cases adds only the
                    // two spaces.
                    mv.Operate = (EnumMathSymbol)Enum.Parse(typeof(EnumMathSymbol), n.Attributes["Value"].Value.ToString(), true); ;
                    jsExpression += " ";
                    switch (mv.Operate)
                    {
                       
                        case EnumMathSymbol.Add:
                            jsExpression += "+";
                            break;
                        case EnumMathSymbol.Del:
                            jsExpression += "-";
                            break;
                        case EnumMathSymbol.Div:
                            jsExpression += "/";
                            break;
                        case EnumMathSymbol.Mul:
                            jsExpression += "*";
                            break;
                    }
                    jsExpression += " ";
                   
                }
                IsValue = !IsValue;
               

            }
            return true;
        }
        public MathStep()
        {

        }
        public override bool Excute(ExcuteControl excuteControl,ref Step NextStep)
        {
            // On a parse failure it returns false and leaves NextStep as it was.
            if (!ParseXmlNode())
            {
                return false;
            }
            Microsoft.JScript.Vsa.VsaEngine Engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngine();

            try
            {
                // The result object is assigned directly to the target DOP. Any exception, such as
                // a syntax error in the built string, is logged with its stack trace and ends the
                // step with a null NextStep.
                object Result = Microsoft.JScript.Eval.JScriptEvaluate(jsExpression, Engine);
                FindDop(DOPRef).Value = Result;
            }
            catch (System.Exception ex)
            {
                RootStep.ReportLog(ex.StackTrace, false);
                NextStep = null;
                return false;
            }
            NextStep = FindNextStep();
            return true;
        }

        private static decimal CalcVaue(MathValue mathValue, decimal value1, decimal value2)
        {
            decimal result = 0;
            switch (mathValue.Operate)
            {
                case EnumMathSymbol.Add:
                    result = value1 + value2;
                    break;
                case EnumMathSymbol.Del:
                    result = value1 - value2;
                    break;
                case EnumMathSymbol.Mul:
                    result = value1 * value2;
                    break;
                case EnumMathSymbol.Div:
                    result = value1 / value2;
                    break;
                default:
                    break;
            }
            return result;
        }
        private bool CalcHaveMulAndDiv()
        {
            foreach(MathValue Mv in listMathValue)
            {
                if (Mv.Operate == EnumMathSymbol.Div || Mv.Operate == EnumMathSymbol.Mul)
                {
                    return true;
                }
            }
            return false;
        }
      
        /// <summary>
        /// Returns the position of the value with the same ID, or -1 if none matches.
        /// </summary>
        public int GetMathValueIdx(MathValue mathValue)
        {
            int idx = 0;
            foreach (MathValue mv in listMathValue)
            {
                if (mathValue.ID == mv.ID)
                {
                    return idx;
                }
                idx = idx + 1;
            }
            return -1;
        }
        /// <summary>
        /// Returns the value after the one with this ID, or null when it is the last one or is not
        /// in the list.
        /// </summary>
        public MathValue GetNextMathValue(MathValue mathValue)
        {
            int idx = 0;
            foreach (MathValue mv in listMathValue)
            {
                if (mathValue.ID == mv.ID)
                {
                    if (idx + 1 < listMathValue.Count)
                    {
                        return listMathValue[idx + 1];
                    }
                    return null;
                }
                idx = idx + 1;
            }
            return null;
        }
        public override void  ImportChildNodes(XmlNode node)
{
 _Node=node;
 ParseXmlNode();
}


     

        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {
            // Parse errors are checked first; after that, the target DOP must exist and have one
            // of the four numeric types.
            if (ParseErrorMessage.Length > 0)
            {
                ErrorMessage = ParseErrorMessage;
                return false;
            }
            else
            {
                DOPStep MathDop = this.FindDop(this.DOPRef);
                if (MathDop == null)
                {
                    ErrorMessage += "<MathStep> Cant Find DOPRef:" + this.DOPRef;
                    return false;
                }
                else if (MathDop.Type != VariableType.DOUBLE && MathDop.Type != VariableType.FLOAT && MathDop.Type != VariableType.INT
                    && MathDop.Type != VariableType.UINT)
                {

                    ErrorMessage += "<MathStep> DOPRef'Type  Is Invalid:" + this.DOPRef;
                    return false;
                }
            }
            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
        }
    }
    public class MathValue
    {
        /// <summary>
        /// Each instance gets a fresh GUID string, and this is the identity that GetMathValueIdx
        /// and GetNextMathValue compare.
        /// </summary>
        private string _ID = System.Guid.NewGuid().ToString();
        public string ID
        {
            get { return _ID; }
        }
        private decimal m_CurrentValue = 0;
        public decimal Value
        {
            get { return m_CurrentValue; }
            // Every value set here passes through DOPStep.ConvertToDecimal.
            set { m_CurrentValue = DOPStep.ConvertToDecimal(value); }
        }
        private EnumMathSymbol _Operate = EnumMathSymbol.Add;
        public EnumMathSymbol Operate
        {
            get { return _Operate; }
            set { _Operate = value; }
        }
    }
}
