/*
 * Runs a maintenance-interval reset as a short wizard across two nested tab controls. On the outer
 * control, tabPage1 is a selection page and tabPage2 hosts the wizard. The inner myTabControl2
 * shows the prompt (tabPage3), success (tabPage4) or failure (tabPage5) page, and m_iMaintainStep
 * records which one with the values 3, 4 or 5. Clicking longButton1 enables Next, which starts the
 * strong log and opens the prompt page. OK then asks for confirmation, runs ExecuteMaintain inside
 * a modal dialog through DoMileageReset, stops and saves the log, and shows the result page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.HwSdk;
using VDS.Utils;
using VDS.Page;
using VDS.Pages_Shortcut;
using VDS.Pages.PDI;
using VDS.Ctrls;
using VDS.Objects;
using VDS.Common.Printer;
using VDS.Forms;
using VDS.Common;
using VDS.Shortcut;


namespace VDS.Pages_Shortcut
{
    /// <summary>
    /// 快捷操作中的仪表保养处理！
    /// </summary>
    public partial class Maintain : BaseUserControl
    {
        /// <summary>
        /// 重置结果
        /// </summary>
        private bool resultStatus;
        /// <summary>
        ///  记录保养界面的索引
        /// </summary>
        private int m_iMaintainStep = 3;
        /// <summary>
        /// Filled by the out parameter of MaintainVehicle in ExecuteMaintain and copied into
        /// lblMessage by GotoMaintain3, so the failure page shows the reason from the latest run.
        /// </summary>
        private string resultMess = "";

        /// <summary>
        /// 仪表保养
        /// </summary>
        public Maintain()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it overwrites the designer texts with
            // strings from VdsString.
            SetLabelText();       
            vdsMainNext.Enabled = false;
            myTabControl1.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            myTabControl2.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
        }

        /// <summary>
        /// 设置文本
        /// </summary>
        private void SetLabelText()
        {        
            label2.Text = VdsString.GetVdsString(306u);
            longButton1.Text = VdsString.GetVdsString(305u);
            vdsMainNext.Text = VdsString.GetVdsString(268u);
            label9.Text = VdsString.GetVdsString(305u);
            label3.Text = VdsString.GetVdsString(305u);
            label4.Text = VdsString.GetVdsString(305u);
            label5.Text = VdsString.GetVdsString(962u);
            label7.Text = VdsString.GetVdsString(368u);
            lblSelfCheckTip1.Text = VdsString.GetVdsString(964u);
            label6.Text = VdsString.GetVdsString(965u);
            // OK uses the same string as vdsMainNext, and GotoStartup and GotoMaintain1 restore it
            // after the result pages change it.
            vdsButtonOK.Text = VdsString.GetVdsString(268u);
            vdsButtonExit.Text = VdsString.GetVdsString(43u);
        }
      
        /// <summary>
        /// Returns the control to its start: step 3, the prompt page on the inner control and the
        /// selection page on the outer one, with Exit visible again.
        /// </summary>
        private void GotoStartup()
        {
            m_iMaintainStep = 3;
            vdsButtonExit.Visible = true;
            vdsButtonOK.Text = VdsString.GetVdsString(268u);  
            myTabControl2.SelectTab("tabPage3");
            myTabControl1.SelectTab("tabPage1");
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }
        private void GotoMaintain1()
        {
            vdsButtonOK.Text = VdsString.GetVdsString(268u); 
            vdsButtonExit.Visible = true;
            m_iMaintainStep = 3;
        }
        /// <summary>
        /// Step 4 makes the next OK click go to GotoStartup; Exit is hidden so OK is the only way
        /// off this page.
        /// </summary>
        private void GotoMaintain2()
        {
            m_iMaintainStep = 4;
            myTabControl2.SelectTab("tabPage4");
            vdsButtonOK.Text = VdsString.GetVdsString(836u);
            vdsButtonExit.Visible = false;         
        }
        private void GotoMaintain3()
        {
            m_iMaintainStep = 5;
            // The message is set before the page is selected, so the failure page never shows an
            // older reason.
            lblMessage.Text = resultMess;
            myTabControl2.SelectTab("tabPage5");          
            vdsButtonOK.Text = VdsString.GetVdsString(24u);
            vdsButtonExit.Visible = false;      
        }
        private void vdsMainNext_Click(object sender, EventArgs e)
        {
            // With nothing selected, only a message box appears and the page stays as it is.
            if (longButtonGroup1.SelectButton == null)
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(304u));
                return;
            }
            // Only this branch enters the wizard and starts the strong log; the OK or Exit handler
            // later stops it.
            if (longButtonGroup1.SelectButton == longButton1)
            {
                myTabControl1.SelectTab("tabPage2");
                myTabControl2.SelectTab("tabPage3");
                TabLogicJumpHelper.UILogicOfShortcut(false);
                //启动强制日志
                VDSCore.StrongLogManager.StartLog(LogComponent.FunctionType.TempDefineJob,
                    vdsMainNext.Text);
                VDSCore.StrongLogManager.AppendData("Name", longButton1.Text);
            }
            string internalModel = VDSCenter.Vehicle.InternalModel;
            // This check runs whichever button was selected: for these two model values a PDI page
            // is created and its GotoMaintain is called.
            if (internalModel == "IP21" || internalModel == "IP22")
            {
                VDS.Pages.PDI.PDI floor = new VDS.Pages.PDI.PDI();
                floor.GotoMaintain();
                TabLogicJumpHelper.UILogicOfShortcut(false);
            }
        }
        /// <summary>
        /// 操作中有个弹窗，需要单独执行
        /// </summary>
        public void DoMileageReset()
        {        
            try
            {
                // The control is listed in VDSCenter.ListUserControl only while the dialog is
                // open; finally removes it even when the dialog throws.
                VDSCenter.ListUserControl.Add(this);
                // AutoactiForm runs this delegate, and the outcome lands in resultStatus, which
                // vdsButtonOK_Click reads after ShowDialog returns.
                MethodInvoker action = delegate ()
                {
                    resultStatus=ExecuteMaintain();
                };
                using (AutoactiForm f = new AutoactiForm(VdsString.GetVdsString(961u), action))
                {
                    f.ShowDialog();
                }
            }
            finally
            {
                VDSCenter.ListUserControl.Remove(this);
            }
        }

        private void vdsButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the prompt page performs the reset; on either result page OK simply returns
                // to the start.
                if (m_iMaintainStep == 3)
                {
                    ValueBox isTrue = new ValueBox();
                    using (MyMessageBox1 f = new MyMessageBox1(VdsString.GetVdsString(846u), isTrue))
                    {
                        MyFlatForm.showTransparentForm(f);
                    }
                    // If the user declines, nothing is sent and the log is stopped with false and
                    // not saved.
                    if (!isTrue.IsTrue)
                    {
                        GotoStartup();
                        //结束记录日志
                        VDSCore.StrongLogManager.StopLog(false);
                        return;
                    }
                    // The main form stays disabled for the whole reset; the finally block enables
                    // it again on every path, including cancel and exceptions.
                    VDSCenter.VDSForm.Enabled = false; 
                    //进行功能操作
                    DoMileageReset();
                    // The flag passed to StopLog matches the reset result, and the log is saved in
                    // both cases.
                    if (resultStatus)
                    {
                        GotoMaintain2();
                        //结束记录日志
                        VDSCore.StrongLogManager.StopLog(true);
                        //保存日志
                        VDSCore.StrongLogManager.Save();
                    }
                    else
                    {
                        GotoMaintain3();
                        //结束记录日志
                        VDSCore.StrongLogManager.StopLog(false);
                        //保存日志
                        VDSCore.StrongLogManager.Save();
                    }
                }
                else
                {
                    GotoStartup();
                }
            }
            finally
            {
                VDSCenter.VDSForm.Enabled = true;
            }
        }

        /// <summary>
        /// Exit is visible only on the prompt page, so m_iMaintainStep is still 3 here; the log is
        /// stopped with false and not saved.
        /// </summary>
        private void vdsButtonExit_Click(object sender, EventArgs e)
        {
            myTabControl1.SelectTab("tabPage1");
            TabLogicJumpHelper.UILogicOfShortcut(true);
            //结束记录日志
            VDSCore.StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// 保养处理
        /// </summary>
        /// <returns></returns>
        public bool ExecuteMaintain()
        {
            resultMess = "";
            ShortcutMaintain maintainFunction = new ShortcutMaintain();
            // The return value becomes resultStatus through DoMileageReset.
            return maintainFunction.MaintainVehicle(out resultMess);
        }

        private void myTableLayoutPanel9_VisibleChanged(object sender, EventArgs e)
        {
            // Shrinks both tab strips to one pixel high, so pages change only through code and not
            // by clicking tab headers.
            Size hiddenTabSize = new Size(0, 1);
            myTabControl1.ItemSize = hiddenTabSize;
            myTabControl2.ItemSize = hiddenTabSize;
        }
        /// <summary>
        /// 界面显示时回到首页，并根据车型调整显示内容
        /// </summary>
        private void Maintain_VisibleChanged(object sender, EventArgs e)
        {
            // Both controls go back to their first page on every visibility change, whether the
            // page is being shown or hidden.
            myTabControl1.SelectTab(0);
            myTabControl2.SelectTab(0);
            if (Visible == true)
            {
                // The option is hidden only for "IS12_18T" and stays visible when no vehicle is
                // set.
                longButton1.Visible = !(VDSCenter.Vehicle != null && VDSCenter.Vehicle.InternalModel == "IS12_18T");
            }
            if (Visible == true&&VDSCenter.Vehicle != null && VDSCenter.Vehicle.InternalModel == "EP11")
            {
                // For "EP11" the ignition hint in label7 is replaced with a different string.
                label7.Text = VdsString.GetVdsString(2089u);
            }
        }
        /// <summary>
        /// c# 清理界面
        /// </summary>
        public void Cleanup()
        {
            // Clearing the group selection and the button state means Next stays disabled until
            // longButton1 is clicked again.
            longButtonGroup1.SelectButton = null;
            longButton1.Selected = false;
            longButtonGroup1.SelectButton = null;
            vdsMainNext.Enabled = false;
        }

        private void longButton1_Click(object sender, EventArgs e)
        {
            // Next becomes usable only after this click, and vdsMainNext_Click still checks the
            // group's selection.
            vdsMainNext.Enabled = true;
        }
    }
}
