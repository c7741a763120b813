namespace VDS
{
    /// <summary>The HDR (recommended diagnosis) service's request and answer entities (JSON).</summary>
    public partial class VDSForm
    {
        /// <summary>One fault code of the report: its code, its state and its status byte.</summary>
        public class DTC
        {
            public string code;

            public string status;

            public string stByte;
        }

        /// <summary>The report's answer: the case number the later calls name.</summary>
        public class CaseNo
        {
            public CaseNoData data;

            public class CaseNoData
            {
                public string caseNo;
            }
        }
    }
}
