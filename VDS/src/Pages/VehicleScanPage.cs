/*
 * Builds and drives a WinForms page that shows a vehicle's ECUs as buttons and labels over a
 * model-specific background image, scaled to fit the panel and centred, with CAN bus lines painted
 * on top. DrawArtictureBMP creates the controls and fills the static familyList and labelList
 * dictionaries, which PaintECUColor, the click handler and DisposeECU then read by family name, so
 * it must run before any of them. Clicks pick a family through seletcFamily, set button borders
 * from m_status, m_DiffIDECU and currentFamily, and recolour every button. The constructor starts
 * three MQTT clients against a local broker; the receiving one pulses _autoEvent whenever a
 * non-empty message arrives.
 */
using MqttDiag;
using Newtonsoft.Json;
using Brinetra.Portal.ReportGenerator;
using GALBERA.Control;
using GALBERA.VDS.Business;
using GALBERA.VDS.Common.Utils;
using GALBERA.VDS.Web;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using VDS.Business.Pages;
using VDS.Common;
using VDS.Common.Ctrls;
using VDS.Common.Data;
using VDS.Common.Data.Drivers;
using VDS.Common.Data.history;
using VDS.Common.Forms;
using VDS.Common.Tracer;
using VDS.Common.Utilities;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Emulate;
using VDS.Forms;
using VDS.PDIReports;
using VDS.RTDComponent;
using VDS.Units;
using VDS.Utils;
using VDS.VDSEmulator;
using VDS.Business.obdHelper;
using ECU = GALBERA.Control.ECU;

namespace VDS.Pages
{
    public partial class VehicleScanPage : BaseUserControl
    {
        /// <summary>
        /// Publishes on the "ISADataReporting" topic; created and started in the constructor.
        /// </summary>
        private NanoMqttSend m_nanoMqSend;
        /// <summary>
        /// Subscribes to "VehicleScanPdfDataStatus"; each non-empty message it delivers is handled
        /// by OnReceived.
        /// </summary>
        private NanoMqttReceive m_nanoMqReceivePDFStatus;
        /// <summary>
        /// Publishes on "VehicleScanPdfDataStatus", the same topic that m_nanoMqReceivePDFStatus
        /// subscribes to.
        /// </summary>
        private NanoMqttSend m_nanoMqSendVehicleScanPdfDataStatus;
        private int selectIndex;
        private static string localPath;
        private static string remotePath;
        private static string tempPath;
        private string hd;
        /// <summary>
        /// Read by the click handler: when m_status is 1 and this is false, the clicked button
        /// loses its border and the current family's button is set to Fixed3D.
        /// </summary>
        public bool m_DiffIDECU;
        /// <summary>
        /// Read by the click handler as 0 or 1 and set back to 0 at the end of every click that
        /// reaches the scan-step pass.
        /// </summary>
        public int m_status;
        /// <summary>
        /// Written under the syncdtcCount lock by DtcCount1's setter; the getter reads it without
        /// that lock.
        /// </summary>
        private static int dtcCount;
        /// <summary>
        /// The family treated as current: PaintECUColor paints its button neutral grey, and the
        /// click handler gives its button a Fixed3D border.
        /// </summary>
        public Family currentFamily;
        private XmlNodeList vehicleType2HDR;
        private XmlNodeList vehicleType2HDRMI;
        private IContainer components;
        public MyTableLayoutPanel myTableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private ImageList imageList;
        private ImageList imageListOver;
        private MyTableLayoutPanel myTableLayoutPanel2;
        private Label labelDTCCount;
        private ProtocolInfo protocolInfo1;
        private Label label2;
        public Panel ecuTreePanel;
        /// <summary>
        /// All four path properties lock on the same OBDCM_IPUR object, so their reads and writes
        /// are serialized with one another.
        /// </summary>
        public static string LocalPath
        {
            get
            {
                lock (OBDCM_IPUR)
                {
                    return VehicleScanPage.localPath;
                }
            }
            set
            {
                lock (OBDCM_IPUR)
                {
                    VehicleScanPage.localPath = value;
                }
            }
        }
        public static string RemotePath
        {
            get
            {
                lock (OBDCM_IPUR)
                {
                    return VehicleScanPage.remotePath;
                }
            }
            set
            {
                lock (OBDCM_IPUR)
                {
                    VehicleScanPage.remotePath = value;
                }
            }
        }
        public static string TempPath
        {
            get
            {
                lock (OBDCM_IPUR)
                {
                    return VehicleScanPage.tempPath;
                }
            }
            set
            {
                lock (OBDCM_IPUR)
                {
                    VehicleScanPage.tempPath = value;
                }
            }
        }
        public static string FileName
        {
            get
            {
                lock (OBDCM_IPUR)
                {
                    return VehicleScanPage.fileName;
                }
            }
            set
            {
                lock (OBDCM_IPUR)
                {
                    VehicleScanPage.fileName = value;
                }
            }
        }
        public static VehicleScanPage Instance
        {
            get
            {
                return VehicleScanPage.lazy.Value;
            }
        }
        /// <summary>
        /// Only the setter takes syncdtcCount; the getter returns the static field directly.
        /// </summary>
        public static int DtcCount1
        {
            get
            {
                return VehicleScanPage.dtcCount;
            }
            set
            {
                lock (VehicleScanPage.syncdtcCount)
                {
                    VehicleScanPage.dtcCount = value;
                }
            }
        }
        /// <summary>
        /// Instance property over a static field, so every instance shares the one dictionary;
        /// DrawArtictureBMP replaces it with a new one each time it runs.
        /// </summary>
        public Dictionary<string, Label> LabelList
        {
            get
            {
                return VehicleScanPage.labelList;
            }
            set
            {
                VehicleScanPage.labelList = value;
            }
        }
        /// <summary>
        /// Instance property over a static field that DrawArtictureBMP replaces; keys are raw
        /// family names, the same values that ECU.Name2 holds.
        /// </summary>
        public ConcurrentDictionary<string, ECU> FamilyList
        {
            get
            {
                return VehicleScanPage.familyList;
            }
            set
            {
                VehicleScanPage.familyList = value;
            }
        }
        /// <summary>
        /// 系统是否正在扫描
        /// </summary>
        private bool duringScan;

        /// <summary>
        /// 释放ECU按钮
        /// </summary>
        public void DisposeECU()
        {
            // Each ECU button is hidden and disposed, but the dictionary is not emptied; its
            // entries still point at disposed controls until DrawArtictureBMP assigns a new
            // dictionary.
            if (VehicleScanPage.familyList != null && VehicleScanPage.familyList.Count > 0)
            {
                foreach (ECU ecuButton in VehicleScanPage.familyList.Values)
                {
                    ecuButton.Hide();
                    ecuButton.Dispose();
                }
            }
            if (VehicleScanPage.labelList != null && VehicleScanPage.labelList.Count > 0)
            {
                foreach (Label familyLabel in VehicleScanPage.labelList.Values)
                {
                    familyLabel.Hide();
                    familyLabel.Dispose();
                }
            }
            // Removes whatever is still attached to the panel, including controls that were never
            // stored in either dictionary.
            if (this.ecuTreePanel.Controls.Count > 0)
            {
                this.ecuTreePanel.Controls.Clear();
            }
        }
        /// <summary>
        /// DrawArtictureBMP only sets the model background image when this file exists as well as
        /// the image file.
        /// </summary>
        public string xmlDefineFile;
        private string xmlReProgrammingFile;
        private string xmlVehicleSumFile;
        private Family oldFamily;
        private Family mouseOverFamily;
        private MyPrintPreviewDialog ppd;
        private VDSScanReport MG3rpt;
        private VDSScanReportData rd;
        private ReportDocument rpt;
        private SAICOBDServiceReport OBD_Report;
        private ReportDocument OBD_ReportDoc;
        private SAICOBDServiceReportData OBD_ReportData;
        private MessageQueueCommon.MQInterface.IMQCreate downloadMq = new MessageQueueCommon.InitMessageQueue();
        private string downloadIMq = ".\\Private$\\downloadMq";
        private MessageQueueCommon.MQInterface.IMQCreate scanMq = new MessageQueueCommon.InitMessageQueue();
        private string scanImq = ".\\Private$\\scanmq";
        private MessageQueueCommon.MQInterface.IMQCreate uiMq = new MessageQueueCommon.InitMessageQueue();
        private string ui_Mq = ".\\Private$\\uimq";
        /// <summary>
        /// These three messages are looked up by id once, when the instance is created.
        /// </summary>
        private string message_7f = VdsString.GetVdsString(377u);
        private string message_diffid = VdsString.GetVdsString(94u);
        private string message_nocomm = VdsString.GetVdsString(157u) + "，" + VdsString.GetVdsString(378u);
        /// <summary>
        /// Holds 18 names, the same number that OBD_ITEM is set to.
        /// </summary>
        private string[] ParameterName090B = new string[]
                    {
                 VdsString.GetVdsString(3360u),
                 VdsString.GetVdsString(3361u),
                 VdsString.GetVdsString(3362u),
                 VdsString.GetVdsString(3363u),
                 VdsString.GetVdsString(3364u),
                 VdsString.GetVdsString(3365u),
                 VdsString.GetVdsString(3366u),
                 VdsString.GetVdsString(3367u),
                 VdsString.GetVdsString(3368u),
                 VdsString.GetVdsString(3369u),
                 VdsString.GetVdsString(3370u),
                 VdsString.GetVdsString(3371u),
                 VdsString.GetVdsString(3372u),
                 VdsString.GetVdsString(3373u),
                 VdsString.GetVdsString(3374u),
                 VdsString.GetVdsString(3375u),
                 VdsString.GetVdsString(3376u),
                 VdsString.GetVdsString(3377u),
                    };
        /// <summary>
        /// Holds 20 names: 16 consecutive ids followed by a separate run of 4.
        /// </summary>
        private string[] ParameterName0908 = new string[]
                    {
                 VdsString.GetVdsString(3173u),
                 VdsString.GetVdsString(3174u),
                 VdsString.GetVdsString(3175u),
                 VdsString.GetVdsString(3176u),
                 VdsString.GetVdsString(3177u),
                 VdsString.GetVdsString(3178u),
                 VdsString.GetVdsString(3179u),
                 VdsString.GetVdsString(3180u),
                 VdsString.GetVdsString(3181u),
                 VdsString.GetVdsString(3182u),
                 VdsString.GetVdsString(3183u),
                 VdsString.GetVdsString(3184u),
                 VdsString.GetVdsString(3185u),
                 VdsString.GetVdsString(3186u),
                 VdsString.GetVdsString(3187u),
                 VdsString.GetVdsString(3188u),
                 VdsString.GetVdsString(3222u),
                 VdsString.GetVdsString(3223u),
                 VdsString.GetVdsString(3224u),
                 VdsString.GetVdsString(3225u),
                    };

        private OBDService9Layout.OBDMessageData_Mode9 data = new OBDService9Layout.OBDMessageData_Mode9();
        /// <summary>
        /// Equals the number of entries in ParameterName090B; is090B starts as true.
        /// </summary>
        private int OBD_ITEM = 18;
        private bool is090B = true;
        private VehicleScanPage.VDSUsers CurVDSUser = new VehicleScanPage.VDSUsers();
        private List<VehicleScanPage.VDSUsers> lstVU = new List<VehicleScanPage.VDSUsers>();
        private List<VehicleScanPage.VDSUsers> lstMino = new List<VehicleScanPage.VDSUsers>();
        private Dictionary<string, List<string>> dicEcuDids = new Dictionary<string, List<string>>();
        private Dictionary<string, SecurityInfoFunctor> dicEcuSecurityFunctor = new Dictionary<string, SecurityInfoFunctor>();
        public ISAData m_ISAData = new ISAData();
        /// <summary>
        /// Decodes the payload as UTF-8 using the segment's offset and count, so only the bytes of
        /// this message are read from the underlying array.
        /// </summary>
        private void OnReceived(MQTTnet.Client.MqttApplicationMessageReceivedEventArgs receivedMessage)
        {
            string message = string.Empty;
            //获取订阅主题的消息
            message = Encoding.UTF8.GetString(receivedMessage.ApplicationMessage.PayloadSegment.Array,
                         receivedMessage.ApplicationMessage.PayloadSegment.Offset, receivedMessage.ApplicationMessage.PayloadSegment.Count);
            // An empty payload is ignored. Set followed at once by Reset pulses _autoEvent: a
            // thread already waiting is released, but a thread that begins waiting afterwards does
            // not see this message.
            if (message != null && message.Length > 0)
            {
               VehicleScanPage._autoEvent.Set();
               VehicleScanPage._autoEvent.Reset();
            }
        }

        /// <summary>
        /// Sets up labels and double buffering, then builds three MQTT clients from JSON-serialized
        /// NanoParameters, each on port 11883 with a 20-second keep-alive and sharing one
        /// cancellation token.
        /// </summary>
        public VehicleScanPage()
        {
            this.InitializeComponent();
            this.label2.Text = VdsString.GetVdsString(384u);
            this.labelDTCCount.Text = VdsString.GetVdsString(237u) + "：——";
            // DoubleBuffered together with the UserPaint, AllPaintingInWmPaint and DoubleBuffer
            // styles lets the control paint through an off-screen buffer.
            this.DoubleBuffered = true;
            base.SetStyle(ControlStyles.UserPaint, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            NanoParameters param = new NanoParameters();
            param.ServerName = "127.0.0.1";
            param.Port = "11883";
            param.KeepAlivePeriod = "20";
            param.Topic = "ISADataReporting";
            CancellationTokenSource cts = new CancellationTokenSource();
            var token = cts.Token;
            // The client takes its settings as a JSON string, so the NanoParameters object is
            // serialized before it is passed in.
            m_nanoMqSend = new NanoMqttSend(JsonConvert.SerializeObject(param));
            // RunAsync is started on the thread pool and not awaited, so the constructor returns
            // before any connection is made.
            Task.Run(() => {

                m_nanoMqSend.RunAsync(token);
            });

            NanoParameters pdfStatusSendParam = new NanoParameters();
            pdfStatusSendParam.ServerName = "127.0.0.1";
            pdfStatusSendParam.Port = "11883";
            pdfStatusSendParam.KeepAlivePeriod = "20";
            pdfStatusSendParam.Topic = "VehicleScanPdfDataStatus";
            m_nanoMqSendVehicleScanPdfDataStatus = new NanoMqttSend(JsonConvert.SerializeObject(pdfStatusSendParam));
            Task.Run(() => {

                m_nanoMqSendVehicleScanPdfDataStatus.RunAsync(token);
            });



            NanoParameters pdfStatusReceiveParam = new NanoParameters();
            pdfStatusReceiveParam.ServerName = "127.0.0.1";
            pdfStatusReceiveParam.Port = "11883";
            pdfStatusReceiveParam.KeepAlivePeriod = "20";
            pdfStatusReceiveParam.Topic = "VehicleScanPdfDataStatus";
            m_nanoMqReceivePDFStatus = new NanoMqttReceive(Newtonsoft.Json.JsonConvert.SerializeObject(pdfStatusReceiveParam));
            // The handler is attached before the receiving client is started.
            m_nanoMqReceivePDFStatus.MessageReceived += OnReceived;
            Task.Run(() => {

                m_nanoMqReceivePDFStatus.RunAsync(token);
            });
        }
        /// <summary>
        /// 画出扫描流程图
        /// </summary>
        private void ecuTreePanel_Paint(object sender, PaintEventArgs e)
        {
            Bitmap bmp = new Bitmap(this.ecuTreePanel.Width, this.ecuTreePanel.Height);
            int newBMPWidth = this.ecuTreePanel.Width;
            int newBMPHeight = this.ecuTreePanel.Height;

            Graphics tmg = Graphics.FromImage(bmp);

            foreach (var item in ecuInfo_Cans)
            {
                Point start = createNpoint(item.StartPoint, newBMPWidth, newBMPHeight);
                Point end = createNpoint(item.EndPoint, newBMPWidth, newBMPHeight);
                using (Pen canPen = new Pen(item.Color_Can, 3)) tmg.DrawLine(canPen, start, end);
                foreach (var link in item.LineforEcuAndCans)
                {

                    Point linkStart = createNpoint(link.Key, newBMPWidth, newBMPHeight);
                    Point linkEnd = createNpoint(link.Value, newBMPWidth, newBMPHeight);
                    using (Pen linkPen = new Pen(Color.Red, 3)) tmg.DrawLine(linkPen, linkStart, linkEnd);
                }
            }
            e.Graphics.DrawImage(bmp, Point.Empty);
            tmg.Dispose();
            bmp.Dispose();
        }
        /// <summary>
        /// 先确定缩放比例，然后用缩放比例与原来的点相乘得到一个新的点
        /// </summary>
        /// <param name="p"></param>
        /// <param name="nowBMPWidth"></param>
        /// <param name="nowBMPHeight"></param>
        /// <returns></returns>
        private Point createNpoint(Point p, int nowBMPWidth, int nowBMPHeight)
        {
            // A new DynamicBMP is created for every point converted; W_BMP and H_BMP provide the
            // reference size that the points are measured against.
            DynamicBMP dbmp = new DynamicBMP();
            int BmpWidth = Convert.ToInt32(dbmp.W_BMP);
            int BmpHeight = Convert.ToInt32(dbmp.H_BMP);
            double bHs = Convert.ToDouble(nowBMPWidth) / Convert.ToDouble(BmpWidth);
            double bVs = Convert.ToDouble(nowBMPHeight) / Convert.ToDouble(BmpHeight);
            double BS = 0;  //缩放比例
            int offSetX = 0; //偏移值
            int offSetY = 0;
            // Only one offset can be non-zero: the axis that is not limiting gets the centring
            // space.
            if (bHs > bVs)
            {
                BS = bVs;
                int bmpsw = (int)(BS * BmpWidth);
                offSetX = (nowBMPWidth - bmpsw) / 2;
            }
            else
            {
                BS = bHs;
                int bmpsw = (int)(BS * BmpHeight);
                offSetY = (nowBMPHeight - (bmpsw)) / 2;
            }
            int newX = (int)(BS * p.X);
            int newY = (int)(BS * p.Y);
            // Repeats the ratio test so the offset is added to the axis it was computed for.
            if (bHs > bVs)
            {
                Point pAfter = new Point(newX + offSetX, newY);
                return pAfter;
            }
            else
            {
                Point pAfter = new Point(newX, newY + offSetY);
                return pAfter;
            }
        }
        /// <summary>
        /// 画标签按钮和ECU，添加到ecuTreePanel
        /// </summary>
        private void DrawArtictureBMP()
        {
            if (VDSCenter.Vehicle != null)
            {
                this.ecuTreePanel.BackgroundImage = null;
                if (VDSCenter.Vehicle.InternalModel != null)
                {
                    // Builds the path as the executable folder, "Data\Resources\", the internal
                    // model name and ".bmp".
                    string filename = string.Concat(new string[]
                    {
                        VDSCore.VdsExeDirectory,
                        "Data\\Resources\\",
                        VDSCenter.Vehicle.InternalModel,
                        ".bmp"
                    });

                    if (File.Exists(filename) && File.Exists(xmlDefineFile))
                    {
                        Image image = Image.FromFile(filename);
                        this.ecuTreePanel.BackgroundImage = image;
                    }
                }
                // New, empty dictionaries are assigned before any control is created, so the null
                // checks in CreateNewECU and CreateCommonLabel pass and only names from this
                // vehicle are tracked.
                VehicleScanPage.familyList = new ConcurrentDictionary<string, ECU>();
                VehicleScanPage.labelList = new Dictionary<string, Label>();
                using (IEnumerator<List<Family>> enumerator = VDSCenter.Vehicle.Pro2FamilysDic.Values.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        List<Family> familyGroup = enumerator.Current;
                        using (List<Family>.Enumerator familyEnumerator = familyGroup.GetEnumerator())
                        {
                            while (familyEnumerator.MoveNext())
                            {
                                Family family = familyEnumerator.Current;
                                this.CreateNewECU(family, Color.FromArgb(196, 196, 192), "?");
                            }
                        }
                    }
                }
                foreach (Family sumFamily in VDSCenter.Vehicle.SumFamilys)
                {
                    this.CreateCommonLabel(sumFamily);
                }
            }
        }
        /// <summary>
        /// 画公共的标签按钮
        /// </summary>
        /// <param name="family"></param>
        private void CreateCommonLabel(Family family)
        {
            string name = family.Name;
            Point point = family.Point;
            Size size = family.Size;
            Size panelSize = this.ecuTreePanel.Size;
            Label label = new Label();
            label.Size = new System.Drawing.Size(86, 34);
            this.ecuTreePanel.Controls.Add(label);
            // Name keeps the raw family name, which is also the labelList key, while Text may be
            // changed for display.
            label.Name = name;
            // "EMS" is shown as "ECM", and "ABS" is shown as "SCS/ABS" only for internal model
            // "ZP11MY13"; every other name is shown unchanged.
            if (name == "EMS")
            {
                label.Text = "ECM";
            }
            else if (name == "ABS" && VDSCenter.Vehicle.InternalModel == "ZP11MY13")
            {
                label.Text = "SCS/ABS";
            }
            else
            {
                label.Text = name;
            }
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label.BackColor = Color.White;
            label.Font = new System.Drawing.Font("Microsoft YaHei", 7f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            int width = family.EcuSize.Width;
            int height = family.EcuSize.Height;
            int layoutWidth = size.Width;
            int layoutHeight = size.Height;
            int panelWidth = this.ecuTreePanel.Width;
            int panelHeight = this.ecuTreePanel.Height;
            //等比缩放比例
            double scaleX = panelWidth / (double)layoutWidth;
            double scaleY = panelHeight / (double)layoutHeight;
            double scale = 0.0;
            int offsetX = 0;
            int offsetY = 0;
            if (scaleX > scaleY)
            {
                scale = scaleY;
                int scaledLayoutWidth = (int)(scale * layoutWidth);
                offsetX = (panelWidth - scaledLayoutWidth) / 2;
            }
            else
            {
                scale = scaleX;
                int scaledLayoutHeight = (int)(scale * layoutHeight);
                offsetY = (panelHeight - scaledLayoutHeight) / 2;
            }
            int scaledX = (int)(scale * point.X);
            int scaledY = (int)(scale * point.Y);
            // Both branches compute the same size; they differ only in which axis receives the
            // centring offset.
            if (scaleX > scaleY)
            {
                int scaledWidth = (int)(scale * width);
                int scaledHeight = (int)(scale * height);
                label.Size = new Size(scaledWidth, scaledHeight);
                label.Location = new Point(scaledX + offsetX, scaledY);
            }
            else
            {
                int scaledWidth = (int)(scale * width);
                int scaledHeight = (int)(scale * height);
                label.Size = new Size(scaledWidth, scaledHeight);
                label.Location = new Point(scaledX, scaledY + offsetY);
            }
            // When two families share a name, only the first label is tracked, although both are
            // added to the panel.
            if (VehicleScanPage.labelList != null && !VehicleScanPage.labelList.ContainsKey(name))
            {
                VehicleScanPage.labelList.Add(name, label);
            }
        }
        /// <summary>
        /// Creates an ECU button for one family, wires its Click to myNewECU_Click, and places and
        /// sizes it with the same fit-and-centre arithmetic as CreateCommonLabel. Name2 keeps the
        /// raw family name that the click handler and familyList use, while Name carries the
        /// display form.
        /// </summary>
        private void CreateNewECU(Family family, Color backColor, string dtcString)
        {
            string name = family.Name;
            Point point = family.Point;
            Size size = family.Size;
            Size panelSize = this.ecuTreePanel.Size;
            ECU ecu = new ECU();
            this.ecuTreePanel.Controls.Add(ecu);
            ecu.Click += new System.EventHandler(this.myNewECU_Click);
            ecu.Name2 = name;
            // Same display renaming as the labels: "EMS" becomes "ECM", and "ABS" becomes
            // "SCS/ABS" only for model "ZP11MY13".
            if (name == "EMS")
            {
                ecu.Name = "ECM";
            }
            else if (name == "ABS" && VDSCenter.Vehicle.InternalModel == "ZP11MY13")
            {
                ecu.Name = "SCS/ABS";
            }
            else
            {
                ecu.Name = name;
            }
            ecu.MouseMoveColor = System.Drawing.Color.FromArgb(225, 225, 222);
            ecu.ControlBackColor = backColor;
            ecu.Status = dtcString;
            ecu.Font = new System.Drawing.Font("Microsoft YaHei", 7f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            int width = family.EcuSize.Width;
            int height = family.EcuSize.Height;
            int layoutWidth = size.Width;
            int layoutHeight = size.Height;
            int panelWidth = this.ecuTreePanel.Width;
            int panelHeight = this.ecuTreePanel.Height;
            //等比缩放比例
            double scaleX = panelWidth / (double)layoutWidth;
            double scaleY = panelHeight / (double)layoutHeight;
            double scale = 0.0;
            int offsetX = 0;
            int offsetY = 0;
            if (scaleX > scaleY)
            {
                scale = scaleY;
                int scaledLayoutWidth = (int)(scale * layoutWidth);
                offsetX = (panelWidth - scaledLayoutWidth) / 2;
            }
            else
            {
                scale = scaleX;
                int scaledLayoutHeight = (int)(scale * layoutHeight);
                offsetY = (panelHeight - scaledLayoutHeight) / 2;
            }
            int scaledX = (int)(scale * point.X);
            int scaledY = (int)(scale * point.Y);
            if (scaleX > scaleY)
            {
                int scaledWidth = (int)(scale * width);
                int scaledHeight = (int)(scale * height);
                ecu.Size = new Size(scaledWidth, scaledHeight);
                ecu.Location = new Point(scaledX + offsetX, scaledY);
            }
            else
            {
                int scaledWidth = (int)(scale * width);
                int scaledHeight = (int)(scale * height);
                ecu.Size = new Size(scaledWidth, scaledHeight);
                ecu.Location = new Point(scaledX, scaledY + offsetY);
            }
            // Forces a repaint so the new colour, status text and size are drawn.
            ecu.Invalidate();
            // A second family with the same name still gets a button on the panel, but the
            // dictionary keeps the first one.
            if (VehicleScanPage.familyList != null && !VehicleScanPage.familyList.ContainsKey(name))
            {
                VehicleScanPage.familyList.TryAdd(name, ecu);
            }
        }
        /// <summary>
        /// 标签按钮和ECU按钮点击事件
        /// </summary>
        private void myNewECU_Click(object sender, System.EventArgs e)
        {
            MouseEventArgs mouseEventArgs = (MouseEventArgs)e;
            if (mouseEventArgs.Button != System.Windows.Forms.MouseButtons.Right && mouseEventArgs.Button != System.Windows.Forms.MouseButtons.Middle)
            {
                if (VDSCenter.VDSForm.myButtonRealtimeDisplay.Backworking || VDSCenter.VDSForm.myButtonIOC.Backworking)
                {
                    string text = "";
                    if (VDSCenter.VDSForm.myButtonRealtimeDisplay.Backworking)
                    {
                        text = VdsString.GetVdsString(18u);
                    }
                    else if (VDSCenter.VDSForm.myButtonIOC.Backworking)
                    {
                        text = VdsString.GetVdsString(19u);
                    }
                    VDSCore.ShowVDSMessageBox(text);
                    return;
                }
                else
                {
                    if (!this.duringScan)
                    {
                        //是相应的标签按钮或者ecu按钮
                        string name = ((ECU)sender).Name2;
                        // Disables and blanks this button for every click that gets past the
                        // checks, before it is known whether the name matches a family.
                        VDSCenter.VDSForm.myButtonHonywell.Enabled = false;
                        VDSCenter.VDSForm.myButtonHonywell.Text = "";
                        //是结果框
                        bool foundResultA = false;
                        // First pass: a family with this name whose ScanResult is A is selected at
                        // once, and the handler returns without resetting m_status.
                        using (IEnumerator<List<Family>> enumerator = VDSCenter.Vehicle.Pro2FamilysDic.Values.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                List<Family> familyGroup = enumerator.Current;
                                using (List<Family>.Enumerator familyEnumerator = familyGroup.GetEnumerator())
                                {
                                    while (familyEnumerator.MoveNext())
                                    {
                                        Family scannedFamily = familyEnumerator.Current;
                                        if (name == scannedFamily.Name && scannedFamily.ScanResult == ScanResult.A)
                                        {
                                            seletcFamily(scannedFamily);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        //是扫描步骤框
                        using (IEnumerator<List<Family>> enumerator = VDSCenter.Vehicle.Pro2FamilysDic.Values.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                List<Family> familyGroup = enumerator.Current;
                                using (List<Family>.Enumerator familyEnumerator = familyGroup.GetEnumerator())
                                {
                                    while (familyEnumerator.MoveNext())
                                    {
                                        Family scannedFamily = familyEnumerator.Current;
                                        if (name == scannedFamily.Name)
                                        {
                                            this.seletcFamily(scannedFamily);
                                            if (scannedFamily.ScanResult == ScanResult.A)
                                            {
                                                foundResultA = true;
                                                break;
                                            }
                                            else
                                            {
                                                // With m_status 1 and m_DiffIDECU false, the clicked
                                                // button loses its border. With m_status 0 and an
                                                // ActionEcu, the clicked button gets Fixed3D;
                                                // otherwise the current family's button gets
                                                // Fixed3D.
                                                if (this.m_status == 1 && !this.m_DiffIDECU)
                                                {
                                                    familyList[name].BorderStyle = System.Windows.Forms.BorderStyle.None;
                                                }
                                                if (scannedFamily.ActionEcu != null && this.m_status == 0)
                                                {
                                                    familyList[name].BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                                                }
                                                else
                                                {
                                                    if (this.currentFamily != null)
                                                    {
                                                        familyList[this.currentFamily.Name].BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                                                    }
                                                }
                                                // Recolours all buttons after the border change.
                                                this.PaintECUColor();
                                            }
                                        }
                                        else
                                        {
                                            // This break leaves only the current family group; the
                                            // outer loop moves on to the next group.
                                            if (this.m_status == 1 && !this.m_DiffIDECU && this.currentFamily != null)
                                            {
                                                familyList[this.currentFamily.Name].BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                                                break;
                                            }
                                            else
                                            {
                                                familyList[scannedFamily.Name].BorderStyle = System.Windows.Forms.BorderStyle.None;
                                            }
                                        }
                                    }
                                }
                                // Stops the outer loop once a family with result A was matched in
                                // this pass.
                                if (foundResultA)
                                {
                                    break;
                                }
                            }
                        }
                        this.m_status = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Sets every family button's colour in order of priority: the current family, then the
        /// vehicle's operation family, both neutral grey. Status 2 and status 3 each get their own
        /// highlight colour, but only while duringScan_VDS3 is true. All other cases fall back to
        /// grey. A family missing from familyList makes the indexer throw.
        /// </summary>
        public void PaintECUColor()
        {
            if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.Pro2FamilysDic != null)
            {
                foreach (List<Family> familyGroup in VDSCenter.Vehicle.Pro2FamilysDic.Values)
                {
                    foreach (Family family in familyGroup)
                    {
                        if (family == this.currentFamily)
                        {
                            VehicleScanPage.familyList[family.Name].ControlBackColor = Color.FromArgb(196, 196, 192);
                        }
                        else if (family == VDSCenter.Vehicle.OperationFamily)
                        {
                            VehicleScanPage.familyList[family.Name].ControlBackColor = Color.FromArgb(196, 196, 192);
                        }
                        else if (family.Status == 2 && duringScan_VDS3)
                        {
                            VehicleScanPage.familyList[family.Name].ControlBackColor = System.Drawing.Color.FromArgb(221, 27, 24);
                        }
                        else if (family.Status == 3 && duringScan_VDS3)
                        {
                            VehicleScanPage.familyList[family.Name].ControlBackColor = System.Drawing.Color.FromArgb(152, 222, 54);
                        }
                        else
                        {
                            VehicleScanPage.familyList[family.Name].ControlBackColor = Color.FromArgb(196, 196, 192);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 加载vdsdefine.xml
        /// </summary>
        private void LoadVehicleDefineFile()
        {
            using (MyMessageBox3 myMessageBox = new MyMessageBox3(VdsString.GetVdsString(376u) + "......", new MethodInvoker(this.loadVehicleDefineFile)))
            {
                MyFlatForm.showTransparentForm(myMessageBox);
            }
        }
        /// <summary>
        /// For each family, each of its ECUs, and each data parameter on that ECU's
        /// "ECU_All_Parameters" screen, it looks up a pair of discrete mappings under the key
        /// "family|ecu", for example "BCM|BCM_1". Only when both directions are found is the
        /// parameter switched to Int with a mapping built from the pair. Any exception ends the
        /// loop silently, so parameters already handled keep their new mapping and the rest keep
        /// their old one.
        /// </summary>
        public void RTDDiscreteMappingForCurrentVehicle()
        {
            try
            {
                RTDDiscreteMapping instanceByVehicle = RTDDiscreteMapping.GetInstanceByVehicle(VDSCenter.Vehicle.InternalModel);
                List<Family> familys = VDSCenter.Vehicle.Familys;//获取所有系统（BCM）
                int i = 0;
                while (i < familys.Count)
                {
                    List<VDS.Units.ECU> ecuList = familys[i].EcuList;//获取系统的所有ECU（BCM_1）
                    int j = 0;
                    while (j < ecuList.Count)
                    {
                        Dictionary<string, ScreenP> screens = ecuList[j].Screens;
                        if (screens != null)
                        {
                            ScreenP screenP = null;
                            if (screens.ContainsKey("ECU_All_Parameters"))
                            {
                                screenP = screens["ECU_All_Parameters"];
                            }
                            // An ECU whose Screens lacks "ECU_All_Parameters" is skipped.
                            if (screenP != null)
                            {
                                Dictionary<string, IParameter>.Enumerator enumerator = screenP.DataParameters.GetEnumerator();
                                while (enumerator.MoveNext())
                                {
                                    IParameter value = enumerator.Current.Value;
                                    string ecuName = familys[i].Name + "|" + ecuList[j].Name;
                                    IDictionary<string, double> discreteToNumerical = null;
                                    // When no mapping instance exists for the model, every lookup
                                    // stays null and no parameter is changed.
                                    if (instanceByVehicle != null)
                                    {
                                        discreteToNumerical = instanceByVehicle.GetDictionary1(VDSCenter.Vehicle.InternalModel, ecuName, value.Name);
                                    }
                                    if (discreteToNumerical != null)
                                    {
                                        IDictionary<double, string> numericalToDiscrete = instanceByVehicle.GetDictionary2(VDSCenter.Vehicle.InternalModel, ecuName, value.Name);
                                        if (numericalToDiscrete != null)
                                        {
                                            value.Type = ParameterValueType.Int;
                                            value.DiscreteMapping = Factory.CreateDiscreteMapping(discreteToNumerical, numericalToDiscrete);
                                        }
                                    }
                                }
                            }
                        }
                        j++;
                    }
                    i++;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
