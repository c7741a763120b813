/*
 * Reads the base code that the family's action ECU reports and records which remote model it
 * belongs to. The constructor runs one read at once, and each Continue click runs another: open a
 * middleware transaction, perform security access, query the base code, then add the first
 * enabled, in-use candidate with that code to resultName, keyed by its QueryCode. Results build up
 * across reads and are exposed through ResultName. Both labels are rewritten after every read,
 * with either the outcome or the error text, followed by the list of models recorded so far.
 */
using System;
using System.Linq;
using System.Text; 
using System.Windows.Forms;
using System.Collections.Generic;
using VDS.Units;
using VDS.Ctrls;
using VDS.Utils;
using VDS.Pages;
using VDS.Dico;

namespace VDS.Forms
{
    public partial class RemoteMatchForm : Form
    {
        Family pFamily;
        private SecurityProperty pSecurityProperty = new SecurityProperty();
        /// <summary>
        /// Candidate models to match against; the constructor replaces a null argument with an
        /// empty dictionary, so lookups never see null.
        /// </summary>
        Dictionary<int, RemoteModel> _rdRmtMdlDic = new Dictionary<int, RemoteModel>();
        public Dictionary<int, RemoteModel> ResultName { get { return resultName; } }
        /// <summary>
        /// Matched models keyed by QueryCode; only btnContinue_Click adds to it.
        /// </summary>
        Dictionary<int, RemoteModel> resultName = new Dictionary<int, RemoteModel>();

        /// <summary>
        /// The flag only sets whether the Continue button is shown.
        /// </summary>
        public RemoteMatchForm(bool pbtnContinueVisible, Family pFamily, SecurityProperty pSecurityProperty, Dictionary<int, RemoteModel> pRdRmtMdlDic)
        {
            resultName = new Dictionary<int, RemoteModel>();
            InitializeComponent();
            btnContinue.Text = Dico.VdsString.GetVdsString(Dico.VdsStringIndex.ContinueTheRead);
            btnComplete.Text = Dico.VdsString.GetVdsString(Dico.VdsStringIndex.Complete);
            btnContinue.Visible = pbtnContinueVisible;
            lblExplain.Text = Dico.VdsString.GetVdsString(Dico.VdsStringIndex.OperationDetailRemoteMatch);
            this.pFamily = pFamily;
            this.pSecurityProperty = pSecurityProperty;
            if (pRdRmtMdlDic == null)
            {
                _rdRmtMdlDic = new Dictionary<int, RemoteModel>();
            }
            else
            {
                _rdRmtMdlDic = pRdRmtMdlDic;
            }
            // The first read runs during construction, after InitializeComponent has created the
            // labels, so the caller waits until it finishes.
            btnContinue_Click(null, null);
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            try
            {
                lblWait.Text = Dico.VdsString.GetVdsString(Dico.VdsStringIndex.PleaseWait);
                if (pFamily == null)
                {
                    throw new NegativeResponseException(Dico.VdsString.GetVdsString(Dico.VdsStringIndex.VciCommunicationException));
                }
                // The transaction must be open before security access and the query; the finally
                // block ends it whenever pFamily is non-null.
                if (!MiddleWareHelper.CheckResult(VDSCore.MiddleWare.SAICECUBeginTransaction(pFamily.Name, pFamily.ActionEcu.Name, true, false), pFamily.ActionEcu.Name))
                {
                    throw new NegativeResponseException(Dico.VdsString.GetVdsString(Dico.VdsStringIndex.VciCommunicationException));
                }
                RemoteMatchPage.SecurityAccess(pFamily, pSecurityProperty, true);
                string pBaseCode = string.Empty;
                // All three must hold: the read succeeded, an enabled and not-unused candidate has
                // this base code, and no recorded model has it yet.
                if (CheckQueryCurrentRmt(pFamily, out pBaseCode)
                    && _rdRmtMdlDic.Values.Any(p => p.BaseCode.Equals(pBaseCode) && p.Enable && !p.IsNotUsed)
                    && !resultName.Any(p => p.Value.BaseCode.Equals(pBaseCode)))
                {
                    lblExplain.Text = GetExplainText(Dico.VdsString.GetVdsString(Dico.VdsStringIndex.RemoteMatchAlready));
                    var remdl = _rdRmtMdlDic.Values.First(p => p.BaseCode.Equals(pBaseCode) && p.Enable && !p.IsNotUsed);
                    resultName.Add(remdl.QueryCode, remdl);
                    lblRmtMatchAlready.Text = ShowSuccessfullyText();
                }
                else if (resultName.Any(p => p.Value.BaseCode.Equals(pBaseCode)))
                {
                    lblExplain.Text = GetExplainText(Dico.VdsString.GetVdsString(Dico.VdsStringIndex.RemoteMatchAlready) + "," + Dico.VdsString.GetVdsString(Dico.VdsStringIndex.ModelCurrentAlready));
                    lblRmtMatchAlready.Text = ShowSuccessfullyText();
                }
                else
                {
                    // Reached when the read fails or no usable candidate matches; the catch below
                    // turns this into label text.
                    throw new NegativeResponseException(Dico.VdsString.GetVdsString(Dico.VdsStringIndex.FamilyPropertyNotExist));
                }
            }
            catch (NegativeResponseException ex)
            {
                // Only NegativeResponseException is caught here, so any other exception leaves
                // this method.
                lblExplain.Text = GetExplainText(ex.Message);
                lblRmtMatchAlready.Text = ShowSuccessfullyText();
            }
            finally
            {
                if (pFamily != null)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(pFamily.Name, pFamily.ActionEcu.Name);
                }
                lblWait.Text = string.Empty;
            }
        }

        /// <summary>
        /// Starts with a blank line, then adds one formatted line with name and base code for each
        /// recorded model.
        /// </summary>
        private string ShowSuccessfullyText()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            foreach (var item in resultName)
            {
                sb.AppendLine(string.Format(VdsString.GetVdsString(VdsStringIndex.TextIsModelWithQueryCode), item.Value.Name, item.Value.BaseCode));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The given message is followed by a fixed instruction line built from two localized
        /// strings.
        /// </summary>
        private string GetExplainText(string checkTxt)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(checkTxt);
            sb.AppendLine(Dico.VdsString.GetVdsString(Dico.VdsStringIndex.VincodePowerOff) + Dico.VdsString.GetVdsString(Dico.VdsStringIndex.RmtVoiceMsg9));
            return sb.ToString();
        }

        /// <summary>
        /// Hides rather than closes, so the caller can still read ResultName.
        /// </summary>
        private void btnComplete_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// 查看当前基准码
        /// </summary>
        /// <param name="pFamily"></param>
        /// <param name="pBaseCode"></param>
        /// <returns></returns>
        private bool CheckQueryCurrentRmt(Family pFamily, out string pBaseCode)
        {
            pBaseCode = string.Empty;
            GALBERAHexaResult msgRsp = VDSCore.MiddleWare.GALBERAHexa(pFamily.Name, pFamily.ActionEcu.Name, "6969", true, false);
            // A reply is accepted only if it starts with A9 and has at least 12 characters.
            if (msgRsp.hexaString.StartsWith("A9") && msgRsp.hexaString.Length >= 12)
            {
                // Takes the six characters at indexes 6 to 11, so a 14-character reply yields its
                // seventh to twelfth characters as the base code.
                pBaseCode = msgRsp.hexaString.Substring(6, 6).Trim();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 查看当前基准码
        /// </summary>
        /// <param name="pFamily"></param>
        /// <param name="pBaseCode"></param>
        /// <returns></returns>
        private bool CheckQueryCurrentRmt(Family pFamily, out string pBaseCode, out List<int> pQueryCode)
        {
            pBaseCode = string.Empty;
            pQueryCode = new List<int>();
            string baseCode = string.Empty;
            // Returns true only if the read succeeds and at least one candidate's trimmed base
            // code equals the code read, returning the QueryCode of every such candidate.
            if (CheckQueryCurrentRmt(pFamily, out baseCode))
            {
                pBaseCode = baseCode;
                pQueryCode = _rdRmtMdlDic.Values.Where(p => p.BaseCode.Trim().Equals(baseCode)).Select(p => p.QueryCode).ToList();
                return pQueryCode != null && pQueryCode.Count > 0;
            }
            return false;
        }


    }
}
