/*
 * Pairs a repair result label with its id. repairResultId is an int here but a string in
 * StepMessage, so matching the two needs a conversion.
 */
namespace PrisaTia.Entitys.VDS_MXYM_01
{
    public class Conclusions
    {
        
        private string _repairChnResult;
        public string repairChnResult
        {
            get { return _repairChnResult; }
            set { _repairChnResult = value; }
        }

        private int _repairResultId;
        public int repairResultId
        {
            get { return _repairResultId; }
            set { _repairResultId = value; }
        }
    }
}
