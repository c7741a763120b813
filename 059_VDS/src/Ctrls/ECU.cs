namespace VDS.Common.Ctrls
{
    /// <summary>
    /// The scan page's ECU button: 051's ECU control, keeping the family name it was made for in Name2
    /// (Name shows the display form).
    /// </summary>
    public class ECU : GALBERA.Control.ECU
    {
        public string Name2 { get; set; }
    }
}
