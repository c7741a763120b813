/*
 * Defines the WrtRmtTran enum nested in RemoteMatchPage, with five members valued consecutively
 * from 0x00 to 0x04.
 */
using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Pages
{
    public partial class RemoteMatchPage : BaseUserControl
    {
        enum WrtRmtTran
        {
            Wrt09End = 0x00,
            RdAllRmt =0x01,
            RdLastCmd =0x02,
            Error7F =0x03,
            Success =0x04
        }
    }
}
