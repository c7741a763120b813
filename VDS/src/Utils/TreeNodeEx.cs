/*
 * A tree node that carries an IOControl, set in the constructor and read back only through the
 * internal IoControl property.
 */
using System.Windows.Forms;

namespace VDS.Utils {
    public class TreeNodeEx : TreeNode {
        private VDS.Units.IOControl ioControl;

        internal VDS.Units.IOControl IoControl {
            get {
                return this.ioControl;
            }
        }

        public TreeNodeEx(string name, VDS.Units.IOControl ioc) : base(name) {
            this.ioControl = ioc;
        }
    }
}
