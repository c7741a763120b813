using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Pages;

namespace VDS.Forms
{
    /// <summary>The OBD page in a window of its own.</summary>
    public class frm_OBD : BaseForm
    {
        public OBDInfoPage obdInfoPage1;

        public frm_OBD()
        {
            obdInfoPage1 = new OBDInfoPage { Dock = DockStyle.Fill };
            Controls.Add(obdInfoPage1);
            Load += (s, e) => obdInfoPage1.InitOBDInfoUI();
        }
    }
}
