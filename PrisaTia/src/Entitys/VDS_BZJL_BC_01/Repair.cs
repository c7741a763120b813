namespace PrisaTia.Entitys.VDS_BZJL_BC_01
{
    /// <summary>
    /// The result recorded for one inspection step of a repair.
    /// </summary>
    public class Repair
    {
        public string checkStepId { get; set; }
        public string checkResult { get; set; }
        public string repairResultId { get; set; }
    }
}
