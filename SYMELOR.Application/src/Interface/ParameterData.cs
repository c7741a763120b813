/*
 * Plain data holders for diagnostic parameters: a single displayed value with its keyword and
 * unit, a named group of such values, a parameter's raw decoding fields, and a DID description.
 * None of these types has behaviour. Values are kept as strings, apart from the discrete-value
 * object and the negative flag, so any parsing is left to the code that reads them.
 */
using System;
using SYMELOR.Support.Error;
using SYMELOR.Application.Definition;
using System.Collections.ObjectModel;
namespace SYMELOR.Application.Interface
{
    public class ParameterValue
    {
        public String ParameterID;
        public String Parameter_Kw;
        public String Unit_Kw;
        public String Value;
        public String IOControlUIType;
    }
    
    public class ParameterGroup
    {
        public String GpName_Kw;
        /// <summary>
        /// Created together with the group, so parameters is non-null until a caller replaces it,
        /// and values can be added straight away.
        /// </summary>
        public Collection<ParameterValue> parameters = new Collection<ParameterValue>();
    }

    public class ParameterItem
    {
        /// <summary>
        /// These public fields have no initialisers, so each string stays null until it is
        /// assigned.
        /// </summary>
        public String parameterID;
        public String paranameKw;
        public String did;
        public String didlen;
        public String diddata;
        public String length;
        public String startpos;
        public String fator;
        public String offset;
        public String datatype;
        public String mask;
        public String littleendition;
        public String value;
        public String decimeal;
        public DiscretValues DiscretValuesobj;
    }
    public class DIDValue
    {
        /// <summary>
        /// Every backing field starts as String.Empty rather than null, so a fresh DIDValue reads
        /// back empty strings and false for isNegetive.
        /// </summary>
        private String _ParameterID = String.Empty;
        private String _DID = String.Empty;
        private String _DataLength = String.Empty;
        private String _RDSecurityLevel = String.Empty;
        private String _PackageSupport = String.Empty;
        private String _DIDData = String.Empty;
        private Boolean _isNegetive = false;
        public String ParameterID
        {
            get { return _ParameterID; }
            set { _ParameterID = value; }
        }
        public String DID
        {
            get { return _DID; }
            set { _DID = value; }
        }
        public String DataLength
        {
            get { return _DataLength; }
            set { _DataLength = value; }
        }
        public String RDSecurityLevel
        {
            get { return _RDSecurityLevel; }
            set { _RDSecurityLevel = value; }
        }
        public String PackageSupport
        {
            get { return _PackageSupport; }
            set { _PackageSupport = value; }
        }
        public String DIDData
        {
            get { return _DIDData; }
            set { _DIDData = value; }
        }
        public Boolean isNegetive
        {
            get { return _isNegetive; }
            set { _isNegetive = value; }
        }
    }

}
