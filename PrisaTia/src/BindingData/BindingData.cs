using System.Collections.Generic;
using System.Data;
using CefSharp.WinForms;
using PrisaTia.Entitys;
using PrisaTia.Entitys.VDS_ZNZD_01;
using PrisaTia.Entitys.VIEW_ENTITYS;

namespace PrisaTia.BindingData
{
    /// <summary>
    /// The diagnosis being guided: who, which vehicle and the vehicle's feature codes.
    /// </summary>
    public static class VdsInfoBindingData
    {
        public static VDS_INFOMATION vdsInfomation = new VDS_INFOMATION();
        public static List<string> featureCodeList = new List<string>();
    }

    /// <summary>
    /// The fault codes offered as main faults, the choice made, and whether the service answered.
    /// </summary>
    public static class MainFauliListBindingData
    {
        public static DataTable vdsMainFaultDataTable = new DataTable();
        public static DataTable gardetraMainFaultDataTable = new DataTable();
        public static DataTable mainFaultDataTable = new DataTable();
        public static string DiagnosisList = string.Empty;
        public static string MainDiagnosis = string.Empty;
        public static bool isCloseDiag;
        /// <summary>Set when the last call to the service failed.</summary>
        public static bool isInterfaceErr;
        /// <summary>The answers given so far, by GUID.</summary>
        public static Dictionary<string, operation> operationList = new Dictionary<string, operation>();
    }

    /// <summary>
    /// The possible faults and repair operations of the diagnosis, and the operations to answer.
    /// </summary>
    public static class GardetraMainPageBindingData
    {
        public static DataTable recommendedList = new DataTable();
        public static DataTable repairOperationList = new DataTable();
        public static List<caOperation> caOperationList = new List<caOperation>();
        public static List<tcOperation> tcOperationList = new List<tcOperation>();
        /// <summary>Asks to end the diagnosis once a repair is reported fixed; made by the repair page.</summary>
        public static PrisaTia.Views.CloseMessageForm closeMessageForm;
        /// <summary>The choices of each row, by GUID.</summary>
        public static Dictionary<string, List<operation>> comboxListValue = new Dictionary<string, List<operation>>();
    }

    /// <summary>
    /// The details of one GUID: inspection steps, labour, parts, tools, manuals and diagrams.
    /// </summary>
    public static class DetailListBindingData
    {
        public static DataTable inspectionStepList = new DataTable();
        public static DataTable labourList = new DataTable();
        public static DataTable partList = new DataTable();
        public static DataTable toolList = new DataTable();
        public static DataTable manualList = new DataTable();
        public static DataTable circuitList = new DataTable();
        public static List<circuitDiagramUrlEntity> circuitDiagramUrls = new List<circuitDiagramUrlEntity>();
        /// <summary>The one browser the detail pages show documents in.</summary>
        public static ChromiumWebBrowser chromiumWebBrowser = new ChromiumWebBrowser();
    }
}
