/*
 * Builds the main diagnostic window and wires up its startup services, and handles both simulator
 * prompts and USB device removal. The constructor works in a fixed order. It loads the designer
 * controls first. It then reads configuration and the lookup data, registers the form globally
 * through VDSCenter.VDSForm and starts background uploads and file generation. Finally it sets up
 * logging, license checks, voltage monitoring and the simulator hooks. USB notifications arrive on
 * a library thread and are handed to a worker thread. That worker waits for the registered
 * threads, controls and forms to drain, then resets the UI through Invoke.
 */
using HttpSend;
using Honeywell.DataContract.FaultConditionModel;
using HonywellMsgSend;
using LibUsbDotNet.DeviceNotify;
using MessagePool;
using MqttDiag.Configuration;
using Newtonsoft.Json;
using NLog;
using GALBERA.MINENIX.AppLog.Core.Extensions;
using PrisaTia;
using PrisaTia.MiddleWare;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using VDS.Business;
using VDS.Business.Active;
using VDS.Business.Active.Model;
using VDS.Business.Active.Services;
using VDS.Business.OBD.Service;
using VDS.Common.Forms;
using VDS.Common.Global;
using VDS.Common.Tools;
using VDS.Common.Utils;
using ThreadSafetyUIHelper = VDS.Utils.ThreadSafetyUIHelper;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Engineering.Forms;
using VDS.Engineering.Models;
using VDS.IdentityProvider;
using VDS.License;
using VDS.LogComponent;
using VDS.Login;
using VDS.Pages;
using VDS.Pages.IO;
using VDS.Pages.PDI;
using VDS.Properties;
using VDS.RTDComponent;
using VDS.Setting;
using VDS.Utils;
using VDSUsers = VDS.Pages.VehicleScanPage.VDSUsers;
using VDS.VCI;

namespace VDS
{
	public partial class VDSForm : BaseFormDev
	{
		/// <summary>
		/// Maps each top-level navigation button to the button group it reveals, filled in the
		/// constructor after the controls exist.
		/// </summary>
		private Dictionary<MyButton, ButtonGroup> buttonDictionary = new Dictionary<MyButton, ButtonGroup>();

		/// <summary>
		/// AppSettings values read at field initialization are null when the key is absent from the
		/// configuration file.
		/// </summary>
		private string honeywellPage = ConfigurationManager.AppSettings["HoneywellPage"];

		private Dictionary<string, string> DTCList = new Dictionary<string, string>();

		private Dictionary<string, string> selectFault = new Dictionary<string, string>();

		private List<Symptom> availableFaults = new List<Symptom>();

		private string OBFCMFilename = string.Empty;

		private string dtcType = string.Empty;

		private string m_str172 = VdsString.GetVdsString(172u);

		private string m_str175 = VdsString.GetVdsString(175u);

		private bool m_bActivated = true;

		private bool isHDR = true;

		private List<FeatureCodeEntity> featureCodeList = new List<FeatureCodeEntity>();

		private FeatureCodeTotalEntity featureCodeTotal = new FeatureCodeTotalEntity();

		private string curSalerName = string.Empty;

		private Log httpLog = new Log();

		/// <summary>
		/// Raw configuration strings; callers compare them as text rather than parsed values.
		/// </summary>
		private string simulation = ConfigurationManager.AppSettings["simulation"];

		private string onlineLog = ConfigurationManager.AppSettings["OnlineLog"];

		private Dictionary<string, string> MPUVehicles = new Dictionary<string, string>();

		private int iRecoder = 1;

		private ShortcutView newPDI = new ShortcutView();

		private ShortcutView newMaintain = new ShortcutView();

		private ShortcutView newStudyAdjust = new ShortcutView();

		private ShortcutView newOthers = new ShortcutView();

		private List<TableItem> tableItems = new List<TableItem>();

		private string _featureKey = string.Empty;

		private string _vin = string.Empty;

		private XmlDocument xmlResult = new XmlDocument();

		private string configurationFeatureKey = string.Empty;

		private string configurationVIN = string.Empty;

		/// <summary>
		/// Composite format string with a single placeholder, paired with maxCountDownNumber as the
		/// countdown start value.
		/// </summary>
		private string countDownInformation = "{0}";

		private int maxCountDownNumber = 10;

		private string importVIN = "";

		private XmlDocument xmlResult2 = new XmlDocument();

		public EtasVCIHelper etasHelper = new EtasVCIHelper();

		private LoginForm form = new LoginForm();

		private string str_vsr = ConfigurationManager.AppSettings["HDRvsr"].ToString();

		public string str_SelDTC = "";

		private VDSUsers CurVDSUser = new VDSUsers();

		private string HdrType = "";

		private List<VDSUsers> lstVU = new List<VDSUsers>();

		/// <summary>
		/// Steps run in dependency order: controls must exist before handlers, texts and visibility
		/// are set, and VDSCenter.VDSForm must point here before anything that reaches the form
		/// through it.
		/// </summary>
		public VDSForm()
		{
			VDSCore.Log.Append("初始化诊断系统......");
			InitializeComponent();
			myBtnManual01.Click += myBtnManual01_Click;
			myBtnManual02.Click += myBtnManual02_Click;
			myBtnManual03.Click += myBtnManual03_Click;
			myBtnManual01.Visible = false;
			myBtnManual02.Visible = false;
			myBtnManual03.Visible = false;
			myBtnServicesManual01.Click += MyBtnServicesManual01_Click;
			myBtnServicesManual02.Click += MyBtnServicesManual02_Click;
			myBtnServicesManual03.Click += MyBtnServicesManual03_Click;
			myBtnServicesManual04.Click += MyBtnServicesManual04_Click;
			myBtnServicesManual05.Click += MyBtnServicesManual05_Click;
			myBtnServicesManual06.Click += MyBtnServicesManual06_Click;
			myButtonMaintenanceServiceManual.Text = VdsString.GetVdsString(5058u);
			myButtonMaintenanceServiceManual.Enabled = false;
			myBtnServicesManual01.Visible = false;
			myBtnServicesManual02.Visible = false;
			myBtnServicesManual03.Visible = false;
			myBtnServicesManual04.Visible = false;
			myBtnServicesManual05.Visible = false;
			myBtnServicesManual06.Visible = false;
			// Applies the machine's language in lower case before any resource string is fetched,
			// so the button text below uses that language.
			UIResources.ResourcesUI.SetLanguage(UIResources.ResourcesUI.GetLocalMachineLanguage().ToLower());
			vdsButtonRealtimeDisplayEngineeringParameter.Text = UIResources.ResourcesUI.GetString("Soft_Engineer_Import");
			LoadDTCNode();
			LoadDTCNode1();
			LoadVehicleType2HDR();
			MPUVehicles = LoadMPUConfig();
			// IsBackground lets the process exit without waiting for this upload thread to finish.
			Thread thread = new Thread(new OssUpload().updateUploadOssInfo);
			thread.IsBackground = true;
			thread.Start();
			// The scan report upload only runs when IdentifyPlat reports a domestic install, and
			// then fire-and-forget on the thread pool.
			if (!IdentifyPlat.IsAbroad())
			{
				Task.Run(delegate
				{
					new UploadScanReport().UploadFileToOss();
				});
			}
			vdsButtonDtcSupport.Visible = false;
			string dtcSupport = ConfigurationManager.AppSettings["DtcSupport"];
			// Case-insensitive match, so "True" or "TRUE" also shows the button; a missing or
			// empty setting keeps it hidden.
			if (!string.IsNullOrEmpty(dtcSupport) && dtcSupport.ToLower() == "true")
			{
				vdsButtonDtcSupport.Visible = true;
			}
			// Removes this framework file at startup whenever it exists at the fixed install path.
			string zs11IndiaScanFramework = "C:\\ACTI_DIAG_WORKSHOPVDS2\\VDSMMI\\Data\\VehicleScan\\ZS11_MCE_INDIA\\VehicleScanFramework.xml";
			if (File.Exists(zs11IndiaScanFramework))
			{
				File.Delete(zs11IndiaScanFramework);
			}
			InitLabelValue();
			InitLabelWidth();
			buttonDictionary.Add(myButtonVehIdentify, buttonGroupIdentify);
			buttonDictionary.Add(myButtonDiag, buttonGroup3);
			buttonDictionary.Add(myButtonProgramAndCode, buttonGroup4);
			buttonDictionary.Add(myButtonShortCut, buttonGroup5);
			buttonDictionary.Add(myButtonDataManager, buttonGroup6);
			buttonDictionary.Add(myButtonHonywell, buttonGroup1);
			buttonDictionary.Add(myButtonMaintenanceServiceManual, buttonGroupServicesManual);
			VDSCenter.VDSForm = this;
			// A 0 by 1 item size collapses the tab headers, so pages are switched from code
			// through the navigation buttons rather than by clicking tabs.
			myTabControlGeneral.ItemSize = new Size(0, 1);
			myTabControlVehIdentify.ItemSize = new Size(0, 1);
			myTabControlDiag.ItemSize = new Size(0, 1);
			myTabControlProgramming.ItemSize = new Size(0, 1);
			myTabControlShortcut.ItemSize = new Size(0, 1);
			myTabControlDataManagement.ItemSize = new Size(0, 1);
			base.Size = new Size(1024, 700);
			Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
			// The 1024 by 700 size is replaced right away by bounds covering the primary screen's
			// working area from its top-left corner.
			SetBounds(0, 0, workingArea.Width, workingArea.Height);
			ToolStripManager.Renderer = new CustomProfessionalRenderer();
			// Remote logging is set up only when OnlineLog equals "true" ignoring case.
			if (onlineLog.ToLower() == "true")
			{
				try
				{
					Uri uri = new Uri(MessagePoolConfig.getConfig("LogServerURL"));
					MsgParam msgParam = new MsgParam();
					// The log server host is resolved through DNS and only the first returned
					// address is used; an empty result makes the indexer throw into the catch
					// below.
					IPAddress[] hostAddresses = Dns.GetHostAddresses(uri.Host);
					msgParam.Ip = hostAddresses[0].ToString();
					msgParam.Port = uri.Port;
					// int.Parse throws on a missing or non-numeric setting, which skips creating
					// the sender and only logs the error.
					msgParam.Timeout = int.Parse(MessagePoolConfig.getConfig("Timeout"));
					msgParam.Interval = int.Parse(MessagePoolConfig.getConfig("Interval"));
					msgParam.PoolLength = int.Parse(MessagePoolConfig.getConfig("PoolLength"));
					msgParam.HeartbeatUrl = null;
					msgParam.LogUrl = uri;
					msgParam.ApiAccessKey = MessagePoolConfig.getConfig("ApiAccessKey");
					msgParam.ApiAccessToken = MessagePoolConfig.getConfig("ApiAccessToken");
					msgParam.UseHeartbeat = false;
					sendMsg = new SendMsg(msgParam);
				}
				catch (Exception ex)
				{
					_logger.Log(LogLevel.Error, "MessagePool Start Error:" + ex.Message);
				}
			}
			IdentifyPlat identifyPlat = new IdentifyPlat();
			identifyPlat.isOnline();
			identifyPlat.GetBrandInfo();
			manualIdentifyPage.loadManualIdentifyChoices();
			halfAutoIdentifyPage1.loadHalfAutoIdentifyChoices();
			// Convert.ToBoolean accepts "true" or "false" in any case; the message object is only
			// constructed when the flag is set.
			isHDR = Convert.ToBoolean(HonywellMsgConfig.getConfig("isHDR"));
			if (isHDR)
			{
				new HonywellMsg();
			}
			VDSCore.Log.Append("检查授权信息。");
			DoLicenseConfirm();
			// Connection-type icons are keyed by name so other code can pick them by connection
			// kind; a missing image file makes the Bitmap constructor throw.
			imageListConnect.Images.Add("NONE", new Bitmap("data/resources/none.png"));
			imageListConnect.Images.Add("NETCABLE", new Bitmap("data/resources/netcable.png"));
			imageListConnect.Images.Add("USB", new Bitmap("data/resources/usb.png"));
			imageListConnect.Images.Add("WIRELESS", new Bitmap("data/resources/wireless.png"));
			// English installs get the other logo and hide the OBD button; every other language
			// keeps the button.
			if (VDSCore.GetLanguage() == "EN")
			{
				panel4.BackgroundImage = Resources.MG_UK_Logo_for_VDS;
				btnOBD.Visible = false;
			}
			else
			{
				panel4.BackgroundImage = Resources.GALBERA_Logo_for_VDS;
			}
			RSADecryptFile();
			Thread statusThread = new Thread(statusUpdate);
			statusThread.Start();
			string usbDevice = VDSCenter.GetUSBDevice();
			// The USB notifier is subscribed only when GetUSBDevice returns "0"; any other value
			// leaves device removal unhandled here.
			if (usbDevice == "0")
			{
				UsbDeviceNotifier.OnDeviceNotify += OnDeviceNotifyEvent1;
			}
			MiddleWare.Loadxml_FilterDtcInfo();
			Task.Run(delegate
			{
				VDISerialNumber.CreateVDISerialNumberFile();
			});
			Task.Run(delegate
			{
				VDISerialNumber.CreateHDRFile();
			});
			VDSCore.Log.Append("诊断系统已经成功初始化。");
			voltageIcon.Visible = false;
			// The voltage icon starts hidden and reset to zero before the voltage event is wired,
			// so a later update replaces a known state.
			SetVehicleVoltageIcon("0.0");
			etasHelper.VoltageUpdated += etasHelper_VoltageUpdated;
			// EtasCall is only attempted after LoadAssemblies succeeds.
			if (etasHelper.LoadAssemblies())
			{
				etasHelper.EtasCall();
			}
			DeleteOldLogFile();
			// Layout is suspended while the two graph controls are created, sized and added, then
			// applied once on ResumeLayout.
			flowLayoutPanel20.SuspendLayout();
			graphicZoomOffsetControl1 = new GraphicZoomOffsetControl();
			graphicZoomOffsetControl1.Height = 18;
			// Widths and heights follow vdsButtonSetDTCTrigger so the new controls line up with
			// the existing buttons in the panel.
			graphicZoomOffsetControl1.Width = vdsButtonSetDTCTrigger.Width * 2;
			graphicZoomOffsetControl1.BasePointBtnText = VdsString.GetVdsString(2119u);
			graphicZoomOffsetControl1.RecoverBtnText = VdsString.GetVdsString(2120u);
			graphicZoomOffsetControl1.Font = new Font("Microsoft YaHei", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			graphicMoveUpDownControl1 = new GraphicMoveUpDownControl();
			graphicMoveUpDownControl1.Height = vdsButtonSetDTCTrigger.Height;
			graphicMoveUpDownControl1.Visible = false;
			graphicZoomOffsetControl1.Visible = false;
			flowLayoutPanel20.Controls.Add(graphicMoveUpDownControl1);
			flowLayoutPanel20.Controls.Add(graphicZoomOffsetControl1);
			flowLayoutPanel20.Height = 40;
			flowLayoutPanel20.ResumeLayout();
			// Realtime display buttons start disabled until a session enables them through this
			// same method.
			ChangRtdBtn(BtnEnable: false);
			Simulator.BackgroundSimulator.mainForm = this;
			// Registers the dialog-based responder so simulator requests are answered by the user
			// through InputResponse.
			Simulator.Mediator.handler = InputResponse;
			ReturnDiagnosticPage_Gardetra();
		}

		/// <summary>
		/// Called from the simulator, possibly off the UI thread. It then re-enters itself through
		/// Invoke, which blocks the caller until the UI thread returns the dialog's result.
		/// </summary>
		private Simulator.InputMessage InputResponse(string Request, string ecu, string Respone, string ResponseType, string RepeatCount)
		{
			if (base.InvokeRequired)
			{
				Func<string, string, string, string, string, Simulator.InputMessage> method = InputResponse;
				return (Simulator.InputMessage)Invoke(method, Request, ecu, Respone, ResponseType, RepeatCount);
			}
			Simulator.FrmInputResponse frmInputResponse = new Simulator.FrmInputResponse(Request, ecu, Respone, ResponseType, RepeatCount);
			frmInputResponse.mainForm = this;
			// ShowDialog blocks until the user closes the prompt, so GetMessage reads the final
			// input.
			frmInputResponse.ShowDialog(this);
			try
			{
				Simulator.InputMessage message = frmInputResponse.GetMessage();
				frmInputResponse.Dispose();
				return message;
			}
			catch
			{
			}
			// Reached only when reading the message throws; the simulator then receives null.
			return null;
		}

		/// <summary>
		/// Goes through ThreadSafetyUIHelper so callers on any thread can toggle both realtime
		/// buttons.
		/// </summary>
		public void ChangRtdBtn(bool BtnEnable)
		{
			ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonRealtimeDisplaySS, BtnEnable);
			ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonRTDChart, BtnEnable);
		}

		/// <summary>
		/// The notifier event is handed to a new thread so the waiting loops in OnDeviceNotifyEvent
		/// do not block the notifier's callback.
		/// </summary>
		private void OnDeviceNotifyEvent1(object sender, DeviceNotifyEventArgs e)
		{
			Thread thread = new Thread(OnDeviceNotifyEvent, 1024);
			thread.Start(e);
		}

		/// <summary>
		/// Parses the event's text form instead of typed properties. It splits on ':' and takes
		/// piece 2 up to ']' as the event type, and pieces 4 and 5 up to the first carriage return
		/// as vendor and product id. For example, a piece 4 of "0x0525\r\nPid" yields vendor
		/// "0x0525".
		/// </summary>
		private void OnDeviceNotifyEvent(object e)
		{
			try
			{
				string vendorId = "";
				string productId = "";
				string eventType = "";
				if (e.ToString().Contains("Pid") && e.ToString().Contains("Vid"))
				{
					string[] pieces = e.ToString().Split(':');
					if (pieces != null && pieces.Length != 0)
					{
						for (int i = 0; i < pieces.Length; i++)
						{
							if (i == 2)
							{
								string[] eventTypePieces = pieces[2].Split(']');
								if (eventTypePieces != null && eventTypePieces.Length != 0)
								{
									eventType = eventTypePieces[0];
								}
							}
							if (i == 4)
							{
								vendorId = pieces[4];
								string[] vendorIdLines = vendorId.Split('\r');
								if (vendorIdLines != null && vendorIdLines.Length != 0)
								{
									// The loop breaks on its first pass, so it only ever takes
									// element 0.
									for (int j = 0; j < vendorIdLines.Length; j++)
									{
										vendorId = vendorIdLines[j];
										break;
									}
								}
							}
							if (i == 5)
							{
								productId = pieces[5];
								string[] productIdLines = productId.Split('\r');
								if (productIdLines != null && productIdLines.Length != 0)
								{
									for (int k = 0; k < productIdLines.Length; k++)
									{
										productId = productIdLines[k];
										break;
									}
								}
							}
						}
					}
				}
				// Only the two listed vendor and product pairs, and only their removal events,
				// trigger the reset; every other device or event type is ignored.
				if ((vendorId == "0x0525" && productId == "0xA4A2") || (vendorId == "0x05A0" && productId == "0x0100"))
				{
					if (eventType == "DeviceRemoveComplete")
					{
						// DeviceStatus stays false for the whole teardown and is set back to true
						// only after the reset finishes.
						VDSCore.DeviceStatus = false;
						// Polls the head of the thread list every 10 ms and removes it once it is
						// stopped or aborted. The loop ends when the list is empty or its first
						// entry is null.
						while (VDSCore.ListThread.Count > 0 && VDSCore.ListThread[0] != null)
						{
							Thread thread = VDSCore.ListThread[0];
							Thread.Sleep(10);
							if (thread.ThreadState == ThreadState.Stopped || thread.ThreadState == ThreadState.Aborted)
							{
								VDSCore.ListThread.Remove(thread);
							}
						}
						// These loops rely on other code removing controls and forms from the
						// VDSCenter lists; they only wait and never remove anything themselves.
						while (VDSCenter.ListUserControl.Count > 0)
						{
							Thread.Sleep(10);
						}
						while (VDSCenter.ListForm.Count > 0)
						{
							Thread.Sleep(10);
						}
						// UI changes must run on the UI thread, and Invoke blocks until they are
						// done before the account check runs.
						Invoke((MethodInvoker)delegate
						{
							TabLogicJumpHelper.UILogicOfProgramAndCode(true);
							BackFirstPage();
							VDSCenter.VDSForm.ioControlPage1.RealtimeDisplay = false;
							VDSCore.StrongLogManager.IOControlProcesser.Running = false;
							ioControlPage1.RealtimeDisplay = false;
							halfAutoIdentifyPage1.Enabled = false;
							Enabled = true;
							labelCloseWindow.Enabled = true;
							// Re-enables every ancestor of the close label so the user can always
							// close the window after a removal.
							Control control = labelCloseWindow.Parent;
							for (; control != null; control = control.Parent)
							{
								control.Enabled = true;
							}
						});
						// The full reset happens only while the current account is still valid.
						if (VDSCenter.CheckCurrentAccountVaild())
						{
							VDSCenter.VDSForm.VDSReset();
						}
						VDSCore.DeviceStatus = true;
					}
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
