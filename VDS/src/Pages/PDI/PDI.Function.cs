/*
 * Declares, inside the partial PDI control, a private list of the page's function choices that
 * only PDI's other partial parts can use.
 */
using System.Windows.Forms;
using Honeywell;
using Honeywell.AIDC;
using HttpSend;
using Newtonsoft.Json;
using Brinetra.Portal.ReportGenerator;
using GALBERA.VDS.BLL.Active;
using GALBERA.VDS.DTO.Active;
using GALBERA_DEL;
using GALBERA_VDS_BLL.FuncView;
using GALBERA_VDS_BLL.OBD;
using GALBERA_VDS_DTO.Active;
using GALBERA_VDS_DTO.FuncView;
using WELDEMEX;
using VDS.Business.Active;
using VDS.Common;
using VDS.Common.Forms;
using VDS.Common.Module.Extensions;
using VDS.Dico;
using VDS.Events;
using VDS.HelpFile;
using VDS.LogComponent;
using VDS.Pages.LogoutPage;
using VDS.Pages.PDI;
using VDS.Pages.Reprogramming;
using VDS.Pages.VehicleConfiguration;
using VDS.Pages.VehicleConfiguration.ConfigROM;
using VDS.Pages.VehicleConfiguration.Contract;
using VDS.Pages.VehicleConfiguration.Method;
using VDS.PdiPrint;
using VDS.PrintTemplate;
using VDS.PrintTemplate.DataCollecte;
using VDS.PrintTemplate.Reprint;
using VDS.RTD.Properties;
using VDS.TestExitTableComponent;
using VDS.UITools;
using VDS.Utils;

namespace VDS.Pages.PDI
{
	public partial class PDI : BaseUserControl
	{
		/// <summary>
		/// Values are numbered from zero in declaration order, so Maintain is 1 and PrintPdi is 5
		/// when cast to int.
		/// </summary>
		private enum Function
		{
			/// <summary>
			/// None is zero, so an unassigned field of this type reads as None.
			/// </summary>
			None,
			Maintain,
			Power,
			DTC,
			IPKStepoverMileage,
			PrintPdi
		}
	}
}
