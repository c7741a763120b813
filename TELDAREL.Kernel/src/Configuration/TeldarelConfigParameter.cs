using System;
using System.ComponentModel;
using System.Reflection;
using TELDAREL.Kernel.Configuration.Validation;

namespace TELDAREL.Kernel.Configuration
{
    /// <summary>
    /// This base class can serve as a base for enumeration-like classes.
    /// These enumeration elements become instances of the inheriting class
    /// typically with the use of reflection on static fields.
    /// </summary>
    [TypeConverter(typeof(TeldarelConfigParameter.ParameterConverter))]
    public class TeldarelConfigParameter
    {
        #region variables
        private int _value;
        private string _parameterName;
        // New properties for config dialog 
        private ConfigLayer _layer;
        private ConfigSection _section;
        private ConfigValueType _valueBaseType;
        private ConfigDeviceClass _deviceType;
        private ConfigProtocolType _protocolType;
        #endregion

        #region properties
        /// <summary>
        /// The friendly/real name of this parameter.
        /// </summary>
        public string ParameterName
        {
            // if friendlyName is not set, then we use the enum member name (case-sensitive).
            get { return string.IsNullOrEmpty(_parameterName) ? ToString() : _parameterName; }
        }

        /// <summary>
        /// The protocol stack layer of this parameter.
        /// </summary>
        public ConfigLayer Layer
        {
            get { return _layer; }
        }

        /// <summary>
        /// The section in the protocol stack for this parameter.
        /// </summary>
        public ConfigSection Section
        {
            get { return _section; }
        }

        /// <summary>
        /// The value (data) type of this parameter.
        /// </summary>
        public ConfigValueType ValueType
        {
            get { return _valueBaseType; }
        }
        
        /// <summary>
        /// The device type for this configuration item
        /// </summary>
        public ConfigDeviceClass DeviceType
        {
            get { return _deviceType; }
        }

        /// <summary>
        /// The protocol type for this configration item
        /// </summary>
        public ConfigProtocolType ProtocolType
        {
            get { return _protocolType; }
        }

        #endregion
        #region methods
        /// <summary>
        /// When inheriting types override this you should replace
        /// the parameter (friendly)name
        /// with the fieldname if format is not set with FriendlyName.
        /// </summary>
        public override string ToString()
        {
            return ToString("");
        }

        /// <summary>
        /// This allows protocol projects to define protocols on TeldarelConfigParameters defined in higher protocol stack layers (such as device driver/transport) 
        /// where the protocol type was unknown at compile time for example.
        /// </summary>
        /// <param name="newLayer">The new protocol layer.</param>
        public virtual void UpdateProtocolLayer(ConfigLayer newLayer)
        {
            // Changes this instance in place. Since static fields hand out shared instances, every
            // holder of that field sees the new layer.
            _layer = newLayer;
        }

        /// <summary>
        /// This allows TeldarelConfig section info to be updated if the default section is not appropriate.
        /// </summary>
        /// <param name="newSection">The new configuration section.</param>
        public virtual void UpdateProtocolSection(ConfigSection newSection)
        {
            // Like the layer update, this changes the shared instance seen by every holder.
            _section = newSection;
        }

        public virtual void UpdateValueDataType(ConfigValueType newValueDataType)
        {
            // Like the layer update, this changes the shared instance seen by every holder.
            _valueBaseType = newValueDataType;
        }

        /// <summary>
        /// Looks up the public static field of the runtime type (including inherited ones) whose
        /// instance has the same number. "fn" returns that instance's friendly name, and any other
        /// format returns the field name. When several fields share a number, the first one
        /// reflection returns wins.
        /// </summary>
        public virtual string ToString(string format)
        {
            foreach (var field in GetType().GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                TeldarelConfigParameter item = field.GetValue(null) as TeldarelConfigParameter;
                if (item != null)
                    if (item._value == _value)
                    {
                        if (format == "fn")
                        {
                            return item.ParameterName;
                        }
                        else
                        {
                            return field.Name;
                        }

                    }
            }
            // Reached when no static field holds an instance with this number. The result is then
            // the type's full name.
            return base.ToString();
        }

        public override int GetHashCode()
        {
            // Hashes the number only, to stay consistent with Equals.
            return _value.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            TeldarelConfigParameter other = obj as TeldarelConfigParameter;
            // Two parameters are equal when their numbers match, even if their names, layers or
            // types differ. The cast to object avoids calling the overloaded == recursively.
            return (object)other != null && other._value == _value;
        }

        public static object Parse(Type type, int value)
        {
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                TeldarelConfigParameter item = field.GetValue(null) as TeldarelConfigParameter;
                if (item != null)
                    if (item._value == value)
                        return item;
            }
            // An unknown number throws instead of returning null, unlike the explicit int
            // conversion.
            throw new ArgumentException(string.Format("{0} is not defined in {1}", value, type.Name));
        }

        public static object Parse(Type type, string value)
        {
            return Parse(type, value, false);
        }

        public static object Parse(Type type, string value, bool ignoreCase)
        {
            // A null or empty name is rejected before any field lookup.
            if (string.IsNullOrEmpty(value))
                throw new ArgumentNullException("value was either null or empty");
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                // Matches on the field name, not the friendly name. An ordinal-like exact match is
                // used unless ignoreCase is set.
                if ((ignoreCase ? StringComparer.InvariantCultureIgnoreCase.Compare(field.Name, value) : StringComparer.InvariantCulture.Compare(field.Name, value)) == 0)
                {
                    TeldarelConfigParameter item = field.GetValue(null) as TeldarelConfigParameter;
                    // A public static field with the requested name that is not a parameter
                    // instance (for example a constant) is treated as an error, not skipped.
                    if (item == null)
                        throw new InvalidOperationException(string.Format("{0} not convertible to {1}", type, typeof(TeldarelConfigParameter)));
                    // Builds a fresh instance rather than returning the shared field value. This
                    // requires the target type to have a public constructor taking (int, string).
                    // Layer, section and the other metadata come only from that constructor, not
                    // from the matched field.
                    return Activator.CreateInstance(type, new object[] { item._value, item._parameterName });
                }
            }
            throw new ArgumentException(string.Format("{0} is not defined in {1}", value, type.Name));
        }

        public static bool IsDefined(Type type, object value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            // The value must be a TeldarelConfigParameter. Any other object makes the cast throw.
            // A type that does not derive from this class always gives false.
            return typeof(TeldarelConfigParameter).IsAssignableFrom(type) && IsDefined(type, ((TeldarelConfigParameter)value)._value);
        }

        public static bool IsDefined(Type type, int value)
        {
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                TeldarelConfigParameter item = field.GetValue(null) as TeldarelConfigParameter;
                if (item != null)
                    if (typeof(TeldarelConfigParameter).IsAssignableFrom(type) && item._value == value)
                        return true;
            }
            return false;
        }

        public static bool IsDefined(Type type, string value)
        {
            return IsDefined(type, value, false);
        }

        public static bool IsDefined(Type type, string value, bool ignoreCase)
        {
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                // Only checks that a public static field of that name exists, whatever its type or
                // value.
                if ((ignoreCase ? StringComparer.InvariantCultureIgnoreCase.Compare(field.Name, value) : StringComparer.InvariantCulture.Compare(field.Name, value)) == 0)
                    return true;
            }
            return false;
        }

        public static explicit operator TeldarelConfigParameter(int value)
        {
            // Searches only the static fields visible on this base class, never those of a derived
            // type. The shared instance is returned, or null when no number matches.
            foreach (var field in typeof(TeldarelConfigParameter).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                TeldarelConfigParameter item = field.GetValue(null) as TeldarelConfigParameter;
                if (item != null)
                    if (item._value == value)
                        return item;
            }
            return null;
        }

        public static explicit operator int(TeldarelConfigParameter parameter)
        {
            // A null parameter throws NullReferenceException here.
            return parameter._value;
        }

        public static implicit operator TeldarelConfigParameter(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            foreach (var field in typeof(TeldarelConfigParameter).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                // The name match here is always case-insensitive, unlike Parse, which defaults to
                // case-sensitive.
                if (StringComparer.InvariantCultureIgnoreCase.Compare(field.Name, value) == 0)
                {
                    TeldarelConfigParameter item = field.GetValue(null) as TeldarelConfigParameter;
                    if (item == null)
                        throw new InvalidOperationException(string.Format("{0} not convertible to {1}", value, typeof(TeldarelConfigParameter)));
                    // Returns a new instance with default metadata (NonSpecific, General, String,
                    // General, Generic), not the field's own settings. Only the number and
                    // friendly name are kept.
                    return new TeldarelConfigParameter(item._value, item._parameterName, ConfigLayer.NonSpecific, ConfigSection.General, ConfigValueType.String, ConfigProtocolType.General, ConfigDeviceClass.Generic);
                }
            }
            return null;
        }

        public static bool operator ==(TeldarelConfigParameter a, TeldarelConfigParameter b)
        {
            // Casting to object compares references, so this operator is not re-entered. Two nulls
            // are equal, and one null is never equal to a non-null.
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }

        public static bool operator !=(TeldarelConfigParameter a, TeldarelConfigParameter b)
        {
            // Mirrors == so that a != b is always the negation of a == b.
            if ((object)a == null)
                return (object)b != null;
            return a.Equals(b) == false;
        }
        #endregion
        #region constructors
        public TeldarelConfigParameter(int value)
            : this(value, string.Empty, ConfigLayer.NonSpecific, ConfigSection.General, ConfigValueType.String, ConfigProtocolType.General, ConfigDeviceClass.Generic)
        {

        }

        public TeldarelConfigParameter(int value, string friendlyName, ConfigLayer layer, ConfigSection section, ConfigValueType valueType, ConfigProtocolType protocolType, ConfigDeviceClass deviceType)
        {
            this._value = value;
            this._parameterName = friendlyName;
            this._section = section;
            this._layer = layer;
            this._valueBaseType = valueType;
            this._protocolType = protocolType;
            this._deviceType = deviceType;

            // if friendlyName is not set, the enum member name is resolved later by ParameterName.
        }
        #endregion

        #region ParameterConverter Class
        public class ParameterConverter : TypeConverter
        {
            private readonly Type _type = typeof(TeldarelConfigParameter);

            public ParameterConverter()
            {
            }

            // TypeDescriptor passes the type it was asked about, so a derived class's fields are searched.
            public ParameterConverter(Type type)
            {
                _type = type;
            }

            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                if (value is string)
                {
                    // Matches the field name case-insensitively, like the implicit string
                    // conversion, and returns that field's instance. An unknown or empty string
                    // yields null rather than an exception.
                    foreach (var field in _type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
                        if (StringComparer.InvariantCultureIgnoreCase.Compare(field.Name, (string)value) == 0)
                            return field.GetValue(null) as TeldarelConfigParameter;
                    return null;
                }
                return base.ConvertFrom(context, culture, value);
            }
        }
        #endregion
    }
}
