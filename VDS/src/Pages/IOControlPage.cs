/*
 * Runs the forced-output page. When the page becomes visible, it builds a tree of I/O controls for
 * the current family's action ECU. Selecting a node shows that node's descriptive texts.
 * confirmIOSelect then loads the chosen control into ioAdjust1 and its parameters into
 * myTableDisplay. FunctionType starts one of three loops (automatic on/off, manual on/off,
 * stepped). Each loop opens an ECU transaction, sends commands and polls parameters until
 * IOControlProcesser.Running goes false. While a loop runs, the UI reaches it only through
 * IOControlSwitch, which leaves a request in suspendOperation and suspendDestValue for the loop to
 * consume.
 */
using A5Utils;
using VDS.Common.Files;
using VDS.Ctrls;
using VDS.Dico;
using VDS.LogComponent;
using VDS.RTDComponent;
using VDS.Units;
using VDS.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Security.Policy;
using System.Collections;
using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Pages
{
    public partial class IOControlPage : BaseUserControl
    {
        /// <summary>
        /// Family whose controls the tree currently shows. Together with preECU it lets
        /// IOControlPage_VisibleChanged skip a rebuild when neither the family name nor the ECU
        /// name has changed. Cleanup sets it to null so that the next rebuild is forced.
        /// </summary>
        private VDS.Units.Family tempFamily;
        /// <summary>
        /// ECU whose controls fill the tree. It is compared by Name with the current ActionEcu in
        /// IOControlPage_VisibleChanged.
        /// </summary>
        private VDS.Units.ECU preECU;
        /// <summary>
        /// Backing field of RealtimeDisplay.
        /// </summary>
        private bool realtimeDisplay;
        /// <summary>
        /// Timeout for the automatic on/off loop, in whole seconds. It is taken once from
        /// getWaitSeconds when that loop starts and stays fixed for the whole run.
        /// </summary>
        private int wait;
        /// <summary>
        /// Request flag shared between threads. IOControlSwitch sets it on the caller's thread. The
        /// running loop clears it after it has acted on suspendDestValue.
        /// </summary>
        private bool suspendOperation;
        /// <summary>
        /// Direction of the pending request. ON means open (on/off controls) or one step up
        /// (stepped controls). Any other value means close or one step down.
        /// </summary>
        private SwitchValue suspendDestValue;
        /// <summary>
        /// Last node reported by treeView_AfterSelect, including group nodes that carry no control.
        /// </summary>
        private TreeNode currentNode;

        public IOControlPage()
        {
            // Must run first, because every statement below touches controls it creates.
            InitializeComponent();

            //设置面包屑导航
            labelPath.Text = "ECM" + ">" + VdsString.GetVdsString(257);
            // The captions of label1, label2 and vdsTitleBar5 come from the string table. The
            // breadcrumb set just above is rewritten in IOControlPage_VisibleChanged once a family
            // is known.
            label1.Text = VdsString.GetVdsString(259) + "：";
            vdsTitleBar5.Title = VdsString.GetVdsString(260);
            label2.Text = VdsString.GetVdsString(261) + "：";
            // Wipes the designer's sample texts from the five detail labels, so the right-hand
            // pane starts empty.
            clearDetailsForIOControl();
            // Puts the shared processor into its idle defaults, with Running false, before any run
            // can start.
            InitCallbackFun();

            myTableDisplay.ExcessContextDisplay = ExcessContextDisplay.None;
        }



        /// <summary>
        /// 初始化回调函数
        /// </summary>
        private void InitCallbackFun()
        {
            //实时参数显示
            VDSCore.StrongLogManager.IOControlProcesser.ParameterCount = 100;  //最大显示数值100个
            //强制输出
            VDSCore.StrongLogManager.IOControlProcesser.RTD_Enable = true;     //实时显示标识  true开启， false关闭
            // Called from the constructor and again at the start of every FunctionType call. Every
            // run therefore starts from these defaults, and FunctionType only afterwards sets
            // Running back to true.
            VDSCore.StrongLogManager.IOControlProcesser.Running = false;      //是否运行标识   true开启， false关闭
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// 选中后在右边显示当前选中对象
        /// </summary>
        public void confirmIOSelect()
        {
            //操作列表不在左边
            panel3.Visible = true;

            //从树结构中得到一个IO
            TreeNode select = treeView.SelectedNode;
            // With no selected node, the table is emptied and the adjuster reset to an off switch.
            // A null node also fails the TreeNodeEx test below, so nothing more happens.
            if (select == null)
            {
                myTableDisplay.Clear();

                ioAdjust1.ParaStyle = VDS.Ctrls.ParaStyle.ON_OFF;
                ioAdjust1.SwitchValue = VDS.Ctrls.SwitchValue.OFF;
            }

            // Only leaf nodes built as TreeNodeEx carry a control. Confirming a plain group node
            // leaves ioAdjust1 and the table untouched, apart from making panel3 visible.
            if (select is TreeNodeEx)
            {
                IOControl ioControl = (select as TreeNodeEx).IoControl;
                // From here on, ioAdjust1.IoControl is the control that every loop, IoSelected and
                // getWaitSeconds read. It stays set until another leaf is confirmed; rebuilding
                // the tree does not clear it.
                ioAdjust1.IoControl = ioControl;
                ioAdjust1.ParaStyle = ioControl.ParaStyle;

                // Start is enabled here. treeView_AfterSelect disabled it when the node was
                // picked, so a run can only begin after a leaf has been confirmed.
                VDSCenter.VDSForm.vdsButtonIOStart.Enabled = true;

                if (ioControl.ParaStyle == ParaStyle.STEP)
                {
                    VDSCenter.VDSForm.vdsButtonIOClose.Enabled = false;
                    VDSCenter.VDSForm.vdsButtonIOOpen.Enabled = false;
                    VDSCenter.VDSForm.vdsButtonIODecrease.Enabled = false;
                    VDSCenter.VDSForm.vdsButtonIOIncrease.Enabled = false;
                }
                else
                {
                    VDSCenter.VDSForm.vdsButtonIOClose.Enabled = false;
                    VDSCenter.VDSForm.vdsButtonIOOpen.Enabled = false;
                    VDSCenter.VDSForm.vdsButtonIODecrease.Enabled = false;
                    VDSCenter.VDSForm.vdsButtonIOIncrease.Enabled = false;
                }

                // Screen may be null. The table then holds only the header row, and each loop
                // skips parameter polling and merely waits for switch requests.
                ScreenP screen = ioControl.Screen;
                myTableDisplay.Clear();

                //构造UI界面表格
                List<TableItem> items = new List<TableItem>();
                // The first row is a non-selectable header with three column captions. Its
                // RefObject stays null, which is how every loop tells it apart from parameter
                // rows.
                TableItem item = new TableItem(3);
                item.setText(VdsString.GetVdsString(93), VdsString.GetVdsString(91), VdsString.GetVdsString(92));
                item.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                item.SelectAble = false;
                items.Add(item);
                if (screen != null)
                {
                    // One row per screen parameter: column 0 holds the display name and column 2
                    // the unit. Column 1 stays blank for the live value the loops write. RefObject
                    // keeps the IParameter so the loops can read it by Name.
                    foreach (IParameter para in screen.DataParameters.Values)
                    {
                        item = new TableItem(3);
                        item.setText(0, para.ShowName);
                        item.setText(2, para.Unit);
                        item.SelectAble = true;
                        item.RefObject = para;
                        items.Add(item);
                    }
                }
                // Replaces whatever rows the previous control left in the table.
                myTableDisplay.setItems(items);
            }
        }

        private void IOControlPage_VisibleChanged(object sender, EventArgs e)
        {
            //设置面包导航条
            if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.OperationFamily != null)
            {
                // Breadcrumb text by family. EMS is shown as ECM. ABS on one specific internal
                // model gets its own prefix and string. Every other family shows its own name
                // followed by the same string as EMS.
                if (VDSCenter.Vehicle.OperationFamily.Name == "EMS")
                {
                    labelPath.Text = "ECM" + ">" + VdsString.GetVdsString(257);
                }
                else if (VDSCenter.Vehicle.OperationFamily.Name == "ABS" && VDSCenter.Vehicle.InternalModel == "ZP11MY13")
                {
                    labelPath.Text = "SCS/ABS" + ">" + VdsString.GetVdsString(313);
                }
                else
                {
                    labelPath.Text = VDSCenter.Vehicle.OperationFamily.Name + ">" + VdsString.GetVdsString(257);
                }
            }

            // The tree is rebuilt only if three things hold: a family with an action ECU exists;
            // nothing has been shown yet, or the family name or ECU name differs from the cached
            // pair; and the handler fires on either show or hide. Hiding and showing the page for
            // the same ECU keeps the tree, its selection and panel3 as they were.
            if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.OperationFamily != null && VDSCenter.Vehicle.OperationFamily.ActionEcu != null && (tempFamily == null || preECU == null || tempFamily.Name != VDSCenter.Vehicle.OperationFamily.Name || preECU.Name != VDSCenter.Vehicle.OperationFamily.ActionEcu.Name))
            {
                tempFamily = VDSCenter.Vehicle.OperationFamily;
                preECU = VDSCenter.Vehicle.OperationFamily.ActionEcu;
                // panel3 holds the adjuster and the live table. It stays hidden until
                // confirmIOSelect runs for a control of the new ECU.
                panel3.Visible = false;

                //清空树结构
                treeView.Nodes.Clear();
                clearDetailsForIOControl();

                // Two layouts. With a Group definition, the tree mirrors its nested groups and
                // named controls. Without one, the ECU's IoControls list is used directly.
                if (VDSCenter.Vehicle.OperationFamily.ActionEcu.Group != null)
                {
                    foreach (VDS.Units.Group item in VDSCenter.Vehicle.OperationFamily.ActionEcu.Group.Groups)
                    {
                        string label = item.GLabel;

                        // A group with a null label is dropped together with all its subgroups and
                        // controls, because showAllNodes is never called for it.
                        if (label != null)
                        {
                            TreeNode node = treeView.Nodes.Add(label);
                            showAllNodes(node, item);
                        }
                    }
                    // Controls named directly on the root group become top-level leaves, placed
                    // after all group nodes. Names that getIOControl cannot resolve are skipped
                    // silently.
                    foreach (string iocName in VDSCenter.Vehicle.OperationFamily.ActionEcu.Group.IOControls)
                    {
                        VDS.Units.IOControl ioControl = getIOControl(iocName);
                        if (ioControl != null)
                        {
                            TreeNodeEx node = new TreeNodeEx(ioControl.ShowLabel, ioControl);
                            treeView.Nodes.Add(node);
                        }
                    }

                }
                else
                {
                    // Flat layout. A control without SubControls becomes a selectable leaf. A
                    // control with SubControls becomes a plain parent node whose children are the
                    // sub-controls, so the parent itself can never be confirmed.
                    foreach (VDS.Units.IOControl ioControl in VDSCenter.Vehicle.OperationFamily.ActionEcu.IoControls)
                    {
                        if (ioControl.SubControls == null)
                        {
                            TreeNodeEx node = new TreeNodeEx(ioControl.ShowLabel, ioControl);

                            treeView.Nodes.Add(node);
                        }
                        else
                        {

                            List<TreeNodeEx> nodeList = new List<TreeNodeEx>();
                            foreach (IOControl ioControlSub in ioControl.SubControls)
                            {
                                TreeNodeEx node = new TreeNodeEx(ioControlSub.ShowLabel, ioControlSub);
                                nodeList.Add(node);
                            }
                            // The parent is a plain TreeNode. Selecting it goes down the group
                            // path in treeView_AfterSelect, where the missing Group definition
                            // clears the detail labels.
                            treeView.Nodes.Add(new TreeNode(ioControl.ShowLabel, nodeList.ToArray()));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 绑定树结构
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="group"></param>
        private void showAllNodes(TreeNode treeNode, VDS.Units.Group group)
        {
            // Depth-first recursion that adds all subgroups before the group's own controls.
            // Example: group G with subgroup S (holding control a) and control c becomes G → [S →
            // [a], c]. Recursion stops at groups without subgroups.
            foreach (VDS.Units.Group subGroup in group.Groups)
            {
                string label = subGroup.GLabel;
                if (label != null)
                {
                    TreeNode node = treeNode.Nodes.Add(label);
                    showAllNodes(node, subGroup);
                }

            }
            // Each name is resolved against the action ECU's full control list, so a group can
            // only show controls the ECU defines.
            foreach (string iocName in group.IOControls)
            {
                VDS.Units.IOControl ioControl = getIOControl(iocName);
                if (ioControl != null)
                {
                    TreeNodeEx node = new TreeNodeEx(ioControl.ShowLabel, ioControl);
                    treeNode.Nodes.Add(node);
                }
            }
        }
        /// <summary>
        /// 从当前family数据体中得到iO
        /// </summary>
        /// <param name="iocName">IO名称</param>
        /// <returns></returns>
        private IOControl getIOControl(string iocName)
        {
            IOControl io = null;
            // Linear scan over every control of the action ECU with no early exit. If two controls
            // share a name, the later one in the list is returned; with no match the result is
            // null. Vehicle, OperationFamily and ActionEcu must all be non-null here.
            foreach (VDS.Units.IOControl ioControl in VDSCenter.Vehicle.OperationFamily.ActionEcu.IoControls)
            {
                if (ioControl.Name == iocName)
                {
                    io = ioControl;
                }
            }
            return io;
        }
        /// <summary>
        /// 设置IO右边详细信息区显示内容
        /// </summary>
        /// <param name="label">传入IO信息</param>
        private void showDetailsForGroup(string label)
        {
            // This looks up the top-level groups by label and descends into subgroups through
            // showGroupInfo. Without a group structure the details are left empty.
            if (VDSCenter.Vehicle.OperationFamily.ActionEcu.Group == null)
            {
                clearDetailsForIOControl();
                return;
            }
            // A top-level match fills the five labels and returns. Otherwise showGroupInfo
            // searches that group's subtree, and this loop still moves on to the next top-level
            // group. If nothing matches, the labels keep their previous texts.
            foreach (VDS.Units.Group item in VDSCenter.Vehicle.OperationFamily.ActionEcu.Group.Groups)
            {
                if (item.GLabel == label)
                {
                    lblIOControlItemTitle.Text = item.GTitle;
                    lblIOControlItemOperationalCondition.Text = item.GOperationalCondition;
                    lblIOControlItemFunctionIntroduction.Text = item.GFunctionInformation;
                    lblIOControlItemInformation.Text = item.GProcessInformation;
                    lblIOControlItemSafetyTips.Text = item.GSafetyInstruction;
                    return;
                }
                else
                {
                    showGroupInfo(item.Groups, label);
                }

            }
        }
        /// <summary>
        /// 递归查找子组
        /// </summary>
        /// <param name="subGroup"></param>
        /// <param name="label"></param>
        private void showGroupInfo(List<VDS.Units.Group> subGroup, string label)
        {
            // A match returns only from the current level; the caller keeps iterating its own
            // siblings. An empty Groups list ends the recursion for that branch.
            foreach (VDS.Units.Group subItem in subGroup)
            {
                if (subItem.GLabel == label)
                {
                    lblIOControlItemTitle.Text = subItem.GTitle;
                    lblIOControlItemOperationalCondition.Text = subItem.GOperationalCondition;
                    lblIOControlItemFunctionIntroduction.Text = subItem.GFunctionInformation;
                    lblIOControlItemInformation.Text = subItem.GProcessInformation;
                    lblIOControlItemSafetyTips.Text = subItem.GSafetyInstruction;
                    return;

                }
                else
                {
                    showGroupInfo(subItem.Groups, label);
                }

            }
        }
        /// <summary>
        /// 左边树结构选择其它项时，右边页面清空
        /// </summary>
        private void clearDetailsForIOControl()
        {
            // Used at construction, on every tree rebuild, and for group nodes when the ECU has no
            // Group definition.
            lblIOControlItemTitle.Text = "";
            lblIOControlItemOperationalCondition.Text = "";
            lblIOControlItemFunctionIntroduction.Text = "";
            lblIOControlItemInformation.Text = "";
            lblIOControlItemSafetyTips.Text = "";
        }

        /// <summary>
        /// 切换下一个页面时，判断是否需要将Family置空
        /// </summary>
        public void Cleanup()
        {
            // Setting OperationFamily to null affects every reader of VDSCenter.Vehicle, not only
            // this page. Clearing tempFamily makes the next VisibleChanged rebuild the tree once a
            // family is set again, even if it is the same one.
            if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.OperationFamily != null)
            {
                VDSCenter.Vehicle.OperationFamily = null;
            }

            tempFamily = null;
        }

        /// <summary>
        /// The setter stores a new value and returns early when the value is unchanged. No other
        /// member of this class reacts to the value.
        /// </summary>
        public bool RealtimeDisplay
        {
            get
            {
                return realtimeDisplay;
            }
            set
            {
                if (realtimeDisplay == value)
                {
                    return;
                }
                realtimeDisplay = value;
            }
        }
        /// <summary>
        /// 强制输出功能 测试数据保存
        /// </summary>
        /// <param name="binddata"></param>
        public void FunctionType(int binddata)
        {
            // Restores the processor defaults, which sets Running false before the branches below
            // set it true again.
            InitCallbackFun();//重新初始化控制器参数

            // Setting these to null drops the handlers left by an earlier run. The += below then
            // leaves exactly one ReadDataFromUI handler and one RefresUIData handler instead of a
            // growing chain.
            VDSCore.StrongLogManager.IOControlProcesser.ReadDataFromUI = null;
            VDSCore.StrongLogManager.IOControlProcesser.RefresUIData = null;

            // Works on the control confirmed into ioAdjust1 and reads it without a null check.
            // Precondition: IoSelected() returns true.
            if (ioAdjust1.IoControl.ParaStyle == ParaStyle.ON_OFF)
            {
                //自动强制输出
                if (ioAdjust1.IoControl.Automatic)
                {
                    // Queues an ON request before the thread starts. The automatic loop's first
                    // pass therefore refreshes the table and sends the command at once.
                    IOControlSwitch(SwitchValue.ON);
                    // Running must already be true when the thread starts, or its while condition
                    // fails on entry and the run ends at once.
                    VDSCore.StrongLogManager.IOControlProcesser.Running = true;

                    // Automatic mode runs on its own background thread, which is recorded in
                    // VDSCore.ListThread, instead of going through the processor's StartOperation.
                    // No FileName is set on this path.
                    Thread t = new Thread(doOnOffIOControlAutomatic);
                    t.IsBackground = true;
                    t.Start();
                    VDSCore.ListThread.Add(t);
                }
                else
                {
                    //正在强制输出
                    VDSCore.StrongLogManager.IOControlProcesser.Running = true;
                    // The log path is built as OverallDirectory, internal model, "_", VIN, "_", a
                    // 14-digit local timestamp in yyyyMMddHHmmss form, and "_IOC_Slice.log".
                    // StopLogForNewFile later hands this path to the log manager.
                    VDSCore.StrongLogManager.IOControlProcesser.FileName = VDSCore.OverallDirectory + VDSCenter.Vehicle.InternalModel + "_" + VDSCenter.Vehicle.VIN + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_IOC_Slice.log";
                    VDSCore.StrongLogManager.IOControlProcesser.RTD_Enable = true;
                    // Manual on/off mode. doOnOffIOControl is attached as the read handler and
                    // DoNothing as the refresh handler, both before StartOperation is called.
                    VDSCore.StrongLogManager.IOControlProcesser.ReadDataFromUI += doOnOffIOControl;
                    VDSCore.StrongLogManager.IOControlProcesser.RefresUIData += DoNothing;
                    VDSCore.StrongLogManager.IOControlProcesser.StartOperation();
                }
            }
            else
            {
                //正在强制输出
                VDSCore.StrongLogManager.IOControlProcesser.Running = true;
                VDSCore.StrongLogManager.IOControlProcesser.FileName = VDSCore.OverallDirectory + VDSCenter.Vehicle.InternalModel + "_" + VDSCenter.Vehicle.VIN + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_IOC_Slice.log";
                VDSCore.StrongLogManager.IOControlProcesser.RTD_Enable = true;
                // Every style other than ON_OFF takes this branch, with doStepIOControl as the
                // read handler. That loop itself returns early for any style other than STEP.
                VDSCore.StrongLogManager.IOControlProcesser.ReadDataFromUI += doStepIOControl;
                VDSCore.StrongLogManager.IOControlProcesser.RefresUIData += DoNothing;
                VDSCore.StrongLogManager.IOControlProcesser.StartOperation();
            }
        }

        /// <summary>
        /// 结束日志处理
        /// </summary>
        /// <param name="SUCCESS">true:日志成功保存,  false:日志作废</param>
        public void StopLogForNewFile(bool SUCCESS)
        {
            // Stops the processor first. It then records the single log path under the fixed
            // family and ECU names, and closes the log. SUCCESS is passed unchanged to StopLog;
            // the loops pass DoIOcontrol, which stays true unless one of their catch blocks
            // cleared it.
            VDSCore.StrongLogManager.IOControlProcesser.StopOperation();
            string familyName = "FFFFFFFF";
            string ecuName = "FFFFFFFF";
            //把文件全路径加到集合中
            ICollection<string> FileNameCollection = new String[] { VDSCore.StrongLogManager.IOControlProcesser.FileName };
            //把文件全路径加到日志记录类中，
            VDSCore.StrongLogManager.AppendRawData(familyName, ecuName, FileNameCollection);

            VDSCore.StrongLogManager.StopLog(SUCCESS);
        }
        public bool IoSelected()
        {
            // False until confirmIOSelect has placed a TreeNodeEx control into ioAdjust1. Once
            // set, it stays true for the life of the page.
            if (ioAdjust1.IoControl == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Static list, shared by every instance and thread. Each loop clears it and refills it
        /// from the table before AppendData. Duplicates are filtered with Contains, so the
        /// filtering depends on how Parameter defines equality.
        /// </summary>
        public static List<Parameter> ListPar = new List<Parameter>();
        /// <summary>
        /// 步进型强制输出处理
        /// </summary>
        /// <param name="DataBuffer"></param>
        public void doStepIOControl(IDataBuffer DataBuffer)
        {

            // The incoming argument is replaced, so parameter reads are stored in dataBufferC
            // whatever the caller passed.
            DataBuffer = VDSCore.StrongLogManager.dataBufferC;
            ListPar.Clear();//受影响 若注释会记录上一次参数信息
            //强制输出正在进行
            VDSCore.StrongLogManager.DoIOcontrol = true;
            //日志存储相关
            VDSCore.Log.AppendBlock("强制输出");

            IOControl ioControl = ioAdjust1.IoControl;
            // These two returns happen before the try. Neither the transaction end nor the log
            // stop in finally runs for them, and DoIOcontrol stays true.
            if (ioControl == null)
                return;
            if (ioControl.ParaStyle != ParaStyle.STEP)
                return;
            ScreenP screen = ioControl.Screen;

            try
            {
                // Collects the table's parameter rows into ListPar for the log; the header row is
                // skipped by its null RefObject. The collection stops early if Running has already
                // been cleared.
                foreach (TableItem item in myTableDisplay.getItems())
                {
                    if (item.RefObject != null)
                    {
                        if (VDSCore.StrongLogManager.IOControlProcesser.Running==false)
                        {
                            break;
                        }
                        IParameter parameter = item.RefObject as IParameter;
                        string paramName = parameter.Name;
                        string shownName = parameter.ShowName;
                        Parameter paramPa = new Parameter(paramName, shownName);
                        if (!ListPar.Contains(paramPa))
                        {
                            ListPar.Add(paramPa);
                        }
                    }
                }
                VDSCore.StrongLogManager.AppendData(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, ListPar);

                VDSCore.StrongLogManager.IOControlProcesser.ECUname = ioControl.Ecu.Name;
                VDSCore.StrongLogManager.IOControlProcesser.Familyname = ioControl.Ecu.Family.Name;
                // At the start, only Increase is enabled: with no step active, going up selects
                // the first step. Confirm, Open, Close and Decrease stay disabled for the run.
                if (VDSCore.StrongLogManager.IOControlProcesser.Running)
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOConfirm,false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOOpen,false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOClose, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIODecrease, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOIncrease, true);
                }

                IOCStep currentStepIOControl = null;
                // Opens the ECU transaction. On a non-zero result the code shows the error, resets
                // the label and returns. Because that return sits inside the try, finally still
                // ends the transaction and closes the log.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(ioControl.Ecu.Family.Name, ioControl.Ecu.Name).galberaResult == 0)
                {

                }
                else
                {
                    MiddleWareHelper.IOControlsErrorMessageBox();
                    ThreadSafetyUIHelper.ChangeIOAdjustValueLabel(ioAdjust1, ioAdjust1.MinLabel);
                    //forMiddleWare
                    TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);
                    return;
                }


                // ECU- and model-specific raw requests with the fixed reqContext payload. They are
                // sent after the transaction opens and before security access; the HVAC cases then
                // wait 500 ms. None of their results are checked.
                if (ioControl.Ecu.Name == "BMS_11043000")
                {
                    string reqContext = "1003";
                    VDSCore.MiddleWare.GALBERAHexa("IP24", "BMS_11043000", reqContext, false);
                }
                if (VDSCore.VehicleBase.InternalModel == "IP24" && ioControl.Ecu.Name == "BMS_11044000")
                {
                    string reqContext = "1003";
                    VDSCore.MiddleWare.GALBERAHexa("IP24", "BMS_11044000", reqContext, false);
                }
                if (VDSCenter.Vehicle.InternalModel == "AS22" && ioControl.Ecu.Family.Name == "HVAC")
                {
                    VDSCore.MiddleWare.GALBERAHexa(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, "1003", false);
                    Thread.Sleep(500);
                }
                if (VDSCenter.Vehicle.InternalModel == "AS24" && ioControl.Ecu.Family.Name == "HVAC")
                {
                    VDSCore.MiddleWare.GALBERAHexa(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, "1003", false);
                    Thread.Sleep(500);
                }
                if (VDSCenter.Vehicle.InternalModel == "IP31" && ioControl.Ecu.Family.Name == "HVAC")
                {
                  
                        VDSCore.MiddleWare.GALBERAHexa(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, "1003", false);
                        Thread.Sleep(500);
                  
                }
                // Security access with "IOC". A failure aborts the run the same way as a failed
                // begin, and finally still runs.
                if (ioControl.Ecu.SetSeedKey("IOC"))
                {

                }
                else
                {
                    MiddleWareHelper.IOControlsErrorMessageBox();
                    ThreadSafetyUIHelper.ChangeIOAdjustValueLabel(ioAdjust1, ioAdjust1.MinLabel);
                    TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);

                    return;
                }


                // needStop true means no step command is active. It turns false after a step
                // command succeeds, and only then does the cleanup after the loop stop that step.
                bool needStop = true;

                // The adjuster shows Min, plus MinLabel when that is not empty, until the first
                // step succeeds.
                ThreadSafetyUIHelper.ChangeIOAdjustValue(ioAdjust1, ioAdjust1.Min);

                if (ioAdjust1.MinLabel != "")
                {
                    ThreadSafetyUIHelper.ChangeIOAdjustValueLabel(ioAdjust1, ioAdjust1.MinLabel);
                }

                try
                {
                    // Polling loop that ends when Running goes false or the device reports
                    // offline. Each pass first serves any pending switch request, then reads every
                    // named parameter once, then sleeps 100 ms.
                    while (VDSCore.StrongLogManager.IOControlProcesser.Running)
                    {
                        if (!VDSCore.DeviceStatus)
                        {
                            break;
                        }
                        if (suspendOperation)
                        {
                            // Step up. The active step is stopped before the next one is sent, and
                            // a failed stop aborts the run. Example with IOCSteps [A, B, C]: from
                            // no step to A (Decrease stays off); from A to B (Decrease enabled);
                            // from B to C (Increase disabled).
                            if (suspendDestValue == SwitchValue.ON)
                            {

                                //正在开关 open
                                if (currentStepIOControl != null)
                                {
                                    if (VDSCore.MiddleWare.GALBERACommandStop(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, "http://localhost:9091", currentStepIOControl.Name, 1000).galberaResult != 0)
                                    {
                                        MiddleWareHelper.IOControlsErrorMessageBox();
                                        ThreadSafetyUIHelper.ChangeIOAdjustValueLabel(ioAdjust1, ioAdjust1.MinLabel);
                                        //forMiddleWare
                                        TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);

                                        ThreadSafetyUIHelper.ChangeIOAdjustValueLabel(ioAdjust1, ioAdjust1.MinLabel);
                                        needStop = true;
                                        suspendOperation = false;
                                        return;
                                    }
                                    needStop = true;
                                }
                                if (currentStepIOControl == null)
                                {
                                    // With no active step, going up starts from the first entry,
                                    // so IOCSteps must not be empty.
                                    currentStepIOControl = ioControl.IOCSteps[0];
                                }
                                else
                                {
                                    // Moves to the next step. Staying inside IOCSteps depends on
                                    // Increase being disabled once the last step is active.
                                    int destIndex = ioControl.IOCSteps.IndexOf(currentStepIOControl);
                                    currentStepIOControl = ioControl.IOCSteps[destIndex + 1];
                                }
                                if (VDSCore.MiddleWare.GALBERACommand(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, "http://localhost:9091", currentStepIOControl.Name, 1000).galberaResult == 0)
                                {
                                    if (currentStepIOControl != ioControl.IOCSteps[0])
                                    {
                                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIODecrease, true);
                                    }

                                    if (currentStepIOControl == ioControl.IOCSteps[ioControl.IOCSteps.Count - 1])
                                    {
                                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOIncrease, false);
                                    }
                                    else
                                    {
                                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOIncrease, true);
                                    }
                                    // A step command is now active and must be stopped before the
                                    // next step or when the loop ends.
                                    needStop = false;
                                }
                                else
                                {
                                    MiddleWareHelper.IOControlsErrorMessageBox();
                                    ThreadSafetyUIHelper.ChangeIOAdjustValueLabel(ioAdjust1, ioAdjust1.MinLabel);
                                    //forMiddleWare
                                    TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);

                                    needStop = false;

                                    // A failed step command ends the loop by clearing Running.
                                    // needStop is false, so the cleanup after the loop still sends
                                    // a stop for this step.
                                    VDSCore.StrongLogManager.IOControlProcesser.Running = false;
                                }

                                ThreadSafetyUIHelper.ChangeIOAdjustValue(ioAdjust1, Convert.ToDouble(currentStepIOControl.Value));
                                ThreadSafetyUIHelper.ChangeIOAdjustValueLabel(ioAdjust1, currentStepIOControl.Label);
                            }
                            else
                            {
                                //正在开关 close
                                if (currentStepIOControl != null)
                                {
                                    // Step down. The result of this stop is not checked. With no
                                    // active step the last step is chosen, otherwise the previous
                                    // one. Example with [A, B, C]: from C to B (Increase enabled);
                                    // from B to A (Decrease disabled).
                                    VDSCore.MiddleWare.GALBERACommandStop(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, "http://localhost:9091", currentStepIOControl.Name, 1000);
                                    needStop = true;
                                }
                                if (currentStepIOControl == null)
                                {
                                    currentStepIOControl = ioControl.IOCSteps[ioControl.IOCSteps.Count - 1];
                                }
                                else
                                {
                                    int destIndex = ioControl.IOCSteps.IndexOf(currentStepIOControl);
                                    // Moves to the previous step. Staying inside IOCSteps depends
                                    // on Decrease being disabled while the first step is active.
                                    currentStepIOControl = ioControl.IOCSteps[destIndex - 1];
                                }
                                if (VDSCore.MiddleWare.GALBERACommand(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, "http://localhost:9091", currentStepIOControl.Name, 1000).galberaResult == 0)
                                {

                                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOIncrease, true);
                                    if (currentStepIOControl == ioControl.IOCSteps[0])
                                    {
                                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIODecrease, false);
                                    }
                                    else
                                    {
                                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIODecrease, true);
                                    }
                                    needStop = false;
                                }
                                else
                                {
                                    MiddleWareHelper.IOControlsErrorMessageBox();
                                    ThreadSafetyUIHelper.ChangeIOAdjustValueLabel(ioAdjust1, ioAdjust1.MinLabel);
                                    TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);

                                    // Unlike a failed step up, a failed step down returns at once.
                                    // The transaction is still ended in finally.
                                    suspendOperation = false;
                                    return;
                                }

                                ThreadSafetyUIHelper.ChangeIOAdjustValue(ioAdjust1, Convert.ToDouble(currentStepIOControl.Value));
                                ThreadSafetyUIHelper.ChangeIOAdjustValueLabel(ioAdjust1, currentStepIOControl.Label);
                            }

                            // Cleared after the request has been handled, so each request is
                            // served once.
                            suspendOperation = false;
                        }
                        // Without a screen there is nothing to read, so the loop only checks for
                        // switch requests, every 10 ms.
                        if (screen == null)
                        {
                            Thread.Sleep(10);
                            continue;
                        }

                        foreach (TableItem item in myTableDisplay.getItems())
                        {
                            if (item.RefObject != null)
                            {
                                if (VDSCore.StrongLogManager.IOControlProcesser.Running == false)
                                {
                                    break;
                                }
                                IParameter parameter = item.RefObject as IParameter;
                                try
                                {
                                    // Rows whose parameter has no name are skipped without a read.
                                    if (parameter.Name == null || parameter.Name == "")
                                    {
                                        continue;
                                    }
                                    GALBERAReadParameterResult readParameterResult;

                                    readParameterResult = VDSCore.MiddleWare.GALBERAReadParameter(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, parameter.Name);
                                    if (readParameterResult.galberaResult == 0)
                                    {

                                        // The raw result is stored for the processor before the
                                        // value is shown. ParameterNumber 1 matches the single
                                        // parameter read per call.
                                        DataBuffer.SetData(readParameterResult);
                                        VDSCore.StrongLogManager.IOControlProcesser.ParameterNumber = 1; //单个参数处理长度 
                                        // Only the first inner entry of the first parameter id is
                                        // shown. One trailing newline is cut, so "12.5\n" becomes
                                        // "12.5", and the trimmed text is written back into param.
                                        ParamIdInner param = readParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0];


                                        if (param == null)
                                        {
                                            continue;
                                        }
                                        if (param.typeConvert.EndsWith("\n"))
                                        {
                                            param.typeConvert = param.typeConvert.Substring(0, param.typeConvert.Length - 1);
                                        }
                                        item.setText(1, param.typeConvert);
                                        // The row text was changed from this worker thread.
                                        // Redrawing goes through the helper instead of touching
                                        // the control directly.
                                        ThreadSafetyUIHelper.InvalidControl(myTableDisplay);
                                    }
                                    else
                                    {
                                        // A failed read aborts the whole run. The active step is
                                        // not stopped here, but finally still ends the
                                        // transaction.
                                        MiddleWareHelper.IOControlsErrorMessageBox();
                                        ThreadSafetyUIHelper.ChangeIOAdjustValueLabel(ioAdjust1, ioAdjust1.MinLabel);
                                        //forMiddleWare
                                        TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);

                                        return;
                                    }
                                }
                                catch (Exception e)
                                {
                                    // An exception for one parameter is logged and the loop moves
                                    // on to the next row. Unlike the on/off loops, DoIOcontrol is
                                    // not cleared here.
                                    Console.WriteLine(e);
                                    VDSCore.Log.Append(e.ToString());
                                }
                            }
                        }
                        Thread.Sleep(100);

                    }

                    // After the loop, the active step is stopped if one is running. The control's
                    // StopStep is then sent and stopped, with both results ignored, and the
                    // adjuster returns to Min and MinLabel.
                    if (!needStop)
                    {
                        if (VDSCore.MiddleWare.GALBERACommandStop(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, "http://localhost:9091", currentStepIOControl.Name, 1000).galberaResult != 0)
                        {
                            MiddleWareHelper.IOControlsErrorMessageBox();
                            ThreadSafetyUIHelper.ChangeIOAdjustValueLabel(ioAdjust1, ioAdjust1.MinLabel);
                            //forMiddleWare
                            TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);

                            return;
                        }
                    }
                    VDSCore.MiddleWare.GALBERACommand(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, "http://localhost:9091", ioControl.StopStep.Name, 1000);
                    VDSCore.MiddleWare.GALBERACommandStop(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, "http://localhost:9091", ioControl.StopStep.Name, 1000);

                    ThreadSafetyUIHelper.ChangeIOAdjustValue(ioAdjust1, ioAdjust1.Min);
                    ThreadSafetyUIHelper.ChangeIOAdjustValueLabel(ioAdjust1, ioAdjust1.MinLabel);

                }
                catch (Exception e)
                {
                    // An exception in the loop is logged and marks the log as failed through
                    // DoIOcontrol. The stop commands after the loop are skipped, but finally still
                    // runs.
                    Console.WriteLine(e);
                    VDSCore.Log.Append(e.ToString());
                    //强制输出正在进行
                    VDSCore.StrongLogManager.DoIOcontrol = false;
                }
            }

            finally
            {


                // Same end-of-transaction retry as in doOnOffIOControl.
                try
                {
                    while (true)
                    {
                        GALBERAResult galberaResult = VDSCore.MiddleWare._SAICECUEndTransaction(ioControl.Ecu.Family.Name, ioControl.Ecu.Name);
                        if (galberaResult.galberaResult == 0 || galberaResult.galberaResult == 120)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(100);
                    }
                }
                //捕获异常
                catch (Exception e)
                {
                    VDSCore.Log.Append(e.ToString());
                    //强制输出正在进行
                    VDSCore.StrongLogManager.DoIOcontrol = false;
                }
                finally
                {
                    // Runs whatever happened above. ReadStatus is set to 1 for the processor, the
                    // buttons return to idle, and the log is closed with DoIOcontrol as the
                    // success flag.
                    VDSCore.StrongLogManager.IOControlProcesser.ReadStatus = 1;
                    EnableControls();
                    VDSCore.Log.Append("强制输出结束。");  

                    StopLogForNewFile(VDSCore.StrongLogManager.DoIOcontrol);
                }
            }
        }
        /// <summary>
        /// 获取自动强制输出的等待秒数
        /// </summary>
        /// <returns></returns>
        private int getWaitSeconds()
        {
            // Integer division of the Wait value in milliseconds. For example, 2500 gives 2 and
            // anything under 1000 gives 0. With 0, the loop times out on its first pass, because
            // any elapsed time is above zero.
            return ioAdjust1.IoControl.Wait / 1000;
        }
        /// <summary>
        /// 开关型自动强制输出处理
        /// </summary>
        public void doOnOffIOControlAutomatic()
        {
            // Runs on the thread started by FunctionType, not through the processor. It stores
            // nothing in a data buffer and sets no log file name.
            ListPar.Clear();
            //强制输出正在进行
            VDSCore.StrongLogManager.DoIOcontrol = true;
            //日志存储相关
            VDSCore.Log.AppendBlock("强制输出");


            int cycleCount = 0;
            bool needStop = false;
            IOControl ioControl = ioAdjust1.IoControl;
            // The timeout is fixed for the whole run.
            wait = getWaitSeconds();
            // These returns happen before the try, so no buttons have been disabled yet and no log
            // is closed.
            if (ioControl == null)
                return;
            if (ioControl.ParaStyle != ParaStyle.ON_OFF)
                return;
            ScreenP screen = ioControl.Screen;
            // Start, Confirm and Close are disabled for the whole run. finally enables Start again
            // and restores its text.
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOStart,false);
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOConfirm, false);
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOClose, false);

            try
            {
                foreach (TableItem item in myTableDisplay.getItems())
                {
                    if (item.RefObject != null)
                    {
                        if (VDSCore.StrongLogManager.IOControlProcesser.Running == false)
                        {
                            break;
                        }
                        IParameter parameter = item.RefObject as IParameter;
                        string paramName = parameter.Name;
                        string shownName = parameter.ShowName;
                        Parameter paramPa = new Parameter(paramName, shownName);
                        if (!ListPar.Contains(paramPa))
                        {
                            ListPar.Add(paramPa);
                        }
                    }
                }
                VDSCore.StrongLogManager.AppendData(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, ListPar);

                // A failed begin shows the error and returns. The switch display, the buttons and
                // the log are then reset by finally.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(ioControl.Ecu.Family.Name, ioControl.Ecu.Name).galberaResult == 0)
                {

                }
                else
                {
                    MiddleWareHelper.IOControlsErrorMessageBox();
                    return;
                }
                // The same BMS-specific raw requests as in the other loops. The HVAC waits used by
                // the stepped loop are not done here.
                if (ioControl.Ecu.Name == "BMS_11043000")
                {
                    string reqContext = "1003";
                    VDSCore.MiddleWare.GALBERAHexa("IP24", "BMS_11043000", reqContext, false);
                }
                if (VDSCore.VehicleBase.InternalModel == "IP24" && ioControl.Ecu.Name == "BMS_11044000")
                {
                    string reqContext = "1003";
                    VDSCore.MiddleWare.GALBERAHexa("IP24", "BMS_11044000", reqContext, false);
                }
                // A failed security access also returns into finally, which ends the transaction.
                if (ioControl.Ecu.SetSeedKey("IOC"))
                {
                    
                }
                else
                {
                    MiddleWareHelper.IOControlsErrorMessageBox();
                    return;
                }
                try
                {


                    // The timer starts when the loop is entered, after transaction setup and
                    // security access are done.
                    DateTime firstTime = DateTime.Now, secondTime = DateTime.Now;
                    
                    while (VDSCore.StrongLogManager.IOControlProcesser.Running)
                    {
                        // The switch display is forced ON on every pass. The final OFF comes from
                        // the timeout branch or from finally.
                        ThreadSafetyUIHelper.ChangeIOAdjustSwitchValue(ioAdjust1, SwitchValue.ON);
                        if (!VDSCore.DeviceStatus)
                        {
                            break;
                        }
                        if (suspendOperation)
                        {
                            // This serves the ON request queued by FunctionType: one table refresh
                            // through readParameter, then the control command. A failed command is
                            // not reported here, and the loop keeps running until the timeout.
                            if (suspendDestValue == SwitchValue.ON)
                            {
                                readParameter();
                                if (VDSCore.MiddleWare.GALBERACommand(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, "http://localhost:9091", ioControl.Name, 1000).galberaResult == 0)
                                {
                                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOClose, false);
                                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOOpen, false);
                                    ThreadSafetyUIHelper.ChangeIOAdjustSwitchValue(ioAdjust1, suspendDestValue);
                                }
                            }
                            // Cleared whatever the direction, so an OFF request is consumed
                            // without any action in automatic mode.
                            suspendOperation = false;
                        }

                        secondTime = DateTime.Now;

                        double second = (secondTime - firstTime).TotalSeconds;

                        // Timeout. Example: Wait 3000 ms gives wait 3. With 500 ms sleeps and fast
                        // reads, elapsed time first exceeds 3 s after the seventh sleep. The
                        // command response is then queried, Running is cleared and needStop is
                        // set, so the stop command goes out after the loop.
                        if (second > wait)
                        {
                            if (VDSCore.MiddleWare.GalberaMW.GALBERAGetCommandResponce(ioControl.Name).galberaResult == 0)
                            {
                                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOClose,false);
                                ThreadSafetyUIHelper.ChangeIOAdjustSwitchValue(ioAdjust1, SwitchValue.OFF);
                            }
                            VDSCore.StrongLogManager.IOControlProcesser.Running = false;
                            needStop = true;
                        }

                        // Without a screen, the loop spins every 10 ms until the timeout clears
                        // Running.
                        if (screen == null)
                        {
                            Thread.Sleep(10);
                            continue;
                        }

                        foreach (TableItem item in myTableDisplay.getItems())
                        {
                            if (item.RefObject != null)
                            {
                                if (VDSCore.StrongLogManager.IOControlProcesser.Running == false)
                                {
                                    break;
                                }
                                IParameter parameter = item.RefObject as IParameter;
                                try
                                {
                                    if (parameter.Name == null || parameter.Name == "")
                                    {
                                        continue;
                                    }
                                    GALBERAReadParameterResult readParameterResult;

                                    readParameterResult = VDSCore.MiddleWare.GALBERAReadParameter(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, parameter.Name);
                                    if(readParameterResult.galberaResult == 0)
                                    {
                                        // A successful read that carries no parameter ids is
                                        // skipped.
                                        if (readParameterResult.vecArrayParamId == null)
                                        {
                                            continue;
                                        }
                                        ParamIdInner param = readParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0];


                                        if (param == null)
                                        {
                                            continue;
                                        }
                                        if (param.typeConvert.EndsWith("\n"))
                                        {
                                            param.typeConvert = param.typeConvert.Substring(0, param.typeConvert.Length - 1);
                                        }
                                        item.setText(1, param.typeConvert);
                                        ThreadSafetyUIHelper.InvalidControl(myTableDisplay);
                                        // ParameterNumber takes the count of parameter ids in the
                                        // result, where the other loops use 1.
                                        VDSCore.StrongLogManager.IOControlProcesser.ParameterNumber = readParameterResult.vecArrayParamId.Length;
                                    }
                                    else
                                    {
                                        // A read failure restores the tab logic, shows the error,
                                        // switches the display OFF and returns. No stop command is
                                        // sent; finally resets the buttons and closes the log.
                                        TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);

                                        MiddleWareHelper.IOControlsErrorMessageBox();
                                        ThreadSafetyUIHelper.ChangeIOAdjustSwitchValue(ioAdjust1, SwitchValue.OFF);
                                        return;
                                    }
                                }
                                catch (Exception e)
                                {
                                    // An exception for one parameter marks the log as failed, but
                                    // the loop goes on with the next row.
                                    Console.WriteLine(e);
                                    VDSCore.Log.Append(e.ToString());
                                    //强制输出正在进行
                                    VDSCore.StrongLogManager.DoIOcontrol = false;
                                }
                            }
                        }
                        Thread.Sleep(500);
                        cycleCount++;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    VDSCore.Log.Append(e.ToString());
                    //强制输出正在进行
                    VDSCore.StrongLogManager.DoIOcontrol = false;
                }
                //循环处理
                if (needStop && VDSCore.MiddleWare.GALBERACommandStop(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, "http://localhost:9091", ioControl.Name, 1000).galberaResult != 0)
                {
                    MiddleWareHelper.IOControlsErrorMessageBox();
                    return;
                }

            }
            finally
            {

                // The end-of-transaction retry used by the other loops, here through
                // SAICECUEndTransaction.
                try
                {
                    while (true)
                    {
                        GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUEndTransaction(ioControl.Ecu.Family.Name, ioControl.Ecu.Name);
                        if (galberaResult.galberaResult == 0 || galberaResult.galberaResult == 120)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(100);
                    }
                }
                //捕获异常
                catch (Exception e)
                {
                    VDSCore.Log.Append(e.ToString());
                    //强制输出正在进行
                    VDSCore.StrongLogManager.DoIOcontrol = false;
                }
                finally
                {
                    // Unlike the other two loops, this finally clears Running itself and calls
                    // StopLog directly, so no file path is appended to the log.
                    VDSCore.StrongLogManager.IOControlProcesser.ReadStatus = 1;
                
                    
                    ThreadSafetyUIHelper.ChangeIOAdjustSwitchValue(ioAdjust1, SwitchValue.OFF);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOStart, true);
                    ThreadSafetyUIHelper.ChangeControlText(VDSCenter.VDSForm.vdsButtonIOStart, VdsString.GetVdsString(205));
                    EnableControls();
                    //forMiddleWare
                    TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);

                    VDSCore.StrongLogManager.IOControlProcesser.Running = false;
                    VDSCore.Log.Append("强制输出结束。");
                    VDSCore.StrongLogManager.StopLog(VDSCore.StrongLogManager.DoIOcontrol);
                }
            }
        }

        private void readParameter()
        {
            // One pass over the table that reads each named parameter into column 1. It stops at
            // the first failed read (after an error box) or when Running is cleared. Exceptions
            // are logged per row and the pass continues.
            IOControl ioControl = ioAdjust1.IoControl;
            foreach (TableItem item in myTableDisplay.getItems())
            {
                if (item.RefObject != null)
                {
                    if (VDSCore.StrongLogManager.IOControlProcesser.Running == false)
                    {
                        return;
                    }
                    IParameter parameter = item.RefObject as IParameter;
                    try
                    {
                        if (parameter.Name == null || parameter.Name == "")
                        {
                            continue;
                        }
                        GALBERAReadParameterResult readParameterResult;

                            readParameterResult = VDSCore.MiddleWare.GALBERAReadParameter(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, parameter.Name);
                        if (readParameterResult.galberaResult == 0)
                        {
                            if (readParameterResult.vecArrayParamId == null)
                            {
                                continue;
                            }
                            ParamIdInner param = readParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0];


                            if (param == null)
                            {
                                continue;
                            }
                            if (param.typeConvert.EndsWith("\n"))
                            {
                                param.typeConvert = param.typeConvert.Substring(0, param.typeConvert.Length - 1);
                            }
                            item.setText(1, param.typeConvert);
                            ThreadSafetyUIHelper.InvalidControl(myTableDisplay);
                        }
                        else
                        {
                            MiddleWareHelper.IOControlsErrorMessageBox();
                            return;
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                        VDSCore.Log.Append(e.ToString());
                    }
                }
            }
        }

        private void EnableControls()
        {
            // Idle state after any run. Confirm is enabled, Open, Close, Decrease and Increase are
            // disabled, and the Start text is reset. Start's Enabled state is left as it is.
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOConfirm, true);

            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOOpen, false);

            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOClose, false);

            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIODecrease, false);

            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOIncrease, false);

            // The two Backworking flags are set directly rather than through ThreadSafetyUIHelper.
            VDSCenter.VDSForm.myButtonIOC.Backworking = false;
            VDSCenter.VDSForm.myButtonDiag.Backworking = false;

            ThreadSafetyUIHelper.ChangeControlText(VDSCenter.VDSForm.vdsButtonIOStart, VdsString.GetVdsString(205));
        }

        /// <summary>
        /// Empty RefresUIData handler that FunctionType attaches on the processor-driven paths.
        /// </summary>
        public void DoNothing(IDataBuffer DataBuffer)
        {

        }

        /// <summary>
        /// 开关型强制输出处理
        /// </summary>
        /// <param name="DataBuffer"></param>
        public void doOnOffIOControl(IDataBuffer DataBuffer)
        {
            // As in doStepIOControl, the argument is replaced, so reads are stored in dataBufferC.
            DataBuffer = VDSCore.StrongLogManager.dataBufferC;
            ListPar.Clear();//受影响 若注释会记录上一次参数信息
            //强制输出正在进行
            VDSCore.StrongLogManager.DoIOcontrol = true;
            //日志存储相关
            VDSCore.Log.AppendBlock("强制输出");

            int cycleCount = 0;
            IOControl ioControl = ioAdjust1.IoControl;
            // Returns before the try, so no transaction end or log stop follows.
            if (ioControl == null)
                return;
            if (ioControl.ParaStyle != ParaStyle.ON_OFF)
                return;
            ScreenP screen = ioControl.Screen;

            // Manual mode starts closed. Open is enabled, and Close and Confirm are disabled.
            if (VDSCore.StrongLogManager.IOControlProcesser.Running)
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOConfirm, false);

                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOOpen,true);

                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOClose, false);
            }

            try
            {
                foreach (TableItem item in myTableDisplay.getItems())
                {
                    if (item.RefObject != null)
                    {

                        if (VDSCore.StrongLogManager.IOControlProcesser.Running == false)
                        {
                            break;
                        }
                        IParameter parameter = item.RefObject as IParameter;
                        string paramName = parameter.Name;
                        string shownName = parameter.ShowName;
                        Parameter paramPa = new Parameter(paramName, shownName);
                        if (!ListPar.Contains(paramPa))
                        {
                            ListPar.Add(paramPa);
                        }
                    }
                }
                VDSCore.StrongLogManager.AppendData(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, ListPar);

                // The processor is told which family and ECU the run's data belongs to.
                VDSCore.StrongLogManager.IOControlProcesser.Familyname = ioControl.Ecu.Family.Name;
                VDSCore.StrongLogManager.IOControlProcesser.ECUname = ioControl.Ecu.Name;

                // A failed begin switches the display OFF and returns. finally still retries the
                // transaction end and closes the log.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(ioControl.Ecu.Family.Name, ioControl.Ecu.Name).galberaResult == 0)
                {

                }
                else
                {
                    MiddleWareHelper.IOControlsErrorMessageBox();
                    ThreadSafetyUIHelper.ChangeIOAdjustSwitchValue(ioAdjust1, SwitchValue.OFF);
                    //forMiddleWare
                    TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);

                    return;
                }
                // Only the two BMS cases get a raw request here; there are no HVAC waits on this
                // path.
                if (ioControl.Ecu.Name == "BMS_11043000")
                {
                    string reqContext = "1003";
                    VDSCore.MiddleWare.GALBERAHexa("IP24", "BMS_11043000", reqContext, false);
                }
                if (VDSCore.VehicleBase.InternalModel == "IP24" && ioControl.Ecu.Name == "BMS_11044000")
                {
                    string reqContext = "1003";
                    VDSCore.MiddleWare.GALBERAHexa("IP24", "BMS_11044000", reqContext, false);
                }
                if (ioControl.Ecu.SetSeedKey("IOC"))
                {

                }
                else
                {
                    MiddleWareHelper.IOControlsErrorMessageBox();
                    ThreadSafetyUIHelper.ChangeIOAdjustSwitchValue(ioAdjust1, SwitchValue.OFF);
                    TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);
                    return;
                }
                try
                {

                    // The loop serves Open and Close requests and polls parameters every 500 ms
                    // until Running is cleared or the device goes offline.
                    while (VDSCore.StrongLogManager.IOControlProcesser.Running)
                    {
                        if (!VDSCore.DeviceStatus)
                        {
                            break;
                        }
                        if (suspendOperation)
                        {
                            // Open. The control command is sent; on success Close becomes the
                            // enabled switch button and Open is disabled. A failure shows the
                            // error and aborts the run.
                            if (suspendDestValue == SwitchValue.ON)
                            {
                                if (VDSCore.MiddleWare.GALBERACommand(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, "http://localhost:9091", ioControl.Name, 1000).galberaResult == 0)
                                {
                                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOClose, true);

                                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOOpen, false);

                                    ThreadSafetyUIHelper.ChangeIOAdjustSwitchValue(ioAdjust1, suspendDestValue);
                                }
                                else
                                {
                                    MiddleWareHelper.IOControlsErrorMessageBox();
                                    ThreadSafetyUIHelper.ChangeIOAdjustSwitchValue(ioAdjust1, SwitchValue.OFF);
                                    TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);
                                    suspendOperation = false;
                                    return;
                                }
                            }
                            else
                            {
                                // Close. The command is stopped; on success Open is enabled again.
                                // Unlike the stepped loop's step down, this stop result is checked
                                // and a failure aborts the run.
                                if (VDSCore.MiddleWare.GALBERACommandStop(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, "http://localhost:9091", ioControl.Name, 1000).galberaResult == 0)
                                {
                                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOClose, false);

                                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOOpen,true);

                                    ThreadSafetyUIHelper.ChangeIOAdjustSwitchValue(ioAdjust1, suspendDestValue);
                                }
                                else
                                {
                                    MiddleWareHelper.IOControlsErrorMessageBox();
                                    ThreadSafetyUIHelper.ChangeIOAdjustSwitchValue(ioAdjust1, SwitchValue.OFF);
                                    TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);
                                    suspendOperation = false;
                                    return;
                                }
                            }

                            suspendOperation = false;
                        }
                        if (screen == null)
                        {
                            Thread.Sleep(10);
                            continue;
                        }
                        foreach (TableItem item in myTableDisplay.getItems())
                        {
                            if (item.RefObject != null)
                            {
                               


                                if (VDSCore.StrongLogManager.IOControlProcesser.Running == false)
                                {
                                    break;
                                }
                                IParameter parameter = item.RefObject as IParameter;
                                try
                                {
                                    if (parameter.Name == null || parameter.Name == "")
                                    {
                                        continue;
                                    }
                                    GALBERAReadParameterResult readParameterResult;
                                    readParameterResult = VDSCore.MiddleWare.GALBERAReadParameter(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, parameter.Name);
                                    if(readParameterResult.galberaResult==0)
                                    {
                                        // The raw result is stored before the id check, so results
                                        // without parameter ids still reach the buffer.
                                        DataBuffer.SetData(readParameterResult);
                                        VDSCore.StrongLogManager.IOControlProcesser.ParameterNumber =1;
                                        if (readParameterResult.vecArrayParamId == null)
                                        {
                                            continue;
                                        }
                                        ParamIdInner param = readParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0];


                                        if (param == null)
                                        {
                                            continue;
                                        }
                                        if (param.typeConvert.EndsWith("\n"))
                                        {
                                            param.typeConvert = param.typeConvert.Substring(0, param.typeConvert.Length - 1);
                                        }
                                        item.setText(1, param.typeConvert);
                                        ThreadSafetyUIHelper.InvalidControl(myTableDisplay);
                                    }
                                    else
                                    {
                                        MiddleWareHelper.IOControlsErrorMessageBox();
                                        ThreadSafetyUIHelper.ChangeIOAdjustSwitchValue(ioAdjust1, SwitchValue.OFF);
                                        TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);
                                        return;
                                    }
                                }
                                catch (Exception e)
                                {
                                    Console.WriteLine(e);
                                    VDSCore.Log.Append(e.ToString());
                                    //强制输出正在进行
                                    VDSCore.StrongLogManager.DoIOcontrol = false;
                                }
                            }
                        }

                           // 500 ms between passes, so an Open or Close request waits up to this
                           // long plus the read time.
                           Thread.Sleep(500);
                        
                        cycleCount++;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    VDSCore.Log.Append(e.ToString());
                    //强制输出正在进行
                    VDSCore.StrongLogManager.DoIOcontrol = false;
                }
                //循环处理
                if (VDSCenter.VDSForm.vdsButtonIOClose.Enabled)
                {
                    if (VDSCore.MiddleWare.GALBERACommandStop(ioControl.Ecu.Family.Name, ioControl.Ecu.Name, "http://localhost:9091", ioControl.Name, 1000).galberaResult != 0)
                    {
                        MiddleWareHelper.IOControlsErrorMessageBox();
                        ThreadSafetyUIHelper.ChangeIOAdjustSwitchValue(ioAdjust1, SwitchValue.OFF);
                        TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeIOAdjustSwitchValue(ioAdjust1, SwitchValue.OFF);
                }
            }
            finally

            {

                try
                {
                    while (true)
                    {
                        // This retries every 100 ms until the end call returns 0 or 120 (no
                        // transaction open, as after a failed begin), with no retry limit.
                        GALBERAResult galberaResult = VDSCore.MiddleWare._SAICECUEndTransaction(ioControl.Ecu.Family.Name, ioControl.Ecu.Name);

                        if (galberaResult.galberaResult == 0 || galberaResult.galberaResult == 120)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(100);
                    }
                }
                //捕获异常
                catch (Exception e)
                {
                    VDSCore.Log.Append(e.ToString());
                    //强制输出正在进行
                    VDSCore.StrongLogManager.DoIOcontrol = false;
                }
                finally
                {
                    // Same closing sequence as doStepIOControl: ReadStatus is set, the buttons
                    // return to idle, and the log is closed with DoIOcontrol as the success flag.
                    VDSCore.StrongLogManager.IOControlProcesser.ReadStatus = 1;
                    EnableControls();
                    VDSCore.Log.Append("强制输出结束。");
                    StopLogForNewFile(VDSCore.StrongLogManager.DoIOcontrol);
                }
            }
        }
        /// <summary>
        /// 切换强制输出开关状态
        /// </summary>
        /// <param name="value"></param>
        public void IOControlSwitch(SwitchValue value)
        {
            // Only records the request; the active loop acts on it during its next pass. Two calls
            // before that pass leave only the second value. The value is written before the flag,
            // so the loop never sees the flag without its direction.
            suspendDestValue = value;
            suspendOperation = true;
        }
        /// <summary>
        /// 树结构选项改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 树结构节点鼠标点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        private void treeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Refuses any selection change while a run is active. ioAdjust1's control and the
            // table rows therefore cannot be swapped under a running loop.
            if (VDSCore.StrongLogManager.IOControlProcesser.Running)
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(889));
                e.Cancel = true;
            }
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Leaf nodes (TreeNodeEx) show the adjuster area and the control's five texts and
            // enable Confirm. Group nodes hide that area and show group texts. Either way Start
            // stays disabled until confirmIOSelect runs.
            TreeNode node = e.Node;
            currentNode = node;
            if (node != null)
            {
                if (node is TreeNodeEx)
                {
                    label1.Visible = true;
                    ioAdjust1.Visible = true;
                    label2.Visible = true;
                    vdsTitleBar5.Visible = true;

                    // Selecting a leaf only prepares it. Confirm leads to confirmIOSelect, which
                    // loads the control and enables Start.
                    VDSCenter.VDSForm.vdsButtonIOConfirm.Enabled = true;
                    VDSCenter.VDSForm.vdsButtonIOStart.Enabled = false;

                    myTableDisplay.Visible = true;

                    IOControl ioControl = (node as TreeNodeEx).IoControl;
                    lblIOControlItemTitle.Text = ioControl.IOCTitle;
                    lblIOControlItemOperationalCondition.Text = ioControl.IOCOperationalCondition;
                    lblIOControlItemFunctionIntroduction.Text = ioControl.IOCFunctionInformation;
                    lblIOControlItemInformation.Text = ioControl.IOCProcessInformation;
                    lblIOControlItemSafetyTips.Text = ioControl.IOCSafetyInstruction;
                }
                else
                {
                    // Hiding these leaves panel3 visible but empty, so a group cannot look like a
                    // confirmable control.
                    label1.Visible = false;
                    ioAdjust1.Visible = false;
                    label2.Visible = false;
                    vdsTitleBar5.Visible = false;

                    VDSCenter.VDSForm.vdsButtonIOConfirm.Enabled = false;
                    VDSCenter.VDSForm.vdsButtonIOStart.Enabled = false;

                    myTableDisplay.Visible = false;


                    // The lookup goes by node text matched against GLabel. For parent nodes built
                    // from SubControls there is no Group definition, so the labels are cleared
                    // instead.
                    string label = node.Text;
                    showDetailsForGroup(label);

                }
            }
        }
    }
}
