/*
 * Describes one controllable I/O parameter inside an IOControlGroup: its ID, name keyword and
 * name, float limits, an optional keyword/word value table, and lists of control-feedback and
 * description strings. Every member is a plain field or a pass-through property, so assigning a
 * value runs no validation and updates no linked object.
 */
using System.Collections.Generic;

using SYMELOR.Application.Definition;

namespace SYMELOR.Application.Interface
{
    public class IOControlParameters
    {
        /// <summary>
        /// Back-reference to the owning group; nothing in this class sets it, so it is null until a
        /// caller assigns it.
        /// </summary>
        public IOControlGroup ParentGroup;
        public string paraidField
        {
            get
            {
                return this._paraidField;
            }
            set
            {
                this._paraidField = value;
            }
        }
        public string nameKwField
        {
            get
            {
                return this._nameKwField;
            }
            set
            {
                this._nameKwField = value;
            }
        }
        public string nameField
        {
            get
            {
                return this._nameField;
            }
            set
            {
                this._nameField = value;
            }
        }

        /// <summary>
        /// Stored separately from ParentGroup.GroupID, so assigning one does not change the other.
        /// </summary>
        public string GroupID = "";
        private string _paraidField = "";
        private string _nameKwField = "";
        private string _nameField = "";
        /// <summary>
        /// Both limits default to 0 and are floats, unlike the string limits held in ValueRange.
        /// </summary>
        public float MinValue_Num = 0.0F;
        public float MaxValue_Num = 0.0F;

        /// <summary>
        /// Starts null, while ctrlFb and iodes start as empty lists, so check ValueTable before
        /// reading from it.
        /// </summary>
        private IOControlParameters.ValueTableobj _ValueTable;
        public IOControlParameters.ValueTableobj ValueTable
        {
            get
            {
                return this._ValueTable;
            }
            set
            {
                this._ValueTable = value;
            }
        }

        private System.Collections.Generic.List<string> _ctrlFb = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> ctrlFb
        {
            get
            {
                return this._ctrlFb;
            }
            set
            {
                this._ctrlFb = value;
            }

        }
        private System.Collections.Generic.List<string> _iodes = new List<string>();
        public List<string> iodes
        {
            get
            {
                return _iodes;
            }
            set
            {
                _iodes = value;
            }
        }

        public class ValueTableobj
        {
            public List<ValueTableItem> ValueTableDictionary = new List<ValueTableItem>();
        }



        /// <summary>
        /// Pairs a keyword with its display word; both start null.
        /// </summary>
        public class ValueTableItem
        {
            private string _kw;

            private string _word;

            public string kw
            {
                get
                {
                    return this._kw;
                }
                set
                {
                    this._kw = value;
                }
            }

            public string word
            {
                get
                {
                    return this._word;
                }
                set
                {
                    this._word = value;
                }
            }
        }


    }
}
