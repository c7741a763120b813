/*
 * Holds the state of the main diagnostic window: references to its menus, tab pages, pages and
 * buttons, plus flags, lookup tables, timers and threads used while identifying a vehicle and
 * reading or writing ECU data. The class is partial and derives from BaseFormDev, and these
 * declarations carry no method bodies. The few properties here are thin accessors. ManualEnable
 * and AutoEnable keep no value of their own and pass straight through to two buttons' Enabled
 * flags. The rest either wrap a private field or are write-only. A Win32 working-set import and
 * the names of a shared memory map, a mutex and a process round out the declarations.
 */
using AXUtils;
using CabLib;
using DevExpress.XtraSplashScreen;
using Honeywell.CommunicationInterface;
using LibUsbDotNet.Main;
using TELDAREL.Wrapper;
using Newtonsoft.Json;
using GALBERA.DataTypes;
using GALBERA.DataTypes.Devices;
using GALBERA.DataTypes.Devices.CAN;
using GALBERA.DataTypes.Devices.CAN.CAN;
using GALBERA.DataTypes.Devices.CAN.Comms;
using GALBERA.SM32.Client;
using GALBERA.VDS.Bussiness.Active;
using GALBERA.VDS.Bussiness.Active.Http;
using GALBERA.VDS.Bussiness.Active.Model;
using GALBERA.VDS.Bussiness.OBD;
using GALBERA.VDS.Web;
using GALBERA.VDS3.Common;
using GALBERA_Control;
using GALBERA_VDS_HALFAUTO;
using GALBERA_VDS_Reprogramming;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.MemoryMappedFiles;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using VDS.Business;
using VDS.Business.Identify;
using VDS.Common;
using VDS.Common.Config;
using VDS.Common.Forms;
using VDS.Common.Utils;
using VDS.Ctrls;
using VDS.dbcHandler;
using VDS.Forms;
using VDS.Messaging;
using VDS.NLogII;
using VDS.Pages;
using VDS.Pages_Shortcut;
using VDS.RTDComponent;
using VDS.RTDComponent.Display;
using VDS.RTDComponent.Models;
using VDS.RTDComponent.Services;
using VDS.Utils;
using WinDevicesControlSDK;
using WinDevicesControlSDK.Models;
using timer = System.Timers.Timer;

namespace VDS
{
    public partial class VDSForm : VDS.Common.Forms.BaseFormDev
    {
        /// <summary>
        /// Written only through the set-only SeletedButtonGeneral property below. Because that
        /// property has no getter, other classes can tell the form which general-area button is
        /// selected but cannot read it back through this property.
        /// </summary>
        private Button seletedButtonGeneral;
        /// <summary>
        /// Filled the same way as seletedButtonGeneral, but through the set-only
        /// SeletedButtonSpecial property.
        /// </summary>
        private Button seletedButtonSpecial;
        /// <summary>
        /// Has no backing field: the button's Enabled flag is the only storage. Setting false greys
        /// out vdsButtonStartManualIdentifyConfirm at once, and the getter also reports changes
        /// made to that button by any other code. Both accessors throw NullReferenceException while
        /// the button field is still null.
        /// </summary>
        public bool ManualEnable
        {
            get { return vdsButtonStartManualIdentifyConfirm.Enabled; }
            set { vdsButtonStartManualIdentifyConfirm.Enabled = value; }
        }
        /// <summary>
        /// Works the same way as ManualEnable, but reads and writes the Enabled flag of
        /// vdsButtonStartAutoIdentify.
        /// </summary>
        public bool AutoEnable
        {
            get { return vdsButtonStartAutoIdentify.Enabled; }
            set { vdsButtonStartAutoIdentify.Enabled = value; }
        }
        /// <summary>
        /// Write-only, so an outside caller can replace the stored button but cannot read which one
        /// is stored. Assigning null simply clears the field.
        /// </summary>
        public Button SeletedButtonGeneral
        {
            set { seletedButtonGeneral = value; }
        }

        public Button SeletedButtonSpecial
        {
            set { seletedButtonSpecial = value; }
        }

        private XmlNodeList dtcNode;
        private XmlNodeList dtcNode1;
        private XmlNodeList vehicleType2HDR;
        private XmlNodeList vehicleType2HDRMI;
        /// <summary>
        /// Starts true, so raw data stays enabled unless some code switches this flag off.
        /// </summary>
        private bool m_bRawDataEnabled = true;
        private bool fullAutoIdentify = false;
        /// <summary>
        /// Plain wrapper with no side effects; fullAutoIdentify starts false, so the property reads
        /// false until a caller sets it.
        /// </summary>
        public bool FullAutoIdentify { get { return fullAutoIdentify; } set { fullAutoIdentify = value; } }
        /// <summary>
        /// Starts at zero; nothing in these declarations changes it.
        /// </summary>
        int rep = 0;
        private Forms.frm_OBD my_odb;

        private MessagePool.SendMsg sendMsg;
        /// <summary>
        /// Both accessors pass the reference through unchanged. After a set, the caller and the
        /// form share one List instance, and later Add or Remove calls on either side are visible
        /// to the other.
        /// </summary>
        public List<FeatureCodeEntity> FeatureCodeList { get => featureCodeList; set => featureCodeList = value; }
        /// <summary>
        /// Like FeatureCodeList, this stores and returns the same object reference, so the caller's
        /// object and the form's are one and the same.
        /// </summary>
        public FeatureCodeTotalEntity FeatureCodeTotal { get => featureCodeTotal; set => featureCodeTotal = value; }

        #region ========RTD图表部分声明========
        /// <summary>
        /// Returns the same instance held in graphicZoomOffsetControl1. Assigning a new control
        /// only swaps the field; it does not add the control to any container.
        /// </summary>
        public GraphicZoomOffsetControl GraphicZoomOffsetControl1 { get => graphicZoomOffsetControl1; set => graphicZoomOffsetControl1 = value; }
        /// <summary>
        /// Same pass-through pattern as GraphicZoomOffsetControl1, over graphicMoveUpDownControl1.
        /// </summary>
        public GraphicMoveUpDownControl GraphicMoveUpDownControl1 { get => graphicMoveUpDownControl1; set => graphicMoveUpDownControl1 = value; }
        private GraphicZoomOffsetControl graphicZoomOffsetControl1;
        private GraphicMoveUpDownControl graphicMoveUpDownControl1;
        #endregion

        /// <summary>
        /// A MemoryMappedFile owns an operating-system handle. While this field holds it, the
        /// mapping stays open, and the handle is released only when the object is disposed.
        /// </summary>
        private MemoryMappedFile mmf;

        /// <summary>
        /// Win32 call that sets a process's minimum and maximum working-set sizes. Passing -1 for
        /// both sizes asks Windows to trim the process's working set. The function returns nonzero
        /// on success and zero on failure.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);
        #region 导出日志
        /// <summary>
        /// Named kernel objects are shared by name across processes. Every process that opens this
        /// map name, or the mutex name on the next line, reaches the same object. Changing either
        /// string on one side only breaks the link between the processes.
        /// </summary>
        private const String MMF_NAME = "ObsaNia_MemoryMappedFile";
        private const String MUTEX_NAME = "ObsaNia_mapmutex";
        /// <summary>
        /// Public so other classes can use the same process-name string instead of repeating the
        /// literal.
        /// </summary>
        public const string AFSLOGUOLOAD_PROCESSNAME = "VDSLogUoload";
        #endregion

        /// <summary>
        /// Created together with the form, so the field is never null, even before any
        /// identification result exists.
        /// </summary>
        private MyButton identifyResult_BelongTo = new MyButton();
        private bool hasUsedNewShortcut = false;
        /// <summary>
        /// Null until a thread is created and assigned. A Thread object also cannot be restarted
        /// once it has run, so each run needs a new instance.
        /// </summary>
        private System.Threading.Thread t;
        private VDS.Pages.HistoryVehiclePage historyVehiclePage1;
        /// <summary>
        /// An int with a default of 0 rather than a bool. No code in these declarations assigns it.
        /// </summary>
        private int IsAlreadyStart;
        private bool IsRecorder = false;

        private bool isReadOK;

        /// <summary>
        /// Both dictionaries are created with the form, so lookups never meet a null dictionary.
        /// Dictionary&lt;string, string&gt; throws on a null key, and Add throws on a duplicate
        /// key, while the indexer setter overwrites an existing entry.
        /// </summary>
        private Dictionary<string, string> _featureKeyDictionary = new Dictionary<string, string>();
        private Dictionary<string, string> _vinDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Starts false, as does isWriteOK2 below; the two are separate flags and do not affect
        /// each other here.
        /// </summary>
        private bool isWriteOK = false;
        /// <summary>
        /// Created once together with the form, so every use of countDownForm refers to the same
        /// dialog instance.
        /// </summary>
        private VDS.Forms.MyMessageBox8 countDownForm = new VDS.Forms.MyMessageBox8();
        private bool isWriteOK2 = false;

        /// <summary>
        /// Readonly and left unassigned here, so only a constructor can give these two fields a
        /// value. Until one does, they are null.
        /// </summary>
        private readonly List<ListViewItem> bufferedItems;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread that owns it, so a Tick handler can
        /// touch list views and other controls without Invoke.
        /// </summary>
        private readonly System.Windows.Forms.Timer flushBufferedItemsTimer;

        /// <summary>
        /// Starts false; no code in these declarations changes it.
        /// </summary>
        private bool bol_HDRFlag = false;
        private Thread cdcHeartThread;//与后台CDC通讯守护线程

        #region 界面控件
        /// <summary>
        /// The control fields below are null until something assigns them. The public ones let
        /// other classes reach the controls directly, but Windows Forms controls must be changed
        /// only from the UI thread that created them.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel4;
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Public, so code outside the form can add or remove child controls in this panel.
        /// </summary>
        public FlowLayoutPanel flowLayoutPanel1;
        private Label labelCloseWindow;
        private Label batteryIcon;
        private Label strengthIcon;
        private Label connectIcon;
        private Label voltageIcon;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem testToolStripMenuItem;
        private ToolStripMenuItem vCIToolStripMenuItem;
        private ToolStripMenuItem _PrintToolStripMenuItem;
        private ToolStripMenuItem SwitchToolStripMenuItem;
        private ToolStripMenuItem RemoteSupportToolStripMenuItem;
        private ToolStripMenuItem recordMenuItem;
        private FlowLayoutPanel flowLayoutPanel2;
        private ToolStripMenuItem SysInformationToolStripMenuItem;
        private ToolStripMenuItem AcctivationAndUpdateToolStripMenuItem;
        private ToolStripMenuItem SettingToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripMenuItem DiagnosticToolStripMenuItem;
        private ToolStripMenuItem PrintSettingToolStripMenuItem1;
        private ToolStripMenuItem tISToolStripMenuItem;
        private ToolStripMenuItem DiagToolStripMenuItem1;
        private ToolStripMenuItem ActivationToolStripMenuItem;
        private ToolStripMenuItem AntiActivationToolStripMenuItem;
        private ToolStripMenuItem UpdateToolStripMenuItem;
        private ToolStripMenuItem ChangePWToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// Public, together with the two labels after it, so other classes can set the displayed
        /// text. From a worker thread that has to go through Invoke or BeginInvoke.
        /// </summary>
        public Label labelVin;
        public Label labelVehicleDescribe;
        public Label labelOperationPath;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel flowLayoutPanel3;
        private ImageList imageListMiddle;
        private ImageList imageListLeft;
        private ImageList imageListRight;
        private ImageList imageListAction;
        private ImageList imageListButton;
        private MyTabControl myTabControlGeneral;
        private TabPage VehicleIdentify;
        private TabPage Diagnostic;
        private TabPage MaintenanceServiceManual;
        public MyButton myButtonVehIdentify;
        public MyButton myButtonDiag;
        public MyButton myButtonProgramAndCode;
        public MyButton myButtonShortCut;
        public MyButton myButtonDataManager;
        public MyButton myButtonMaintenanceServiceManual;
        private TabPage ProgramAndCode;
        private TabPage Shortcut;
        private TabPage dataManagement;
        private TableLayoutPanel tableLayoutPanel9;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel flowLayoutPanel4;
        private TableLayoutPanel flowLayoutPanelServicesManual;
        public MyButton myButtonManualIdentify;
        public MyButton myButtonHisVehicle;
        private MyTabControl myTabControlVehIdentify;
        private TabPage identifyResult;
        private TabPage menualIdentify;
        private TabPage historyVehicle;
        private TableLayoutPanel tableLayoutPanel10;
        private TableLayoutPanel tableLayoutPaneServicesManual;
        private TableLayoutPanel flowLayoutPanel9;
        public MyButton myButtonVehicleScan;
        public MyButton myButtonRealtimeDisplay;
        private MyTabControl myTabControlDiag;
        private MyTabControl myTabControlServicesManual;
        private TabPage vehScan;
        private TableLayoutPanel tableLayoutPanel11;
        private FlowLayoutPanel flowLayoutPanel10;
        public VdsButton vdsButtonStartScan;
        private TabPage _dtc;
        private TabPage _realtimedisp;
        private TableLayoutPanel tableLayoutPanel12;
        private TableLayoutPanel flowLayoutPanel11;
        public MyButton myButtonConfiguration;
        public MyButton myButtonPersionalization;
        public MyButton myButtonProgramECU;
        private MyTabControl myTabControlProgramming;
        private TabPage _configuration;
        private TableLayoutPanel tableLayoutPanel13;
        private FlowLayoutPanel flowLayoutPanel12;
        private TabPage _programECU;
        private TabPage _MPU;
        private TableLayoutPanel tableLayoutPanel14;
        private TableLayoutPanel flowLayoutPanel13;
        public MyButton myButtonPDI;
        public MyButton myButtonMaintain;
        public MyButton myButtonStudyvalueAdjust;
        private MyTabControl myTabControlShortcut;
        private TabPage PDI;
        private TabPage _maintain;
        private TabPage _studyValAdjust;
        private TableLayoutPanel tableLayoutPanel16;
        private TableLayoutPanel flowLayoutPanel15;
        public MyButton myButtonRealtimeDataReplay;
        public MyButton myButtonVedioReplay;
        public MyButton myButtonLogfileOutput;
        private MyTabControl myTabControlDataManagement;
        private TabPage _realtimeDataReplay;
        private TabPage _vedioReplay;
        private TabPage LogfileOutput;
        private MyTabControl myTabControl1;
        private TabPage tabPage2;
        private TableLayoutPanel tableLayoutPanel8;
        private FlowLayoutPanel flowLayoutPanel7;
        private MyButton myButton13;
        private Panel panel5;
        private TabPage tabPage3;
        private TabPage tabPage4;
        public MyButton myButtonIOC;
        public MyButton myButtonECUInfo;
        public MyButton myButtonMBBCSM;
        public MyButton myButtonOBD;
        public MyButton myButtonHDR;
        private TabPage _ioc;
        private TabPage ECUInfo;
        public MyButton myButtonReplaceECU;
        public MyButton myButtonKeyMatch;
        public MyButton myButtonTelecontrollerMatch;
        private TabPage ReplaceECU;
        private TabPage _keyMatch;
        private TabPage _telecontrolMatch;
        public MyButton myButtonElse;
        private ToolTip toolTip1;
        private TableLayoutPanel tableLayoutPanel6;
        private FlowLayoutPanel flowLayoutPanel5;
        private VdsButton vdsButtonIdentifyResultConfirm;
        private TableLayoutPanel tableLayoutPanel20;
        private FlowLayoutPanel flowLayoutPanel17;
        private TableLayoutPanel tableLayoutPanel19;
        private FlowLayoutPanel flowLayoutPanel18;
        private TableLayoutPanel tableLayoutPanel21;
        private TableLayoutPanel tableLayoutPanel99;
        private TableLayoutPanel tableLayoutPanel100;
        private FlowLayoutPanel flowLayoutPanel19;
        public VdsButton myButton3;
        private TableLayoutPanel tableLayoutPanel22;
        private FlowLayoutPanel flowLayoutPanel20;
        private VdsButton vdsButtonSetDTCTrigger;
        private TableLayoutPanel tableLayoutPanel23;
        private FlowLayoutPanel flowLayoutPanel21;
        public VdsButton vdsButtonIOClose;
        private TableLayoutPanel tableLayoutPanel24;
        private FlowLayoutPanel flowLayoutPanel22;
        private TabPage _autoIdentify;
        private TableLayoutPanel tableLayoutPanel25;
        private FlowLayoutPanel flowLayoutPanel23;
        /// <summary>
        /// The button behind the AutoEnable property; replacing this field changes which button
        /// that property controls.
        /// </summary>
        private VdsButton vdsButtonStartAutoIdentify;
        private ImageList imageListBattery;
        /// <summary>
        /// A BackgroundWorker runs DoWork on a thread-pool thread and raises ProgressChanged and
        /// RunWorkerCompleted through the synchronization context that was current when
        /// RunWorkerAsync was called.
        /// </summary>
        private BackgroundWorker backgroundWorker2;
        private VDS.Pages.ManualIdentifyPage manualIdentifyPage;
        private VDS.Pages.IdentifyResultPage identifyResultPage;
        private VDS.Pages.DTCPage dtcPage1;
        public VDS.Pages.EcuInfoPage ecuInfoPage1;
        public VDS.Pages.IOControlPage ioControlPage1;
        private ButtonGroup buttonGroupIdentify;
        private ButtonGroup buttonGroupServicesManual;
        private ButtonGroup buttonGroup3;
        private ButtonGroup buttonGroup4;
        private ButtonGroup buttonGroup5;
        private ButtonGroup buttonGroup6;
        private Panel panel3;
        public MyButton myButtonAutoIndentify;
        public MyButton myButtonDTC;
        private Panel panel6;
        public VdsButton vdsButtonViewDTCList;
        public VdsButton vdsButtonClearAllDTCs;
        public VdsButton vdsButtonViewSwitch;
        private VdsButton vdsButtonClearDTC;
        private VdsButton vdsButtonReadDTC;
        public VdsButton vdsButtonRTDChart;
        public VdsButton myButton27;
        public VdsButton vdsButtonRealtimeDisplaySS;
        public VdsButton vdsButtonRealtimeDisplayEngineeringParameter;
        private ImageList imageListConnect;
        private ImageList imageListNumber;
        /// <summary>
        /// Public, so other classes can reach the top button group directly.
        /// </summary>
        public ButtonGroup buttonGroupTop;
        private ImageList imageListStrength;
        public MyButton myBtnManual01;
        public MyButton myBtnManual02;
        public MyButton myBtnManual03;
        public MyButton myBtnServicesManual01;
        public MyButton myBtnServicesManual02;
        public MyButton myBtnServicesManual03;
        public MyButton myBtnServicesManual04;
        public MyButton myBtnServicesManual05;
        public MyButton myBtnServicesManual06;
        /// <summary>
        /// By Windows Forms convention, this container collects non-visual components such as
        /// timers and image lists so they can be disposed together with the form.
        /// </summary>
        private IContainer components;
        public VDS.Pages.RealTimeDisplayPage_Total realTimeDisplayPage_Total1;
        public VDS.Pages.VehicleScanPage_Total vehicleScanPage_Total1;
        public VDS.Pages.ConfigurationPage configurationPage1;
        private TabPage _personalization;
        private TableLayoutPanel tableLayoutPanel18;
        private FlowLayoutPanel flowLayoutPanel8;
        private TableLayoutPanel tableLayoutPanel7;
        private FlowLayoutPanel flowLayoutPanel6;
        private MyButton myButton1;
        private MyButton myButton7;
        private MyButton myButton8;
        private MyButton myButton9;
        private VDS.Pages.IndividualPage individualPage2;
        private TableLayoutPanel tableLayoutPanel28;
        private TableLayoutPanel tableLayoutPanel43;
        private MyTabControl myTabControl3;
        private TabPage tabPage8;
        private TabPage tabPage9;
        private TableLayoutPanel tableLayoutPanel27;
        private MyTableLayoutPanel myTableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel30;
        private Label label1;
        private TableLayoutPanel tableLayoutPanel41;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private TableLayoutPanel tableLayoutPanel42;
        private FlowLayoutPanel flowLayoutPanel26;
        private MyButton myButton11;
        private FlowLayoutPanel flowLayoutPanel32;
        private MyButton myButton12;
        private TableLayoutPanel tableLayoutPanel46;
        private MyTableLayoutPanel myTableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel50;
        private MyTableLayoutPanel myTableLayoutPanel8;
        private TableLayoutPanel tableLayoutPanel51;
        private Label label66;
        private TableLayoutPanel tableLayoutPanel52;
        private Label label67;
        private Label label68;
        private TextBox textBox1;
        private TableLayoutPanel tableLayoutPanel53;
        private FlowLayoutPanel flowLayoutPanel36;
        private MyButton btnExit2;
        private FlowLayoutPanel flowLayoutPanel37;
        private MyButton btnNext3;
        public VdsButton vdsButtonIOOpen;
        public VdsButton vdsButtonIODecrease;
        public VdsButton vdsButtonIOIncrease;
        public VdsButton vdsButtonIOStart;
        public VdsButton vdsButtonIOConfirm;
        private TableLayoutPanel tableLayoutPanel17;
        public VDS.Pages.RealtimeReplayPage realtimeReplayPage1;
        private TableLayoutPanel tableLayoutPanel63;
        private TableLayoutPanel tableLayoutPanel64;
        private VDS.Pages.CartoonReplayPage cartoonReplayPage1;
        private VDS.Pages.LogFileExportPage logFileExportPage1;
        private VdsButton btnSure_HistoryVehicle;
        private VdsButton myButton6;
        private VdsButton btnIndividualSave;
        private VdsButton btnIndividualUpdate;
        private VdsButton btnIndividualRead;
        private VdsButton btnRemoteAdd;
        private VdsButton btnRemoteActive;
        private VdsButton btnRemoteDisable;
        private VdsButton btnRemoteTest;
        private VdsButton btnRemoteRead;
        private TableLayoutPanel tableLayoutPanel66;
        private TableLayoutPanel tableLayoutPanel15;
        public ToolStripMenuItem SysManageToolStripMenuItem;
        public VdsButton vdsButtonReadFreezeFrame;
        public VDS.Pages.HalfAutoIdentifyPage halfAutoIdentifyPage1;
        public VDS.Pages.InternalWebBrowserPage internalWebBrowserPage;
        public VdsButton btnConfigureUpdate;
        public VdsButton btnConfigureSave;
        private MyTableLayoutPanel myTableLayoutPanel2;
        private VDS.Pages_Shortcut.Maintain maintain1;
        private VDS.Pages.PDI.PDI pdi1;
        private VDS.Pages.Reprogramming.ReprogrammingPage reprogrammingPage1;
        private VDS.Pages.MPU.MPU mpu1;
        private VDS.Pages_Shortcut.KeyMatch keyMatch1;
        private TabPage others;
        private TableLayoutPanel tableLayoutPanel55;
        private TableLayoutPanel tableLayoutPanel56;
        private VDS.Pages_Shortcut.Others others1;
        private VDS.Pages_Shortcut.StudyAdjust studyAdjust1;
        private TabPage tabPage7;
        private TableLayoutPanel tableLayoutPanel44;
        private TableLayoutPanel tableLayoutPanel45;
        private VDS.Pages_New.ReplaceECU replaceECU1;
        private TableLayoutPanel tableLayoutPanel47;
        private Label label61;
        private TableLayoutPanel tableLayoutPanel48;
        private Label label62;
        private Label label63;
        private Label label64;
        private Label label65;
        private TableLayoutPanel tableLayoutPanel49;
        private FlowLayoutPanel flowLayoutPanel34;
        private MyButton btnExit;
        private FlowLayoutPanel flowLayoutPanel35;
        private MyButton btnNext2;
        /// <summary>
        /// The button behind the ManualEnable property. It is public, so code can also change it
        /// directly and bypass that property.
        /// </summary>
        public VdsButton vdsButtonStartManualIdentifyConfirm;
        private ToolStripMenuItem MonitorToolStripMenuItem;
        private ToolStripMenuItem DeviceDisToolStripMenuItem;
        private ToolStripMenuItem StartToolStripMenuItem;
        private MyButton btnOBD;
        public VdsButton btnConfigureImport;
        public VdsButton btnConfigureRead;
        public VdsButton vdsButtonScanReport;
        private VDS.Pages.RemotePage remotePage;
        private TabPage tpOBD;
        private TableLayoutPanel tableLayoutPanel26;
        private FlowLayoutPanel flowLayoutPanel14;
        private VdsButton vdsButton1;
        public VDS.Pages.EcuInfoPage ecuInfoPage2;
        private VDS.Pages.OBDInfoPage obdInfoPage1;
        private TabPage MBBCSM;
        private TableLayoutPanel tableLayoutPanelMBBCSM;
        private VDS.Pages.MBBCSMNetMessage mbbcsmNetMessage;
        private TableLayoutPanel tableLayoutPanel29;
        private TableLayoutPanel tableLayoutPanel31;
        private VdsButton vbnSendNetSignalStart;
        private VdsButton vbnSendNetSignalStop;
        private VdsButton vbnReadNetSignalStart;
        private VdsButton vbnReadNetSignalStop;
        public VdsButton vdsButtonDtcSupport;
        private TabPage _iocA5;
        private TableLayoutPanel tableLayoutPanelIocA5;
        private TableLayoutPanel tableLayoutPanel32;
        public VdsButton vdsButtonIOConfirmA5;
        public VdsButton vdsButtonIOStartA5;
        private VDS.Pages.UcIOControl ucIOControl;
        private TabPage _HDR;
        private TabPage _HDR2;
        public VdsButton vdsButtonHDR;
        /// <summary>
        /// Another UI-thread timer. Its Tick handler runs on the UI thread, so slow work in that
        /// handler would block the window.
        /// </summary>
        private System.Windows.Forms.Timer timerHttpSend;
        private VDS.Pages.HDRPage hdrPage1;
        private VDS.Pages.HDR2Page hdrPage2;
        private ToolStripMenuItem SpeedTestToolStripMenuItem;
        public MyButton myButtonHDR2;
        public VdsButton vdsButtonFault;
        private TabPage Honeywell;
        /// <summary>
        /// This page type comes from a different namespace from HoneywellPage1 on the next line,
        /// although the two field names differ only in their last digit.
        /// </summary>
        private PrisaTia.Views.MaintenanceControlPage HoneywellPage2;
        /// <summary>
        /// The global:: prefix is required here: inside this class the simple name Honeywell refers
        /// to the TabPage field declared just above, so Honeywell.HoneywellPage would be resolved
        /// against that field rather than the namespace.
        /// </summary>
        private global::Honeywell.HoneywellPage HoneywellPage1;
        private ButtonGroup buttonGroup1;
        public MyButton myButtonHonywell;
        /// <summary>
        /// DevExpress splash-screen manager; it stays null until assigned, like the other control
        /// fields.
        /// </summary>
        private SplashScreenManager splashScreenManager1;
        public VdsButton vdsButtonOBFCM;
        #endregion
    }
}
