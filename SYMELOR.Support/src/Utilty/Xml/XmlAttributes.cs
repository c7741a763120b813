using System;

namespace SYMELOR.Support.Utilty.Xml
{
    /// <summary>Read by Xml.CopyObjectToXmlNode: IsNode = true writes the property as a child element instead of an attribute.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IsXmlNodeAttribute : Attribute
    {
        public IsXmlNodeAttribute(bool isNode) { IsNode = isNode; }
        public bool IsNode { get; set; }
    }

    /// <summary>Read by Xml.CopyObjectToXmlNode: IsXmlOptional = true drops the element of an empty list.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IsXmlOptionalAttribute : Attribute
    {
        public IsXmlOptionalAttribute(bool isXmlOptional) { IsXmlOptional = isXmlOptional; }
        public bool IsXmlOptional { get; set; }
    }
}
