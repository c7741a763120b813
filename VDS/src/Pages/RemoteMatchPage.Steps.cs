using System;
using System.Windows.Forms;
using VDS.Ctrls;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages
{
    /// <summary>
    /// The remote-key page's steps shared by its flows: the body module's session (connect,
    /// unlock, disconnect), the wizard's tab changes and the read table's rows.
    /// </summary>
    public partial class RemoteMatchPage
    {
        private Family GetFamilyByECUName(string familyName)
        {
            Family family = VDSCenter.Vehicle[familyName];
            if (family == null || family.ActionEcu == null)
            {
                throw new NegativeResponseException(familyName);
            }
            return family;
        }

        /// <summary>Begins the unit's transaction; a refusal throws with the middleware's message.</summary>
        private void Connect(Family family)
        {
            GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);
            if (!MiddleWareHelper.CheckResult(result, family.ActionEcu.Name))
            {
                throw new NegativeResponseException(MiddleWareHelper.CommonCheckResult(result, family.ActionEcu.Name));
            }
        }

        private void Disconnect(Family family)
        {
            if (family != null && family.ActionEcu != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>Unlocks the unit with the seed and key of the property; a refusal throws.</summary>
        public static void SecurityAccess(Family family, SecurityProperty property, bool isThrow7FError)
        {
            string ecu = family.ActionEcu.Name;
            GALBERAResult result = VDSCore.MiddleWare.GALBERASetSKVConf(family.Name, ecu, property.Name, property.Logic, 0u,
                property.SeedLength, property.ReqSeed, property.SendKey, property.AlgorithmNum);
            if (result.galberaResult == 0)
            {
                result = VDSCore.MiddleWare.SAICSKValidate(family.Name, ecu, property.Name, isThrow7FError, false);
            }
            if (!MiddleWareHelper.CheckResult(result, ecu))
            {
                throw new NegativeResponseException(MiddleWareHelper.CommonCheckResult(result, ecu));
            }
        }

        private void TransferOtherTab(RemoteTabPages page)
        {
            myTCRemote.SelectTab(page.ToString());
        }

        /// <summary>Ends a flow on the prompt tab with its title and message.</summary>
        private void TransferPrompt(string title, string message)
        {
            lblRemotePromptTitle.Text = title;
            lblRemotePromptContent.Text = message;
            TransferOtherTab(RemoteTabPages.tpRemotePrompt);
        }

        /// <summary>The page's entry buttons: off while a flow runs, on again when it ends.</summary>
        private void UILogicOfDisabled(bool enable)
        {
            btnRemoteRead.Enabled = enable;
            btnRemoteAdd.Enabled = enable;
            btnRemoteDisable.Enabled = enable;
            btnRemoteActive.Enabled = enable;
            btnRemoteTest.Enabled = enable;
        }

        /// <summary>The chosen key's slot (the radio button's name ends with it) can be activated.</summary>
        private void rdoBtn_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radio = (RadioButton)sender;
            if (radio.Checked)
            {
                _rdOrWrtSlotIndex = Convert.ToInt32(radio.Name.Substring(radio.Name.LastIndexOf('_') + 1));
                btnNextRmtActiveSelect.Enabled = true;
            }
        }

        /// <summary>A key's row: its name, whether it is valid, its window and base codes, and whether its slot is unused.</summary>
        private TableItem InitTableItem(RemoteModel remote)
        {
            TableItem item = new TableItem(5);
            item.setText(0, remote.Name);
            item.setText(1, remote.Enable ? "01" : "00");
            item.setText(2, remote.WindowsCode);
            item.setText(3, remote.BaseCode);
            item.setText(4, remote.IsNotUsed ? "01" : "00");
            return item;
        }
    }
}
