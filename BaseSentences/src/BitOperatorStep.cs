/*
 * Applies one bitwise operation to an integer variable and writes the result into another
 * variable, with the step's setup read from an XML element. ImportChildNodes only keeps the
 * element, and ParseXmlNode reads it again at the start of both Check and Excute, so the node has
 * to be imported before either runs. Check confirms that both named variables exist, are INT or
 * UINT and share one type, and that the right operand fits that type. The right operand is either
 * another variable's name or a literal. Excute relies on those checks, since it looks variables up
 * by name and computes without testing for missing ones.
 */
using System;
using System.Xml;

namespace BaseSentences
{
    public class BitOperatorStep : Step
    {
        #region declear

        /// <summary>
        /// Name of the variable that receives the result, taken from the element's DOP-Ref
        /// attribute.
        /// </summary>
        private string _DOPRef = "";
        /// <summary>
        /// Name of the variable read as the left operand, taken from the first child's Name
        /// attribute.
        /// </summary>
        private string _OpDOP = "";
        private EnumBitOpSymbol _BitOpSymbol = EnumBitOpSymbol.And;

        /// <summary>
        /// Holds the third child's IsDOP text. Only "TRUE", in any letter case, makes OpValue name
        /// a variable rather than a literal.
        /// </summary>
        private string _OpValueIsDOP = "";
        private string _OpValue = "";

        /// <summary>
        /// Element given to ImportChildNodes. ParseXmlNode dereferences it without a null test.
        /// </summary>
        private XmlNode _Node;

        #endregion declare
        #region property

        #region publicproperty
        public string DOPRef
        {
            get
            {
                return _DOPRef;
            }
            set
            {
                _DOPRef = value;
            }
        }
        public string OpDOP
        {
            get
            {
                return _OpDOP;
            }
            set
            {
                _OpDOP = value;
            }
        }
        public string OpValueIsDOP
        {
            get
            {
                return _OpValueIsDOP;
            }
            set
            {
                _OpValueIsDOP = value;
            }
        }
        public string OpValue
        {
            get
            {
                return _OpValue;
            }
            set
            {
                _OpValue = value;
            }
        }


        public EnumBitOpSymbol BitOpSymbol
        {
            get
            {
                return _BitOpSymbol;
            }
            set
            {
                _BitOpSymbol = value;
            }
        }
        #endregion




        #endregion

        #region publicfunction

        public BitOperatorStep()
        {
        }

        public BitOperatorStep(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        {
        }
        #endregion publicfunction

        #region interface
        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            // Re-reads the element on every run, so values parsed from it replace whatever was set
            // through the property setters.
            ParseXmlNode();
            DOPStep currentDopStep = this.FindDop(OpDOP);
            // dynamic lets the operators below resolve at run time to int or uint arithmetic,
            // matching the operand variable's Type.
            dynamic leftValue = currentDopStep.Value;
            dynamic rightValue = 0;
            if (_OpValueIsDOP != null && _OpValueIsDOP.ToUpper() == "TRUE")
            {
                rightValue = FindDop(OpValue).Value;

            }
            else
            {
                // A literal is converted to the left operand's type, so the operation works on two
                // ints or two uints. A blank or unparseable literal becomes 0, so And with an
                // empty Parameter clears the value.
                if (currentDopStep.Type == VariableType.INT)
                {
                    rightValue = DOPStep.ConvertToInt32(OpValue);
                }
                else
                {
                    rightValue = DOPStep.ConvertToUInt32(OpValue);
                }
            }

            // Worked example: with a left value of 6 and the literal "3", And gives 2, Or gives 7,
            // XOR gives 5 and SHL gives 48. BitInverted ignores the right operand. A symbol with
            // no case here stores the left operand unchanged.
            switch (this.BitOpSymbol)
            {
                case EnumBitOpSymbol.And:
                    leftValue = leftValue & rightValue;
                    break;
                case EnumBitOpSymbol.BitInverted:
                    leftValue = ~leftValue;
                    break;
                case EnumBitOpSymbol.Or:
                    leftValue = leftValue | rightValue;
                    break;
                case EnumBitOpSymbol.SHL:
                    // The shift count is cast to int. For int and uint, C# uses only the low five
                    // bits of the count, so a count of 33 shifts by 1.
                    leftValue = leftValue << (int)rightValue;
                    break;
                case EnumBitOpSymbol.SHR:
                    leftValue = leftValue >> (int)rightValue;
                    break;
                case EnumBitOpSymbol.XOR:
                    leftValue = leftValue ^ rightValue;
                    break;
            }

            DOPStep targetDop = this.FindDop(DOPRef);

            // The Value setter passes the result through the target's SetValue, which converts it
            // to the target's own Type.
            targetDop.Value = leftValue;

            NextStep = this.FindNextStep();
            // Returns true once the assignment completes. Failures surface as exceptions rather
            // than as false.
            return true;
        }
        public override void ImportChildNodes(XmlNode node)
        {
            _Node = node;
        }

        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {
            // Parses first so that the names tested below come from the element.
            ParseXmlNode();

            if (FindDop(DOPRef) == null)
            {
                ErrorMessage = "<BitOpereTorStep> Cant Find DOPRef:" + DOPRef;
                return false;
            }

            if (FindDop(OpDOP) == null)
            {
                ErrorMessage = "<BitOpereTorStep> Cant Find OpDOP:" + OpDOP;
                return false;
            }

            // Only the result variable's type is tested here. Because the next test requires equal
            // types, OpDOP is then INT or UINT as well.
            if (FindDop(DOPRef).Type != VariableType.INT && FindDop(DOPRef).Type != VariableType.UINT)
            {
                ErrorMessage = "OpDOP Type Is Not Int or Unit";
                return false;
            }

            if (FindDop(DOPRef).Type != FindDop(OpDOP).Type)
            {

                ErrorMessage = "<BitOpereTorStep> DOPRef And OpDOP Type Is Not Same";
                return false;
            }

            // Uses the same "TRUE" test as Excute, so the two agree on how OpValue is read.
            if (_OpValueIsDOP != null && _OpValueIsDOP.ToUpper() == "TRUE")
            {

                if (FindDop(OpValue) == null)
                {
                    ErrorMessage = "<BitOpereTorStep> Cant Find OpValue:" + OpValue;
                    return false;
                }
                if (FindDop(DOPRef).Type != FindDop(OpValue).Type)
                {

                    ErrorMessage = "<BitOpereTorStep> DOPRef And OpValue Type Is Not Same";
                    return false;
                }
            }
            else
            {
                // An empty or blank literal passes IsInt32, which matches Excute turning blank
                // into 0. Literals beyond int range are rejected, which keeps the decimal-to-int
                // cast in Excute from overflowing.
                if (FindDop(DOPRef).Type == VariableType.INT)
                {
                    if (!DOPStep.IsInt32(OpValue))
                    {
                        ErrorMessage = "<BitOpereTorStep> OpValue Is Not Int";
                        return false;
                    }

                }
                else
                {
                    try
                    {
                        // An empty literal is skipped here and later becomes 0. uint.Parse throws
                        // on negatives and on values above 4294967295, and the catch turns that
                        // into an error message.
                        if (!string.IsNullOrEmpty(OpValue))
                        {
                            uint.Parse(OpValue.ToString());
                        }

                    }
                    catch
                    {
                        ErrorMessage = "<BitOpereTorStep> OpValue Is Not Uint";
                        return false;
                    }
                }
            }



            // The base class runs its own checks only after every operand check has passed.
            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);

        }
        #endregion





        private bool ParseXmlNode()
        {
            XmlNode node = _Node;

            // The attribute indexer returns null for a missing attribute, so a missing DOP-Ref
            // throws NullReferenceException here.
            DOPRef = node.Attributes["DOP-Ref"].Value;
            if (node.Attributes["Description"] != null)
            {
                Description = DOPStep.ConvertToString(node.Attributes["Description"].Value);
            }

            // Children are read by position. The first gives the operand name, the second the
            // operator name, parsed case-insensitively ("xor" gives XOR), and an optional third
            // gives the right operand.
            XmlNodeList nodes = node.ChildNodes;
            int index = 0;
            XmlNode childNode = nodes[index];
            OpDOP = childNode.Attributes["Name"].Value;
            index++;
            childNode = nodes[index];
            BitOpSymbol = (EnumBitOpSymbol)Enum.Parse(typeof(EnumBitOpSymbol), childNode.Attributes["Value"].Value.ToString(), true);
            index++;
            // Without a third child, OpValue and the IsDOP flag keep their earlier values.
            if (index < nodes.Count)
            {
                childNode = nodes[index];
                OpValue = childNode.Attributes["Parameter"].Value;
                _OpValueIsDOP = childNode.Attributes["IsDOP"].Value;

            }


            return true;
        }




    }
}
