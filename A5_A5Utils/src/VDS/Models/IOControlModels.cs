/*
 * Data holders for input/output control entries. IOControlGroupModel collects IOControlModel items
 * under a group ID and label, and each item can point back to its group through ParentGroup. An
 * item carries its parameter ID, label, parameter value, an optional value range, and string
 * collections for a value table, control feedback and instructions. MinValue_Num and MaxValue_Num
 * turn the range's text bounds into decimals and fall back to zero.
 */
using SYMELOR.Application.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace VDS.Models
{
    public class IOControlGroupModel
    {
        public string GroupID = "";
        public string GroupLabel = "";
        public List<IOControlModel> IOControls = new List<IOControlModel>();
    }

    public class IOControlModel
    {
        /// <summary>
        /// Nothing in these classes links this to the group's IOControls list, so callers keep both
        /// sides in step themselves.
        /// </summary>
        public IOControlGroupModel ParentGroup;

        private string _ParameterID = "";

        /// <summary>
        /// The parameter label.
        /// </summary>        
        private string _labelField = "";

        private ParameterValue _IoCOntrolParameter;

        /// <summary>
        /// Exposed both as this public field and through the Valuerange property; both read and
        /// write the same storage.
        /// </summary>
        public ValueRange valuerange;

        /// <summary>
        /// These collections, like the next two, start null and stay null until assigned.
        /// </summary>
        public Collection<string> valueTable;

        public Collection<string> controlFeedback;

        public Collection<string> ioCInstruction;

        public ParameterValue IoCOntrolParameter
        {
            get { return _IoCOntrolParameter; }
            set { _IoCOntrolParameter = value; }
        }

        public string ParameterID
        {
            get
            {
                return _ParameterID;
            }

            set
            {
                _ParameterID = value;
            }
        }

        public string labelField
        {
            get
            {
                return _labelField;
            }

            set
            {
                _labelField =value;
            }
        }

        /// <summary>
        /// Parses the range's minimum text with Decimal.Parse under the current culture. A missing
        /// range or unparsable text gives 0: for example, "12.5" gives 12.5 and "abc" gives 0. So a
        /// real zero bound and a failure cannot be told apart.
        /// </summary>
        public decimal MinValue_Num
        {
            get
            {
                decimal _MinValue_Num=0;
                if (valuerange== null)
                {
                    return Decimal.Zero;
                }
                try
                {
                    _MinValue_Num = Decimal.Parse(valuerange.MinValue_Num);
                }
                catch (Exception ex)
                {
                  _MinValue_Num=0;
                }
                return _MinValue_Num;
            }
          
        }

        /// <summary>
        /// Follows the same rules as MinValue_Num for the maximum bound, so a missing range makes
        /// both bounds 0.
        /// </summary>
        public decimal MaxValue_Num
        {
            get
            {
                decimal _MaxValue_Num = 0; ;
                if (valuerange == null)
                {
                    return Decimal.Zero;
                }
                try
                {
                    _MaxValue_Num = Decimal.Parse(valuerange.MaxValue_Num);
                }
                catch (Exception ex)
                {
                    _MaxValue_Num = 0;
                }
                return _MaxValue_Num;
            }
        }

        public ValueRange Valuerange
        {
            get
            {
                return valuerange;
            }
            set
            {
                valuerange = value;
            }
        }

        public Collection<string> ValueTable
        {
            get
            {
                return valueTable;
            }
            set
            {
                valueTable = value;
            }
        }

        public Collection<string> ControlFeedback
        {
            get
            {
                return controlFeedback;
            }
            set
            {
                controlFeedback = value;
            }
        }

        public Collection<string> IoCInstruction
        {
            get
            {
                return ioCInstruction;
            }
            set
            {
                ioCInstruction = value;
            }
        }
    }
}
