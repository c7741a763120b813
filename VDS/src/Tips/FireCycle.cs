using VDS.Common.Forms;
using VDS.Forms;
using VDS.Dico;

namespace VDS.Tips
{
    /// <summary>
    /// The ignition cycle a routine asks for: the user turns the ignition off, waits, and turns it
    /// on again; the caller then checks VDSCore.DeviceStatus before talking to the vehicle again.
    /// </summary>
    public static class FireCycle
    {
        public static void DoFireCycle()
        {
            using (MyMessageBox2 box = new MyMessageBox2(VdsString.GetVdsString(62000)))
            {
                MyFlatForm.showTransparentForm(box);
            }
        }
    }
}
