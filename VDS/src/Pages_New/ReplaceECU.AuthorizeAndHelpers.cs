/*
 * Holds the key-programming, authorization and text helpers of the ReplaceECU page.
 * AddKeyLoopForIP21 runs a diagnostic routine on the body ECU inside a transaction and loops while
 * the user confirms adding more keys; failure status bytes become messages through GetErrorMsg.
 * Authorize and AuthorizeOld check a typed authorization code against the vehicle VIN and return
 * the PIN; Authorize compares the VIN with _vin, which ReadConfiguration fills, so configuration
 * must be read first. findValidECU and checkControlECU choose the ECU that later steps use as
 * family.ActionEcu. The remaining methods rename ECU terms in labels and tabs to match the current
 * vehicle model.
 */
using System;
using VDS.Forms;
using System.IO;
using System.Text;
using System.Drawing;
using VDS.Units;
using VDS.Common.Forms;
using VDS.Dico;
using Honeywell;
using VDS.Utils;
using VDS.Common.ToolForms;
using VDS.RTDComponent;
using VDS.Ctrls;
using System.Threading;
using System.Xml;
using VDS.ECUFlashReprogram;
using VDS.DataTypes;
using VDS.CommonService;
using System.Xml.Serialization;
using VDS.ECUFlashReprogram.ECUHandlerEntry;
using System.Collections.Generic;

namespace VDS.Pages_New
{
    public partial class ReplaceECU : BaseUserControl
    {
        /// <summary>
        /// Adds keys one at a time until the user declines another, returning true only at that
        /// point. Every exit path, including early returns and the caught negative response, goes
        /// through the finally block, so the transaction opened below is always closed. The pin is
        /// appended as-is to the start request, so it must already be in the form the ECU expects.
        /// </summary>
        private bool AddKeyLoopForIP21(Family bcmFamily, ECU bcmECU, string pin)
        {            
            try
            {
                // Opens the transaction that the finally block closes; the diagnostic requests
                // below are sent between the two.
                VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name, true, false);
                SecurityProperty key = null;
                // The security property comes from the bcmInfo field, not from bcmECU, and it is
                // applied to family.ActionEcu, so ActionEcu must already point at the body ECU.
                key = bcmInfo.SecurityProperty;
                bcmFamily.ActionEcu.SetSecurityProperty(key);
                // If seed/key access fails, the page goes back to the authorization step before
                // the transaction is closed in finally.
                if (!bcmFamily.ActionEcu.SetSeedKey(key))
                {
                    GotoBackAuthoInfo();
                    return false;
                }
                // Each pass programs one key. The loop repeats only after a success that the user
                // confirms with the first message box; a failure or a decline leaves it.
                do{

                    Thread.Sleep(100);
                    // The start request is checked only for a send result of NONE and the expected
                    // reply prefix. Any other reply ends the method with false and no message.
                    GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(bcmFamily.Name, bcmECU.Name, "3101700101" + pin, true, false);
                    if (result.galberaResult != Common.SendResult.NONE || !result.hexaString.StartsWith("71017001"))
                    {
                        return false;
                    }

                    Thread.Sleep(3000);
                    // The result is requested only after the start reply was accepted. The 3 s
                    // wait above separates the two requests.
                    result = VDSCore.MiddleWare.GALBERAHexa(bcmFamily.Name, bcmECU.Name, "31037001", true, false);
                    if (result.galberaResult != Common.SendResult.NONE || !result.hexaString.StartsWith("71037001"))
                    {
                        return false;
                    }

                    // The two hex characters right after the 8-character prefix are the routine
                    // status; for example a reply of "7103700100" gives "00", which is the success
                    // branch.
                    string Msg = result.hexaString.Substring(8, 2);
                    if (Msg == "00")
                    {
                        string msg = VdsString.GetVdsString(Dico.Language.MES_ADDKEY_SUCCESS);
                        ValueBox addKeySuccessValueBox = new ValueBox();  
                        using (MyMessageBox1 tpMsgBox = new MyMessageBox1(msg, addKeySuccessValueBox))
                        {
                            MyFlatForm.showTransparentForm(tpMsgBox);
                        }

                        // IsTrue is set by the first message box; when it is true, the user is
                        // prompted for the next key and the loop runs the routine again with the
                        // same pin.
                        if (addKeySuccessValueBox.IsTrue)
                        {
                            ValueBox programKeySuccessValueBox = new ValueBox();                            
                            // The value in programKeySuccessValueBox is not read, so the loop
                            // continues whatever the user answers here.
                            using (MyMessageBox1 tpMsgBox = new MyMessageBox1(VdsString.GetVdsString(Dico.Language.MES_PROMPT_KEY), programKeySuccessValueBox))
                            {
                                MyFlatForm.showTransparentForm(tpMsgBox);
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // Any status other than "00" is shown as a message built by GetErrorMsg
                        // and ends the method with false.
                        VDSCore.ShowVDSMessageBox(GetErrorMsg(Msg));
                        return false;
                    }

                } while (true);

            }
            catch (NegativeResponseException nr)
            {
                // Only NegativeResponseException is caught here; its text is shown and false is
                // returned. Other exceptions pass out after the finally block closes the
                // transaction.
                VDSCore.ShowVDSMessageBox(nr.Message);
                return false;
            }
            finally
            {                
                VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
            }
        }
        /// <summary>
        /// Maps a two-character status code to a localized message. "00" and any code not listed
        /// give an empty string, so callers cannot tell success from an unknown code by the text
        /// alone.
        /// </summary>
        private string GetErrorMsgForBP11(string key)
        {
            switch (key)
            {
                case "00":
                    return string.Empty; 
                case "01":
                    return VdsString.GetVdsString(Language.MES_BP11OPERATIONSUCCESSFUL);
                case "04":
                    return VdsString.GetVdsString(Language.MES_BP11SECURITYACCESSDENIED);
                case "05":
                    return VdsString.GetVdsString(Language.MES_BP11SECURITYACCESSFAIL);
                case "06":
                    return VdsString.GetVdsString(Language.MES_BP11OPERATIONNOTPERFORMED);
                case "07":
                    return VdsString.GetVdsString(Language.MES_BP11OPERATIONCOMPLETEDFAIL);
                case "08":
                    return VdsString.GetVdsString(Language.MES_BP11OPERATIONIN_PROGRESS);
                case "11":
                    return VdsString.GetVdsString(Language.MES_BP11PARAMETERERROR);
                case "12":
                    return VdsString.GetVdsString(Language.MES_BP11NOFLASHDRIVER);
            }
            return string.Empty; 
        }
        /// <summary>
        /// Builds a multi-line message: a fixed termination header, then one line for the code.
        /// Matching is exact and case-sensitive, so "0c" would fall to the default branch. For
        /// example "0C" gives the header plus the operation-disabled line. An unknown code such as
        /// "99" gives the header plus the line "99".
        /// </summary>
        internal static string GetErrorMsg(string Msg)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16INSTRUCTIONTERMINATION));
            switch (Msg)
            {
                case "01":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16OPERATIONSUCCESSFUL));
                    break;
                case "02":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16CYCLICALPROCESSFAIL));
                    break;
                case "03":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16SEINSPECTIONFILL));
                    break;
                case "04":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16SECURITYACCESSDENIED));
                    break;
                case "05":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16SECURITYACCESSFAIL));
                    break;
                case "06":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16OPERATIONNOTPERFORMED));
                    break;
                case "07":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16OPERATIONCOMPLETEDFAIL));
                    break;
                case "08":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16OPERATIONIN_PROGRESS));
                    break;
                case "0C":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16OPERATIONDISABLE));
                    break;
                case "0B":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16CONDITIONINCORRECTING));
                    break;
                case "10":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16CKSERIALNUMBERISNOTMATCHED));
                    break;
                case "0E":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16ECUIN_FINALTESTMODE));
                    break;
                case "0F":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16CKREPROGRAM_ING));
                    break;
                case "11":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16PARAMETERERROR));
                    break;
                case "12":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16NOFLASHDRIVER));
                    break;
                case "13":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16AVR_AUTOS_IZEPROGRAM_OUTOFLIMIT));
                    break;
                case "14":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16AVR_NOTCONFIGURE));
                    break;
                case "16":
                    sb.AppendLine(VdsString.GetVdsString(Language.MES_I0OR7K16FINGERPRINTWRITINGERROR));
                    break;
                case "18":
                    // Codes from 18 onwards use fixed bilingual text instead of localized
                    // resources, so they read the same in every UI language.
                    sb.AppendLine("RSK0 page configuration failure;  --RSK0  页配置失败");
                    break;
                case "19":
                    sb.AppendLine("RSK1 page configuration failure;  --IRSK1  页配置失败");
                    break;
                case "1A":
                    sb.AppendLine("RSK2 page configuration failure;  --RSK2  页配置失败");
                    break;
                case "1B":
                    sb.AppendLine("SYNC page configuration failure;  --SYNC页配置失效");
                    break;
                case "1C":
                    sb.AppendLine("IN page configuration failure;  --IN页配置失效");
                    break;
                case "20":
                    sb.AppendLine("TMCF page configuration failure;  --TMCF页配置失效");
                    break;
                case "30":
                    sb.AppendLine("CFG page (lock Transponder EEPROM) configuration failure;  --CFG页配置失效");
                    break;
                case "31":
                    sb.AppendLine("Programming BCM EEPROM failure;  --BCM内部错误");
                    break;
                case "33":
                    sb.AppendLine("Condition not correct (last routine is not finished);  --条件不满足");
                    break;
                case "35":
                    sb.AppendLine("Transponder EEPROM Locked;  --遥控器已锁定");
                    break;
                case "40":
                    sb.AppendLine("Key is LL, not 7953 (only for PS car)  --钥匙是LL，不是7953");
                    break;
                case "50":
                    sb.AppendLine("Authentication at the beginning of a programmed key is failure --在编程钥匙程序前授权失败");
                    break;
                case "60":
                    sb.AppendLine("VIN configuration failure  --车辆识别码配置失效");
                    break;
                case "FF":
                    sb.AppendLine("Default");
                    break;
                // Unknown codes are echoed raw so the user still sees the value the ECU returned.
                default:
                    sb.AppendLine(Msg);
                    break;
            }

            return sb.ToString();
        }
        /// <summary>
        /// Decrypts the authorization text, checks the embedded VIN against the current vehicle,
        /// and returns the first four characters as the PIN. Any failure leaves pin as an empty
        /// string.
        /// </summary>
        private bool AuthorizeOld(out string pin)
        {
            // 解密
            pin = "";
            var authoString = CRSAEncrypt.DecryptText(txtAuthorizeCodes.Text.Trim());
            // At least 22 characters are needed because the VIN is read from index 5 for 17
            // characters, ending at index 21.
            if (authoString.Length >= 22)
            {
                string vinTemp = authoString.Substring(5, 17);
                if (vinTemp != VDSCenter.Vehicle.VIN)
                {
                    // A VIN mismatch disables Next, shows Exit and switches to tabPageEorB3;
                    // Authorize uses the same three steps for each of its failures.
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, true);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB3");
                    return false;
                }
            }
            else//too short means vin is not equal to what keypad wants
            {
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, true);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB3");
                return false;
            }

            if (authoString.Length >= 4)
            {
                // The PIN is taken as the first four characters of the decrypted text, ahead of
                // the VIN field.
                pin = authoString.Substring(0, 4);
            }
            else
            {
                //too short means pin is too short
                GotoMessageInfo(VdsString.GetVdsString(Language.MES_ENTER_AN_INCORRECT_PIN_CODE) + "\n\r" + VdsString.GetVdsString(Language.LAB_PLEASE_RE_ENTER_1));
                return false;
            }

            return true;
        }
        /// <summary>
        /// Checks a 40-character authorization code. After decoding it must split on single spaces
        /// into exactly four fields: PIN, VIN, command and random value. Every check must pass
        /// before true is returned; on any failure pin is reset to an empty string and the page
        /// moves to tabPageEorB3.
        /// </summary>
        private bool Authorize(out string pin)
        {
            // 解密
            pin = "";
            // The length check runs on the trimmed text before decoding, so surrounding spaces do
            // not count toward the 40 characters.
            if (txtAuthorizeCodes.Text.Trim().Length != 40)
            {
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, true);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB3");
                return false;
            }
            var decodedString = SYMELOR.Support.Tools.Security.PINLicenceDecode((txtAuthorizeCodes.Text.Trim()));
            var strAuthorize = decodedString.Split(' ');
            string vin = "";
            string cmdString = "";
            string randomString = "";
            // When the split does not give exactly four fields, all four values stay empty and the
            // checks below run on empty strings.
            if (strAuthorize.Length == 4)
            {
                pin = strAuthorize[0];
                vin = strAuthorize[1];
                cmdString = strAuthorize[2];
                randomString = strAuthorize[3];
            }
            //For Authorize request must pass, PIN, VIN, CMD, and random
            if (Units.Vehicle.checkVINStrict(vin) == false || Units.Vehicle.VerifyPIN(pin) == false || cmdString != "1" || !random.Equals(randomString))
            {
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, true);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB3");
                return false;
            }
            // The decoded VIN must also equal _vin, which ReadConfiguration sets, so a code for
            // another vehicle fails even if it is well formed.
            if (vin != _vin)
            {
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, true);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB3");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns an ECU from family.EcuList that has a name in the family's replace info, passes
        /// the hardware-number filter and passes Verify(). Returns null when none qualifies.
        /// </summary>
        private ECU findValidECU(Family family)
        {
            List<ECUReplaceInfo> ecuReplaceInfos = family.ProgrammingInfo.ECUReplaceInfos;
            ECU validecu = null;
            foreach (ECU ecu in family.EcuList)
            {
                foreach (ECUReplaceInfo emsInfo in ecuReplaceInfos)
                {
                    if (ecu != null)
                    {
                        if (ecu.Name == emsInfo.ECUName)
                        {
                            // An entry with an empty HardwareNumber list accepts any hardware
                            // number; otherwise the ECU's number must be in the list.
                            if (emsInfo.HardwareNumber.Count == 0 | emsInfo.HardwareNumber.Contains(ecu.HardwareNumber))
                            {
                                if (ecu.Verify())
                                {
                                    validecu = ecu;
                                    // The break leaves only the inner loop. The outer loop goes
                                    // on, so a later ECU in EcuList that also qualifies replaces
                                    // this one and the last match is returned.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return validecu;
        }
        /// <summary>
        /// Sets family.ActionEcu to the result of findValidECU and returns whether one was found.
        /// When ECUReplaceInfos is empty, the loop body never runs, ActionEcu keeps its old value
        /// and the result is false.
        /// </summary>
        private bool checkControlECU(Family family)
        {

            List<ECUReplaceInfo> ecuReplaceInfos = family.ProgrammingInfo.ECUReplaceInfos;
            foreach (ECUReplaceInfo emsInfo in ecuReplaceInfos)
            {
                ECU validecu = findValidECU(family);
                // ActionEcu is assigned even when the result is null, clearing any earlier choice.
                family.ActionEcu = validecu;
                if (validecu != null)
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Clears the stored dictionaries and reloads the VIN, feature key and both dictionaries
        /// through ReadConfig. Returns true only when both dictionaries are non-empty and both
        /// strings are non-empty.
        /// </summary>
        private bool ReadConfiguration()
        {
            if (this._featureKeyDictionary != null)
            {
                this._featureKeyDictionary.Clear();
            }
            if (this._vinDictionary != null)
            {
                this._vinDictionary.Clear();
            }
            doc = new XmlDocument();
            _featureKey = "";
            _vin = "";
            // For the EP11 and IP24 models the read is tried up to five times, stopping early once
            // both dictionaries come back non-empty. Other models get a single try.
            if (VDSCenter.Vehicle.InternalModel == EP11Name || VDSCenter.Vehicle.InternalModel == IP24Name)
            {
                for (int i = 0; i < 5; i++)
                {
                    ProgramAndCode.ReadConfig.Instance().Readconfig(VDSCenter.Vehicle.DisplayModel, out _vin, out _featureKey, out _featureKeyDictionary, out _vinDictionary);
                    if (_featureKeyDictionary != null && _vinDictionary != null && _vinDictionary.Count > 0 && _featureKeyDictionary.Count > 0)
                    {
                        break;
                    }
                }
            }
            else
            {
                ProgramAndCode.ReadConfig.Instance().Readconfig(VDSCenter.Vehicle.DisplayModel, out _vin, out _featureKey, out _featureKeyDictionary, out _vinDictionary);
            }
            // The save button is enabled whatever the read returns.
            vdsButtonSaveCodes.Enabled = true;
            if (_featureKeyDictionary != null && _vinDictionary != null && _vinDictionary.Count > 0 && _featureKeyDictionary.Count > 0 && _featureKey != "" && _vin != "")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Enables the export button only when the SaveCodes folder under the program directory
        /// holds at least one .aeq file. Directory.CreateDirectory does nothing when the folder
        /// already exists, so a later GetFiles call does not fail on a missing folder.
        /// </summary>
        private void SearchFile()
        {

            string filePath = Path.Combine(VDSCore.VdsExeDirectory, "SaveCodes");
            if (!File.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }

            DirectoryInfo folder = new DirectoryInfo(filePath);
            FileInfo[] files = folder.GetFiles("*.aeq");
            if (files.Length == 0)
            {
                vdsButtonExportCodes.Enabled = false;
            }
            else
            {
                vdsButtonExportCodes.Enabled = true;
            }
        }

        /// <summary>
        /// Sets up page text each time visibility changes. The tab item size of width 0 and height
        /// 1 flattens the tab headers, so pages are changed in code, as Authorize does with
        /// SelectTabPageByName.
        /// </summary>
        void ReplaceECU_VisibleChanged(object sender, EventArgs e)
        {
            Size s = new Size(0, 1);
            this.myTabControlEB.ItemSize = s;
            this.myTabControlEorB.ItemSize = s;
            this.myTabControlIPK.ItemSize = s;
            this.myTabControlMain.ItemSize = s;

            if (VDSCenter.Vehicle != null)
            {
                // EP11 does not return here, so the generic block below still rewrites label1,
                // label2, label4 and lblEBTitle after the EP11-specific texts are set.
                if (VDSCenter.Vehicle.InternalModel == EP11Name)
                {
                    this.ReplaceEP11ShowInfo();
                }
            }
            //IP21 replace
            if (VDSCenter.Vehicle!=null)
            {
                if (VDSCenter.Vehicle.InternalModel == "IP21"
                    || VDSCenter.Vehicle.InternalModel == "IP22"
                    || VDSCenter.Vehicle.InternalModel == "IS12_18T")
                {
                    // The IP21, IP22 and IS12_18T models return after ReplaceShowInfo, so the
                    // generic texts below are never applied to them and label2 keeps its current
                    // text.
                    this.ReplaceShowInfo();                    
                    return;
                }
            }            
            // The generic safety notice is a title line followed by three sub-points, each
            // indented by four spaces.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_TITLE));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_MIN_5A).Insert(0, "    "));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_LESS_35_3V).Insert(0, "    "));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_CONNECT_CHARGER).Insert(0, "    "));

            label2.Text = UIChangeEMS2ECM(stringBuilder.ToString());
            label1.Text = UIChangeEMS2ECM(UIChangeEMS2ECM(VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_CHECK) + VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_JUMP_CHECK)));
            label2.Text = UIChangeEMS2ECM(label2.Text);
            label4.Text = UIChangeEMS2ECM(VdsString.GetVdsString(Language.VDS_ECU_PART_TITLE_REPLACE));
            lblEBTitle.Text = UIChangeEMS2ECM(VdsString.GetVdsString(Language.VDS_ECU_PART_TITLE_REPLACE));
        }
        /// <summary>
        /// Renames EMS terms to the EP11 naming through the helper, on both resource strings and
        /// the current text of the tabs and tips. Its label2 list uses a different voltage line
        /// than the generic notice.
        /// </summary>
        private void ReplaceEP11ShowInfo()
        {
            tabPageBCMandEMS.Text = EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, tabPageBCMandEMS.Text);
            lblEBTitle.Text = EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(Language.VDS_ECU_PART_TITLE_REPLACE));
            tabPageEBOne.Text = EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, tabPageEBOne.Text);
            label4.Text = EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(Language.VDS_ECU_PART_TITLE_REPLACE));
            label1.Text = EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, UIChangeEMS2ECM(VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_CHECK) + VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_JUMP_CHECK)));
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_TITLE));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_MIN_5A));
            stringBuilder.AppendLine("2." + VdsString.GetVdsString(Language.VDS_ECU_PART_LESS_VOLTAGE));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_CONNECT_CHARGER));

            label2.Text = UIChangeEMS2ECM(stringBuilder.ToString());
            label2.Text = EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, label2.Text);
            lblEBTip1.Text = EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, lblEBTip1.Text);
            lblEorBTip1.Text = EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, lblEorBTip1.Text);
            lblEorBTipMain.Text = EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, lblEorBTipMain.Text);

        }
        /// <summary>
        /// Applies ChangeECUName with "EMS" to titles, tabs and tips. Several controls are
        /// rewritten from their current text, so the result depends on what they held before this
        /// call.
        /// </summary>
        private void ReplaceShowInfo()
        {
            tabPageBCMandEMS.Text = ChangeECUName(tabPageBCMandEMS.Text, "EMS");
            lblEBTitle.Text = ChangeECUName(VdsString.GetVdsString(Language.VDS_ECU_PART_TITLE_REPLACE), "EMS");
            tabPageEBOne.Text = ChangeECUName(tabPageEBOne.Text, "EMS");
            label4.Text = ChangeECUName(VdsString.GetVdsString(Language.VDS_ECU_PART_TITLE_REPLACE), "EMS");
            label1.Text = ChangeECUName(UIChangeEMS2ECM(VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_CHECK) + VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_JUMP_CHECK)), "EMS");
            label2.Text = ChangeECUName(label2.Text, "EMS");
            lblEBTip1.Text = UIChangeEMS2ECM(VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_SUCCESS_TIP));
            lblEorBTip1.Text = ChangeECUName(lblEorBTip1.Text, "EMS");
            lblEorBTipMain.Text = ChangeECUName(lblEorBTipMain.Text, "EMS");
        }
        /// <summary>
        /// Fills the labels with the MG record instructions, where each item after the first is
        /// indented by four spaces.
        /// </summary>
        private void ReplaceMG3SWShowInfo()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_TITLE_MG));
            label1.Text = UIChangeEMS2ECM(stringBuilder.ToString());
            stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_RECORD_TIP));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_VIEW_BOK).Insert(0,"    "));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_STAMP).Insert(0, "    "));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_REGISTER).Insert(0, "    "));
            label2.Text = UIChangeEMS2ECM(stringBuilder.ToString());
            lblEBTitle.Text = VdsString.GetVdsString(Language.VDS_ECU_PART_JUMP);
        }
        /// <summary>
        /// Builds the standard texts and then swaps strOrin for strReplace. For example, strOrin
        /// "ECM" with strReplace "TCU" turns the replace title into its TCU form. label1 is
        /// assigned twice, and the second assignment, with the swap applied, is the one that stays.
        /// </summary>
        private void ReplaceShowInfo(string strReplace, string strOrin)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_CHECK));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_JUMP_CHECK));
            label1.Text = UIChangeEMS2ECM(stringBuilder.ToString());
            stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_TITLE));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_MIN_5A).Insert(0, "    "));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_LESS_35_3V).Insert(0, "    "));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_CONNECT_CHARGER).Insert(0, "    "));
            label2.Text = UIChangeEMS2ECM(stringBuilder.ToString());
            lblEBTitle.Text = VdsString.GetVdsString(Language.VDS_ECU_PART_TITLE_REPLACE).Replace(strOrin, strReplace);
            label4.Text = VdsString.GetVdsString(Language.VDS_ECU_PART_TITLE_REPLACE).Replace(strOrin, strReplace);
            label1.Text = (UIChangeEMS2ECM(VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_CHECK) + VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_JUMP_CHECK))).Replace(strOrin, strReplace);
            label2.Text = label2.Text.Replace(strOrin, strReplace);
            lblEBTip1.Text = UIChangeEMS2ECM(VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_SUCCESS_TIP)).Replace(strOrin, strReplace);
        }
        /// <summary>
        /// Same as the two-argument form, with "ECM" fixed as the text being replaced.
        /// </summary>
        private void ReplaceShowInfo(string strReplace)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_CHECK));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_JUMP_CHECK));
            label1.Text = UIChangeEMS2ECM(stringBuilder.ToString());
            stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_TITLE));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_MIN_5A).Insert(0, "    "));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_LESS_35_3V).Insert(0, "    "));
            stringBuilder.AppendLine(VdsString.GetVdsString(Language.VDS_ECU_PART_CONNECT_CHARGER).Insert(0, "    "));
            label2.Text = UIChangeEMS2ECM(stringBuilder.ToString());
            lblEBTitle.Text = VdsString.GetVdsString(Language.VDS_ECU_PART_TITLE_REPLACE).Replace("ECM", strReplace);
            label4.Text = VdsString.GetVdsString(Language.VDS_ECU_PART_TITLE_REPLACE).Replace("ECM", strReplace);
            label1.Text = (UIChangeEMS2ECM(VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_CHECK) + VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_JUMP_CHECK))).Replace("ECM", strReplace);
            label2.Text = label2.Text.Replace("ECM", strReplace);
            lblEBTip1.Text = UIChangeEMS2ECM(VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_SUCCESS_TIP)).Replace("ECM", strReplace);
        }
        /// <summary>
        /// Returns the page to its start state and clears both code text boxes, so no code from an
        /// earlier run stays on screen.
        /// </summary>
        public void Cleanup()
        {
            GotoStartup();
            this.txtApplyCodes.Clear();
            this.txtAuthorizeCodes.Clear();
        }

        /// <summary>
        /// Rewrites ECU names in UI text according to the vehicle model. For the listed IP2x,
        /// IS12_18T and AP13 models it turns "EMS" into "ECM" and swaps the Chinese ECU term. Other
        /// models go through IP21MCEECUNameChangeHelper. With no vehicle set, the text comes back
        /// unchanged.
        /// </summary>
        private string UIChangeEMS2ECM(string name)
        {
            //IP21 can change ECM to EMS
            if (VDSCenter.Vehicle != null)
            {
                if (VDSCenter.Vehicle.InternalModel == "IP21"
                    || VDSCenter.Vehicle.InternalModel == "IP22"
                    || VDSCenter.Vehicle.InternalModel == "IP2X_TT"
                    || VDSCenter.Vehicle.InternalModel == "IS12_18T"
                    || VDSCenter.Vehicle.InternalModel == "IP22EU"
                    || VDSCenter.Vehicle.InternalModel =="IP22EUD"
                    || VDSCenter.Vehicle.InternalModel =="IP2XM2")
                {
                    return name.Replace("EMS", "ECM").Replace(VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_IN_CHINESE), VdsString.GetVdsString(Language.VDS_ECU_ECM_JISHU_INCHINESE));
                }
            }
            //AP13 can change ECM to EMS
            if (VDSCenter.Vehicle != null)
            {
                if (VDSCenter.Vehicle.InternalModel == "AP13_NSE"|| VDSCenter.Vehicle.InternalModel == "AP13_SGE")
                {
                    return name.Replace("EMS", "ECM").Replace(VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_IN_CHINESE), VdsString.GetVdsString(Language.VDS_ECU_ECM_JISHU_INCHINESE));
                }
            }
            if (VDSCenter.Vehicle != null)
            {
                return IP21MCEECUNameChangeHelper.ChangingReplaceECUNameEMS2ECM(VDSCenter.Vehicle.InternalModel, name);
            }
            return name;
        }

        /// <summary>
        /// Reads VDSCenter.Vehicle without a null check, so a vehicle must be set before calling.
        /// Only the IP21, IP22 and IP24 models are changed, and only for the names "EMS" and "TC";
        /// any other name or model returns the text unchanged.
        /// </summary>
        public static string ChangeECUName(string strOldName, string ECUName)
        {
            string model = VDSCenter.Vehicle.InternalModel;
            if (model == "IP21" || model== "IP22" ||model == IP24Name)
            {
                switch (ECUName)
                {
                    case "EMS":
                        return strOldName.Replace("EMS", "ECM").Replace(VdsString.GetVdsString(Language.VDS_ECU_PART_ECM_IN_CHINESE), VdsString.GetVdsString(Language.VDS_ECU_ECM_JISHU_INCHINESE));
                    case "TC":
                        // ECM is first turned into EMS, so both names end up as TC. For example,
                        // "Replace ECM" becomes "Replace TC".
                        return strOldName.Replace("ECM", "EMS").Replace("EMS", "TC");
                }
                return strOldName;
            }
            else
            {
                return strOldName;
            }

        }
        /// <summary>
        /// 停止日志
        /// </summary>
        /// <param name="flag">true:停止日志；false:开启日志</param>
        public static void StopLog(bool flag)
        {
            // Forwards the flag to the shared log manager, so the change applies to logging
            // everywhere and not only on this page.
            VDSCore.StrongLogManager.StopLog(flag);
        }

    }
}
