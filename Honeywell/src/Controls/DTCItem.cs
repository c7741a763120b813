/*
 * Shows one diagnostic trouble code line as a single full-width label.
 */
using System.Windows.Forms;

namespace Honeywell.Controls
{
    public partial class DTCItem : UserControl
    {
        public DTCItem(string name) 
        {
            InitializeComponent();
            this.lDTCName.Text = name;
        }
    }
}
