/*
 * Renders one fault-condition record as a single row of nine labels, or a header row of column
 * titles. SetData fills the labels from a Content record and stores its Id, SetHeader bolds the
 * titles, and SetLocale replaces label texts with localized strings. SetClickEvent forwards clicks
 * on any label to a caller's handler along with the stored Id. Data rows also turn LightGray on
 * hover, while the state label keeps its status colour.
 */
using System;

using System.Drawing;
using System.Linq;

using System.Windows.Forms;

using Honeywell.Common;
using Honeywell.DataContract;

namespace Honeywell.Controls
{
    public partial class FaultConditionItem : UserControl
    {
        /// <summary>
        /// Record identifier, assigned in SetData and read by the click delegates each time a click
        /// happens, so a click always reports the Id of the most recent SetData call.
        /// </summary>
        public long Id;

        public FaultConditionItem(bool isHeader = false)
        {
            InitializeComponent();

            // Header rows return before hover handlers are attached, so they never highlight. Bold
            // text is not set here; the caller must still call SetHeader.
            if (isHeader)
            {
                return;
            }

            // All nine labels share one enter handler and one leave handler, because the labels
            // fill the table and the pointer is always over one of them.
            this.lVIN.MouseEnter += new System.EventHandler(this.FaultConditionItem_MouseEnter);
            this.lDTCs.MouseEnter += new System.EventHandler(this.FaultConditionItem_MouseEnter);
            this.lCreateTime.MouseEnter += new System.EventHandler(this.FaultConditionItem_MouseEnter);
            this.lCloseTime.MouseEnter += new System.EventHandler(this.FaultConditionItem_MouseEnter);
            this.lCorrectiveAction.MouseEnter += new System.EventHandler(this.FaultConditionItem_MouseEnter);
            this.lPrimaryDTC.MouseEnter += new System.EventHandler(this.FaultConditionItem_MouseEnter);
            this.lState.MouseEnter += new System.EventHandler(this.FaultConditionItem_MouseEnter);
            this.lCloseState.MouseEnter += new System.EventHandler(this.FaultConditionItem_MouseEnter);
            this.lRepeatFault.MouseEnter += new System.EventHandler(this.FaultConditionItem_MouseEnter);

            this.lVIN.MouseLeave += new System.EventHandler(this.FaultConditionItem_MouseLeave);
            this.lDTCs.MouseLeave += new System.EventHandler(this.FaultConditionItem_MouseLeave);
            this.lCreateTime.MouseLeave += new System.EventHandler(this.FaultConditionItem_MouseLeave);
            this.lCloseTime.MouseLeave += new System.EventHandler(this.FaultConditionItem_MouseLeave);
            this.lCorrectiveAction.MouseLeave += new System.EventHandler(this.FaultConditionItem_MouseLeave);
            this.lPrimaryDTC.MouseLeave += new System.EventHandler(this.FaultConditionItem_MouseLeave);
            this.lState.MouseLeave += new System.EventHandler(this.FaultConditionItem_MouseLeave);
            this.lCloseState.MouseLeave += new System.EventHandler(this.FaultConditionItem_MouseLeave);
            this.lRepeatFault.MouseLeave += new System.EventHandler(this.FaultConditionItem_MouseLeave);
        }

        /// <summary>
        /// Each new Font is built from the label's current font with only the style changed, so
        /// family and size from the designer are kept.
        /// </summary>
        public void SetHeader()
        {
            this.lVIN.Font = new Font(this.lVIN.Font, FontStyle.Bold);
            this.lDTCs.Font = new Font(this.lDTCs.Font, FontStyle.Bold);
            this.lCreateTime.Font = new Font(this.lCreateTime.Font, FontStyle.Bold);
            this.lCloseTime.Font = new Font(this.lCloseTime.Font, FontStyle.Bold);
            this.lCorrectiveAction.Font = new Font(this.lCorrectiveAction.Font, FontStyle.Bold);
            this.lPrimaryDTC.Font = new Font(this.lPrimaryDTC.Font, FontStyle.Bold);
            this.lState.Font = new Font(this.lState.Font, FontStyle.Bold);
            this.lCloseState.Font = new Font(this.lCloseState.Font, FontStyle.Bold);
            this.lRepeatFault.Font = new Font(this.lRepeatFault.Font, FontStyle.Bold);
        }

        public void SetData(Content fc)
        {
            // Id must be set here because the click delegates from SetClickEvent read it later.
            this.Id = fc.Id;
            this.lVIN.Text = fc.Vin;
            // Each DTC name is cut to 7 characters by GetFaultCode and the results are joined with
            // ", ". The Count check is needed because Aggregate with no seed throws on an empty
            // sequence, so an empty list shows "-" instead. For example, names "P0101ABC" and
            // "U0100" give "P0101AB, " because the short name becomes an empty string.
            this.lDTCs.Text = fc.Dtcs.Count > 0 ? fc.Dtcs.Select(d => GetFaultCode(d.Name)).Aggregate((current, next) => current + ", " + next) : "-";
            //创建时间、关闭时间
            this.lCreateTime.Text = Common.Helper.UnixTimeStampToDateTime(Convert.ToDouble(fc.OpenTs));
            this.lCloseTime.Text = Common.Helper.UnixTimeStampToDateTime(Convert.ToDouble(fc.CloseTs));

            //维修方案
            this.lCorrectiveAction.Text = fc.CorrectiveActions.Count > 0 ? fc.CorrectiveActions.Select(c => c.CaName).Aggregate((i, j) => i + "," + j) : "-";
            // The primary symptom id is cut the same way, so an id shorter than 7 characters shows
            // as empty text.
            this.lPrimaryDTC.Text = GetFaultCode(fc.PrimarySymptomId);

            this.lState.Text = Helper.GetFaultConditionStateChinese(fc.StateName);
            // The background comes from the state name, and the text is set to white so it stays
            // readable on the red, green or orange fill.
            this.lState.BackColor = SetFaultCaseStatus(fc.StateName);
            this.lState.ForeColor = Color.White;


            //是否关闭
            this.lCloseState.Text = fc.Closed == 1 ? LanguageManager.GetByKey("Yes", "是") : LanguageManager.GetByKey("No", "否");
            //是否重复故障
            this.lRepeatFault.Text = fc.Repeat == 1 ? LanguageManager.GetByKey("Yes", "是") : LanguageManager.GetByKey("No", "否");
        }

        /// <summary>
        /// Each call adds another delegate to every label, so calling it twice makes each click
        /// reach clickEvent twice. The delegates capture this and read Id when clicked, not when
        /// attached.
        /// </summary>
        public void SetClickEvent(System.Action<object, EventArgs,long> clickEvent) {
            this.lVIN.Click += new System.EventHandler(
                    delegate (Object sender, EventArgs EventArgs) {
                        clickEvent(sender, EventArgs, this.Id); }
            );
            this.lDTCs.Click += new System.EventHandler(
                    delegate (Object sender, EventArgs EventArgs) {
                        clickEvent(sender, EventArgs, this.Id);
                    }
            );
            this.lCreateTime.Click += new System.EventHandler(
                    delegate (Object sender, EventArgs EventArgs) {
                        clickEvent(sender, EventArgs, this.Id);
                    }
            );
            this.lCloseTime.Click += new System.EventHandler(
                    delegate (Object sender, EventArgs EventArgs) {
                        clickEvent(sender, EventArgs, this.Id);
                    }
            );
            this.lCorrectiveAction.Click += new System.EventHandler(
                    delegate (Object sender, EventArgs EventArgs) {
                        clickEvent(sender, EventArgs, this.Id);
                    }
            );
            this.lPrimaryDTC.Click += new System.EventHandler(
                    delegate (Object sender, EventArgs EventArgs) {
                        clickEvent(sender, EventArgs, this.Id);
                    }
            );
            this.lState.Click += new System.EventHandler(
                    delegate (Object sender, EventArgs EventArgs) {
                        clickEvent(sender, EventArgs, this.Id);
                    }
            );
            this.lCloseState.Click += new System.EventHandler(
                    delegate (Object sender, EventArgs EventArgs) {
                        clickEvent(sender, EventArgs, this.Id);
                    }
            );

            this.lRepeatFault.Click += new System.EventHandler(
                    delegate (Object sender, EventArgs EventArgs) {
                        clickEvent(sender, EventArgs, this.Id);
                    }
            );
        }



        /// <summary>
        /// lState is left out so that the colour set by SetData stays in place after the pointer
        /// leaves.
        /// </summary>
        private void FaultConditionItem_MouseLeave(object sender, EventArgs e)
        {
            this.tlpFaultCondition.BackColor = Color.Transparent;
            this.lVIN.BackColor = Color.Transparent;
            this.lDTCs.BackColor = Color.Transparent;
            this.lCreateTime.BackColor = Color.Transparent;
            this.lCloseTime.BackColor = Color.Transparent;

            this.lCorrectiveAction.BackColor = Color.Transparent;
            this.lPrimaryDTC.BackColor = Color.Transparent;
            this.lCloseState.BackColor = Color.Transparent;
            this.lRepeatFault.BackColor = Color.Transparent;
        }

        /// <summary>
        /// lState is skipped for the same reason as in MouseLeave. The table and the other eight
        /// labels turn LightGray together, so the row looks highlighted as one block.
        /// </summary>
        private void FaultConditionItem_MouseEnter(object sender, EventArgs e)
        {
            this.tlpFaultCondition.BackColor = Color.LightGray;
            this.lVIN.BackColor = Color.LightGray;
            this.lDTCs.BackColor = Color.LightGray;
            this.lCreateTime.BackColor = Color.LightGray;
            this.lCloseTime.BackColor = Color.LightGray;

            this.lCorrectiveAction.BackColor = Color.LightGray;
            this.lPrimaryDTC.BackColor = Color.LightGray;
            this.lCloseState.BackColor = Color.LightGray;
            this.lRepeatFault.BackColor = Color.LightGray;
        }

        /// <summary>
        /// The match is exact and case-sensitive. Any other string, including a lower-case form
        /// such as "resolved", falls to the default case and gets Transparent.
        /// </summary>
        private Color SetFaultCaseStatus(string stateName)
        {
            switch (stateName)
            {
                case "IN_PROGRESS":
                    return Color.Red;
                case "RESOLVED":
                    return Color.ForestGreen;
                case "UNRESOLVED":
                    return Color.DarkOrange;
                default:
                    return Color.Transparent;
            }
        }

        private string GetFaultCode(string fc)
        {
            // Names shorter than 7 characters give an empty string rather than the partial text,
            // so they add nothing visible to the joined DTC list.
            if (fc.Length < 7)
            {
                return "";
            }

            // Only the first 7 characters are kept; for example "P0A0F00-1" becomes "P0A0F00".
            var part = fc.Substring(0, 7);

            return part;
        }
        /// <summary>
        /// Each key is "FaultConditionItem." followed by the label's field name, paired with a
        /// setter that writes into that label's Text. A key added for a new label must follow the
        /// same pattern.
        /// </summary>
        public void SetLocale(string locale)
        {
            LanguageManager.TrySet("FaultConditionItem.lVIN", c => this.lVIN.Text = c);
            LanguageManager.TrySet("FaultConditionItem.lDTCs", c => this.lDTCs.Text = c);
            LanguageManager.TrySet("FaultConditionItem.lCreateTime", c => this.lCreateTime.Text = c);
            LanguageManager.TrySet("FaultConditionItem.lCloseTime", c => this.lCloseTime.Text = c);
            LanguageManager.TrySet("FaultConditionItem.lCorrectiveAction", c => this.lCorrectiveAction.Text = c);
            LanguageManager.TrySet("FaultConditionItem.lPrimaryDTC", c => this.lPrimaryDTC.Text = c);
            LanguageManager.TrySet("FaultConditionItem.lState", c => this.lState.Text = c);
            LanguageManager.TrySet("FaultConditionItem.lCloseState", c => this.lCloseState.Text = c);
            LanguageManager.TrySet("FaultConditionItem.lRepeatFault", c => this.lRepeatFault.Text = c);
        }
    }
}
