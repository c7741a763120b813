namespace VDS.Ctrls
{
    /// <summary>055's long button (and its group) under the names this program's forms use.</summary>
    public class LongButton : Syrinex.UserControl.LongButton
    {
    }

    public class LongButtonGroup : Syrinex.UserControl.LongButtonGroup
    {
        public LongButtonGroup()
        {
        }

        public LongButtonGroup(System.ComponentModel.IContainer container)
            : base(container)
        {
        }
    }
}
