/*
 * Actions that ask the user to confirm before running the inherited hint behaviour. They abort
 * with a localized ApplicationException when the dialog leaves IsTrue false.
 */
using System;
using VDS.Forms;
using VDS.Dico;
using VDS.Utils;

namespace VDS.Core
{
    public class ConfirmAction : HintAction
    {
        public string ConfirmMessage;
        public ConfirmAction() {
        }
        public override ActionResult Execute()
        {
            ValueBox vb = new ValueBox();
            MyFlatForm.showTransparentForm(new MyMessageBox1(this.ConfirmMessage, vb));

            // vb is read only after the dialog call returns. A false answer stops here, so
            // base.Execute never runs.
            if (vb.IsTrue == false)
                throw new ApplicationException(VdsString.GetVdsString(2831));
            return base.Execute();
        }
    }

    public class ConfirmAction2 : HintAction
    {
        public string ConfirmMessage;
        public ConfirmAction2() {
        }
        public override ActionResult Execute()
        {
            ValueBox vb = new ValueBox();
            MyFlatForm.showTransparentForm(new MyMessageBox1(this.ConfirmMessage, vb, true));
            if (vb.IsTrue == false)
                throw new ApplicationException(VdsString.GetVdsString(2831));

            ActionResult result = base.Execute();
            // This variant's dialog also collects a value, which is copied as text into the result
            // from base.Execute.
            result.Value = vb.Value.ToString();
            return result;
        }
    }
}
