using System.Windows.Forms;
using System.Net.Sockets;
using Microsoft.Win32;



namespace Talririx.Update
{
    /// <summary>
    /// Outcome of an update request: completed or cancelled.
    /// </summary>
    public enum UpdateReqResult
    {
        eOK,
        eCancel
    }
}
