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
using System.Reflection;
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
    /// that no piece holds, each run through the flow of the model that shares its requests.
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

        /// <summary>The same texts as the ECU replacement's.</summary>
        private string GetErrorMsg(string Msg)
        {
            return VDS.Pages_New.ReplaceECU.GetErrorMsg(Msg);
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

        /// <summary>
        /// Runs the flow of the model flowOf over the key fields of model (PIN, cause, key lists,
        /// states: the fields named ...For + the model): the two models' fields trade values for the
        /// run and trade back after it, so the flow reads and writes the fields of model.
        /// </summary>
        private T AsModel<T>(string model, string flowOf, Func<T> flow)
        {
            TradeFields(model, flowOf);
            try
            {
                return flow();
            }
            finally
            {
                TradeFields(model, flowOf);
            }
        }

        private void AsModel(string model, string flowOf, Action flow)
        {
            AsModel(model, flowOf, () => { flow(); return 0; });
        }

        private void TradeFields(string model, string flowOf)
        {
            const BindingFlags fields = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic;
            foreach (FieldInfo field in typeof(KeyMatch).GetFields(fields).Where(f => f.Name.EndsWith("For" + model)))
            {
                string name = field.Name.Substring(0, field.Name.Length - model.Length).TrimStart('_') + flowOf;
                FieldInfo other = typeof(KeyMatch).GetField(name, fields) ?? typeof(KeyMatch).GetField("_" + name, fields);
                if (other != null && other.FieldType == field.FieldType)
                {
                    object value = field.GetValue(this);
                    field.SetValue(this, other.GetValue(this));
                    other.SetValue(this, value);
                }
            }
        }

        // AP11: AP12's key list, delete and add; the key-in-use read of EP11 (AP12 likewise)
        private void _readKeyIDForAP11(out string g_KeyIDForAP11, out string g_activeStateForAP11)
        {
            string keyID = "", activeState = "";
            AsModel("AP11", "EP11", () => _readKeyIDForEP11(out keyID, out activeState));
            g_KeyIDForAP11 = keyID;
            g_activeStateForAP11 = activeState;
        }

        private void readKeyIDForAP12()
        {
            AsModel("AP12", "EP11", readKeyIDForEP11);
        }

        private void addToSaveListForAP12()
        {
            AsModel("AP12", "EP11", addToSaveListForEP11);
        }

        private void addToSaveListForAP11()
        {
            AsModel("AP11", "EP11", addToSaveListForEP11);
        }

        void getOldKeysForAP11()
        {
            AsModel("AP11", "AP12", getOldKeysForAP12);
        }

        void deleteKeysForAP11()
        {
            AsModel("AP11", "AP12", deleteKeysForAP12);
        }

        void KeyAddForAP11()
        {
            AsModel("AP11", "AP12", KeyAddForAP12);
        }

        // BP11/BP12/BP13/MG7: the add and delete flows of IP21 MCE over BP12's key fields and reads
        // (the GIM models' delete request is not named by the code: they take the BCM requests)
        private void KeyAddForBP13()
        {
            AsModel("BP12", "IP21MCE", KeyAddForIP21MCE);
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
                        setCommonInfoWithTabLogic();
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
            bool delSuccess = false;
            int idelSuccess = 0, from = 0;
            AsModel("BP12", "IP21MCE", () => _deleteKeysForIP21MCE(out delSuccess, out idelSuccess, out from));
            g_delSuccessForBP12 = delSuccess;
            idelSuccessForBP12 = idelSuccess;
            needToMainFrom = from;
        }

        // ZP11: the add flow of IP21 MCE over ZP11's fields
        private void KeyAddForZP11()
        {
            AsModel("ZP11", "IP21MCE", KeyAddForIP21MCE);
        }

        // IP21 MCE: the delete step, key list and read of ZP11 over IP21 MCE's fields
        private bool KeyDisableForIP21MCEStep1(out int needToMainFrom)
        {
            int from = 0;
            bool ret = AsModel("IP21MCE", "ZP11", () => KeyDisableForZP11Step1(out from));
            needToMainFrom = from;
            return ret;
        }

        private void KeyReadForIP21MCE()
        {
            AsModel("IP21MCE", "ZP11", KeyReadForZP11);
        }

        private void getOldKeysForIP21MCE(out int needToMainFrom)
        {
            int from = 0;
            AsModel("IP21MCE", "ZP11", () => getOldKeysForZP11(out from));
            needToMainFrom = from;
        }

        private void deleteKeysForIP21MCE(out int needToMainFrom)
        {
            needToMainFrom = 0;
            _deleteKeysForIP21MCE(out g_delSuccessForIP21MCE,out idelSuccessForIP21MCE,out needToMainFrom);
        }

        // IP22EU: the delete step and key-in-use read of EP11 over IP22EU's fields
        private bool KeyDisableForIP22EUStep1()
        {
            return AsModel("IP22EU", "EP11", KeyDisableForEP11Step1);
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

        private void _readKeyIDForIP22EU(out string g_KeyIDForIP22EU, out string g_activeStateForIP22EU)
        {
            string keyID = "", activeState = "";
            AsModel("IP22EU", "EP11", () => _readKeyIDForEP11(out keyID, out activeState));
            g_KeyIDForIP22EU = keyID;
            g_activeStateForIP22EU = activeState;
        }

        // FlowA (the configured process flow): ZP11's read and delete flows and IP21 MCE's add flow over FlowA's fields
        private void KeyReadForFlowA()
        {
            AsModel("FlowA", "ZP11", KeyReadForZP11);
        }

        private void KeyDisableForFlowA()
        {
            AsModel("FlowA", "ZP11", KeyDisableForZP11);
        }

        private void KeyAddForFlowA()
        {
            AsModel("FlowA", "IP21MCE", KeyAddForIP21MCE);
        }
    }
}
