using System;

using TELDAREL.Support.C5;

namespace TELDAREL.Kernel.Configuration
{
    /// <summary>
    /// Holds a name-to-value table for one code type. For a Bitwise type, any OR of defined values
    /// counts as defined.
    /// </summary>
    public class TeldarelCodeType : ITeldarelCodeType
    {
        public string ParameterTypeFriendlyName { get; set; }

        /// <summary>
        /// Initialises a new instance of the TeldarelCodeType class with the specified type
        /// </summary>
        /// <param name="type">The type of this class</param>
        public TeldarelCodeType(TeldarelCodeTypes type)
        {
            _type = type;
            _namesToValues = new HashDictionary<string, uint>();
            _valuesToNames = new HashDictionary<uint, string>();
            _namesToFriendlyNames = new HashDictionary<string, string>();
            // Called from the constructor, so an override runs before the subclass's own
            // constructor body.
            SetupParameters();
        }

        /// <summary>
        /// Gets the union of all parameters
        /// </summary>
        /// <remarks>Only if the parameters are bitwise</remarks>
        /// <returns></returns>
        public uint CodeUnion()
        {
            // ORs every defined value together. For example, 0x1, 0x2 and 0x8 give 0xB. This is
            // meaningful only for bitwise types.
            uint returnValue = 0;

            foreach (uint v in _valuesToNames.Keys)
            {
                returnValue |= v;
            }
            return returnValue;
        }

        /// <summary>
        /// You should override this method to populate all the Parameters
        /// Use CreateParameter to create each Parameter.
        /// </summary>
        protected virtual void SetupParameters()
        {
        }

        /// <summary>
        /// Creates a new Parameter in the type
        /// </summary>
        /// <remarks>If this type is enum, 
        /// you can have multiple names mapped to the same value;
        /// all must be unique</remarks>
        /// <param name="name">The name to create</param>
        /// <param name="value">The value to create</param>
        public void CreateParameter(string name, uint value)
        {
            // A duplicate name is silently ignored. A second name with an already used value
            // is stored in the name map, and the value map keeps the first name for that value.
            if (!_namesToValues.Contains(name))
            {
                _namesToValues.Add(name, value);
                if (!_valuesToNames.Contains(value))
                    _valuesToNames.Add(value, name);
            }
        }

        /// <summary>
        /// Creates a new Parameter in the type
        /// </summary>
        /// <remarks>If this type is enum, 
        /// you can have multiple names mapped to the same value;
        /// all must be unique</remarks>
        /// <param name="name">The name to create</param>
        /// <param name="value">The value to create</param>
        public void CreateParameter(string name, uint value, string parameterFriendlyName)
        {
            if (!_namesToValues.Contains(name))
            {
                _namesToValues.Add(name, value);
                if (!_valuesToNames.Contains(value))
                    _valuesToNames.Add(value, name);
                // This overload also records a friendly name. The two-argument overload leaves the
                // name without one, and lookup then falls back to the raw name.
                _namesToFriendlyNames.Add(name, parameterFriendlyName);
            }
        }
        /// <summary>
        /// Parses an input parameter into its internal representation
        /// </summary>
        /// <param name="name">The parameter name to parse</param>
        /// <returns>A parameter that contains the value of the passed in name</returns>
        public TeldarelCode Parse(string name)
        {
            if (IsDefined(name))
            {
                TeldarelCode c = new TeldarelCode(this, _namesToValues[name]);
                return c;
            }
            else
            {
                throw new ArgumentException("Parameter does not exist");
            }
        }

        /// <summary>
        /// Parses an internal value into its internal representation
        /// </summary>
        /// <param name="value">The value to parse</param>
        /// <returns>A parameter that contains the value of the passed in value</returns>
        public TeldarelCode Parse(uint value)
        {
            if (IsDefined(value))
            {
                return new TeldarelCode(this, value);
            }
            else
            {
                throw new ArgumentException("Value not supported");
            }
        }

        /// <summary>
        /// Returns whether a parameter is defined
        /// </summary>
        /// <param name="flag">The parameter to test if defined</param>
        /// <returns>Whether the parameter is defined</returns>
        public bool IsDefined(TeldarelCode flag)
        {
            return IsDefined(flag.Value);
        }

        /// <summary>
        /// Returns whether a name has a defined parameter
        /// </summary>
        /// <param name="name">The name to check</param>
        /// <returns>Whether the parameter is defined</returns>
        public bool IsDefined(string name)
        {
            return _namesToValues.Contains(name);
        }

        /// <summary>
        /// Returns whether a value is defined parameter for this type
        /// </summary>
        /// <param name="value">The value to test if defined</param>
        /// <returns>Whether the parameter is defined</returns>
        public bool IsDefined(uint value)
        {
            // The value is accepted if it sets no bit outside the union. For example, with a union
            // of 0xB, 0x9 is defined but 0x4 is not. Zero is always defined for a Bitwise type.
            if (_type == TeldarelCodeTypes.Bitwise)
            {
                uint codeUnion = CodeUnion();
                return ((codeUnion | value) == codeUnion);
            }
            else
            {
                return _valuesToNames.Contains(value);
            }
        }

        /// <summary>
        /// Parses a set of name parameters into a single internal representation
        /// </summary>
        /// <remarks>
        /// Only for bitwise flags.
        /// If types are not bitwise, must call separate Parse.
        /// </remarks>
        /// <param name="flags"></param>
        /// <returns></returns>
        public TeldarelCode Parse(params string[] flags)
        {
            if (_type == TeldarelCodeTypes.Bitwise)
            {
                TeldarelCode c = new TeldarelCode(this, 0);

                foreach (string f in flags)
                {
                    // Undefined names are silently dropped, so passing only unknown names returns
                    // a zero code rather than throwing.
                    if (IsDefined(f))
                    {
                        c = c.Union(Parse(f));
                    }
                }
                return c;
            }
            else
            {
                throw new ArgumentException("Parameter type is not bitwise");
            }
        }

        /// <summary>
        /// Get the Parameter friendly name.
        /// If the friendly name is null, just return back the name.
        /// </summary>
        /// <remarks>
        /// This enables us to provide string values in the config.cfg, and provide a friendly name for TELDAREL.
        /// </remarks>
        /// <param name="name">The Parameter name</param>
        /// <returns>The friendly name</returns>
        public string GetParameterFriendlyName(string name)
        {
            string parameterFriendlyName = name;

            if (IsDefined(name) && _namesToFriendlyNames.Contains(name))
            {
                parameterFriendlyName = _namesToFriendlyNames[name];
            }

            return parameterFriendlyName;
        }

        /// <summary>
        /// Get the parameter friendly name from the parameter type.
        /// </summary>
        /// <returns></returns>
        public string GetParameterFriendlyName()
        {
            // Builds a key from this object's string form with commas removed. Unless ToString is
            // overridden, that is the class name.
            string typeAsString = ToString();
            typeAsString = typeAsString.Replace(",", "");

            if (_namesToFriendlyNames.Contains(typeAsString))
            {
                typeAsString = _namesToFriendlyNames[typeAsString];
            }

            return typeAsString;
        }

        /// <summary>
        /// Returns a name list containing all parameters in a parameter that are defined
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        public IList<string> Names(TeldarelCode flag)
        {
            // HashedArrayList keeps the insertion order and rejects duplicates.
            IList<string> retList = new HashedArrayList<string>();

            foreach (uint v in _valuesToNames.Keys)
            {
                TeldarelCode c = new TeldarelCode(this, v);

                if (_type == TeldarelCodeTypes.Bitwise)
                {
                    // For a Bitwise type, a value is reported when it shares any bit with the
                    // flag. A defined combined value, such as 0x3 alongside 0x1, is also listed
                    // when only 0x1 is set.
                    if (flag.Intersects(c))
                    {
                        retList.Add(_valuesToNames[v]);
                    }
                }
                else
                {   // Otherwise, we must match exactly
                    // Codes that are not bitwise must match a single defined value exactly. A zero
                    // flag matches only a value defined as zero.
                    if (flag.Value == c.Value)
                    {
                        retList.Add(_valuesToNames[v]);
                    }
                }
            }
            return retList;
        }

        private TeldarelCodeTypes _type;
        private IDictionary<string, uint> _namesToValues;
        private IDictionary<uint, string> _valuesToNames;
        private IDictionary<string, string> _namesToFriendlyNames;
    }
}
