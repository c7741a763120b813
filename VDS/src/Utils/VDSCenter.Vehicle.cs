using System.Collections.Generic;
using VDS.Forms;
using VDS.Units;

namespace VDS.Utils
{
    /// <summary>
    /// The main window and the vehicle under test, and the dialog that shows what was read from the
    /// vehicle (it reads the vehicle too).
    /// </summary>
    public static partial class VDSCenter
    {
        public static VDSForm VDSForm;

        /// <summary>The vehicle under test: the one VDSCore (and the parts under it) know as VehicleBase.</summary>
        public static Vehicle Vehicle
        {
            get { return VDSCore.VehicleBase as Vehicle; }
            set { VDSCore.VehicleBase = value; }
        }

        /// <summary>Shows the VINs and feature keys read from the units, with the reason (vf: layout).</summary>
        public static void ShowVDSMessageBox(string info, string reason, Dictionary<string, string> vinList, Dictionary<string, string> fkList, int vf)
        {
            VDSCore.ShowOnMainThread(() => new MyMessageBox7(info, reason, vinList, fkList, "", vf));
        }

        /// <summary>As ShowVDSMessageBox, with a message under the values instead of a reason.</summary>
        public static void ShowVDSMessageBox2(string info, string message, Dictionary<string, string> vinList, Dictionary<string, string> fkList, int vf)
        {
            VDSCore.ShowOnMainThread(() => new MyMessageBox7(info, "", vinList, fkList, message, vf));
        }
    }
}
