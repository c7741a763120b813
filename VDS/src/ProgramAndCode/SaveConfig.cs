/*
 * Writes a feature key and VIN to the connected vehicle from the configuration page, then
 * refreshes the page. A caller gets an object through Instance and calls SaveConfig_new, which
 * routes on a mode string to Saveconfig, SaveConfig_C or other actions. Both save paths read the
 * txtVin box into importVIN, confirm with the user, and pass SaveConfiguration as a callback to a
 * progress box. That callback reads the txtFK box and stores the write result in isWriteOK and
 * xmlResult. The save paths then read those two fields to show the result and, on success, run a
 * fire cycle, re-read the configuration and end the log session.
 */
using NLog;
using PrisaTia.Privacy_detection;
using PrisaTia.Utili33;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using VDS.Dico;
using VDS.Forms;
using VDS.Future;
using VDS.RTDComponent;
using VDS.Utils;
using VDS.Tips;
using static VDS.Utils.VDSCore;

namespace VDS.ProgramAndCode
{
    class SaveConfig
    {
        /// <summary>
        /// Set anew by each Instance call, so only the most recent object is kept here.
        /// </summary>
        private static SaveConfig instance;
        /// <summary>
        /// 用于写入VIN时验证写入VIn是否成功
        /// </summary>
        private bool isWriteOK = false;
        /// <summary>
        /// 用于判断全局写入是否成功
        /// </summary>
        public static bool writeOK = false;
        /// <summary>
        /// Trimmed txtVin text, filled by both save paths before SaveConfiguration runs;
        /// SaveConfiguration falls back to _vin when it is empty.
        /// </summary>
        private string importVIN = "";
        /// <summary>
        /// 配置页面中输入的FK
        /// </summary>
        private string _featureKey = string.Empty;
        /// <summary>
        /// 配置页面输入的VIN
        /// </summary>
        private string _vin = string.Empty;
        /// <summary>
        /// UDS报文封装格式:xml的XmlDocument
        /// </summary>
        System.Xml.XmlDocument xmlResult = new System.Xml.XmlDocument();
        /// <summary>
        /// Trimmed txtFK text captured by SaveConfiguration and sent as the feature key of the
        /// write.
        /// </summary>
        private string configurationFeatureKey = string.Empty;
        private string configurationVIN = string.Empty;
        /// <summary>
        /// 单例设计模式
        /// </summary>
        /// <param name="vin"></param>
        /// <param name="fk"></param>
        private SaveConfig(string vin, string fk)
        {
            _vin = vin;
            _featureKey = fk;
        }
        public static SaveConfig Instance(string vin, string fk)
        {
            // Builds a fresh object on every call rather than reusing the stored one, so the VIN
            // and FK passed here always take effect.
            instance = new SaveConfig(vin, fk);
            return instance;
        }
        public void Saveconfig(object sender, EventArgs e)
        {
            try
            {
                //导入VIN
                foreach (Control control in VDSCenter.VDSForm.configurationPage1.myTableTable.Controls)
                {
                    // Only the first text box named txtVin counts; if none is found, importVIN
                    // keeps whatever value it had before.
                    if (control is TextBox && control.Name == "txtVin")
                    {
                        importVIN = ((TextBox)control).Text.Trim();
                        break;
                    }
                }
                //判断页面VIN和导入VIN是否一致，不一致弹出提示
                if (_vin != importVIN)
                {
                    // The page VIN given to Instance differs from the box text, so the user is
                    // asked whether to go on; the answer comes back through fk_vin.
                    string tips = VdsString.GetVdsString(1936u);
                    ValueBox fk_vin = new ValueBox();
                    using (MyMessageBox1 myMessageBox1 = new MyMessageBox1(tips, fk_vin))
                    {
                        MyFlatForm.showTransparentForm(myMessageBox1);
                    }
                    // Declining ends the log session as failed, and nothing is written.
                    if (!fk_vin.IsTrue)
                    {
                        VDSCore.StrongLogManager.StopLog(false);
                        return;
                    }
                }
                {
                    // SaveConfiguration is handed over as a callback; the lines after this box
                    // read isWriteOK and xmlResult as that callback left them, so the order
                    // matters.
                    using (MyMessageBox3 myMessageBox3 = new MyMessageBox3(VdsString.GetVdsString
                        (196u), SaveConfiguration))
                    {
                        MyFlatForm.showTransparentForm(myMessageBox3);
                    }
                    // Constructed only after the progress box closes, so it receives the
                    // XmlDocument and the flag that SaveConfiguration assigned.
                    using (WriteResultForm resultForm = new WriteResultForm(xmlResult, VdsString.GetVdsString
                        (160u), isWriteOK))
                    {
                        MyFlatForm.showTransparentForm(resultForm);
                    }
                    if (isWriteOK)
                    {
                        // A successful write is followed by a fire cycle; if DeviceStatus is false
                        // afterwards, the log ends as failed and the page is not refreshed.
                        FireCycle.DoFireCycle();
                        if (!DeviceStatus)/*置否车辆失联*/
                        {
                            VDSCore.StrongLogManager.StopLog(false);
                            return;
                        }
                        // Re-reads the configuration so the page shows what the vehicle now holds,
                        // then sets readorsave to 1 and disables Update and Save.
                        VDSCenter.VDSForm.btnConfigureRead_Click(sender, e);
                        VDSCore.StrongLogManager.readorsave = 1;
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, false);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                        // The log outcome here follows the static writeOK flag, not isWriteOK;
                        // writeOK is not assigned anywhere in this class.
                        if (writeOK)
                        {
                            VDSCore.StrongLogManager.StopLog(true);
                        }
                        else
                        {
                            VDSCore.StrongLogManager.StopLog(false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the flow, including one raised inside the dialogs, ends the log
                // as failed and is written to the console and to Log.
                VDSCore.StrongLogManager.StopLog(false);
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
            }
        }
        // 按钮 各个工况
        /// <summary>
        /// 按钮 各个工况
        /// </summary>
        public void SaveConfig_new(string ty, Dictionary<string, string> _vinList, Dictionary<string, string> _fkList, object sender, EventArgs e)
        {
            // The lower-case modes a1, a2, b, c, d and the empty string take the ordinary save,
            // while B, C and D have their own handling; any other value does nothing.
            switch (ty)
            {
                case "a1":
                case "a2":
                case "b":
                case "c":
                case "d":
                case "":
                    Saveconfig(sender, e);
                    break;
                // Shows the parsed VIN information for the given VIN and FK lists instead of
                // writing.
                case "B":
                    ConfigureVehicle_new.ShowParseVinInfo("B", VdsString.GetVdsString(1903u), 
                        VdsString.GetVdsString(1901u), _vinList, _fkList, 0);
                    break;
                case "C":
                    SaveConfig_C(sender, e);
                    break;
                // Mode D only disables the Save button.
                case "D":
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Unlike Saveconfig, this always asks the user to confirm the box VIN, whatever _vin
        /// holds. Once the post-write refresh runs, it ends the log as successful without
        /// consulting writeOK.
        /// </summary>
        public void SaveConfig_C(object sender, EventArgs e)
        {
            try
            {
                //校验写入VIN框中的VIN和写入FK中VIN是否一致
                ValueBox confirmed = new ValueBox();
                //导入VIN
                foreach (Control control in VDSCenter.VDSForm.configurationPage1.myTableTable.Controls)
                {
                    if (control is TextBox && control.Name == "txtVin")
                    {
                        importVIN = ((TextBox)control).Text.Trim();
                        break;
                    }
                }
                // The prompt is formatted with importVIN, so the user sees the exact VIN about to
                // be written.
                using (MyMessageBox1 myMessageBox1 = new MyMessageBox1(string.Format(VdsString.GetVdsString(1904u), importVIN), confirmed))
                {
                    MyFlatForm.showTransparentForm(myMessageBox1);
                }
                if (!confirmed.IsTrue)
                {
                    return;
                }
                if (confirmed.IsTrue)
                {
                    using (MyMessageBox3 myMessageBox3 = new MyMessageBox3(VdsString.GetVdsString
                        (196u), SaveConfiguration))
                    {
                        MyFlatForm.showTransparentForm(myMessageBox3);
                    }
                    using (WriteResultForm resultForm = new WriteResultForm(xmlResult, VdsString.GetVdsString
                        (160u), isWriteOK))
                    {
                        MyFlatForm.showTransparentForm(resultForm);
                    }
                    if (isWriteOK)
                    {
                        FireCycle.DoFireCycle();
                        if (!DeviceStatus)/*置否车辆失联*/
                        {
                            VDSCore.StrongLogManager.StopLog(false);
                            return;
                        }
                        VDSCenter.VDSForm.btnConfigureRead_Click(sender, e);
                        VDSCore.StrongLogManager.readorsave = 1;
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, false);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                        VDSCore.StrongLogManager.StopLog(true);
                    }
                }
            }
            catch (Exception ex)
            {
                VDSCore.StrongLogManager.StopLog(false);
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
            }
        }
        /// <summary>
        /// 配置车辆信息
        /// </summary>
        private void SaveConfiguration()
        {
            string displayModel = VDSCenter.Vehicle.DisplayModel;
            //导入FK
            foreach (Control control in VDSCenter.VDSForm.configurationPage1.myTableTable.Controls)
            {
                if (control is TextBox && control.Name == "txtFK")
                {
                    configurationFeatureKey = ((TextBox)control).Text.Trim();
                    break;
                }
            }
            // When the VIN box was empty or not found, the VIN given to Instance is written
            // instead.
            if (string.IsNullOrEmpty(importVIN))
                importVIN = _vin;
            // The VIN text goes through HexASCIIStr2Sixteen first, and the second argument is
            // always empty. The boolean result and the out XmlDocument replace isWriteOK and
            // xmlResult, which the caller reads after the progress box closes.
            isWriteOK = ConfigurationManage_new.GetWriteFeatureKeyAndVIN(displayModel, string.Empty, 
                configurationFeatureKey, VDSCenter.HexASCIIStr2Sixteen(importVIN), out xmlResult);
        }
    }
    /// <summary>
    /// Has no fields or members other than an empty constructor.
    /// </summary>
    class ControlMode
    {
        public ControlMode()
        {
        }
    }
}
