/*
 * Ends the whole flow. For an Error end it may show the configured resource as an attention
 * message through a temporary ShowMessageStep, and then stops with NextStep null and false. Any
 * other end type reports 100 percent progress on the root step and stops with true.
 */
using SYRINEX.Commons;
using SYRINEX.Resource;
using EventBus;

namespace BaseSentences
{
    /// <summary>
    /// 流程结束步骤
    /// </summary>
    public class EndProcess : End
    {
        public EndProcess(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        {
        }

        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            if (this.EndType == EndEnum.Error)
            {
                // The message is shown only for a non-empty key that resolves either in this
                // step's strings or through CommonEvent.
                if (_EndInformationResourse.Length > 0 && (this.HasResourseString(_EndInformationResourse) || CommonEvent.HaveResourse(_EndInformationResourse))) // 无资源时直接结束。
                {
                    ShowMessageStep showMessagStep = new ShowMessageStep();
                    showMessagStep.OperationType = EnumMessageType.Error;
                    ShowMessage showMessage = new ShowMessage();
                    showMessage.Resource = _EndInformationResourse;
                    showMessage.Style = EnumMessageStyle.Attention;
                    showMessagStep.ListMessage.Add(showMessage);
                    SetTmpStepRelation(showMessagStep);
                    showMessagStep.Excute(excuteControl, ref NextStep);
                }
                // This overwrites whatever the message step put into NextStep, so nothing runs
                // after an error end.
                NextStep = null;
                return false;
            }
            this.RootStep.ReportProgress(100);
            NextStep = null;
            return true;
        }
    }
}
