/*
 * Holds one keyed string resource read from XML and resolves its text. ImportXmlNode fills Key,
 * Value and the internal flag. For internal resources GetString returns Value directly. Otherwise
 * it asks the given ProcessStep to translate Value, and caches the result once it is non-empty.
 */
using System.Xml;
using SYRINEX.Commons;
using EventBus;
namespace BaseSentences
{
    public class StringResourse
    {

        #region Properties

        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        public bool IsInternal
        {
            get { return _IsInternal; }
        }

        #endregion

        #region Private Fields

        private string _Key = string.Empty;
        private string _Value = string.Empty;
        private bool _IsInternal = true;           // 是不是ddt内部定义的字符串资源，如变更为false，则需要从桥梁中取资源。
        private string _ExternalString = string.Empty;

        #endregion

        internal void ImportXmlNode(XmlNode node)
        {
            this._Key = CommonBaseSentences.LoadAttributeValue(node, "Key");
            // Older definitions hold the text in Value, newer ones an identifier in
            // ResourceIdentifier. Whichever is present becomes Value.
            if (node.Attributes["Value"] != null)    // 旧资源定义方式
            {
                _Value = CommonBaseSentences.LoadAttributeValue(node, "Value");
            }
            else  //新资源定义
            {
                this._Value = CommonBaseSentences.LoadAttributeValue(node, "ResourceIdentifier");
            }
            // A missing or invalid InternalFlag keeps the default of true, so such a resource is
            // treated as internal.
            bool internalFlag;
            _IsInternal = !bool.TryParse(CommonBaseSentences.LoadAttributeValue(node, "InternalFlag"), out internalFlag) || internalFlag;
        }

        internal string GetString(ProcessStep step)
        {
            if (_IsInternal)
            {
                return Value;
            }
            else
            {
                // An empty lookup result is not cached, so the lookup is retried on every call
                // until it returns text.
                if (string.IsNullOrEmpty(_ExternalString))
                {
                    _ExternalString = step.GetExternalString(Value);
                }
                return _ExternalString;
            }
        }
    }
}
