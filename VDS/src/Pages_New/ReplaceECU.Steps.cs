using VDS.Common.Forms;
using VDS.Utils;

namespace VDS.Pages_New
{
    /// <summary>How an immobiliser step failed: 1 when the middleware could not run it and its message was shown.</summary>
    public enum FailReason
    {
        HasParseErrCode = 1,
    }

    public partial class ReplaceECU
    {
        /// <summary>
        /// Counts the countdown dialog down from maxCountDownNumber once a second, then lets it be
        /// confirmed; it stops early when the device is gone.
        /// </summary>
        private void WaitCountDown()
        {
            for (int i = maxCountDownNumber; i >= 0; i--)
            {
                if (!VDSCore.DeviceStatus)
                {
                    break;
                }
                ThreadSafetyUIHelper.ChangeControlText(countDownForm.lblTime, i.ToString());
                System.Threading.Thread.Sleep(1000);
            }
            ThreadSafetyUIHelper.ChangeControlEnable(countDownForm.btnConfirm, true);
            ThreadSafetyUIHelper.ChangeControlVisible(countDownForm, false);
        }

        /// <summary>
        /// Clears the fault codes the replacement left in the body and engine units, each in its
        /// own transaction; errorCode is 1 when a unit could not be reached or refused.
        /// </summary>
        private void ResetAndClearDTC(out int errorCode)
        {
            errorCode = 0;
            foreach (Units.Family family in new[] { bcmFamily, emsFamily })
            {
                if (family == null || family.ActionEcu == null)
                {
                    continue;
                }
                string ecu = family.ActionEcu.Name;
                GALBERAResult begin = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, ecu);
                if (!MiddleWareHelper.CheckResult(begin, ecu) || !MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(family.Name, ecu, "test"), ecu))
                {
                    errorCode = 1;
                }
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu);
                if (errorCode != 0)
                {
                    return;
                }
            }
        }
    }
}
