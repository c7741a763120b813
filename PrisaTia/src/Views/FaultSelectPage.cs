using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using PrisaTia.BindingData;
using PrisaTia.Common;
using PrisaTia.Views.BaseView;

namespace PrisaTia.Views
{
    /// <summary>
    /// Lets the technician pick the symptoms the service knows for this vehicle and ECU; the picks
    /// become the guided repair's fault table (symptomCode, symptomName).
    /// </summary>
    public class FaultSelectPage : UserControl
    {
        private readonly GardetraBaseForm baseForm;
        private readonly DataTable symptoms;
        private readonly CheckedListBox clbSymptoms = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public FaultSelectPage(GardetraBaseForm baseForm, SplashScreenManager splashScreenManager)
        {
            this.baseForm = baseForm;
            symptoms = CommonFactory.actionLogicMgr.VDS_ZZLB_01(splashScreenManager);
            if (symptoms.Columns.Contains("symptomName"))
            {
                clbSymptoms.Items.AddRange(symptoms.Rows.Cast<DataRow>().Select(r => (object)r["symptomName"].ToString()).ToArray());
            }
            var ok = new Button { Name = "btnOk", Text = "确定", Dock = DockStyle.Bottom, Height = 36 };
            ok.Click += (s, e) => Confirm();
            Controls.Add(clbSymptoms);
            Controls.Add(ok);
        }

        private void Confirm()
        {
            DataTable selected = symptoms.Clone();
            foreach (DataRow row in symptoms.Rows)
            {
                if (clbSymptoms.CheckedItems.Contains(row["symptomName"].ToString()))
                {
                    selected.ImportRow(row);
                }
            }
            MainFauliListBindingData.gardetraMainFaultDataTable = selected;
            baseForm.Close();
        }
    }
}
