/*
 * Pairs a display text with a separate value for list controls; ToString returns only the text, so
 * a control that renders items by ToString shows Text while code reads Value.
 */
namespace VDS.Utils
{
    public class ComboItem
    {
        private string _itemText;
        private string _itemValue;
        public ComboItem()
        {

        }
        public ComboItem(string itemText, string itemValue)
        {
            _itemText = itemText;
            _itemValue = itemValue;
        }

        public string Text
        {
            get { return _itemText; }
            set { _itemText = value; }
        }

        public string Value
        {
            get { return _itemValue; }
            set { _itemValue = value; }
        }

        public override string ToString()
        {
            return _itemText;
        }
    }
}
