namespace VDS.Utils
{
    /// <summary>A combo box entry bound by ValueMember "Value" and DisplayMember "Caption".</summary>
    public class ComboBoxItem<TValue, TCaption>
    {
        public ComboBoxItem(TValue value, TCaption caption)
        {
            Value = value;
            Caption = caption;
        }

        public TValue Value { get; private set; }
        public TCaption Caption { get; private set; }
    }
}
