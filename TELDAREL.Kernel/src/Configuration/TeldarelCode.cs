using System;
using System.Collections;
using TELDAREL.Support.C5;

namespace TELDAREL.Kernel.Configuration
{
    /// <summary>
    /// Contains a value from a specific type. Allows enums with bitwise
    /// operators
    /// </summary>
    public class TeldarelCode
    {
        /// <summary>
        /// Two codes combine only when they refer to the very same type instance. The operators
        /// compare type references.
        /// </summary>
        ITeldarelCodeType _type;
        uint _value;

        /// <summary>
        /// Gets and sets the value
        /// </summary>
        public uint Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Returns true if the value is zero
        /// </summary>
        public bool IsZero
        {
            get
            {
                return (_value == 0);
            }
        }

        /// <summary>
        /// Implements the bitwise and operator
        /// </summary>
        /// <param name="f1">First parameter</param>
        /// <param name="f2">Second parameter</param>
        /// <returns>First parameter <b>and</b> second parameter</returns>
        public static TeldarelCode operator &(TeldarelCode f1, TeldarelCode f2)
        {
            // Mixing codes of different types is refused. Without this check, unrelated flag sets
            // could be ORed together into a meaningless value.
            if (f1._type != f2._type)
            {
                throw new ArgumentException("Parameter type mismatch");
            }
            return new TeldarelCode(f1._type, f1._value & f2._value);
        }

        /// <summary>
        /// Get the parameter friendly name based on the string representation of the parameter.
        /// If the parameter doesn't have a friendly name, just return the parameter.
        /// This enables us to put a value in the config.cfg without having to have a string representation of the parameter.
        /// </summary>
        /// <param name="parameter">The Parameter</param>
        /// <returns>The friendly name of the parameter, or the parameter.</returns>
        public string GetFriendlyName(TeldarelCode parameter)
        {
            IList<string> names = _type.Names(parameter);

            // Uses the first matching name only. A bitwise code with several flags set yields a
            // single friendly name. If no name matches, for example when the value is zero, the
            // parameter string is used.
            string parameterFriendlyName = names.ToArray().Length > 0 ? _type.GetParameterFriendlyName(names[0]) : null;

            if (string.IsNullOrEmpty(parameterFriendlyName))
            {
                parameterFriendlyName = parameter.ToString();
            }

            return parameterFriendlyName;
        }

        /// <summary>
        /// Implements the bitwise or operator
        /// </summary>
        /// <param name="f1">First parameter</param>
        /// <param name="f2">Second parameter</param>
        /// <returns>First parameter <b>or</b> second parameter</returns>
        public static TeldarelCode operator |(TeldarelCode f1, TeldarelCode f2)
        {
            if (f1._type != f2._type)
            {
                throw new ArgumentException("Parameter type mismatch");
            }
            return new TeldarelCode(f1._type, f1._value | f2._value);
        }

        public TeldarelCode(ITeldarelCodeType type, uint value)
        {
            _type = type;
            _value = value;
        }

        /// <summary>
        /// Determines whether two parameters intersect
        /// </summary>
        /// <param name="code">The parameter to check the intersection</param>
        /// <returns></returns>
        public bool Intersects(TeldarelCode code)
        {
            // If the intersect of f and code is not zero
            if (!Intersection(code).IsZero)
            {
                // Then they intersect
                return true;
            }
            // Otherwise, they don't intersect
            return false;
        }

        /// <summary>
        /// Returns true if the parameter is a subset of the union of this parameter and the passed in parameter
        /// </summary>
        /// <param name="code">The parameter to check of whether this param is a subset of the parameters union</param>
        /// <returns></returns>
        public bool IsSubset(TeldarelCode code)
        {
            // If the union of f and code equals code
            if (Union(code).Equals(code))
            {
                // Then f is a subset of code
                return true;
            }
            // Otherwise, it isn't
            return false;
        }

        /// <summary>
        /// Returns an intersection of two parameters
        /// </summary>
        /// <param name="code">The parameter to intersect</param>
        /// <returns>Parameter;  intersection of two parameters</returns>
        public TeldarelCode Intersection(TeldarelCode code)
        {
            return this & code;
        }

        /// <summary>
        /// Returns the union of two parameters
        /// </summary>
        /// <param name="code">The parameter to union</param>
        /// <returns>Parameter;, the union of these two parameters</returns>
        public TeldarelCode Union(TeldarelCode code)
        {
            return this | code;
        }

        public override bool Equals(Object obj)
        {
            bool typeMatch = false;

            if (obj != null)
            {
                if(obj is TeldarelCode)
                {
                    TeldarelCode o = (TeldarelCode)obj;

                    // Equality needs both the same value and an equal type. GetHashCode uses the
                    // value alone, which stays consistent with this.
                    typeMatch = _value.Equals(o._value) && _type.Equals(o._type);
                }
            }

            return typeMatch;
        }

        public override int GetHashCode()
        {
            return (_value.GetHashCode());
        }

        /// <summary>
        /// Return a string representation of each parameter - separated by commas.
        /// </summary>
        /// <returns>The string representation of the parameter</returns>
        public override string ToString()
        {
            // Names are joined in the order of the type's value table, not in bit order.
            IList<string> names = _type.Names(this);

            return string.Join(",", names.ToArray());
        }
    }
}
