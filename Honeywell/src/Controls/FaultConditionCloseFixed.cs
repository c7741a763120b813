/*
 * Collects a one-to-five star rating and a free-text comment. Star clicks are wired on Load. A
 * click turns the clicked button's TabIndex into SelectedRating and fills the stars up to it. Text
 * edits are copied into HelpUsImprove. Reset returns both values and the star images to empty.
 */
using Honeywell.Common;
using Honeywell.Properties;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Honeywell.Controls
{
    public partial class FaultConditionCloseFixed : UserControl
    {
        public int SelectedRating { get; set; }
        public string HelpUsImprove { get; set; }

        public FaultConditionCloseFixed()
        {
            InitializeComponent();
            SetLocale(LanguageManager.Locale);
        }

        public void Reset()
        {            
            // Zero means no star is selected. Clicked ratings run from 1 to 5.
            SelectedRating = 0;
            HelpUsImprove = null;

            this.btnRating1.BackgroundImage = Resources.Yellow_Star_white;
            this.btnRating2.BackgroundImage = Resources.Yellow_Star_white;
            this.btnRating3.BackgroundImage = Resources.Yellow_Star_white;
            this.btnRating4.BackgroundImage = Resources.Yellow_Star_white;
            this.btnRating5.BackgroundImage = Resources.Yellow_Star_white;

            // Clearing a non-empty box raises TextChanged, which then sets HelpUsImprove to an
            // empty string rather than null.
            this.rtbHelpUsImprove.Text = string.Empty;
        }

        private void FaultConditionCloseFixed_Load(object sender, EventArgs e)
        {
            this.btnRating1.Click += BtnRating_Click;
            this.btnRating2.Click += BtnRating_Click;
            this.btnRating3.Click += BtnRating_Click;
            this.btnRating4.Click += BtnRating_Click;
            this.btnRating5.Click += BtnRating_Click;
        }

        private void BtnRating_Click(object sender, EventArgs e)
        {
            StarButton btn = (StarButton) sender;
            // The rating comes from TabIndex, which the designer sets to 1 through 5 for
            // btnRating1 to btnRating5.
            SelectedRating = btn.TabIndex;

            // Example: clicking btnRating3 fills the stars with TabIndex 1 to 3 and empties 4 and
            // 5.
            var eQuery = this.Controls.OfType<StarButton>()?.Where(s => s.TabIndex <= btn.TabIndex);
            var lQuery = this.Controls.OfType<StarButton>()?.Where(s => s.TabIndex > btn.TabIndex);

            foreach (var filledStar in eQuery)
            {
                filledStar.BackgroundImage = Resources.Yellow_Star;
            }

            foreach (var emptyStar in lQuery)
            {
                emptyStar.BackgroundImage = Resources.Yellow_Star_white;
            }
        }

        private void rtbHelpUsImprove_TextChanged(object sender, EventArgs e)
        {
            HelpUsImprove = ((RichTextBox) sender).Text;
        }

        public void SetLocale(string locale)
        {
            LanguageManager.TrySet($"{nameof(FaultConditionCloseFixed)}.{this.lblRating.Name}", c => this.lblRating.Text = c);
            LanguageManager.TrySet($"{nameof(FaultConditionCloseFixed)}.{this.lblHelpUsImprove.Name}", c => this.lblHelpUsImprove.Text = c);
        }
    }
}
