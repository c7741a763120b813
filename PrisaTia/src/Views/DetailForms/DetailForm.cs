using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PrisaTia.BindingData;

namespace PrisaTia.Views.DetailForms
{
    /// <summary>
    /// A repair's details as the service gave them: inspection steps, labour, parts, tools,
    /// circuit diagrams, and its manuals shown in the browser.
    /// </summary>
    public class DetailForm : Form
    {
        public DetailForm()
        {
            Text = "详情";
            Size = new Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
            var tabs = new TabControl { Name = "tabs", Dock = DockStyle.Fill };
            AddTable(tabs, "检查步骤", DetailListBindingData.inspectionStepList);
            AddTable(tabs, "工时", DetailListBindingData.labourList);
            AddTable(tabs, "零部件", DetailListBindingData.partList);
            AddTable(tabs, "专用工具", DetailListBindingData.toolList);
            AddTable(tabs, "电路图", DetailListBindingData.circuitList);
            foreach (DataRow manual in DetailListBindingData.manualList.Rows)
            {
                var page = new TabPage(manual["manualName"].ToString());
                page.Controls.Add(new HtmlUserControl(manual["manualUrl"].ToString(), manual["manualName"].ToString()));
                tabs.TabPages.Add(page);
            }
            Controls.Add(tabs);
        }

        private static void AddTable(TabControl tabs, string title, DataTable table)
        {
            var page = new TabPage(title);
            page.Controls.Add(new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, DataSource = table });
            tabs.TabPages.Add(page);
        }
    }
}
