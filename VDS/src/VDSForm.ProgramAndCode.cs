/*
 * Handles the main form's configuration, real-time display, engineering-parameter and IO control
 * tabs, plus shutdown and a few process and log-file helpers. Writing personalised configuration
 * decodes the vehicle's feature key into codes, joins them as one comma-delimited string, swaps in
 * the codes chosen on the page, then encodes and writes the result; the outcome is passed through
 * the fields isWriteOK2 and xmlResult2. Real-time display start and stop flip shared flags that a
 * background counter thread and the logging processor watch. Engineering-parameter data collects
 * in the shared buffer MWStub.GalberaMW.xmlFormatData, and two handlers can save it to XML and
 * clear it. The import button cycles through import, start and stop states, chosen by comparing
 * its text with localised strings.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Threading;
using System.ComponentModel;
using System.Data;
using System.Management;
using System.Xml;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Cryptography;

using MWStub;
using MWStub.QueueTask;

using NLog;
using NLog.Config;
using NLog.Targets;

using DevExpress.XtraEditors;
using AXUtils;
using Brinetra.Portal.ReportGenerator;
using CommunicationServicesClient;
using UIResources;
using GALBERA_Control;
using GALBERA.VDS.Web;
using GALBERA.VDS.Web.Dal.ActiveDal;
using GALBERA.VDS.Web.Models.Active;
using VDS.Common;
using VDS.Common.Config;
using VDS.Common.Utils;
using ThreadSafetyUIHelper = VDS.Utils.ThreadSafetyUIHelper;
using VDS.Print;
using VDS.Utils;
using VDS.Forms;
using VDS.Report;
using VDS.Config;
using VDS.RTDComponent;
using VDS.LogComponent;
using VDS.Business;
using VDS.Business.Test;

using VDSEmulator;
using DAL = GALBERA.VDS.Web.Dal;
using VDS.Pages;
using VDS.DataTypes;
using VDS.Ctrls;
using VDS.Dico;
using Simulator;
using VDS.ActiveTest;
using A5;
using A5.Forms;
using VDS.A5Node.MenuItemView;
using VDS.CountBurn;
using EventBusSpace;
using VDS.EventBusSupport;
using VDS.Login;
using VDS.RTDInterface;
using VDS.Renewal;
using VDS.Utils.Cable;
using VDS.Utils.ConnectedElecMotive;
using VDS.IPMsgSend;
using VDS.ProgramAndCode;
using VDS.ProgramAndCode2;
using VDS.Faults;
using VDS.Bussiness;
using VDS.Upgrade.VehicleUpgrade;
using dbcHandler;
using TELDAREL.Wrapper;

namespace VDS
{
    /// <summary>
    /// VSD主窗体
    /// </summary>
    public partial class VDSForm : VDS.Common.Forms.BaseFormDev
    {
        #region ProgramAndCode 选装配置页签

        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfigureImport_Click(object sender, EventArgs e)
        {
            //增加点击事件的记录
            VDSCore.StrongLogManager.StartLog(FunctionType.ProgramAndCode, btnConfigureImport.Text);

            // The click is logged before the import starts. The helper is built from this form's
            // VIN and feature key, and it receives the read type and the temporary VIN and
            // feature-key lists held by VDSCenter.
            VDS.ProgramAndCode.ImportConfig.Instance(_vin, _featureKey).ImportConfig_new(VDSCenter.Read_type, VDSCenter.Temp_Vin_List, VDSCenter.Temp_Fk_List);
        }

        /// <summary>
        /// 读控制器-个性化信息代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIndividualRead_Click(object sender, EventArgs e)
        {
            // The confirmation box takes ReadIndividual as its action, so the read is triggered
            // from inside MyMessageBox3 and not from this handler. The box is disposed when the
            // using block ends.
            using (MyMessageBox3 mm = new MyMessageBox3(VdsString.GetVdsString(203), ReadIndividual))
            {
                MyFlatForm.showTransparentForm(mm);
            }
        }

        private void ReadIndividual()
        {
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIndividualUpdate_Click(object sender, EventArgs e)
        {
            // Only the direct children of the table are enabled. Controls nested in a
            // FlowLayoutPanel follow their panel's Enabled state, as WinForms containers do.
            foreach (Control item in individualPage2.myTableTable.Controls)
            {
                item.Enabled = true;
            }
        }
        /// <summary>
        /// 写
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIndividualSave_Click(object sender, EventArgs e)
        {
            // SaveIndividual is handed to the box as its action. The steps after the box read
            // isWriteOK2 and xmlResult2, which only SaveIndividual assigns, so they show whatever
            // the most recent write left in those fields.
            using (MyMessageBox3 mm = new MyMessageBox3(VdsString.GetVdsString(196), SaveIndividual))
            {
                MyFlatForm.showTransparentForm(mm);
            }
            string err = string.Empty;
            // 写控制器返回信息
            // xmlResult2 是包含了 写入的选装配置码值对
            using (WriteResultForm ws = new WriteResultForm(xmlResult2, VdsString.GetVdsString(513), isWriteOK2))
            {
                // The result form is shown whether the write succeeded or not. It receives the
                // written code pairs and the success flag.
                MyFlatForm.showTransparentForm(ws);
            }

            // The page is rebuilt through InitForm only after a successful write, so a failed
            // write leaves the user's edits on screen.
            if (isWriteOK2)
            {
                //刷新界面数据
                using (MyMessageBox2 msg = new MyMessageBox2(VdsString.GetVdsString(204)))
                {
                    MyFlatForm.showTransparentForm(msg);
                }
                individualPage2.InitForm();
            }
        }

        /// <summary>
        /// Builds a new feature key from the current one and the page's selections, then writes it.
        /// The original key is decoded into per-ECU codes for the displayed model, each code on the
        /// page is replaced by the selected one, and the string is re-encoded. isWriteOK2 and
        /// xmlResult2 hold the result for the caller.
        /// </summary>
        private void SaveIndividual()
        {
            string originalCode = VDS.Utils.Dataset.FK;
            //由原始FK获取ECU的配置列表
            string modelName = VDSCenter.Vehicle.DisplayModel;
            Dictionary<string, string> configCodes = ConfigurationPublic.FeatureKeyToConfiguration(originalCode, modelName);
            //拼接字符串
            var featureKeyBuilder = new StringBuilder(",");
            var newFK = string.Empty;
            foreach (var item in configCodes.Values)
            {
                featureKeyBuilder.AppendFormat("{0},", item);
            }
            newFK = featureKeyBuilder.ToString();
            string pendingChoiceCodeValue = string.Empty;

            //根据页面新选中的值，替换新的选装码串的相应部分  
            // A bool group's radios sit in the group's own panel, in option order.
            foreach (Control item in this.individualPage2.myTableTable.Controls.Cast<Control>().SelectMany(c => c is FlowLayoutPanel ? c.Controls.Cast<Control>() : new[] { c }))
            {
                // Both values are reset for each control. A control that matches nothing leaves
                // them empty, and the wrapping below then turns them into ",,".
                string oldChoiceCodeValue = string.Empty;
                string newChoiceCodeValue = string.Empty;
                //自己 所得到的 新值
                if (item is RadioButton)
                {
                    // A radio supplies the old code when its text is currently in the string, and
                    // it supplies the new code only when it is checked. An unchecked radio whose
                    // code is present therefore maps that code to ",,".
                    if (newFK.Contains(string.Format(",{0},", ((RadioButton)item).Text)))
                    {
                        oldChoiceCodeValue = ((RadioButton)item).Text;
                    }
                    if (((RadioButton)item).Checked)
                    {
                        newChoiceCodeValue = ((RadioButton)item).Text;
                    }
                }
                else if (item is ComboBox)
                {
                    // For a combo box the old code is the last item whose text appears in the
                    // string, and the new code is the text the combo currently shows.
                    foreach (var v in ((ComboBox)item).Items)
                    {
                        if (newFK.Contains(string.Format(",{0},", ((VDS.Utils.ComboItem)v).Text)))
                        {
                            oldChoiceCodeValue = ((VDS.Utils.ComboItem)v).Text;
                        }
                    }
                    newChoiceCodeValue = ((ComboBox)item).Text;
                }
                // Wrapping turns an empty value into ",,". For an empty new value, the replace
                // below removes the old code but leaves an empty slot between its neighbours.
                oldChoiceCodeValue = string.Format(",{0},", oldChoiceCodeValue);
                newChoiceCodeValue = string.Format(",{0},", newChoiceCodeValue);
                // A checked radio met before the code it replaces waits until that code is removed.
                if (item is RadioButton && ((RadioButton)item).Checked && !newFK.Contains(oldChoiceCodeValue))
                {
                    pendingChoiceCodeValue = newChoiceCodeValue;
                }
                else if (item is RadioButton && !((RadioButton)item).Checked && oldChoiceCodeValue != ",," && pendingChoiceCodeValue.Length > 0)
                {
                    newChoiceCodeValue = pendingChoiceCodeValue;
                    pendingChoiceCodeValue = string.Empty;
                }
                // String.Replace swaps every occurrence. When nothing matches, as with an
                // unchecked radio whose code is absent (",," to ",,"), the string is unchanged.
                newFK = newFK.Replace(oldChoiceCodeValue, newChoiceCodeValue);
            }
            // The outer commas are stripped before encoding, so ",A,X2,B," becomes "A,X2,B".
            if (newFK.StartsWith(",") && newFK.EndsWith(","))
            {
                newFK = newFK.Substring(1, newFK.Length - 2);
            }

            // The encoder reuses originalCode as its output, so from here on originalCode holds
            // the new key. When encoding fails, nothing is written, isWriteOK2 becomes false and
            // xmlResult2 keeps its previous content.
            if (ConfigurationPublic.CreateFeatureKeyByKeywords(modelName, newFK, out originalCode))
            {
                //根据ECU配置地址写入值到车上
                isWriteOK2 = ConfigurationManage.GetWriteFeatureKeyAndVIN(modelName, string.Empty, originalCode, string.Empty, out xmlResult2);

            }
            else
            {
                isWriteOK2 = false;
            }
        }

        #endregion ProgramAndCode 选装配置页签结束

        #region RealtimeDisplay
        private void myButton29_Click(object sender, EventArgs e)
        {
            
        }


        /// <summary>
        /// 执行RTD按钮的点击事件
        /// </summary>
        public void PerformRTDClick() 
        {
            // Raises the start/stop button's Click handlers as if the user had clicked it, so
            // callers outside the form go through the same start or stop logic.
            vdsButtonRealtimeDisplaySS.PerformClick();
        }

        #region 计时程序

        /// <summary>
        /// 启动计时程序
        /// </summary>
        private void StartTimeCount()
        {
            // Runs on the background thread started at the RTD start. It writes the elapsed
            // seconds into the start/stop button's text once per loop. The loop ends at the first
            // check after either RealtimeDisplay or IsChart turns false, which the stop branch
            // does. Each loop sleeps a second and also spends time on the UI update, so the count
            // is approximate. While the counter is shown, the button text no longer equals the
            // start string, so a click takes the stop branch.
            int i = 0;
            while (VDS.Utils.VDSCenter.VDSForm.realTimeDisplayPage_Total1.realTimeDisplayPage1.RealtimeDisplay
                && realTimeDisplayPage_Total1.realTimeDisplayPage1.IsChart)
            {
                ThreadSafetyUIHelper.ChangeControlText(vdsButtonRealtimeDisplaySS, i.ToString());
                i++;
                System.Threading.Thread.Sleep(1000);
            }
            
        }


        #endregion 计时程序

        /// <summary>
        /// RTD开启和停止按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myButtonRealtimeDisplaySS_Click(object sender, EventArgs e)
        {
            // Any exception from either branch ends the handler with no message, and the steps
            // that already ran stay applied.
            try
            {
                // Text equal to string 205 means the display is idle, so this branch starts it.
                // Any other text, including the counter's numbers, falls to the stop branch.
                if (vdsButtonRealtimeDisplaySS.Text == VdsString.GetVdsString(205))
                {
                    // Starting requires at least one selected item. With none, the click does
                    // nothing.
                    if (VDS.Utils.VDSCenter.VDSForm.realTimeDisplayPage_Total1.realTimeDisplayPage1.Temp_LstTableitem.Count > 0)
                    {
                        // Called with false here and with true in the stop branch, so the two
                        // branches switch the same UI logic back and forth.
                        TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(false);
                        //点击开始采集记录后'开始/停止'按钮变为可见并且记录状态
                        myButton27.Enabled = true;
                        vdsButtonRealtimeDisplayEngineeringParameter.Enabled = false;

                        myButtonRealtimeDisplay.Backworking = true;
                        myButtonDiag.Backworking = true;

                        //前台界面中将开始/停止按钮赋值停止
                        myButton27.Text = VdsString.GetVdsString(179);

                        //图表显示控制
                        realTimeDisplayPage_Total1.Switch2ChartDisplay();

                        // This is set before the counter thread starts at the end of this branch,
                        // because the counter loop exits at once when the flag is false.
                        VDS.Utils.VDSCenter.VDSForm.realTimeDisplayPage_Total1.realTimeDisplayPage1.RealtimeDisplay = true;

                        //Start log
                        VDSCore.StrongLogManager.StartLog(FunctionType.RTD, VdsString.GetVdsString(205));

                        //启动文件写线程，开始写数据文件
                        VDSCore.StrongLogManager.Processe.Running = true;
                        // The processor's limits, slice setting and file name are all set before
                        // StartOperation is called further down.
                        VDSCore.StrongLogManager.Processe.MaxItem = VDSCore.StrongLogManager.RTD_MaxItems;
                        VDSCore.StrongLogManager.Processe.RTD_Enable = VDSCore.StrongLogManager.RTD_Enable;

                        if (VDSCore.StrongLogManager.RTD_Enable == true)
                        {
                            // The slice log path is the overall directory, model, VIN, a
                            // yyyyMMddHHmmss timestamp and "_RTD_Slice.log", joined with
                            // underscores. No separator is placed between the directory and the
                            // file name.
                            VDSCore.StrongLogManager.Processe.FileName = VDSCore.OverallDirectory + VDSCenter.Vehicle.InternalModel + "_" + VDSCenter.Vehicle.VIN + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_RTD_Slice.log";
                        }
                        else
                        {
                            // With slicing disabled, the processor receives an empty file name.
                            VDSCore.StrongLogManager.Processe.FileName = "";
                        }
                        // StartOperation runs only after Running, MaxItem, RTD_Enable and FileName
                        // have been set.
                        VDSCore.StrongLogManager.Processe.StartOperation();

                        vdsButtonRealtimeDisplaySS.Enabled = false;
                        VDSCenter.VDSForm.realTimeDisplayPage_Total1.realTimeDisplayPage1.StartRtdOperation();
                        // The thread is a background thread, so it does not keep the process alive
                        // when the application exits.
                        new System.Threading.Thread(StartTimeCount) { IsBackground = true }.Start();

                        //增加对窗体可用的控制
                        VDSCenter.VDSForm.Enabled = true;
                        // IsRecorder is passed to StopRtdOperation when the display is stopped, so
                        // a run started here stops with it set to false.
                        IsAlreadyStart = 1; //记录开始按钮可用
                        IsRecorder = false; //不需要记录
                    }
                }
                else
                {
                    //限制其他的操作
                    TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);

                    // Display updates stop before the user is asked about saving, so the buffer no
                    // longer changes while the dialog is open.
                    realTimeDisplayPage_Total1.StopDisplay();                        
                   
                        // The save prompt appears only when engineering-parameter data has been
                        // collected. Its default button is the second one (No).
                        if (MWStub.GalberaMW.xmlFormatData.Length > 0)
                        {
                            DialogResult dr = MessageBox.Show(ResourcesUI.GetString("Soft_Engineer_IsSave"), ResourcesUI.GetString("Soft_Engineer_Tips"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                            // Comparing the result's name with "Yes" is the same test as dr ==
                            // DialogResult.Yes.
                            if (dr.ToString() == "Yes")
                            {
                                SaveFileDialog save = new SaveFileDialog();
                                save.Filter = "XML File(*.xml)| *.xml";
                                save.FilterIndex = 0;
                                save.RestoreDirectory = true;
                                save.CheckPathExists = true;
                                // The suggested name ends with "-" here but not in the import
                                // handler's save dialog.
                                save.FileName = "EngineeringParameterDataResult_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "-";
                                if (save.ShowDialog() == DialogResult.OK)
                                {
                                    try
                                    {
                                        // The buffer is cleared only after a successful save. On
                                        // an error, the message is logged and the buffer is kept,
                                        // including the closing tag that the save method has
                                        // already appended. Answering No or cancelling leaves the
                                        // buffer as it is.
                                        SavaEngineeringParameterData(save.FileName);
                                        MessageBox.Show(this, ResourcesUI.GetString("Soft_Engineer_Saved"), ResourcesUI.GetString("Soft_Engineer_InfoTips"));
                                        MWStub.GalberaMW.xmlFormatData.Clear();
                                    }
                                    catch (Exception err)
                                    {
                                        _logger.Log(LogLevel.Error, "Save engineering parameter data error:" + err.Message);
                                    }
                                }
                            }
                        }
                    
                    //异常结束的话，设置采集结束时间
                    if (myButton27.Text == VdsString.GetVdsString(180))
                    {
                        DescriptionForm descriptionForm = new DescriptionForm();
                        descriptionForm.ShowDialog();
                        VDSCenter.VDSForm.realTimeDisplayPage_Total1.realTimeDisplayPage1.Description = descriptionForm.Description;
                        //结束时间
                        VDSCenter.VDSForm.realTimeDisplayPage_Total1.realTimeDisplayPage1.end = DateTime.Now;
                    }
                    //stop log
                    myButton27.Text = VdsString.GetVdsString(179);
                    // Clearing this flag ends the counter thread at its next check.
                    VDSCenter.VDSForm.realTimeDisplayPage_Total1.realTimeDisplayPage1.RealtimeDisplay = false;
                    VDSCore.StrongLogManager.Processe.Running = false;

                    vdsButtonRealtimeDisplaySS.Enabled = false;
                    // Stops the page's RTD operation only after the flag and the processor's
                    // Running state are off.
                    VDSCenter.VDSForm.realTimeDisplayPage_Total1.realTimeDisplayPage1.StopRtdOperation(IsRecorder);
                    IsAlreadyStart = 0; //记录开始按钮不可用
                    // myButton27 is disabled only now, once stopping is complete.
                    myButton27.Enabled = false; //必须停止了开始/停止按钮才变成不可用

                    myButtonRealtimeDisplay.Backworking = false;
                    myButtonDiag.Backworking = false;
                }

            }          
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 训练保存文件
        /// 将训练数据保存到指定路径
        /// </summary>
        private void SavaEngineeringParameterData(String path)
        {
            // The closing root tag is appended to the shared buffer itself, so the buffer is
            // changed even if the save later fails. This is why callers clear it only after a
            // successful save.
            MWStub.GalberaMW.xmlFormatData.Append("</root>");
            var xml = MWStub.GalberaMW.xmlFormatData.ToString().ToArray();
            StringBuilder xmlResult = new StringBuilder();
            try
            {
                foreach (char c in xml)
                {
                    // Every U+FEFF character is removed wherever it appears in the collected text,
                    // not only at the start.
                    if (!c.Equals('\uFEFF'))
                    {
                        xmlResult.Append(c);
                    }
                }

                // Trim('\0') removes NUL characters at both ends only; NUL characters inside the
                // text are kept.
                string formattedXml = UXMLFormat.FormatXml(xmlResult.ToString().Trim('\0'));

                string desktopDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);//读取特殊系统文件夹的路径
                // The desktop folder is created if missing, but the document is saved to the path
                // passed in.
                if (!Directory.Exists(desktopDir))
                {
                    Directory.CreateDirectory(desktopDir);
                }

                XmlDocument doc = new XmlDocument();

                // LoadXml throws when the text is not well-formed XML, so nothing is written to
                // the path in that case.
                doc.LoadXml(formattedXml);	
                doc.Save(path);
            }
            catch (Exception)
            {
                // The rethrow keeps the original exception and stack for the caller. The stop
                // handler logs it, while the import handler lets it escape after its finally block
                // runs.
                throw;
            }
        }     
        #endregion
        #region ProgramAndCode 按键配置

        private void btnKeyRead_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Cycles the engineering-parameter button through three states chosen by its text. Import
        /// opens a file dialog and moves to Start. Start feeds the chosen file to the display page
        /// and moves to Stop. Stop moves back to Import, offers to save the collected data, and
        /// then re-enables the RTD buttons when items are selected. An empty data path at Start or
        /// Stop resets the button to Import and clears the buffer.
        /// </summary>
        private void ImportData(object sender, EventArgs e)
        {
            //第一次选择文件
            if (vdsButtonRealtimeDisplayEngineeringParameter.Text == ResourcesUI.GetString("Soft_Engineer_Start"))
            {
                // The path lives in MWStub.GalberaMW and is shared, so it is checked again here
                // rather than relying on the button's state.
                if (string.IsNullOrEmpty(MWStub.GalberaMW.ParameterDataPath))
                {
                    //有为空的参数路径时，改变按钮字体为“导入数据”
                    vdsButtonRealtimeDisplayEngineeringParameter.Text = ResourcesUI.GetString("Soft_Engineer_Import");
                    MWStub.GalberaMW.xmlFormatData.Clear();
                }
                else
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDS.Utils.VDSCenter.VDSForm.vdsButtonRealtimeDisplaySS, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDS.Utils.VDSCenter.VDSForm.vdsButtonRTDChart, false);
                    // Both RTD buttons are disabled before file playback begins, so a live start
                    // cannot run during playback.
                    VDS.Utils.VDSCenter.VDSForm.realTimeDisplayPage_Total1.realTimeDisplayPage1.DataProviderEnFile();
                    vdsButtonRealtimeDisplayEngineeringParameter.Text = ResourcesUI.GetString("Soft_Engineer_Stop");
                }
            }
            //按下停止按钮
            else if (vdsButtonRealtimeDisplayEngineeringParameter.Text == ResourcesUI.GetString("Soft_Engineer_Stop"))
            {
                try
                {

                    if (string.IsNullOrEmpty(MWStub.GalberaMW.ParameterDataPath))
                    {
                        //有为空的参数路径时，改变按钮字体为“导入数据”
                        vdsButtonRealtimeDisplayEngineeringParameter.Text = ResourcesUI.GetString("Soft_Engineer_Import");
                        MWStub.GalberaMW.xmlFormatData.Clear(); 
                    }
                    else
                    {
                        vdsButtonRealtimeDisplayEngineeringParameter.Text = ResourcesUI.GetString("Soft_Engineer_Import");

                        // Unlike the RTD stop branch, cancelling the file dialog here still clears
                        // the buffer. Only answering No keeps the data.
                        if (MWStub.GalberaMW.xmlFormatData.Length > 0)
                        {
                            DialogResult dr = MessageBox.Show(ResourcesUI.GetString("Soft_Engineer_IsSave"), ResourcesUI.GetString("Soft_Engineer_Tips"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                            if (dr.ToString() == "Yes")
                            {
                                SaveFileDialog save = new SaveFileDialog();
                                save.Filter = "XML File(*.xml)| *.xml";
                                save.FilterIndex = 0;
                                save.RestoreDirectory = true;
                                save.CheckPathExists = true;
                                save.FileName = "EngineeringParameterDataResult_" + System.DateTime.Now.ToString("yyyyMMddHHmmss");
                                if (save.ShowDialog() == DialogResult.OK)
                                {

                                    // There is no catch here: a save exception leaves the handler,
                                    // but the finally block still sets the RTD buttons first.
                                    SavaEngineeringParameterData(save.FileName);
                                    MessageBox.Show(this, ResourcesUI.GetString("Soft_Engineer_Saved"), ResourcesUI.GetString("Soft_Engineer_InfoTips"));
                                    MWStub.GalberaMW.xmlFormatData.Clear();

                                }
                                else
                                {
                                    MWStub.GalberaMW.xmlFormatData.Clear();
                                }
                            }
                        }

                    }

                }
                finally
                {
                    // The RTD buttons are re-enabled only when the selection dictionary exists and
                    // holds at least one item, the same requirement the RTD start checks.
                    if (VDS.Utils.VDSCenter.VDSForm.realTimeDisplayPage_Total1.realTimeDisplayPage1.Temp_LstTableitem != null && VDS.Utils.VDSCenter.VDSForm.realTimeDisplayPage_Total1.realTimeDisplayPage1.Temp_LstTableitem.Values != null && VDS.Utils.VDSCenter.VDSForm.realTimeDisplayPage_Total1.realTimeDisplayPage1.Temp_LstTableitem.Values.Count > 0)
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDS.Utils.VDSCenter.VDSForm.vdsButtonRealtimeDisplaySS, true);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDS.Utils.VDSCenter.VDSForm.vdsButtonRTDChart, true);
                    }
                    else
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDS.Utils.VDSCenter.VDSForm.vdsButtonRealtimeDisplaySS, false);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDS.Utils.VDSCenter.VDSForm.vdsButtonRTDChart, false);
                    }
                }
            }
            //按下导入数据按钮
            else
            {
                // Reached for any text other than Start and Stop, including the initial Import
                // text.
                OpenFileDialog openFileDialog = new OpenFileDialog();
                //基本参数设置
                openFileDialog.Title = ResourcesUI.GetString("Soft_Engineer_ChooseFile");//设置文件打开对话框的标题
                openFileDialog.Filter = ResourcesUI.GetString("Soft_Engineer_File")+"|*.xml";//设置文件打开对话框的文件类型打开筛选字串
                DialogResult openResult = openFileDialog.ShowDialog();//显示文件打开对话框
                // Both OK and Yes are accepted as confirming the file choice.
                if (openResult == DialogResult.OK || openResult == DialogResult.Yes)
                {
                    EngineeringParameterPath = openFileDialog.FileName;//读取路径
                    MWStub.GalberaMW.ParameterDataPath = EngineeringParameterPath;
                    vdsButtonRealtimeDisplayEngineeringParameter.Text = ResourcesUI.GetString("Soft_Engineer_Start"); ;
                }
                else
                {
                    // On cancel, both path fields are cleared and the button text is unchanged, so
                    // the next click opens the dialog again.
                    EngineeringParameterPath = string.Empty;
                    MWStub.GalberaMW.ParameterDataPath = string.Empty;
                }
            }
        }

        private void btnKeyDisable_Click(object sender, EventArgs e)
        {
        }


        private void btnKeyActive_Click(object sender, EventArgs e)
        {
        }

        public void btnKeyAdd_Click(object sender, EventArgs e)
        {
        }

        #endregion ProgramAndCode 按键配置结束


        # region 遥控similato
        private void btnRemoteRead_Click(object sender, EventArgs e)
        {
        }

        private void btnRemoteTest_Click(object sender, EventArgs e)
        {
        }

        private void btnRemoteDisable_Click(object sender, EventArgs e)
        {
        }


        private void btnRemoteActive_Click(object sender, EventArgs e)
        {
        }

        private void btnRemoteAdd_Click(object sender, EventArgs e)
        {
        }
        #endregion

        private void vdsButtonRefreshConfirm_Click(object sender, EventArgs e)
        {
           
        }

        #region 写控制器和维修信息

        private void tableLayoutPanel44_VisibleChanged(object sender, EventArgs e)
        {
           
        }

        private void vdsButtonReplaceECU_Click(object sender, EventArgs e)
        {
            
        }

        #endregion
        #region 控制器复位

        /// <summary>
        /// 上一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrew_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// 略过
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBypass_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRead_Click(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// 下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
           
        }

        #endregion

        #region 记忆调校

        /// <summary>
        /// 上一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrew2_Click(object sender, EventArgs e)
        {

        }
        

        #endregion 记忆调校
        
        #region 载重调校

        /// <summary>
        /// 开始校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStartDemarcate_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closes the main form from the load-calibration tab.
            this.Close();
        }

        /// <summary>
        /// 下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext2_Click(object sender, EventArgs e)
        {
            myTabControl3.SelectTab("tabPage9");
        }

        #endregion 载重调校
        #region 识别车辆信息

        /// <summary>
        /// 退出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit2_Click(object sender, EventArgs e)
        {
            // Closes the main form from the vehicle-identification tab.
            this.Close();
        }

        /// <summary>
        /// 下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext3_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The save dialog is shown through the transparent overlay and disposed when the block
            // ends.
            using (ConfigurateSaveDialogForm cs = new ConfigurateSaveDialogForm())
            {
                MyFlatForm.showTransparentForm(cs);
            }
        }

        #endregion

        /// <summary>
        /// When a vehicle is already open, the click only shows the home prompt and returns, and
        /// the selected history row is ignored.
        /// </summary>
        private void btnSure_HistoryVehicle_Click(object sender, EventArgs e)
        {
            // 在读到车辆信息的情况下，点击确定跳转到诊断界面
            if (VDSCenter.Vehicle != null && VDSCenter.OpenVehicle)
            {
                VDSCenter.ShowClickHomeBox();
                return;
            }

            // With no row selected, the user is told to pick one, and nothing else happens.
            int selectedIndex = this.historyVehiclePage1.myTable1.SelectedIndex;
            if (selectedIndex < 0)
            {
                using (MyMessageBox2 mm = new MyMessageBox2(VdsString.GetVdsString(206)))
                {
                    MyFlatForm.showTransparentForm(mm); 
                }
                return;
            }
            TableItem ti = historyVehiclePage1.myTable1.getItem(selectedIndex);
            if (ti == null) return;
            string[] cells = ti.getText();
            if (cells.Length == 0) return;
            // The first cell is expected to read "label:VIN", so "VIN: ABC123" gives "ABC123"
            // after the trim. A missing item, cell or colon returns silently, and any text after a
            // second colon is dropped.
            string[] labelAndVin = cells[0].Split(':');
            if (labelAndVin.Length < 2) return;
            string vin = labelAndVin[1].Trim();
            // The feature key and the model are both looked up from the VIN taken from the row,
            // then checked together. On failure, the check's message and the VIN are formatted
            // into string 207.
            string fk = HistoryVehicle.GetFKByVIN(vin);
            string modelName = HistoryVehicle.GetVehicleModelByVIN(vin);
            string maxMsg = "";

            if (HistoryVehicle.CheckSelectHistoryVehicle(vin, fk, modelName,out maxMsg))
            {
                this.myTabControlVehIdentify.SelectTab("identifyResult");
                // The result tab records the history button as its source before the vehicle is
                // opened.
                this.identifyResult_BelongTo = myButtonHisVehicle;
                // opened as an identified vehicle is, with its units from its scan framework
                GoOpenVehicle();
                // When opening left the vehicle with no families, the define file is loaded and
                // the URL queue initialised.
                if (VDSCenter.Vehicle.Pro2FamilysDic.Count == 0)
                {
                    VehicleScanPage.Instance.loadVehicleDefineFile();
                    VehicleScanPage.Instance.InitializeUrlQueue();
                }
            }
            else
            {
                using (MyMessageBox2 mm = new MyMessageBox2(string.Format(VdsString.GetVdsString(207), maxMsg, vin)))
                {
                    MyFlatForm.showTransparentForm(mm);
                }
                return;
            }
        }

        private void tableLayoutPanel13_VisibleChanged(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel43_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged fires when the panel is shown and when it is hidden, so the first tab
            // is selected each time.
            myTabControl3.SelectTab(0);        
        }

        private void myButtonIOConfirm_Click(object sender, EventArgs e)
        {
            ioControlPage1.confirmIOSelect();
        }

        /// <summary>
        ///  IO 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myButtonIOStart_Click(object sender, EventArgs e)
        {
            // Nothing starts or stops unless an IO item is selected.
            if (!ioControlPage1.IoSelected())
            {
                return;
            }

            // Text equal to string 205 means idle. Starting sets the text to 180, so the next
            // click takes the stop branch.
            if (vdsButtonIOStart.Text == VdsString.GetVdsString(205))
            {
                #region 使用调用Pascal DLL的方法
                TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(false);
                vdsButtonIOStart.Text = VdsString.GetVdsString(180);
                ioControlPage1.RealtimeDisplay = true;
                VDSCenter.VDSForm.myButtonIOC.Backworking = true;
                VDSCenter.VDSForm.myButtonDiag.Backworking = true;

                VDSCore.StrongLogManager.StartLog(FunctionType.PCByOS, VdsString.GetVdsString(205));
                // FunctionType(1) is called last, after the flags and the log have been set.
                VDSCenter.VDSForm.ioControlPage1.FunctionType(1);
                #endregion
            }
            else
            {
                #region 使用调用Pascal DLL的方法
                TabLogicJumpHelper.UILogicOfRealtimeDisplayAndIOC(true);

                ioControlPage1.RealtimeDisplay = false;
                VDSCenter.VDSForm.myButtonIOC.Backworking = false;
                VDSCenter.VDSForm.myButtonDiag.Backworking = false;

                // Stops the IO control processor, which the start branch does not set directly.
                VDSCore.StrongLogManager.IOControlProcesser.Running = false;

                ioControlPage1.RealtimeDisplay = false;
                #endregion
            }
        }

        private void vdsButtonIOStartA5_Click(object sender, EventArgs e)
        {
            if (!ucIOControl.IoSelected())
            {
                return;
            }
            if (vdsButtonIOStartA5.Text == VdsString.GetVdsString(205))
            {
                // The command is sent only when StartIoControl reports success.
                if (ucIOControl.StartIoControl())
                {
                    ucIOControl.SendIoControlCmd();
                }
            }
            else
            {
                ucIOControl.StopIoControl();
            }
        }

        private void myButtonIOOpen_Click(object sender, EventArgs e)
        {
            // Switches the selected IO item on; the next handler switches it off.
            ioControlPage1.IOControlSwitch(SwitchValue.ON);
        }

        private void myButtonIOClose_Click(object sender, EventArgs e)
        {
            ioControlPage1.IOControlSwitch(SwitchValue.OFF);
        }

        private void PrintSettingToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Opens the print page settings.
            PrintPanel.SetPrintPage();
        }

        /// <summary>
        /// 个性化配置页显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void tableLayoutPanel18_VisibleChanged(object sender, EventArgs e)
        {
            //Individual配置过滤以及设置初始化选项值
            if (!individualPage2.InitForm())
            {
                // All three individual-configuration buttons are disabled together when InitForm
                // fails. Because VisibleChanged also fires on hide, InitForm runs then as well.
                btnIndividualRead.Enabled = false;
                btnIndividualUpdate.Enabled = false;
                btnIndividualSave.Enabled = false;
                return;
            }
            btnIndividualRead.Enabled = true;
            btnIndividualUpdate.Enabled = true;
            btnIndividualSave.Enabled = true;
        }

        /// <summary>
        /// 窗体关闭处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VDSForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The flag is compared case-insensitively with "true". An error while closing the
            // message pool is logged, and shutdown continues.
            if (this.onlineLog.ToLower() == "true")
            {
                try
                {
                    sendMsg.closeMsg();
                }
                catch (Exception err)
                {
                    _logger.Log(LogLevel.Error, "MessagePool Close Error:" + err.Message);
                }
            }

            // Cleanup order: delete the package files, close VDSCenter, dispose the running
            // environment, run the login form's exit function, and then dispose this form.
            DeleteFileForT5Package();
            VDSCenter.Close();
            RunningEnvironment.Dispose();
            LoginForm frm = new LoginForm();
            frm.ExitFunction();
            Dispose();
        }

        /// <summary>
        /// Runs the same shutdown steps as FormClosed, for use without a close event.
        /// </summary>
        public void AbnormalClosed()
        {
            if (this.onlineLog.ToLower() == "true")
            {
                try
                {
                    sendMsg.closeMsg();
                }
                catch (Exception err)
                {
                    _logger.Log(LogLevel.Error, "MessagePool Close Error:" + err.Message);
                }
            }

            DeleteFileForT5Package();

            VDSCenter.Close();
            RunningEnvironment.Dispose();
            LoginForm frm = new LoginForm();
            frm.ExitFunction();
            Dispose();
        }
        /// <summary>
        /// Names are matched case-insensitively. For a matching process, the loop body runs once:
        /// it disposes the first ProcessThread wrapper and kills the whole process. A process
        /// reporting no threads is not killed.
        /// </summary>
        private void KillProces(string processname)
        {
            Process[] myproc = Process.GetProcesses();
            foreach (Process item in myproc)
            {
                //得到所有打开的进程
                /*if里的话则是如果进程名称等于你输入的字符的话，则执行下面的代码*/
                if (item.ProcessName.ToLower() == processname.ToLower())
                {
                    for (int i = 0; i < item.Threads.Count; i++)//由于一个进程中可以有很几个线程, 必须把线程全部关掉, 才行.关闭线程
                    {
                        item.Threads[i].Dispose();
                        item.Kill();//关闭进程
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Starts processname.exe from the application's startup folder only when no process of
        /// that name is running and the file exists. ProcessName carries no ".exe", so the name is
        /// given without it.
        /// </summary>
        private void RunProcess(string processname)
        {
            Process[] myproc = Process.GetProcesses();
            bool running = false;
            foreach (Process item in myproc)
            {
                // Mono reads a name only when asked: a process that ended since the list was taken has none.
                string name;
                try { name = item.ProcessName; } catch (InvalidOperationException) { continue; }
                if (name.ToLower() == processname.ToLower())
                {
                    running = true;
                    break;
                }
            }
            // The executable path is built with a backslash separator.
            if (!running && File.Exists(Application.StartupPath + @"\" + processname + ".exe"))
                Process.Start(Application.StartupPath + @"\" + processname + ".exe");
        }

        /// <summary>
        /// Deletes CSV files in the overall directory whose date, taken from the file name, is more
        /// than OverMonth months old. The eight characters after the last underscore, in the form
        /// YYYYMMDD, become YYYYMM-DD and then YYYY-MM-DD before they are parsed.
        /// </summary>
        private void DelOverdueLogFile(int OverMonth)
        {
            List<TableItem> hisVehicles_End = new List<TableItem>();
            DateTime dtNow = DateTime.Now;
            try
            {
                DirectoryInfo theFolder = new DirectoryInfo(VDSCore.OverallDirectory + @"\");
                foreach (FileInfo nextFile in theFolder.GetFiles("*.csv"))
                {
                    // A name with fewer than eight characters after the last underscore throws
                    // here.
                    string LogTime = nextFile.Name.Substring(nextFile.Name.LastIndexOf('_') + 1, 8);
                    LogTime = LogTime.Substring(0, 6) + "-" + LogTime.Substring(6);
                    LogTime = LogTime.Substring(0, 4) + "-" + LogTime.Substring(4);
                    // A file is deleted when its date plus OverMonth months falls before the
                    // current time. The date is parsed with the current culture.
                    if (Convert.ToDateTime(LogTime).AddMonths(OverMonth) < dtNow)
                    {
                        nextFile.Delete();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 快捷健操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VDSForm_KeyDown(object sender, KeyEventArgs e)
        {
            // The first visible button in MyButton.MyButtons whose shortcut equals KeyData runs,
            // and the search stops. KeyData includes modifier keys, so Ctrl+S matches only a
            // button whose shortcut is Keys.S combined with Keys.Control.
            foreach (var item in MyButton.MyButtons)
            {
                if (item.Visible)
                {
                    if (item.ShortcutKey == e.KeyData)
                    {
                        item.Act();
                        break;
                    }
                }
            }
        }

        #region 复位后的IO操作

        private void tableLayoutPanel26_VisibleChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region ProgramAndCode 特殊功能 针对T5需求开发
        private void vdsButtonRefreshExit_Click(object sender, EventArgs e)
        {
        }

        #endregion


    }
}
