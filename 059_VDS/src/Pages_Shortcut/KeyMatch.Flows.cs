using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using GALBERA.DataTypes;
using GALBERA.VDS.Bussiness.OBD.LogInfo;
using GALBERA.VDS.Bussiness.OBD;
using GALBERA.VDS.PDU;
using GALBERA.VDS.Web;
using GALBERA;
using MessagePool.Model;
using NLog;
using Newtonsoft.Json.Linq;
using SYMELOR.Application.IO;
using SYMELOR.Support.Tools;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System;
using VDS.BaseConfigure;
using VDS.Business.Active;
using VDS.Common.CommData;
using VDS.Common.Constant;
using VDS.Common.Fault;
using VDS.Common.Files;
using VDS.Common.Forms;
using VDS.Common.Tools;
using VDS.Common.Tracks;
using VDS.Common.Units;
using VDS.Common;
using VDS.Core.Dables;
using VDS.Core.Impl.Service.ShellService;
using VDS.Core.Impl.Service;
using VDS.Ctrls;
using VDS.CustomControl;
using VDS.Dialog;
using VDS.Dico;
using VDS.ECUReprogrammingSDK;
using VDS.Editors;
using VDS.Forms;
using VDS.LogComponent;
using VDS.RTDComponent.Protocol;
using VDS.SpecificECU;
using VDS.Tips;
using VDS.Units;
using VDS.Utils.Config;
using VDS.Utils.Log;
using VDS.Utils;
using SAICMWResult = global::GALBERAResult;
using VDS.VDSDeal;
using VDS.Views;
using WELDEMEX;

namespace VDS.Pages_Shortcut
{
    /// <summary>
    /// The per-model key flows that the page's dispatch names (KeyAdd, KeyDisable, KeyRead) and
    /// that no piece holds, each written after the flow of the model that shares its requests.
    /// </summary>
    public partial class KeyMatch
    {
        /// <summary>The key states last read by the configured FlowA process.</summary>
        static List<string> stateListForFlowA = new List<string>();

        /// <summary>
        /// Sends one routine request in the open transaction. False when the request fails; the
        /// status is then 3 and the cause holds the middleware's reason.
        /// </summary>
        private bool _TransactionCommand(string familyName, string ecuName, string command, out int status, out string cause, out GALBERAHexaResult result)
        {
            status = 0;
            cause = "";
            result = VDSCore.MiddleWare.GALBERAHexa(familyName, ecuName, command, true, false);
            if (result.galberaResult != 0)
            {
                status = 3;
                cause = MiddleWareHelper.CommonCheckHexaResult(result, ecuName);
                return false;
            }
            return true;
        }

        /// <summary>The add page's failure step, with the cause under the step's own text.</summary>
        private void GotoErrorAddPage(string Msg)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(addact ? 2633u : 840u));
            if (Msg != null && Msg.Replace(" ", "") != "")
            {
                sb.AppendLine(Msg);
            }
            ThreadSafetyUIHelper.ChangeControlText(lblAddTip6, sb.ToString());
            setCommonInfo2();
            VDSCore.StrongLogManager.StopLog(false);
        }

        private string GetErrorMsg(string Msg)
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
                default:
                    sb.AppendLine(Msg);
                    break;
            }

            return sb.ToString();
        }

        private void GotoKeyAddForAP11()
        {
            Thread thID = new Thread(new ThreadStart(KeyAddForAP11));
            thID.IsBackground = false;
            thID.Start();

            VDSCore.ListThread.Add(thID);
        }

        private void GotoKeyDisableForAP11()
        {
            Thread thID = new Thread(new ThreadStart(KeyDisableForAP11));
            thID.IsBackground = false;
            thID.Start();

            VDSCore.ListThread.Add(thID);
        }

        // AS21 keeps its keys in AP12's fields (delFailedPromptForAS21 stands among them): its
        // read, add and delete are AP12's.
        private void KeyReadForAS21()
        {
            KeyReadForAP12();
        }

        private void KeyAddForAS21()
        {
            KeyAddForAP12();
        }

        private void KeyDisableForAS21()
        {
            KeyDisableForAP12();
        }

        // AP11: AP12's key list, delete and add; the key-in-use read of EP11 (AP12 likewise)
        private void _readKeyIDForAP11(out string g_KeyIDForAP11, out string g_activeStateForAP11)
        {
            causeForAP11 = "";
            g_KeyIDForAP11 = "";
            g_activeStateForAP11 = "";

            try
            {
                //进入编程模式//启动诊断仪与车辆BCM通讯并进入编程模式
                SAICMWResult galberaResult1 = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true);
                if (galberaResult1.galberaResult == 0)
                {
                    SAICMWResult galberaResult2 = VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
                        0x2ECDB585u,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    SAICMWResult galberaResult3 = VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                                                                    _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.
                                                                        SecurityProperty.Name, true, true);
                    if (galberaResult3.galberaResult == 0)
                    {
                        GALBERAHexaResult m_result = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "226202", true, true);
                        if (m_result.galberaResult!=0)
                        {
                            using (MyMessageBox2 tmp_MyMessageBox = new MyMessageBox2(VdsString.GetVdsString(710)))
                            {
                                MyFlatForm.showTransparentForm(tmp_MyMessageBox);

                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            return;
                        }
                        else
                        {

                            // The read response places the slot number of the key in use in the
                            // high nibble of the byte at offset 3. For a byte of 0x30, the shift
                            // gives 3, which is stored as "3" to match the slot strings in
                            // _oldKeysForAP11.
                            int vaule = System.Convert.ToInt32(m_result.hexaString.Substring(6, 2), 16);
                            vaule >>= 4;
                            g_KeyIDForAP11 = System.Convert.ToString(vaule);
                            vaule = System.Convert.ToInt32(m_result.hexaString.Substring(8, 2), 16);
                            // Bit 0x08 of the next byte sets the activation text. Any other value
                            // of that bit shows "--".
                            if ((vaule & 0x08) == 0x08)
                            {
                                g_activeStateForAP11 = VdsString.GetVdsString(294);
                            }
                            else
                            {
                                g_activeStateForAP11 = "--";
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        }
                    }
                    else
                    {
                        using (MyMessageBox2 tmp_MyMessageBox = new MyMessageBox2(VdsString.GetVdsString(455)))
                        {
                            MyFlatForm.showTransparentForm(tmp_MyMessageBox);

                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                }
                else
                {
                    using (MyMessageBox2 tmp_MyMessageBox = new MyMessageBox2(VdsString.GetVdsString(711)))
                    {
                        MyFlatForm.showTransparentForm(tmp_MyMessageBox);

                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (NegativeResponseException nrEx)
            {
                using (MyMessageBox2 tmp_MyMessageBox = new MyMessageBox2(nrEx.Message))
                {
                    MyFlatForm.showTransparentForm(tmp_MyMessageBox);

                }
                throw nrEx;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
            }
        }

        private void _readKeyIDForAP12(out string g_KeyIDForAP12, out string g_activeStateForAP12)
        {
            causeForAP12 = "";
            g_KeyIDForAP12 = "";
            g_activeStateForAP12 = "";

            try
            {
                //进入编程模式//启动诊断仪与车辆BCM通讯并进入编程模式
                SAICMWResult galberaResult1 = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true);
                if (galberaResult1.galberaResult == 0)
                {
                    SAICMWResult galberaResult2 = VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
                        0x2ECDB585u,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    SAICMWResult galberaResult3 = VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                                                                    _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.
                                                                        SecurityProperty.Name, true, true);
                    if (galberaResult3.galberaResult == 0)
                    {
                        GALBERAHexaResult m_result = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "226202", true, true);
                        if (m_result.galberaResult!=0)
                        {
                            using (MyMessageBox2 tmp_MyMessageBox = new MyMessageBox2(VdsString.GetVdsString(710)))
                            {
                                MyFlatForm.showTransparentForm(tmp_MyMessageBox);

                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            return;
                        }
                        else
                        {

                            // The read response places the slot number of the key in use in the
                            // high nibble of the byte at offset 3. For a byte of 0x30, the shift
                            // gives 3, which is stored as "3" to match the slot strings in
                            // _oldKeysForAP12.
                            int vaule = System.Convert.ToInt32(m_result.hexaString.Substring(6, 2), 16);
                            vaule >>= 4;
                            g_KeyIDForAP12 = System.Convert.ToString(vaule);
                            vaule = System.Convert.ToInt32(m_result.hexaString.Substring(8, 2), 16);
                            // Bit 0x08 of the next byte sets the activation text. Any other value
                            // of that bit shows "--".
                            if ((vaule & 0x08) == 0x08)
                            {
                                g_activeStateForAP12 = VdsString.GetVdsString(294);
                            }
                            else
                            {
                                g_activeStateForAP12 = "--";
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        }
                    }
                    else
                    {
                        using (MyMessageBox2 tmp_MyMessageBox = new MyMessageBox2(VdsString.GetVdsString(455)))
                        {
                            MyFlatForm.showTransparentForm(tmp_MyMessageBox);

                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                }
                else
                {
                    using (MyMessageBox2 tmp_MyMessageBox = new MyMessageBox2(VdsString.GetVdsString(711)))
                    {
                        MyFlatForm.showTransparentForm(tmp_MyMessageBox);

                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (NegativeResponseException nrEx)
            {
                using (MyMessageBox2 tmp_MyMessageBox = new MyMessageBox2(nrEx.Message))
                {
                    MyFlatForm.showTransparentForm(tmp_MyMessageBox);

                }
                throw nrEx;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
            }
        }

        private void readKeyIDForAP12()
        {
            _readKeyIDForAP12(out g_KeyIDForAP12, out g_activeStateForAP12);
        }

        private void addToSaveListForAP12() 
        {
            if (!g_SaveListForAP12.Contains(g_KeyIDForAP12))
            {
                g_SaveListForAP12.Add(g_KeyIDForAP12);
            }
            g_KeyIDForAP12 = "";
        }

        private void addToSaveListForAP11() 
        {
            if (!g_SaveListForAP11.Contains(g_KeyIDForAP11))
            {
                g_SaveListForAP11.Add(g_KeyIDForAP11);
            }
            g_KeyIDForAP11 = "";
        }

        void getOldKeysForAP11()
        {
            _oldKeysForAP11.Clear();
            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true).galberaResult == 0)
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name,
                        _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
                        785233285u,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, true, true).galberaResult == 0)
                    {
                        GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "22D122", true, true);
                        if (result.galberaResult != 0)
                        {
                            causeForAP11 = VdsString.GetVdsString(712) +"！";

                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            return;
                        }
                        // Byte 3 of the 22D122 reply is a bitmask of paired key slots: bit 0 is
                        // slot 1 up to bit 4 for slot 5, so a reply whose hex string has "13" at
                        // offset 6 (0x13 = 10011b) yields slots 1, 2 and 5. Bits above bit 4 are
                        // ignored.
                        int nowKeyStates = Convert.ToInt32(result.hexaString.Substring(6, 2), 16);
                        if ((nowKeyStates & 1) == 1)
                        {
                            _oldKeysForAP11.Add("1");
                        }
                        if ((nowKeyStates & 2) == 2)
                        {
                            _oldKeysForAP11.Add("2");
                        }
                        if ((nowKeyStates & 4) == 4)
                        {
                            _oldKeysForAP11.Add("3");
                        }
                        if ((nowKeyStates & 8) == 8)
                        {
                            _oldKeysForAP11.Add("4");
                        }
                        if ((nowKeyStates & 16) == 16)
                        {
                            _oldKeysForAP11.Add("5");
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        causeForAP11 = VdsString.GetVdsString(455) + "！";
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        return ;
                    }
                }
                else
                {
                    causeForAP11 = VdsString.GetVdsString(711) +"！";
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    return;
                }
            }
            catch (NegativeResponseException nex)
            {
                using (MyMessageBox2 frm = new MyMessageBox2(nex.Message))
                {
                    MyFlatForm.showTransparentForm(frm);
                }
                causeForAP11 = nex.Message;
                // The negative response is rethrown after it is shown, so the caller must handle
                // it. The transaction is not ended on this path.
                throw nex;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                return;
            }
        }

        void deleteKeysForAP11()
        {
            _deleteKeysForAP11(out g_delSuccessForAP11, out idelSuccessForAP11);
        }

        void _deleteKeysForAP11(out bool g_delSuccessForAP11, out int idelSuccessForAP11)
        {
            causeForAP11 = "";
            g_delSuccessForAP11 = true;
            idelSuccessForAP11 = 0;
            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true).galberaResult == 0)
                {

                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name,
                        _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
                        785233285u,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, true, true).galberaResult == 0)
                    {
                        foreach (string item in toDeleteKeysForAP11)
                        {
                            // currentDelKeyID keeps the slot being processed, so after a failure
                            // it names the slot that stopped the loop.
                            currentDelKeyID = item;
                            //发送删除指令
                            if (VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                                "31017002"+item.PadLeft(2, '0'), true, true).galberaResult != 0)
                            {
                                causeForAP11 = VdsString.GetVdsString(292) + "(31017002)" + VdsString.GetVdsString(293);
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);

                                idelSuccessForAP11 = -1;
                                return;
                            }

                            //发送查询指令
                            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
               "31037002", true, true);
                            if (!MiddleWareHelper.CheckHexaResult(result))
                            {
                                causeForAP11 = VdsString.GetVdsString(292) + "(31037002)" + VdsString.GetVdsString(293);
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);

                                idelSuccessForAP11 = -1;
                                return;
                            }

                            //返回结果
                            causeForAP11 = result.hexaString.Substring(8, 2);
                            if (causeForAP11 != "00")
                            {
                                idelSuccessForAP11 = -1;
                                g_delSuccessForAP11 = false;
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);

                                return;
                            }

                            idelSuccessForAP11 = 0;
                            g_delSuccessForAP11 = true;
                        }

                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        return;
                    }
                    else
                    {
                        causeForAP11 = "Seed2Key: " + VdsString.GetVdsString(295);
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        idelSuccessForAP11 = -1;
                        return;
                    }
                }
                else
                {
                    causeForAP11 = "SAICECUBeginTransaction: " + VdsString.GetVdsString(163);
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);

                    idelSuccessForAP11 = -1;
                    return;
                }
            }
            catch (NegativeResponseException nex)
            {
                using (MyMessageBox2 frm = new MyMessageBox2(nex.Message))
                {
                    MyFlatForm.showTransparentForm(frm);
                }
                causeForAP11 = nex.Message;
                idelSuccessForAP11 = -1;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);

                idelSuccessForAP11 = -1;
            }
        }

        void KeyAddForAP11()
        {
            switch (myTabControl3.SelectedTab.Name)
            {
                case "tabPageAddKey1":
                    try
                    {
                        // The main form stays disabled while the module is busy, and finally
                        // re-enables it on every exit path.
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                        if (!KeyStart())
                        {
                            setCommonInfo3();
                            return;
                        }
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);

                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey2");

                        #region

                        //获取Vin码
                        Dictionary<string, string> DTCInfo_new = new Dictionary<string, string>();
                        Dictionary<string, string> DIDInfo_new = new Dictionary<string, string>();
                        XmlDocument doc = new XmlDocument();

                        string configureID_new;
                        string newVin_new;

                        if (!ConfigureVehicle.ReadConfigureInfoNew("", "", DTCInfo_new, DIDInfo_new, out configureID_new, out newVin_new, false, 3))
                        {
                            setCommonInfo3();
                            return;
                        }
                        _vin = newVin_new;
                        setCommonInfo1();

                        lblVin.Text = newVin_new;
                        txtAuthorizeCodes.Text = "";

                        // The timestamp becomes part of the request code, and it is kept in random
                        // for the later authorization step. A new request code is made on each
                        // pass through this page.
                        random = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                        // The third argument selects the authorization kind: "2" is general
                        // authorization and "1" is next-generation, as the inline comment says.
                        string n = SYMELOR.Support.Tools.Security.PINRequestEncode(newVin_new, random, "2"); //2是通用授权，1是次一代授权
                        txtApplyCodes.Text = n;

                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey3");

                        #endregion
                    }
                    finally
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    }

                    break;

                case "tabPageAddKey3":
                    try
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                        // The PIN from authorization is appended to the 3101700101 write request
                        // in _AddKeyForAP11, so it must be set before AddKeyForAP11 runs.
                        PINForAP11 = "";
                        //授权
                        if (!Authorize1(out PINForAP11))
                        {
                            ThreadSafetyUIHelper.ChangeControlText(label3, VdsString.GetVdsString(1231)); //通用错误提示
                            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);
                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey7");
                            return;
                        }

                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);

                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey4");

                        bool _isRetry = false;

                        // After a successful write the user may add another key. Each retry sends
                        // the same PIN again, without a new authorization.
                        do
                        {
                            _isRetry = false;

                            //写入密钥
                            if (!AddKeyForAP11())
                            {                            
                                GotoErrorAddPage(causeForAP11);
                                break;
                            }

                            else if (g_AddSuccessForAP11 != 0)
                            {
                                GotoErrorAddPage(causeForAP11);
                            }
                            else if (g_AddSuccessForAP11 == 0)
                            {
                                string msg = VdsString.GetVdsString(301);
                                ValueBox value = new ValueBox();
                                using (MyMessageBox1 frm = new MyMessageBox1(msg, value))
                                {
                                    MyFlatForm.showTransparentForm(frm);
                                }

                                if (value.IsTrue)
                                {
                                    _isRetry = true;
                                }
                            }

                        } while (_isRetry);

                        if (g_AddSuccessForAP11 == 0)
                        {
                            ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(836));
                            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, true);
                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, true);
                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey5");
                            KeyRead(); 
                        }
                    }
                    finally
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    }
                    break;

                case "tabPageAddKey7":
                    if (rbApplyAgain.Checked)
                    {
                        //重新授权
                        txtAuthorizeCodes.Text = "";
                        ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(268));
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey3");
                    }
                    else if (rbAuthorizeAgain.Checked)
                    {
                        //重新申请                        
                        txtAuthorizeCodes.Text = "";
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey1");
                        // This handler is called directly so the new request code is made at once,
                        // without a second click from the user.
                        vdsButtonAddKeyNext_Click(null, null);
                    }
                    setCommonInfo1();
                    break;

                default:
                    setCommonInfo();
                    break;
            }
        }

        bool AddKeyForAP11()
        {
            return _AddKeyForAP11(out g_AddSuccessForAP11);
        }

        bool _AddKeyForAP11(out int g_AddSuccessForAP11)
        {
            g_AddSuccessForAP11 = 0;
            causeForAP11 = "";
            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true).galberaResult == 0)
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name,
                        _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
                        785233285u,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, true, true).galberaResult == 0)
                    {
                        //发送数据
                        if (VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                            "3101700101" + PINForAP11, true, true).galberaResult != 0)
                        {
                            causeForAP11 = VdsString.GetVdsString(292) + "(3101700101)" + VdsString.GetVdsString(293);
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            g_AddSuccessForAP11 = 1;//发送数据失败1                            
                            return false;
                        }
                        //等待6S
                        Thread.Sleep(6000);
                        //发送查询结果数据
                        GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                    "31037001", true, true);
                        if (!MiddleWareHelper.CheckHexaResult(result))
                        {
                            causeForAP11 = VdsString.GetVdsString(292) + "(31037001)" + VdsString.GetVdsString(293);
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            g_AddSuccessForAP11 = 8;
                            return false;
                        }
                        //返回结果
                        causeForAP11 = result.hexaString.Substring(8, 2);
                        if (causeForAP11 != "00")
                        {
                            g_AddSuccessForAP11 = 3;//远程失败                            
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        causeForAP11 = VdsString.GetVdsString(455);
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        g_AddSuccessForAP11 = 7;//S2k失败
                    }

                }
                else
                {
                    g_AddSuccessForAP11 = 6; //SAICECUBeginTransaction失败
                    causeForAP11 = VdsString.GetVdsString(711);
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (NegativeResponseException nex)
            {
                using (MyMessageBox2 frm = new MyMessageBox2(nex.Message))
                {
                    MyFlatForm.showTransparentForm(frm);
                }
                causeForAP11 = nex.Message;
                g_AddSuccessForAP11 = 4;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                g_AddSuccessForAP11 = 4;
            }
            // True is returned on every path except a failed start or result request. Callers must
            // also check g_AddSuccessForAP11, where 0 is success, 3 is a nonzero result, 4 is an
            // exception, 6 is a failed transaction start and 7 is a failed seed-key step.
            return true;
        }

        // BP11/BP12/BP13/MG7: the add and delete flows of IP21 MCE over BP12's key fields and reads
        // (the GIM models' delete request is not named by the code: they take the BCM requests)
        private void KeyAddForBP13()
        {
            switch (myTabControl3.SelectedTab.Name)
            {                
                case "tabPageAddKey1":
                    try
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                        if (KeyStart() == false)
                        {
                            setCommonInfo3();
                            return;
                        }
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey2");
                        Dictionary<string, string> paraDic = new Dictionary<string, string>();
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        XmlDocument configDoc = new XmlDocument();
                        String date;
                        String vin;
                        if (ConfigureVehicle.ReadConfigureInfoNew("", "", paraDic, dic, out date, out vin, false, 3) == false)
                        {
                            setCommonInfo3();
                            return;
                        }
                        _vin = vin;
                        setCommonInfo1();
                        lblVin.Text = vin;
                        txtAuthorizeCodes.Text = "";
                        // The timestamp is stored in random because the same value has to be used
                        // later when the authorization code returned for this request is checked.
                        random = DateTime.Now.ToString("yyyyMMddHHmmss");
                        // The request code is built from the VIN read from the vehicle
                        // configuration, so it matches the connected vehicle.
                        string code = SYMELOR.Support.Tools.Security.PINRequestEncode(vin, random, "2");
                        txtApplyCodes.Text = code;
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey3");
                        

                    }
                    finally
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    }
                    break;
                case "tabPageAddKey3":
                    try
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                        int result = 0;
                        PINForBP12 = "";
                        // When the authorization code is not accepted, the wizard goes to page 7,
                        // where the user chooses to enter a code again or to apply for a new one.
                        if (!Authorize1(out PINForBP12))
                        {
                            ThreadSafetyUIHelper.ChangeControlText(label3, VdsString.GetVdsString(1231));
                            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);

                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey7");
                            return;
                        }
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey4");


                        // Each time an add succeeds, the user is asked whether to add another key.
                        // Answering yes runs the whole transaction again with the same PIN.
                        bool bRetry = false; 
                        do
                        {
                            bRetry = false; 
                            // A false return with result 0 is not treated as a failure to go back
                            // to the main frame. Only a non-zero needToMainFrom leaves the flow.
                            // Otherwise the g_AddSuccessForBP12 code decides which page comes
                            // next.
                            if (!AddKeyForBP12(out result) && result != 0)
                            {
                                Go27Fmain();
                                return;
                            }
                            // Any non-zero code is a failure, and causeForBP12 holds the detail
                            // for the error page.
                            if (g_AddSuccessForBP12 != 0)//授权失败
                            {
                                GotoErrorAddPage(causeForBP12);
                            }
                            else if (g_AddSuccessForBP12 == 0)//授权成功
                            {
                                string strSetOption301 = VdsString.GetVdsString(301);
                                ValueBox setOption301 = new ValueBox();
                                using (MyMessageBox1 myMessageBox1 = new MyMessageBox1(strSetOption301, setOption301))
                                {
                                    MyFlatForm.showTransparentForm(myMessageBox1);
                                }
                                if (setOption301.IsTrue)
                                {
                                    bRetry = true;  
                                }
                            }
                        } while (bRetry);

                        // A result of 1, 2 or 3 means the flow already left for another page. The
                        // success page and the key read are shown only when result is none of
                        // these.
                        if (result != 1 && result != 2 && result != 3)
                        {
                            if (g_AddSuccessForBP12 == 0)//成功
                            {
                                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, true);
                                ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(836));
                                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, true);
                                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey5");
                                KeyRead();
                            }
                        }
                    }
                    finally
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    }
                    break;
          
                // Applying again goes back to the code-entry page and keeps the same request code.
                // Authorizing again restarts from page 1 and so builds a new request.
                case "tabPageAddKey7":
                    if (rbApplyAgain.Checked)
                    {
                        
                        txtAuthorizeCodes.Text = "";
                        ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(268));
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey3");
                    }
                    else if (rbAuthorizeAgain.Checked)
                    {
                        txtAuthorizeCodes.Text = "";
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey1");
                        // The click handler is called directly so that page 1 runs at once and a
                        // new request code is generated.
                        vdsButtonAddKeyNext_Click(null,null);
                    }
                    setCommonInfo1();
                    break;
                default:
                    setCommonInfo();
                    break;
            }
        }

        private bool AddKeyForBP12(out int needToMainFrom)
        {
            needToMainFrom = 0;
            return _AddKeyForBP12(out g_AddSuccessForBP12, out needToMainFrom);
        }

        private bool _AddKeyForBP12(out int g_AddSuccessForBP12, out int needToMainFrom)
        {
            needToMainFrom = 0;
            g_AddSuccessForBP12 = 0;
            causeForBP12 = "";
            try
            {
                GALBERAResult beginTransaction = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                if(!MiddleWareHelper.CheckResult(beginTransaction, _bcmFamily.ActionEcu.Name))
                {
                    needToMainFrom = 1;
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    return false ;
                }
                if (beginTransaction.galberaResult == 0)
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);
                    GALBERAResult skv = VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name);
                    if (skv.galberaResult == 0)
                    {
                        // The PIN returned by Authorize1 is appended directly after the fixed
                        // "3101700101" prefix. Its hex formatting therefore has to match what
                        // routine 7001 expects.
                        GALBERAHexaResult hexa = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "3101700101" + PINForBP12, false);
                        if (!MiddleWareHelper.Checkkey(hexa, _bcmFamily.ActionEcu.Name, out needToMainFrom, "71017001"))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            g_AddSuccessForBP12 = 1;
                            needToMainFrom = 1;
                            return false;
                        }
                        // The add routine is given ten seconds, twice the delete wait, before its
                        // result is requested.
                        Thread.Sleep(10000);
                        GALBERAHexaResult hexaOld1 = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31037001", false);
                        if (!MiddleWareHelper.Checkkey_add(hexaOld1, _bcmFamily.ActionEcu.Name, out needToMainFrom, "71037001"))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            g_AddSuccessForBP12 = 8;
                            needToMainFrom = 1;
                            return false;
                        }
                        // The add result is read the same way as the delete result: the byte right
                        // after the "71037001" echo. Any value other than "00" sets code 3, and
                        // the method still returns true. The caller then shows the error page
                        // instead of going back to the main frame.
                        causeForBP12 = hexaOld1.hexaString.Substring(8, 2);
                        if (causeForBP12 != "00")
                        {
                            g_AddSuccessForBP12 = 3;
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        MiddleWareHelper.ShowMes();
                        needToMainFrom = 1;
                        return false;
                    }
                }
                else
                {
                    g_AddSuccessForBP12 = 6;
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    causeForBP12 = "SAICECUBeginTransaction: " + VdsString.GetVdsString(163);
                }
            }
            catch (Exception error)
            {
                Console.WriteLine(error.ToString());
                VDSCore.Log.Append(error.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                g_AddSuccessForBP12 = 4;
            }
            return true;
        }

        private void KeyDisableForBP13Main()
        {
            int needToMainFrom = 0;
            if (myTabControl2.SelectedTab.Name == "tabPageDelete1" || myTabControl2.SelectedTab.Name == "tabPageDelete3")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    if (KeyStart() == false)
                    {
                        setCommonInfo3();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete2");
                    if (KeyDisableForBP13Step1(out needToMainFrom))
                    {
                        if (needToMainFrom != 0)
                        {
                            Go27Fmain();
                            return;
                        }
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete3");
                        return;

                    }
                    // A fire cycle is run before the module's current key list is read. If it
                    // leaves the device disconnected, the delete stops there.
                    FireCycle.DoFireCycle();
                    if(!VDSCore.DeviceStatus)
                    {
                        setCommonInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete4");
                    ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(837));
                    getOldKeysForBP12(out needToMainFrom);
                    if (needToMainFrom == 1)
                    {
                        Go27Fmain();
                        return;
                    }

                    // Only keys that are on the module and not in the keep list get deleted. A key
                    // that is kept but not present is ignored.
                    toDeleteKeysForBP12.Clear();
                    for (int i = 0; i < _oldKeysForBP12.Count; i++)
                    {
                        // ToArray copies the whole list on every check. The check only needs
                        // membership by index.
                        if (!g_SaveListForBP12.Contains(_oldKeysForBP12.ToArray()[i]))
                        {
                            toDeleteKeysForBP12.Add(_oldKeysForBP12.ToArray()[i]);
                        }
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(838));
                    deleteKeysForBP12(out needToMainFrom);
                    if (needToMainFrom == 1)
                    {
                        Go27Fmain();
                        return;
                    }
                    if (!g_delSuccessForBP12)
                    {
                        GotoErrorDeletePage(causeForBP12);
                    }
                    else if (idelSuccessForBP12 == 0)
                    {
                        ThreadSafetyUIHelper.ChangeControlText(vdsButtonDeleteNext, VdsString.GetVdsString(836));
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDeleteSuccess");
                        KeyRead();
                    }
                    else
                    {
                        GotoErrorDeletePage(causeForBP12);
                    }
                    // Both lists are cleared so the next delete run starts from a new read and a
                    // new selection.
                    g_SaveListForBP12.Clear();
                    _oldKeysForBP12.Clear();
                    return;
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else
            {
                setCommonInfo();
            }
        }

        private void _deleteKeysForBP12(out bool g_delSuccessForBP12, out int idelSuccessForBP12, out int needToMainFrom)
        {
            needToMainFrom = 0;
            causeForBP12 = "";
            // Outputs start out as success, so an empty delete list counts as a successful delete
            // once the transaction and security access pass.
            g_delSuccessForBP12 = true;
            idelSuccessForBP12 = 0;
            try
            {
                GALBERAResult beginTransaction = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(beginTransaction, _bcmFamily.ActionEcu.Name))
                {
                    // The transaction is ended here even though it failed to begin, so the ECU is
                    // not left with a half-open session.
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    g_delSuccessForBP12 = false; needToMainFrom = 1;
                    return;
                }

                // CheckResult can accept a non-zero galberaResult. That case falls through to the
                // info box below instead of returning to the main frame.
                if (beginTransaction.galberaResult == 0)
                {
                    // Security access has to be configured and validated before any routine
                    // request is sent. The routine requests below are sent only after
                    // SAICSKValidate returns 0.
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);
                    GALBERAResult skv = VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name);
                    if (skv.galberaResult == 0)
                    {
                        for (int i = 0; i < toDeleteKeysForBP12.Count; i++)
                        {
                            string str = toDeleteKeysForBP12[i];
                            this.currentDelKeyID = str;
                            // Each key ID is padded to two hex digits and appended to the start
                            // request for routine 7002. For example, key "3" is sent as
                            // "3101700203". IDs longer than two characters are appended unchanged.
                            GALBERAHexaResult hexa = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31017002" + str.PadLeft(2, '0'), false);
                            if (!MiddleWareHelper.Checkkey_Del(hexa, _bcmFamily.ActionEcu.Name, out needToMainFrom, "71017002"))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                needToMainFrom = 1; g_delSuccessForBP12 = false; idelSuccessForBP12 = -1; return;
                            }
                            // Checkkey_Del can pass a response whose galberaResult is non-zero. That
                            // case is reported as a failed request, but g_delSuccessForBP12
                            // stays true. The caller then tells it apart through
                            // idelSuccessForBP12 == -1.
                            if (hexa.galberaResult != 0)
                            {
                                causeForBP12 = VdsString.GetVdsString(292) + "(31017002)" + VdsString.GetVdsString(293);
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);  
                                idelSuccessForBP12 = -1; 
                                return;
                            }
                            // The module gets five seconds to run the delete routine before its
                            // result is requested with sub-function 03. Reading the result sooner
                            // may return a result from before the routine has finished.
                            Thread.Sleep(5000);
                            GALBERAHexaResult hexaOld1 = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31037002", false);
                            if (!MiddleWareHelper.CheckKey_del(hexaOld1, _bcmFamily.ActionEcu.Name, out needToMainFrom, "71037002"))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                needToMainFrom =1;g_delSuccessForBP12 = false; idelSuccessForBP12 = -1; return; 
                            }
                            // The first two hex characters after the 8-character echo "71037002"
                            // are the routine's first result byte. Only "00" counts as a deleted
                            // key. Any other value is kept in causeForBP12 so the error page
                            // can show it.
                            causeForBP12 = hexaOld1.hexaString.Substring(8, 2);
                            if (causeForBP12 != "00")
                            {
                                idelSuccessForBP12 = -1;
                                g_delSuccessForBP12 = false;//删除失败
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name); 
                                return;
                            }
                            // The flags are reset after each key, so their values reflect the last
                            // key processed.
                            idelSuccessForBP12 = 0;
                            g_delSuccessForBP12 = true;//删除成功   
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        // A failed security validation ends the transaction before the message is
                        // shown.
                        MiddleWareHelper.ShowMes();
                        g_delSuccessForBP12 = false; idelSuccessForBP12 = -1; needToMainFrom = 1; return;
                    }

                }
                else
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(711));
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    idelSuccessForBP12 = -1;
                }
            }
            catch (Exception error)
            {
                Console.WriteLine(error.ToString());
                VDSCore.Log.Append(error.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                idelSuccessForBP12 = -1;
            }
        }

        // ZP11: the add flow of IP21 MCE over ZP11's fields
        private void KeyAddForZP11()
        {
            switch (myTabControl3.SelectedTab.Name)
            {                
                case "tabPageAddKey1":
                    try
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                        if (KeyStart() == false)
                        {
                            setCommonInfo3();
                            return;
                        }
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey2");
                        Dictionary<string, string> paraDic = new Dictionary<string, string>();
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        XmlDocument configDoc = new XmlDocument();
                        String date;
                        String vin;
                        if (ConfigureVehicle.ReadConfigureInfoNew("", "", paraDic, dic, out date, out vin, false, 3) == false)
                        {
                            setCommonInfo3();
                            return;
                        }
                        _vin = vin;
                        setCommonInfo1();
                        lblVin.Text = vin;
                        txtAuthorizeCodes.Text = "";
                        // The timestamp is stored in random because the same value has to be used
                        // later when the authorization code returned for this request is checked.
                        random = DateTime.Now.ToString("yyyyMMddHHmmss");
                        // The request code is built from the VIN read from the vehicle
                        // configuration, so it matches the connected vehicle.
                        string code = SYMELOR.Support.Tools.Security.PINRequestEncode(vin, random, "2");
                        txtApplyCodes.Text = code;
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey3");
                        

                    }
                    finally
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    }
                    break;
                case "tabPageAddKey3":
                    try
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                        int result = 0;
                        PINForZP11 = "";
                        // When the authorization code is not accepted, the wizard goes to page 7,
                        // where the user chooses to enter a code again or to apply for a new one.
                        if (!Authorize1(out PINForZP11))
                        {
                            ThreadSafetyUIHelper.ChangeControlText(label3, VdsString.GetVdsString(1231));
                            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);

                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey7");
                            return;
                        }
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey4");


                        // Each time an add succeeds, the user is asked whether to add another key.
                        // Answering yes runs the whole transaction again with the same PIN.
                        bool bRetry = false; 
                        do
                        {
                            bRetry = false; 
                            // A false return with result 0 is not treated as a failure to go back
                            // to the main frame. Only a non-zero needToMainFrom leaves the flow.
                            // Otherwise the g_AddSuccessForZP11 code decides which page comes
                            // next.
                            if (!AddKeyForZP11(out result) && result != 0)
                            {
                                Go27Fmain();
                                return;
                            }
                            // Any non-zero code is a failure, and causeForZP11 holds the detail
                            // for the error page.
                            if (g_AddSuccessForZP11 != 0)//授权失败
                            {
                                GotoErrorAddPage(causeForZP11);
                            }
                            else if (g_AddSuccessForZP11 == 0)//授权成功
                            {
                                string strSetOption301 = VdsString.GetVdsString(301);
                                ValueBox setOption301 = new ValueBox();
                                using (MyMessageBox1 myMessageBox1 = new MyMessageBox1(strSetOption301, setOption301))
                                {
                                    MyFlatForm.showTransparentForm(myMessageBox1);
                                }
                                if (setOption301.IsTrue)
                                {
                                    bRetry = true;  
                                }
                            }
                        } while (bRetry);

                        // A result of 1, 2 or 3 means the flow already left for another page. The
                        // success page and the key read are shown only when result is none of
                        // these.
                        if (result != 1 && result != 2 && result != 3)
                        {
                            if (g_AddSuccessForZP11 == 0)//成功
                            {
                                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, true);
                                ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(836));
                                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, true);
                                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey5");
                                KeyRead();
                            }
                        }
                    }
                    finally
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    }
                    break;
          
                // Applying again goes back to the code-entry page and keeps the same request code.
                // Authorizing again restarts from page 1 and so builds a new request.
                case "tabPageAddKey7":
                    if (rbApplyAgain.Checked)
                    {
                        
                        txtAuthorizeCodes.Text = "";
                        ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(268));
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey3");
                    }
                    else if (rbAuthorizeAgain.Checked)
                    {
                        txtAuthorizeCodes.Text = "";
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey1");
                        // The click handler is called directly so that page 1 runs at once and a
                        // new request code is generated.
                        vdsButtonAddKeyNext_Click(null,null);
                    }
                    setCommonInfo1();
                    break;
                default:
                    setCommonInfo();
                    break;
            }
        }

        private bool AddKeyForZP11(out int needToMainFrom)
        {
            needToMainFrom = 0;
            return _AddKeyForZP11(out g_AddSuccessForZP11, out needToMainFrom);
        }

        private bool _AddKeyForZP11(out int g_AddSuccessForZP11, out int needToMainFrom)
        {
            needToMainFrom = 0;
            g_AddSuccessForZP11 = 0;
            causeForZP11 = "";
            try
            {
                GALBERAResult beginTransaction = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                if(!MiddleWareHelper.CheckResult(beginTransaction, _bcmFamily.ActionEcu.Name))
                {
                    needToMainFrom = 1;
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    return false ;
                }
                if (beginTransaction.galberaResult == 0)
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);
                    GALBERAResult skv = VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name);
                    if (skv.galberaResult == 0)
                    {
                        // The PIN returned by Authorize1 is appended directly after the fixed
                        // "3101700101" prefix. Its hex formatting therefore has to match what
                        // routine 7001 expects.
                        GALBERAHexaResult hexa = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "3101700101" + PINForZP11, false);
                        if (!MiddleWareHelper.Checkkey(hexa, _bcmFamily.ActionEcu.Name, out needToMainFrom, "71017001"))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            g_AddSuccessForZP11 = 1;
                            needToMainFrom = 1;
                            return false;
                        }
                        // The add routine is given ten seconds, twice the delete wait, before its
                        // result is requested.
                        Thread.Sleep(10000);
                        GALBERAHexaResult hexaOld1 = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31037001", false);
                        if (!MiddleWareHelper.Checkkey_add(hexaOld1, _bcmFamily.ActionEcu.Name, out needToMainFrom, "71037001"))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            g_AddSuccessForZP11 = 8;
                            needToMainFrom = 1;
                            return false;
                        }
                        // The add result is read the same way as the delete result: the byte right
                        // after the "71037001" echo. Any value other than "00" sets code 3, and
                        // the method still returns true. The caller then shows the error page
                        // instead of going back to the main frame.
                        causeForZP11 = hexaOld1.hexaString.Substring(8, 2);
                        if (causeForZP11 != "00")
                        {
                            g_AddSuccessForZP11 = 3;
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        MiddleWareHelper.ShowMes();
                        needToMainFrom = 1;
                        return false;
                    }
                }
                else
                {
                    g_AddSuccessForZP11 = 6;
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    causeForZP11 = "SAICECUBeginTransaction: " + VdsString.GetVdsString(163);
                }
            }
            catch (Exception error)
            {
                Console.WriteLine(error.ToString());
                VDSCore.Log.Append(error.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                g_AddSuccessForZP11 = 4;
            }
            return true;
        }

        // IP21 MCE: the delete steps and read of ZP11 (the same out-needToMainFrom form) over IP21 MCE's fields
        private bool KeyDisableForIP21MCEStep1(out int needToMainFrom)
        {
            needToMainFrom = 0;

            // The lists are created lazily, so values saved in earlier rounds of the same session
            // are kept.
            if (toDeleteKeysForIP21MCE == null)
            {
                toDeleteKeysForIP21MCE = new List<string>();
            }

            if (g_SaveListForIP21MCE == null)
            {
                g_SaveListForIP21MCE = new List<string>();
            }

            bool hasPressOk = false;

            hasPressOk = false;

            readKeyIDForIP21MCE(out needToMainFrom);
            if (needToMainFrom != 0)
            {
                return true;//退出，回到主界面
            }

            // The key that was read is saved before the user is asked to remove it. The order
            // matters because the next key read overwrites the ID.
            addToSaveListForIP21MCE();

            string bText = VdsString.GetVdsString(282);//"请把钥匙拿开!\n\n然后按“确定”按钮"
            ValueBox result = new ValueBox();
            using (MyMessageBox6 f = new MyMessageBox6(bText, result))
            {
                MyFlatForm.showTransparentForm(f);
            }
            if (result.IsTrue)
            {
                hasPressOk = true;
            }

            return hasPressOk;

        }

        private void KeyReadForIP21MCE()
        {
            int needToMainFrom = 0;
            _stateListForIP21MCE.Clear();

            //获取激活钥匙
            getOldKeysForIP21MCE(out needToMainFrom);
            // A result of -1 never comes from getOldKeysForIP21MCE, so only 1 is tested here.
            if (needToMainFrom == 1)//发生错误
            {
                Go27Fmain();
                return;
            }

            //获取配置信息
            readKeyIDForIP21MCE(out needToMainFrom);
            // Unlike the check above, -1 from the key-ID read also aborts to the main page.
            if (needToMainFrom != 0)//发生错误
            {
                Go27Fmain();
                return;
            }

            for (int i = 1; i < 6; i++)
            {
                string param = "#" + VdsString.GetVdsString((uint)269);
                if (_oldKeysForIP21MCE.Contains(i.ToString()))
                {
                    param = i.ToString() + param + "," + VdsString.GetVdsString((uint)271) + "/";
                    if (this.g_KeyIDForIP21MCE == i.ToString())
                    {
                        param = param + VdsString.GetVdsString((uint)272) + "/" + this.g_activeStateForIP21MCE;
                    }
                    else
                    {
                        param = param + "--/--";
                    }
                }
                else
                {
                    param = i.ToString() + param + ",--/--/--";
                }
                _stateListForIP21MCE.Add(param);
            }
            FillReadResult(_stateListForIP21MCE);
        }

        private void readKeyIDForIP21MCE(out int needToMainFrom)
        {
            needToMainFrom = 0;
            // The out arguments write straight into the fields, so the fields are cleared at the
            // start of every read even if the read fails.
            _readKeyIDForIP21MCE(out g_KeyIDForIP21MCE, out g_activeStateForIP21MCE, out needToMainFrom);
        }

        private void _readKeyIDForIP21MCE(out string g_KeyIDForIP21MCE,out string g_activeStateForIP21MCE,out int needToMainFrom)
        {
            needToMainFrom = 0;
            // Clearing up front means a failed read leaves an empty key ID. That empty ID still
            // gets added to the save list by addToSaveListForIP21MCE.
            causeForIP21MCE = "";
            g_KeyIDForIP21MCE = "";
            g_activeStateForIP21MCE = "";
            try
            {
                GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(galberaResult, _bcmFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    needToMainFrom = 1;
                    return;
                }
                // A nonzero begin result that still passed CheckResult only shows a message. It
                // leaves needToMainFrom at 0 with an empty key ID.
                if (galberaResult.galberaResult == 0)
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);
                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name).galberaResult == 0)
                    {
                        GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "226202", false);
                        // Any reply not starting with "626202" must still pass CheckHexaResult;
                        // otherwise the transaction is ended and the caller is sent back to the
                        // main page with needToMainFrom = 1.
                        if (!galbeRaHexaResult.hexaString.StartsWith("626202"))
                        {
                            if (!MiddleWareHelper.CheckHexaResult(galbeRaHexaResult, _bcmFamily.ActionEcu.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                needToMainFrom = 1;
                                return;
                            }
                        }
                        if (galbeRaHexaResult.galberaResult == 0)
                        {
                            // The slot number is the high nibble of the byte after the
                            // six-character echo. For example, reply "6262023..." gives byte "3x",
                            // so 0x3? >> 4 = 3.
                            int num = Convert.ToInt32(galbeRaHexaResult.hexaString.Substring(6, 2), 16);
                            num >>= 4;
                            g_KeyIDForIP21MCE = Convert.ToString(num);
                            // A high nibble of 0xF gives "15". That case gets its own message and
                            // returns -1 rather than 1, so the caller stops without going to the
                            // main page.
                            if (g_KeyIDForIP21MCE == "15")
                            {
                                using (MyMessageBox2 myMessageBox = new MyMessageBox2(VdsString.GetVdsString((uint)2181)))
                                {
                                    MyFlatForm.showTransparentForm(myMessageBox);
                                }
                                needToMainFrom = -1;
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                return;
                            }
                            // Only slots 1 to 8 pass this check, but the per-slot loops only
                            // render slots 1 to 5. An in-range ID of 6 to 8 is accepted and never
                            // shown as the current key.
                            if (Convert.ToInt32(g_KeyIDForIP21MCE) < 1 || Convert.ToInt32(g_KeyIDForIP21MCE) > 8)
                            {
                                using (MyMessageBox2 myMessageBox2 = new MyMessageBox2(VdsString.GetVdsString((uint)2182)))
                                {
                                    MyFlatForm.showTransparentForm(myMessageBox2);
                                }
                                needToMainFrom = -1;
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                return;
                            }
                            num = Convert.ToInt32(galbeRaHexaResult.hexaString.Substring(8, 2), 16);
                            // Bit 3 (value 8) of the next byte decides the active state. For
                            // example, byte "0C" has 0x0C & 8 = 8, so the key shows as active.
                            // Byte "04" shows "--".
                            if ((num & 8) == 8)
                            {
                                g_activeStateForIP21MCE = VdsString.GetVdsString((uint)294);
                            }
                            else
                            {
                                g_activeStateForIP21MCE = "--";
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        }
                        else
                        {
                            using (MyMessageBox2 myMessageBox4 = new MyMessageBox2(VdsString.GetVdsString((uint)710)))
                            {
                                MyFlatForm.showTransparentForm(myMessageBox4);
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            return;
                        }
                    }
                    else
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        MiddleWareHelper.ShowMes();
                        needToMainFrom = 1;
                        return;
                    }
                }
                else
                {
                    using (MyMessageBox2 myMessageBox3 = new MyMessageBox2(VdsString.GetVdsString((uint)711)))
                    {
                        MyFlatForm.showTransparentForm(myMessageBox3);
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
            }

        }

        private void addToSaveListForIP21MCE()
        {
            //加入保存队列
            if (!g_SaveListForIP21MCE.Contains(g_KeyIDForIP21MCE))//当列表中不包含时
            {
                //添加
                g_SaveListForIP21MCE.Add(g_KeyIDForIP21MCE);
            }
            //清空
            g_KeyIDForIP21MCE = "";
        }

        private void getOldKeysForIP21MCE(out int needToMainFrom)
        {
            needToMainFrom = 0;
            _oldKeysForIP21MCE.Clear();
            try
            {
                GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(galberaResult,_bcmFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    needToMainFrom = 1;
                    return;
                }
                if (galberaResult.galberaResult == 0)
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);
                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name).galberaResult == 0)
                    {
                        GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "22D122", false);
                        // The reply is rejected only when it both lacks the "62D122" echo and
                        // fails CheckHexaResult. A reply that passes either test goes on to the
                        // galberaResult check below.
                        if (!galbeRaHexaResult.hexaString.StartsWith("62D122") && !MiddleWareHelper.CheckHexaResult(galbeRaHexaResult, _bcmFamily.ActionEcu.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            needToMainFrom = 1;
                            return;
                        }
                        // A communication failure here returns with needToMainFrom still 0 and
                        // _oldKeysForIP21MCE left empty. The caller then sees an empty key list, not
                        // an error.
                        if (galbeRaHexaResult.galberaResult != 0)
                        {
                            causeForIP21MCE = VdsString.GetVdsString((uint)712) + "！";
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            return;
                        }
                        // The byte after the "62D122" echo is a bitmask of configured slots, with
                        // bit n meaning slot n+1. For example, 0x13 = 1 + 2 + 16 gives slots "1",
                        // "2" and "5". Bits above 0x10 are ignored.
                        int num = Convert.ToInt32(galbeRaHexaResult.hexaString.Substring(6, 2), 16);
                        if ((num & 1) == 1)
                        {
                            _oldKeysForIP21MCE.Add("1");
                        }
                        if ((num & 2) == 2)
                        {
                            _oldKeysForIP21MCE.Add("2");
                        }
                        if ((num & 4) == 4)
                        {
                            _oldKeysForIP21MCE.Add("3");
                        }
                        if ((num & 8) == 8)
                        {
                            _oldKeysForIP21MCE.Add("4");
                        }
                        if ((num & 0x10) == 16)
                        {
                            _oldKeysForIP21MCE.Add("5");
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        causeForIP21MCE = VdsString.GetVdsString((uint)455) + "！";
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        MiddleWareHelper.ShowMes();
                        needToMainFrom = 1;
                        return;
                    }
                }
                else
                {
                    causeForIP21MCE = VdsString.GetVdsString((uint)711) + "！";
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (Exception ex)
            {
                // An exception also leaves the list cleared and needToMainFrom at 0.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
            }
        }

        private void deleteKeysForIP21MCE(out int needToMainFrom)
        {
            needToMainFrom = 0;
            _deleteKeysForIP21MCE(out g_delSuccessForIP21MCE,out idelSuccessForIP21MCE,out needToMainFrom);
        }

        // IP22EU: the delete step and read of EP11 over IP22EU's fields
        private bool KeyDisableForIP22EUStep1()
        {
            if (toDeleteKeysForIP22EU == null)
            {
                toDeleteKeysForIP22EU = new List<string>();
            }
            if(g_SaveListForIP22EU==null)
            {
                g_SaveListForIP22EU = new List<string>();
            }
            bool ret = false;

            ret = false;

            readKeyIDForIP22EU();            
            addToSaveListForIP22EU();

            string message = VdsString.GetVdsString(1851) + "\r\n" + VdsString.GetVdsString(282);

            ValueBox answer = new ValueBox();
            using (MyMessageBox6_1 tmp_MyMessageBox = new MyMessageBox6_1(message, answer))
            {
                MyFlatForm.showTransparentForm(tmp_MyMessageBox);
            }

            // Casting to bool assumes the message box always fills answer.Value. A null value
            // would throw here.
            if ((bool)answer.Value)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
             
            return ret;
        }

        private void KeyReadForIP22EU()
        {
            _stateListForIP22EU.Clear();
            getOldKeysForIP22EU();
            if (_oldKeysForIP22EU.Count == 0 && causeForIP22EU != "")
            {
                GotoErrorDeletePage(causeForIP22EU);
                return;
            }
            // The key-in-use read runs in a separate transaction after the slot-list read. If it
            // fails, g_KeyIDForIP22EU is "", so no slot gets activation text.
            _readKeyIDForIP22EU(out g_KeyIDForIP22EU, out g_activeStateForIP22EU);
            for (int i = 1; i < 6; i++)
            {
                string keyStateStr = "#" + VdsString.GetVdsString(269);//序号为“#”       // Index Number is "#"
                if (_oldKeysForIP22EU.Contains(i.ToString()))
                {
                    keyStateStr = i.ToString() + keyStateStr + "," + VdsString.GetVdsString(271) + "/";//此次Key匹配的车辆VIN为：     // Has the VIN number been matched by the key: 
                    if (g_KeyIDForIP22EU == i.ToString())
                    {
                        keyStateStr = keyStateStr + VdsString.GetVdsString(272) + "/" + g_activeStateForIP22EU;//Key激活状态为：            // The key activation status is: 
                    }
                    else
                    {
                        keyStateStr = keyStateStr + "--" + "/" + "--";
                    }

                }
                else
                {
                    keyStateStr = i.ToString() + keyStateStr + "," + "--" + "/" + "--" + "/" + "--";
                }
                _stateListForIP22EU.Add(keyStateStr);
            }
            FillReadResult(_stateListForIP22EU);
        }

        private void readKeyIDForIP22EU()
        {
            _readKeyIDForIP22EU(out g_KeyIDForIP22EU, out g_activeStateForIP22EU);
        }

        private void _readKeyIDForIP22EU(out string g_KeyIDForIP22EU, out string g_activeStateForIP22EU)
        {
            causeForIP22EU = "";
            g_KeyIDForIP22EU = "";
            g_activeStateForIP22EU = "";

            try
            {
                //进入编程模式//启动诊断仪与车辆BCM通讯并进入编程模式
                SAICMWResult galberaResult1 = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true);
                if (galberaResult1.galberaResult == 0)
                {
                    SAICMWResult galberaResult2 = VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
                        0x2ECDB585u,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    SAICMWResult galberaResult3 = VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                                                                    _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.
                                                                        SecurityProperty.Name, true, true);
                    if (galberaResult3.galberaResult == 0)
                    {
                        GALBERAHexaResult m_result = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "226202", true, true);
                        if (m_result.galberaResult!=0)
                        {
                            using (MyMessageBox2 tmp_MyMessageBox = new MyMessageBox2(VdsString.GetVdsString(710)))
                            {
                                MyFlatForm.showTransparentForm(tmp_MyMessageBox);

                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            return;
                        }
                        else
                        {

                            // The read response places the slot number of the key in use in the
                            // high nibble of the byte at offset 3. For a byte of 0x30, the shift
                            // gives 3, which is stored as "3" to match the slot strings in
                            // _oldKeysForIP22EU.
                            int vaule = System.Convert.ToInt32(m_result.hexaString.Substring(6, 2), 16);
                            vaule >>= 4;
                            g_KeyIDForIP22EU = System.Convert.ToString(vaule);
                            vaule = System.Convert.ToInt32(m_result.hexaString.Substring(8, 2), 16);
                            // Bit 0x08 of the next byte sets the activation text. Any other value
                            // of that bit shows "--".
                            if ((vaule & 0x08) == 0x08)
                            {
                                g_activeStateForIP22EU = VdsString.GetVdsString(294);
                            }
                            else
                            {
                                g_activeStateForIP22EU = "--";
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        }
                    }
                    else
                    {
                        using (MyMessageBox2 tmp_MyMessageBox = new MyMessageBox2(VdsString.GetVdsString(455)))
                        {
                            MyFlatForm.showTransparentForm(tmp_MyMessageBox);

                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                }
                else
                {
                    using (MyMessageBox2 tmp_MyMessageBox = new MyMessageBox2(VdsString.GetVdsString(711)))
                    {
                        MyFlatForm.showTransparentForm(tmp_MyMessageBox);

                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (NegativeResponseException nrEx)
            {
                using (MyMessageBox2 tmp_MyMessageBox = new MyMessageBox2(nrEx.Message))
                {
                    MyFlatForm.showTransparentForm(tmp_MyMessageBox);

                }
                throw nrEx;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
            }
        }

        private void addToSaveListForIP22EU() 
        {
            if (!g_SaveListForIP22EU.Contains(g_KeyIDForIP22EU))
            {
                g_SaveListForIP22EU.Add(g_KeyIDForIP22EU);
            }
            g_KeyIDForIP22EU = "";
        }

        // FlowA (the configured process flow): ZP11's read and delete flows and IP21 MCE's add flow over FlowA's fields
        private void KeyReadForFlowA()
        {
            int needToMainFrom = 0;
            stateListForFlowA.Clear();

            //获取激活钥匙
            getOldKeysForFlowA(out needToMainFrom);
            // A result of -1 never comes from getOldKeysForFlowA, so only 1 is tested here.
            if (needToMainFrom == 1)//发生错误
            {
                Go27Fmain();
                return;
            }

            //获取配置信息
            readKeyIDForFlowA(out needToMainFrom);
            // Unlike the check above, -1 from the key-ID read also aborts to the main page.
            if (needToMainFrom != 0)//发生错误
            {
                Go27Fmain();
                return;
            }

            for (int i = 1; i < 6; i++)
            {
                string param = "#" + VdsString.GetVdsString((uint)269);
                if (_oldKeysForFlowA.Contains(i.ToString()))
                {
                    param = i.ToString() + param + "," + VdsString.GetVdsString((uint)271) + "/";
                    if (this.g_KeyIDForFlowA == i.ToString())
                    {
                        param = param + VdsString.GetVdsString((uint)272) + "/" + this.g_activeStateForFlowA;
                    }
                    else
                    {
                        param = param + "--/--";
                    }
                }
                else
                {
                    param = i.ToString() + param + ",--/--/--";
                }
                stateListForFlowA.Add(param);
            }
            FillReadResult(stateListForFlowA);
        }

        private bool KeyDisableForFlowAStep1(out int needToMainFrom)
        {
            needToMainFrom = 0;
            if (toDeleteKeysForFlowA == null)
            {
                toDeleteKeysForFlowA = new List<string>();
            }
            if (g_SaveListForFlowA == null)
            {
                g_SaveListForFlowA = new List<string>();
            }
            bool res = false;
            res = false;
            // A result of -1 also counts as an error here and returns early, so a key ID of "15"
            // or one out of range is never put on the save list.
            readKeyIDForFlowA(out needToMainFrom);
            if (needToMainFrom != 0)
            {
                return true;
            }
            addToSaveListForFlowA();
            string strMsg = VdsString.GetVdsString((uint)282);
            ValueBox confirm = new ValueBox();
            using (MyMessageBox6 myMessageBox = new MyMessageBox6(strMsg, confirm))
            {
                MyFlatForm.showTransparentForm(myMessageBox);
            }
            if (confirm.IsTrue)
            {
                res = true;
            }
            return res;
        }

        private void KeyDisableForFlowA()
        {
            int needToMainFrom = 0;
            TabLogicJumpHelper.UILogicOfProgramAndCode(false);
            if (((TabControl)myTabControl2).SelectedTab.Name == "tabPageDelete1"
                || ((TabControl)myTabControl2).SelectedTab.Name == "tabPageDelete3")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    {
                        if (KeyStart())
                        {
                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, false);
                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);
                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete2");
                            if (KeyDisableForFlowAStep1(out needToMainFrom))
                            {
                                if (needToMainFrom != 0)
                                {
                                    Go27Fmain();
                                }
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);
                                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete3");
                                }
                            }
                            else
                            {
                                // When confirmation is not given, this branch runs the actual
                                // deletion.
                                FireCycle.DoFireCycle();
                                if (!VDSCore.DeviceStatus)
                                {
                                    setCommonInfo();
                                }
                                else
                                {
                                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete4");
                                    ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString((uint)837));
                                    needToMainFrom = 0;
                                    //重新获取配置钥匙的情况
                                    getOldKeysForFlowA(out needToMainFrom);
                                    if (needToMainFrom == 1)//发生错误
                                    {
                                        Go27Fmain();
                                    }
                                    else
                                    {
                                        //更新临时清除队列
                                        toDeleteKeysForFlowA.Clear();
                                        // The delete list is every configured slot not on the save
                                        // list, which is normally just the key in use. If the
                                        // current key read came back empty, every configured slot
                                        // is deleted.
                                        for (int i = 0; i < _oldKeysForFlowA.Count; i++)
                                        {
                                            if (!g_SaveListForFlowA.Contains(_oldKeysForFlowA.ToArray()[i]))//当不是要保留的钥匙时
                                            {
                                                toDeleteKeysForFlowA.Add(_oldKeysForFlowA.ToArray()[i]);//将需要删除的钥匙添加进去
                                            }
                                        }
                                        ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString((uint)838));
                                        deleteKeysForFlowA(out needToMainFrom);
                                        // Success needs both flags: g_delSuccessForFlowA true and
                                        // idelSuccessForFlowA equal to 0.
                                        if (g_delSuccessForFlowA)
                                        {
                                            if (idelSuccessForFlowA == 0)
                                            {
                                                ThreadSafetyUIHelper.ChangeControlText(vdsButtonDeleteNext, VdsString.GetVdsString((uint)836));
                                                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                                                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDeleteSuccess");
                                                KeyRead();
                                            }
                                            else
                                            {
                                                GotoErrorDeletePage(causeForFlowA);
                                            }
                                        }
                                        else
                                        {
                                            // Only an explicit needToMainFrom of 1 goes to the
                                            // main page. Every other failure shows the coded
                                            // reason held in causeForFlowA.
                                            if (needToMainFrom == 1)
                                            {
                                                Go27Fmain();
                                            }
                                            else
                                            {
                                                GotoErrorDeletePage(causeForFlowA);
                                            }
                                        }
                                        // Both lists are cleared on every outcome, so the next run
                                        // starts with no saved keys.
                                        g_SaveListForFlowA.Clear();
                                        _oldKeysForFlowA.Clear();
                                    }
                                }
                            }
                        }
                        else
                        {
                            setCommonInfo3();
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else
            {
                setCommonInfo();
                TabLogicJumpHelper.UILogicOfProgramAndCode(true);
            }
        }

        private void readKeyIDForFlowA(out int needToMainFrom)
        {
            needToMainFrom = 0;
            // The out arguments write straight into the fields, so the fields are cleared at the
            // start of every read even if the read fails.
            _readKeyIDForFlowA(out g_KeyIDForFlowA, out g_activeStateForFlowA, out needToMainFrom);
        }

        private void _readKeyIDForFlowA(out string g_KeyIDForFlowA,out string g_activeStateForFlowA,out int needToMainFrom)
        {
            needToMainFrom = 0;
            // Clearing up front means a failed read leaves an empty key ID. That empty ID still
            // gets added to the save list by addToSaveListForFlowA.
            causeForFlowA = "";
            g_KeyIDForFlowA = "";
            g_activeStateForFlowA = "";
            try
            {
                GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(galberaResult, _bcmFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    needToMainFrom = 1;
                    return;
                }
                // A nonzero begin result that still passed CheckResult only shows a message. It
                // leaves needToMainFrom at 0 with an empty key ID.
                if (galberaResult.galberaResult == 0)
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);
                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name).galberaResult == 0)
                    {
                        GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "226202", false);
                        // Any reply not starting with "626202" must still pass CheckHexaResult;
                        // otherwise the transaction is ended and the caller is sent back to the
                        // main page with needToMainFrom = 1.
                        if (!galbeRaHexaResult.hexaString.StartsWith("626202"))
                        {
                            if (!MiddleWareHelper.CheckHexaResult(galbeRaHexaResult, _bcmFamily.ActionEcu.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                needToMainFrom = 1;
                                return;
                            }
                        }
                        if (galbeRaHexaResult.galberaResult == 0)
                        {
                            // The slot number is the high nibble of the byte after the
                            // six-character echo. For example, reply "6262023..." gives byte "3x",
                            // so 0x3? >> 4 = 3.
                            int num = Convert.ToInt32(galbeRaHexaResult.hexaString.Substring(6, 2), 16);
                            num >>= 4;
                            g_KeyIDForFlowA = Convert.ToString(num);
                            // A high nibble of 0xF gives "15". That case gets its own message and
                            // returns -1 rather than 1, so the caller stops without going to the
                            // main page.
                            if (g_KeyIDForFlowA == "15")
                            {
                                using (MyMessageBox2 myMessageBox = new MyMessageBox2(VdsString.GetVdsString((uint)2181)))
                                {
                                    MyFlatForm.showTransparentForm(myMessageBox);
                                }
                                needToMainFrom = -1;
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                return;
                            }
                            // Only slots 1 to 8 pass this check, but the per-slot loops only
                            // render slots 1 to 5. An in-range ID of 6 to 8 is accepted and never
                            // shown as the current key.
                            if (Convert.ToInt32(g_KeyIDForFlowA) < 1 || Convert.ToInt32(g_KeyIDForFlowA) > 8)
                            {
                                using (MyMessageBox2 myMessageBox2 = new MyMessageBox2(VdsString.GetVdsString((uint)2182)))
                                {
                                    MyFlatForm.showTransparentForm(myMessageBox2);
                                }
                                needToMainFrom = -1;
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                return;
                            }
                            num = Convert.ToInt32(galbeRaHexaResult.hexaString.Substring(8, 2), 16);
                            // Bit 3 (value 8) of the next byte decides the active state. For
                            // example, byte "0C" has 0x0C & 8 = 8, so the key shows as active.
                            // Byte "04" shows "--".
                            if ((num & 8) == 8)
                            {
                                g_activeStateForFlowA = VdsString.GetVdsString((uint)294);
                            }
                            else
                            {
                                g_activeStateForFlowA = "--";
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        }
                        else
                        {
                            using (MyMessageBox2 myMessageBox4 = new MyMessageBox2(VdsString.GetVdsString((uint)710)))
                            {
                                MyFlatForm.showTransparentForm(myMessageBox4);
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            return;
                        }
                    }
                    else
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        MiddleWareHelper.ShowMes();
                        needToMainFrom = 1;
                        return;
                    }
                }
                else
                {
                    using (MyMessageBox2 myMessageBox3 = new MyMessageBox2(VdsString.GetVdsString((uint)711)))
                    {
                        MyFlatForm.showTransparentForm(myMessageBox3);
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
            }

        }

        private void addToSaveListForFlowA()
        {
            //加入保存队列
            if (!g_SaveListForFlowA.Contains(g_KeyIDForFlowA))//当列表中不包含时
            {
                //添加
                g_SaveListForFlowA.Add(g_KeyIDForFlowA);
            }
            //清空
            g_KeyIDForFlowA = "";
        }

        private void getOldKeysForFlowA(out int needToMainFrom)
        {
            needToMainFrom = 0;
            _oldKeysForFlowA.Clear();
            try
            {
                GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(galberaResult,_bcmFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    needToMainFrom = 1;
                    return;
                }
                if (galberaResult.galberaResult == 0)
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);
                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name).galberaResult == 0)
                    {
                        GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "22D122", false);
                        // The reply is rejected only when it both lacks the "62D122" echo and
                        // fails CheckHexaResult. A reply that passes either test goes on to the
                        // galberaResult check below.
                        if (!galbeRaHexaResult.hexaString.StartsWith("62D122") && !MiddleWareHelper.CheckHexaResult(galbeRaHexaResult, _bcmFamily.ActionEcu.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            needToMainFrom = 1;
                            return;
                        }
                        // A communication failure here returns with needToMainFrom still 0 and
                        // _oldKeysForFlowA left empty. The caller then sees an empty key list, not
                        // an error.
                        if (galbeRaHexaResult.galberaResult != 0)
                        {
                            causeForFlowA = VdsString.GetVdsString((uint)712) + "！";
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            return;
                        }
                        // The byte after the "62D122" echo is a bitmask of configured slots, with
                        // bit n meaning slot n+1. For example, 0x13 = 1 + 2 + 16 gives slots "1",
                        // "2" and "5". Bits above 0x10 are ignored.
                        int num = Convert.ToInt32(galbeRaHexaResult.hexaString.Substring(6, 2), 16);
                        if ((num & 1) == 1)
                        {
                            _oldKeysForFlowA.Add("1");
                        }
                        if ((num & 2) == 2)
                        {
                            _oldKeysForFlowA.Add("2");
                        }
                        if ((num & 4) == 4)
                        {
                            _oldKeysForFlowA.Add("3");
                        }
                        if ((num & 8) == 8)
                        {
                            _oldKeysForFlowA.Add("4");
                        }
                        if ((num & 0x10) == 16)
                        {
                            _oldKeysForFlowA.Add("5");
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        causeForFlowA = VdsString.GetVdsString((uint)455) + "！";
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        MiddleWareHelper.ShowMes();
                        needToMainFrom = 1;
                        return;
                    }
                }
                else
                {
                    causeForFlowA = VdsString.GetVdsString((uint)711) + "！";
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (Exception ex)
            {
                // An exception also leaves the list cleared and needToMainFrom at 0.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
            }
        }

        private void deleteKeysForFlowA(out int needToMainFrom)
        {
            needToMainFrom = 0;
            _deleteKeysForFlowA(out g_delSuccessForFlowA,out idelSuccessForFlowA,out needToMainFrom);
        }

        private void _deleteKeysForFlowA(out bool g_delSuccessForFlowA,out int idelSuccessForFlowA,out int needToMainFrom)
        {
            needToMainFrom = 0;
            causeForFlowA = "";
            g_delSuccessForFlowA = true;
            idelSuccessForFlowA = 0;
            try
            {
                GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(galberaResult,_bcmFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    g_delSuccessForFlowA = false;
                    needToMainFrom = 1;
                    return;
                }
                if (galberaResult.galberaResult == 0)
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);
                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name).galberaResult == 0)
                    {
                        // With an empty delete list nothing is sent. The defaults (true, 0) then
                        // report success.
                        for (int i = 0; i < toDeleteKeysForFlowA.Count; i++)
                        {
                            string text = toDeleteKeysForFlowA[i];
                            currentDelKeyID = text;
                            // The slot ID is padded to two characters before being appended to the
                            // routine request. For example, key "3" sends "3101700203".
                            GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31017002" + text.PadLeft(2,'0'), false);
                            if (!MiddleWareHelper.Checkkey_Del(galbeRaHexaResult, _bcmFamily.ActionEcu.Name,out needToMainFrom, "71017002"))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                idelSuccessForFlowA = -1;
                                g_delSuccessForFlowA = false;
                                needToMainFrom = 1;
                                return;
                            }
                            // On this path g_delSuccessForFlowA stays true while idelSuccessForFlowA
                            // becomes -1. The caller therefore routes to GotoErrorDeletePage
                            // instead of the main page.
                            if (galbeRaHexaResult.galberaResult != 0)
                            {
                                VDSCore.StrongLogManager.StopLog(false);
                                causeForFlowA = VdsString.GetVdsString((uint)292) + "(31017002)" + VdsString.GetVdsString((uint)293);
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                idelSuccessForFlowA = -1;
                                return;
                            }
                            GALBERAHexaResult galbeRaHexaResult2 = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31037002", false);
                            if (!MiddleWareHelper.CheckKey_del(galbeRaHexaResult2, _bcmFamily.ActionEcu.Name,out needToMainFrom, "71037002"))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                idelSuccessForFlowA = -1;
                                g_delSuccessForFlowA = false;
                                needToMainFrom = 1;
                                return;
                            }
                            // The status byte sits after the four-byte positive response
                            // "71037002". It is kept in causeForFlowA so GotoErrorDeletePage can
                            // map it ("09", "0A", "0B", "0C", "16", "17") to a message.
                            causeForFlowA = galbeRaHexaResult2.hexaString.Substring(8, 2);
                            // The loop stops at the first key whose result status is not "00".
                            // Keys after it in toDeleteKeysForFlowA are not attempted, and
                            // currentDelKeyID still names the failing key for the error page.
                            if (causeForFlowA != "00")
                            {
                                idelSuccessForFlowA = -1;
                                g_delSuccessForFlowA = false;
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                return;
                            }
                            // These are reset for every key, so after the loop they describe the
                            // last key deleted.
                            idelSuccessForFlowA = 0;
                            g_delSuccessForFlowA = true;
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        VDSCore.StrongLogManager.StopLog(false);
                        causeForFlowA = "Seed2Key: " + VdsString.GetVdsString((uint)295);
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        idelSuccessForFlowA = -1;
                        g_delSuccessForFlowA = false;
                        MiddleWareHelper.ShowMes();
                        needToMainFrom = 1;
                        return;
                    }
                }
                else
                {
                    // The begin-transaction result was nonzero but passed CheckResult. This is
                    // reported as a delete failure with g_delSuccessForFlowA left true, so the
                    // caller shows the error page.
                    VDSCore.StrongLogManager.StopLog(false);
                    causeForFlowA = "SAICECUBeginTransaction: " + VdsString.GetVdsString((uint)163);
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    idelSuccessForFlowA = -1;
                }
            }
            catch (Exception ex)
            {
                VDSCore.StrongLogManager.StopLog(false);
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                // An exception leaves g_delSuccessForFlowA at whatever it last held, which is true
                // before any key fails. The caller then shows the error page driven by
                // idelSuccessForFlowA.
                idelSuccessForFlowA = -1;
            }
        }

        private void KeyAddForFlowA()
        {
            switch (myTabControl3.SelectedTab.Name)
            {                
                case "tabPageAddKey1":
                    try
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                        if (KeyStart() == false)
                        {
                            setCommonInfo3();
                            return;
                        }
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey2");
                        Dictionary<string, string> paraDic = new Dictionary<string, string>();
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        XmlDocument configDoc = new XmlDocument();
                        String date;
                        String vin;
                        if (ConfigureVehicle.ReadConfigureInfoNew("", "", paraDic, dic, out date, out vin, false, 3) == false)
                        {
                            setCommonInfo3();
                            return;
                        }
                        _vin = vin;
                        setCommonInfo1();
                        lblVin.Text = vin;
                        txtAuthorizeCodes.Text = "";
                        // The timestamp is stored in random because the same value has to be used
                        // later when the authorization code returned for this request is checked.
                        random = DateTime.Now.ToString("yyyyMMddHHmmss");
                        // The request code is built from the VIN read from the vehicle
                        // configuration, so it matches the connected vehicle.
                        string code = SYMELOR.Support.Tools.Security.PINRequestEncode(vin, random, "2");
                        txtApplyCodes.Text = code;
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey3");
                        

                    }
                    finally
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    }
                    break;
                case "tabPageAddKey3":
                    try
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                        int result = 0;
                        PINForFlowA = "";
                        // When the authorization code is not accepted, the wizard goes to page 7,
                        // where the user chooses to enter a code again or to apply for a new one.
                        if (!Authorize1(out PINForFlowA))
                        {
                            ThreadSafetyUIHelper.ChangeControlText(label3, VdsString.GetVdsString(1231));
                            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);

                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey7");
                            return;
                        }
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey4");


                        // Each time an add succeeds, the user is asked whether to add another key.
                        // Answering yes runs the whole transaction again with the same PIN.
                        bool bRetry = false; 
                        do
                        {
                            bRetry = false; 
                            // A false return with result 0 is not treated as a failure to go back
                            // to the main frame. Only a non-zero needToMainFrom leaves the flow.
                            // Otherwise the g_AddSuccessForFlowA code decides which page comes
                            // next.
                            if (!AddKeyForFlowA(out result) && result != 0)
                            {
                                Go27Fmain();
                                return;
                            }
                            // Any non-zero code is a failure, and causeForFlowA holds the detail
                            // for the error page.
                            if (g_AddSuccessForFlowA != 0)//授权失败
                            {
                                GotoErrorAddPage(causeForFlowA);
                            }
                            else if (g_AddSuccessForFlowA == 0)//授权成功
                            {
                                string strSetOption301 = VdsString.GetVdsString(301);
                                ValueBox setOption301 = new ValueBox();
                                using (MyMessageBox1 myMessageBox1 = new MyMessageBox1(strSetOption301, setOption301))
                                {
                                    MyFlatForm.showTransparentForm(myMessageBox1);
                                }
                                if (setOption301.IsTrue)
                                {
                                    bRetry = true;  
                                }
                            }
                        } while (bRetry);

                        // A result of 1, 2 or 3 means the flow already left for another page. The
                        // success page and the key read are shown only when result is none of
                        // these.
                        if (result != 1 && result != 2 && result != 3)
                        {
                            if (g_AddSuccessForFlowA == 0)//成功
                            {
                                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, true);
                                ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(836));
                                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, true);
                                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey5");
                                KeyRead();
                            }
                        }
                    }
                    finally
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    }
                    break;
          
                // Applying again goes back to the code-entry page and keeps the same request code.
                // Authorizing again restarts from page 1 and so builds a new request.
                case "tabPageAddKey7":
                    if (rbApplyAgain.Checked)
                    {
                        
                        txtAuthorizeCodes.Text = "";
                        ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(268));
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey3");
                    }
                    else if (rbAuthorizeAgain.Checked)
                    {
                        txtAuthorizeCodes.Text = "";
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey1");
                        // The click handler is called directly so that page 1 runs at once and a
                        // new request code is generated.
                        vdsButtonAddKeyNext_Click(null,null);
                    }
                    setCommonInfo1();
                    break;
                default:
                    setCommonInfo();
                    break;
            }
        }

        private bool AddKeyForFlowA(out int needToMainFrom)
        {
            needToMainFrom = 0;
            return _AddKeyForFlowA(out g_AddSuccessForFlowA, out needToMainFrom);
        }

        private bool _AddKeyForFlowA(out int g_AddSuccessForFlowA, out int needToMainFrom)
        {
            needToMainFrom = 0;
            g_AddSuccessForFlowA = 0;
            causeForFlowA = "";
            try
            {
                GALBERAResult beginTransaction = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                if(!MiddleWareHelper.CheckResult(beginTransaction, _bcmFamily.ActionEcu.Name))
                {
                    needToMainFrom = 1;
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    return false ;
                }
                if (beginTransaction.galberaResult == 0)
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);
                    GALBERAResult skv = VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name);
                    if (skv.galberaResult == 0)
                    {
                        // The PIN returned by Authorize1 is appended directly after the fixed
                        // "3101700101" prefix. Its hex formatting therefore has to match what
                        // routine 7001 expects.
                        GALBERAHexaResult hexa = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "3101700101" + PINForFlowA, false);
                        if (!MiddleWareHelper.Checkkey(hexa, _bcmFamily.ActionEcu.Name, out needToMainFrom, "71017001"))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            g_AddSuccessForFlowA = 1;
                            needToMainFrom = 1;
                            return false;
                        }
                        // The add routine is given ten seconds, twice the delete wait, before its
                        // result is requested.
                        Thread.Sleep(10000);
                        GALBERAHexaResult hexaOld1 = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31037001", false);
                        if (!MiddleWareHelper.Checkkey_add(hexaOld1, _bcmFamily.ActionEcu.Name, out needToMainFrom, "71037001"))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            g_AddSuccessForFlowA = 8;
                            needToMainFrom = 1;
                            return false;
                        }
                        // The add result is read the same way as the delete result: the byte right
                        // after the "71037001" echo. Any value other than "00" sets code 3, and
                        // the method still returns true. The caller then shows the error page
                        // instead of going back to the main frame.
                        causeForFlowA = hexaOld1.hexaString.Substring(8, 2);
                        if (causeForFlowA != "00")
                        {
                            g_AddSuccessForFlowA = 3;
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        MiddleWareHelper.ShowMes();
                        needToMainFrom = 1;
                        return false;
                    }
                }
                else
                {
                    g_AddSuccessForFlowA = 6;
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    causeForFlowA = "SAICECUBeginTransaction: " + VdsString.GetVdsString(163);
                }
            }
            catch (Exception error)
            {
                Console.WriteLine(error.ToString());
                VDSCore.Log.Append(error.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                g_AddSuccessForFlowA = 4;
            }
            return true;
        }
    }
}
