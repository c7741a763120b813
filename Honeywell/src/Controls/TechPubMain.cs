/*
 * Shows a technical tip and its picture. LoadData puts Model.Details into the text label and
 * fetches the image for Model.TestId through a DRService built from the given ContextManager. The
 * image caption then depends on whether an image came back. If Model is null, LoadData changes
 * nothing. SetLocale replaces the two caption labels with text found by LanguageManager keys.
 */
using System.Drawing;
using System.Windows.Forms;
using Honeywell.Common;
using Honeywell.DataContract;
using Honeywell.Services;

namespace Honeywell.Controls
{
    public partial class TechPubMain : UserControl
    {
        public TechPubMain()
        {
            InitializeComponent();
        }

        public TechPubModel Model { get; set; }

        public void LoadData(ContextManager contextManager)
        {
            if (Model != null)
            {
                lTechnicalTipsValue.Text = Model.Details;
                DRService drService = new DRService(contextManager);
                Image q = drService.GetTechnicalImage(Model.TestId);
                if (q == null)
                {
                    lTechnicalImage.Text = "Technical Image (not available)";
                }
                else
                {
                    lTechnicalImage.Text = "Technical Image";
                }
                // The picture is assigned even when null, which clears any image left from an
                // earlier load.
                pbTechnicalImage.Image = q;
            }
        }

        public void SetLocale(string locale)
        {
            LanguageManager.TrySet("TechPubMain.lTechnicalTips", s => lTechnicalTips.Text = s);
            LanguageManager.TrySet("TechPubMain.lTechnicalImage", s => lTechnicalImage.Text = s);
        }
    }
}
