/*
 * Ends a subprocess and hands control back to the flow that called it. For an Error end it shows
 * the configured resource through a temporary ShowMessageStep. Unlike EndProcess, it does not stop
 * the flow and returns true in both branches. Check fails validation when the resource key does
 * not resolve.
 */
using System;
using SYRINEX.Commons;
using SYRINEX.Resource;
using EventBus;

namespace BaseSentences
{
    /// <summary>
    /// 子流程结束步骤
    /// </summary>
    public class EndSubProcess : End
    {
        public EndSubProcess(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        {
        }

        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            if (_EndType == EndEnum.Error)
            {
                if (this.HasResourseString(_EndInformationResourse) || CommonEvent.HaveResourse(_EndInformationResourse))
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
            }
            // FunctionaryStep is the step that owns this one. When it is a SubProcessStep, the
            // next step is looked up from it, which continues the caller's flow after the
            // subprocess. Otherwise the next step is looked up from this end step.
            if (this.FunctionaryStep is SubProcessStep)
            {
                excuteControl.LastStep = FunctionaryStep; // 子流程执行结束后跳转到原子流程当前位置，从子流程中的BranchControlStep获取各个跳转的TargetStep
                NextStep = FunctionaryStep.FindNextStep();
            }
            else
            {
                NextStep = FindNextStep();
            }
            return true;
        }

        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {
            // A resolved string that contains the marker "No Definition Resource:" counts as a
            // missing resource. The check fails with that message before base validation runs.
            if (this.GetResourceString(EndInformationResourse).Contains("No Definition Resource:"))
            {
                ErrorMessage = "<EndStep> Cant Find Resources:" + EndInformationResourse;
                return false;
            }
            else
            {
                return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
            }

        }

    }
}
