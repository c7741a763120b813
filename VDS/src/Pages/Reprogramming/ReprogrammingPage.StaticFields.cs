/*
 * Holds static state for the reprogramming page, shared by every ReprogrammingPage instance. It
 * lasts for the life of the process, so values left by one run persist into the next unless they
 * are reset.
 */
using Honeywell;
using VDS.Common;
using VDS.Common.Forms;
using VDS.Dico;
using System.Windows.Forms;
using VDS.Common.Commands;
using VDS.Common.Commands.Functions;
using VDS.Core.SmartAnalysis;
using VDS.Utils;
using VDS.UILib.Controls;
using VDS.Languages;
using VDS.RTDComponent;
using VDS.Core;
using VDS.Core.FaultDiagnosis;
using VDS.Core.SAT.Study;
using VDS.Common.Tools;
using VDS.UILib.Pages;

namespace VDS.Pages.Reprogramming
{
    public partial class ReprogrammingPage : BaseUserControl
    {
        private static bool needCheckResult = false;
        /// <summary>
        /// This is the only public member here, so other classes can read or overwrite it without
        /// holding a page instance.
        /// </summary>
        public static string PartNumber = "";
        private static string log_AssemblyNumber = "";
        private static int extnum = 0;
    }
}
