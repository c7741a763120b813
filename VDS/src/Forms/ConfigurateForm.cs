using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Forms
{
    /// <summary>
    /// The settings: the program's settings (App.config) listed by key; saving writes the changed
    /// values and closes with OK (the caller restarts the program so they take effect).
    /// </summary>
    public class ConfigurateForm : BaseForm
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

        public ConfigurateForm()
        {
            Text = "Settings";
            ClientSize = new Size(560, 420);
            grid.Columns.Add("key", "Key");
            grid.Columns.Add("value", "Value");
            grid.Columns[0].ReadOnly = true;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (KeyValueConfigurationElement setting in configuration.AppSettings.Settings)
            {
                grid.Rows.Add(setting.Key, setting.Value);
            }
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            Button buttonCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            Button buttonSave = new Button { Text = "保存" };
            buttonSave.Click += buttonSave_Click;
            buttons.Controls.AddRange(new Control[] { buttonCancel, buttonSave });
            Controls.AddRange(new Control[] { grid, buttons });
            CancelButton = buttonCancel;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                configuration.AppSettings.Settings[(string)row.Cells[0].Value].Value = Convert.ToString(row.Cells[1].Value);
            }
            configuration.Save(ConfigurationSaveMode.Modified);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
