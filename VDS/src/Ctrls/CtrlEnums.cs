namespace VDS.Ctrls
{
    public enum ParaStyle
    {
        ON_OFF = 0,
        STEP = 1,
        // the name the IO adjust control gives the on/off style
        MODE = ON_OFF,
    }

    /// <summary>
    /// ON is 0 and OFF is 1, the reverse of the usual boolean mapping.
    /// </summary>
    public enum SwitchValue
    {
        ON = 0,
        OFF = 1,
    }
}
