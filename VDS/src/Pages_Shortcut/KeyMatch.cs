/*
 * Drives key matching against the vehicle's body module through the diagnostic middleware.
 * KeyMatchFamily picks the module family ("GIM" for four internal models, otherwise "BCM"), and
 * KeyStart must succeed before any read, because every read uses _bcmFamily, its ActionEcu and its
 * key match security settings. Each read opens a transaction, passes security access, sends a
 * family-specific request and decodes the reply into shared fields such as g_KeyIDForBP12,
 * CURRENTKEYID and the old-key lists. Readers report faults through an out needToMainFrom value,
 * where 1 means go back to the first step. KeyDisableForBP13Step1 chains a key ID read, a
 * save-list append and an operator confirmation.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using NLog;
using WELDEMEX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using VDS.Common.Forms;
using VDS.Common.Units;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.SpecificECU;
using VDS.Units;
using VDS.Utils;
using VDS.Views;

namespace VDS.Pages_Shortcut
{
    public partial class KeyMatch : BaseUserControl
    {
        #region 1.变量

        private string errormessage;
        private string _vin = "";
        /// <summary>
        /// Set by KeyStart to the family named by KeyMatchFamily; every transaction in the read
        /// methods addresses this family and its ActionEcu, so it must be non-null with an ECU
        /// chosen before any read runs.
        /// </summary>
        private Family _bcmFamily = null;
        private Family bcmFamily;
        private ECU pepsECU;
        private ECU bcmECU;
        private ECUReplaceInfo bcmInfo;
        private ECUReplaceInfo pepsInfo;

        private ECUSAConf bcmSAConf;
        private ECUSAConf pepsSAConf;
        private Family pepsFamily;
        private bool HasPeps;

        #region IP22EU
        private string random = string.Empty;
        /// <summary>
        /// Delete-keyID
        /// </summary>
        private string g_KeyIDForIP22EU = "";
        /// <summary>
        /// Delete-激活状态
        /// </summary>
        private string g_activeStateForIP22EU = "";
        /// <summary>
        /// 删除旧钥匙时,匹配的原来钥匙ID
        /// </summary>
        private List<string> _oldKeysForIP22EU = new List<string>();
        /// <summary>
        /// 删除旧钥匙时,原因
        /// </summary>
        private string causeForIP22EU = "";
        /// <summary>
        /// 钥匙状态
        /// </summary>
        private List<string> _stateListForIP22EU = new List<string>();

        private List<string> toDeleteKeysForIP22EU;
        private List<string> g_SaveListForIP22EU;
        private bool g_delSuccessForIP22EU;
        private int idelSuccessForIP22EU;
        private int g_AddSuccessForIP22EU;
        private string PINForIP22EU;
        #endregion

        #region BP12
        /// <summary>
        /// Key ID decoded from a BCM reply as a decimal string; it is written through the out
        /// parameter of _readKeyIDForBP12, is empty after a failed read, and is cleared again once
        /// addToSaveListForBP12 stores it.
        /// </summary>
        private string g_KeyIDForBP12 = "";
        /// <summary>
        /// Holds either the localized active text or "--", chosen from bit 0x08 of the second data
        /// byte of the BCM reply.
        /// </summary>
        private string g_activeStateForBP12 = "";

        /// <summary>
        /// One-based key slot numbers whose bits are set in the BCM slot bitmap; getOldKeysForBP12
        /// clears and rebuilds it on every call.
        /// </summary>
        private List<string> _oldKeysForBP12 = new List<string>();
        private List<string> _oldKeysForZP11 = new List<string>();
        /// <summary>
        /// GIM counterpart of _oldKeysForBP12, filled from the bitmap byte of the 2153 reply.
        /// </summary>
        private List<string> _oldKeysForBP11 = new List<string>();

        /// <summary>
        /// Reset to empty at the start of every key ID read.
        /// </summary>
        private string causeForBP12 = "";

        private List<string> _stateListForBP12 = new List<string>();

        /// <summary>
        /// Stays null until KeyDisableForBP13Step1 creates it.
        /// </summary>
        private List<string> toDeleteKeysForBP12;
        /// <summary>
        /// Distinct key IDs collected across successive reads; repeated IDs are skipped, so
        /// presenting the same key twice stores it once.
        /// </summary>
        private List<string> g_SaveListForBP12;
        /// <summary>
        /// Key ID from the GIM path; the BCM path uses g_KeyIDForBP12 instead, so which field is
        /// meaningful depends on KeyMatchFamily.
        /// </summary>
        private string CURRENTKEYID;

        private bool addact;
        public XmlElement root_elem;

        private int g_AddSuccessForBP12;
        private string PINForBP12;
        #endregion

        #region EP11
        private string causeForEP11 = "";
        private List<string> _oldKeysForEP11 = new List<string>();

        private string g_KeyIDForEP11 = "";
        private string g_activeStateForEP11 = "";

        private string PINForEP11;
        private int g_AddSuccessForEP11;
        private List<string> toDeleteKeysForEP11;
        private List<string> g_SaveListForEP11;
        private int idelSuccessForEP11;
        private bool g_delSuccessForEP11;
        #endregion

        #region ZP11
        private string g_KeyIDForZP11 = "";
        private string g_activeStateForZP11 = "";

        private string causeForZP11 = "";

        private List<string> toDeleteKeysForZP11;
        private List<string> g_SaveListForZP11;
        private bool g_delSuccessForZP11;
        private int idelSuccessForZP11;
        private int g_AddSuccessForZP11;
        private string PINForZP11;
        #endregion

        #region FlowA
        private List<string> _oldKeysForFlowA = new List<string>();
        /// <summary>
        /// 当前删除的钥匙ID
        /// </summary>
        string currentDelKeyID = string.Empty;

        private string g_KeyIDForFlowA = "";
        private string g_activeStateForFlowA = "";

        private string causeForFlowA = "";

        private List<string> toDeleteKeysForFlowA;
        private List<string> g_SaveListForFlowA;
        private bool g_delSuccessForFlowA;
        private int idelSuccessForFlowA;
        private int g_AddSuccessForFlowA;
        private string PINForFlowA;
        #endregion

        #region IP21.0/IP21.1 MCE
        private string g_KeyIDForIP21MCE = "";
        private string g_activeStateForIP21MCE = "";
        private List<string> _oldKeysForIP21MCE = new List<string>();

        private string causeForIP21MCE = "";
        private List<string> _stateListForIP21MCE = new List<string>();

        private List<string> toDeleteKeysForIP21MCE;
        private List<string> g_SaveListForIP21MCE;
        private bool g_delSuccessForIP21MCE;
        private int idelSuccessForIP21MCE;
        private int g_AddSuccessForIP21MCE;
        private string PINForIP21MCE;
        #endregion

        #region AP12
        private List<string> _oldKeysForAP12 = new List<string>();
        private string delFailedPromptForAS21 = string.Empty;

        private string g_KeyIDForAP12 = "";
        private string g_activeStateForAP12 = "";

        private string causeForAP12 = "";

        private List<string> toDeleteKeysForAP12;
        private List<string> g_SaveListForAP12;
        private bool g_delSuccessForAP12 = true;
        private int idelSuccessForAP12 = 0;
        private int g_AddSuccessForAP12 = 0;
        private string PINForAP12 = "";

        private List<string> _oldKeysForAP11 = new List<string>();

        private string g_KeyIDForAP11 = "";
        private string g_activeStateForAP11 = "";
        private string causeForAP11 = "";

        private List<string> toDeleteKeysForAP11;
        private List<string> g_SaveListForAP11;
        private bool g_delSuccessForAP11 = true;
        private int idelSuccessForAP11 = 0;
        private int g_AddSuccessForAP11;
        private string PINForAP11;
        #endregion

        #region 控件
        private IContainer components;
        private MyTableLayoutPanel myTableLayoutPanel1;
        private ImageList imageListButton;
        private MyTabControl myTabControl1;
        private TabPage tabPageMain;
        private MyTableLayoutPanel myTableLayoutPanel2;
        private FlowLayoutPanel flowLayoutPanel24;
        private VdsButton btnKeyAdd;
        private VdsButton btnKeyActive;
        private VdsButton btnKeyDisable;
        private VdsButton btnKeyRead;
        private MyTableLayoutPanel myTableLayoutPanel3;
        public MyTable myTableTable;
        private MyTable myTableHeader;
        public Label lblHead2;
        public Label lblHead1;
        private TabPage tabPageDeleteKey;
        private MyTableLayoutPanel myTableLayoutPanel4;
        private MyTableLayoutPanel myTableLayoutPanel6;
        private Label label5;
        private MyTabControl myTabControl2;
        private TabPage tabPageDelete1;
        private Label lblTip1;
        private TabPage tabPageDelete2;
        private Label lblTip2;
        private TabPage tabPageDelete3;
        private Label lblTip3;
        private TabPage tabPageDelete4;
        private Label lblTip4;
        private TabPage tabPageDeleteSuccess;
        private Label lblTip5;
        private TabPage tabPageDeleteError;
        private Label lblTip6;
        private TabPage tabPageAddKey;
        private MyTableLayoutPanel myTableLayoutPanel7;
        private MyTableLayoutPanel myTableLayoutPanel8;
        private VdsButton vdsButtonAddKeyNext;
        private FlowLayoutPanel flowLayoutPanel1;
        private VdsButton vdsButtonAddKeyExit;
        private VdsButton vdsButtonSaveCodes;
        private VdsButton vdsButtonExportCodes;
        private MyTableLayoutPanel myTableLayoutPanel9;
        private Label label1;
        private MyTabControl myTabControl3;
        private TabPage tabPageAddKey1;
        private TabPage tabPageAddKey2;
        private Label lblAddTip3;
        private TabPage tabPageAddKey3;
        private MyTableLayoutPanel myTableLayoutPanel24;
        private Label label12;
        private Label label15;
        private TextBox txtAuthorizeCodes;
        private Label lblVin;
        private TextBox txtApplyCodes;
        private Label label14;
        private Label label13;
        private TabPage tabPageAddKey4;
        private Label lblTipAddTip4;
        private TabPage tabPageAddKey5;
        private Label lblAddTip5;
        private TabPage tabPageAddKey6;
        private Label lblAddTip6;
        private TabPage tabPageAddKey7;
        private MyTableLayoutPanel myTableLayoutPanel16;
        private Label label3;
        private RadioButton rbApplyAgain;
        private RadioButton rbAuthorizeAgain;
        private MyTableLayoutPanel myTableLayoutPanel5;
        private VdsButton vdsButtonDeleteNext;
        private MyTableLayoutPanel myTableLayoutPanel10;
        private Label lblAddTip1;
        private VdsButton vdsButtonDeleteExit;
        #endregion

        #endregion
        public KeyMatch()
        {
            InitializeComponent();

            // Every caption is looked up by numeric ID in VdsString, so the texts follow whatever
            // string table is active.
            btnKeyActive.Text = VdsString.GetVdsString(36);
            btnKeyAdd.Text = VdsString.GetVdsString(566);
            btnKeyDisable.Text = VdsString.GetVdsString(567);
            btnKeyRead.Text = VdsString.GetVdsString(548);

            lblHead1.Text = VdsString.GetVdsString(269);
            lblHead2.Text = VdsString.GetVdsString(4);

            vdsButtonDeleteExit.Text = VdsString.GetVdsString(43);
            vdsButtonDeleteNext.Text = VdsString.GetVdsString(268);
            // Multi-line tips use AppendLine, so every piece, including the last, ends with a line
            // break in the label text.
            StringBuilder tipText = new StringBuilder();
            tipText.AppendLine(VdsString.GetVdsString(1215));
            tipText.AppendLine(VdsString.GetVdsString(1216));
            tipText.AppendLine(VdsString.GetVdsString(1217));
            lblTip1.Text = tipText.ToString();
            lblTip2.Text = VdsString.GetVdsString(1218);
            tipText = new StringBuilder();
            tipText.AppendLine(VdsString.GetVdsString(1219));
            tipText.AppendLine(VdsString.GetVdsString(1220));
            lblTip3.Text = tipText.ToString();
            lblTip4.Text = VdsString.GetVdsString(837);
            lblTip5.Text = VdsString.GetVdsString(1221);
            label5.Text = VdsString.GetVdsString(1222);

            tipText = new StringBuilder();
            tipText.AppendLine(VdsString.GetVdsString(1223));
            tipText.AppendLine(VdsString.GetVdsString(1224));
            tipText.AppendLine(VdsString.GetVdsString(1225));
            tipText.AppendLine(VdsString.GetVdsString(1226));
            lblAddTip1.Text = tipText.ToString();
            lblAddTip3.Text = VdsString.GetVdsString(1227);
            label12.Text = VdsString.GetVdsString(1228);
            label13.Text = VdsString.GetVdsString(63) + ":";
            label15.Text = VdsString.GetVdsString(64) + ":";
            lblTipAddTip4.Text = VdsString.GetVdsString(1229);
            lblAddTip5.Text = VdsString.GetVdsString(1230);
            label3.Text = VdsString.GetVdsString(1231);
            rbApplyAgain.Text = VdsString.GetVdsString(1232);
            rbAuthorizeAgain.Text = VdsString.GetVdsString(1233);
            vdsButtonAddKeyExit.Text = VdsString.GetVdsString(43);
            vdsButtonSaveCodes.Text = VdsString.GetVdsString(1120);
            vdsButtonExportCodes.Text = VdsString.GetVdsString(1121);
            vdsButtonAddKeyNext.Text = VdsString.GetVdsString(268);

            label1.Text = VdsString.GetVdsString(1235);
            ///注册键盘响应事件,禁止tab关闭选项卡
            this.myTabControl1.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);

            //选项卡联动
            myTabControl1.SelectedIndexChanged += myTabControl1_SelectedIndexChanged;
        }

        #region 3.方法

        #region 跨线程设置控件
        private void SetRBApplyAgainChecked(bool isTrue)
        {
            // Off the UI thread, it queues itself on the control's thread with BeginInvoke and
            // returns without waiting for the change to be applied; the short sleep only gives the
            // UI thread a chance to run it first. On the UI thread it sets Checked directly.
            if (rbApplyAgain.InvokeRequired)
            {
                rbApplyAgain.BeginInvoke(new ChangeControlTrueCallback(SetRBApplyAgainChecked), new object[] { isTrue });
                Thread.Sleep(10);
                return;
            }
            rbApplyAgain.Checked = isTrue;
        }

        private void SetRBAuthorizeAgainChecked(bool isTrue)
        {
            // Same thread hand-off as SetRBApplyAgainChecked, applied to the other radio button.
            if (rbAuthorizeAgain.InvokeRequired)
            {
                rbAuthorizeAgain.BeginInvoke(new ChangeControlTrueCallback(SetRBAuthorizeAgainChecked), new object[] { isTrue });
                Thread.Sleep(10);
                return;
            }
            rbAuthorizeAgain.Checked = isTrue;
        }
        #endregion

        #region 钥匙匹配
        /// <summary>
        /// 获取ECU型号
        /// </summary>
        private string KeyMatchFamily
        {
            get
            {
                // Exact, case-sensitive match against the four model names: "BP11" gives "GIM",
                // while any other value, including null, gives "BCM". The property is evaluated
                // again on every access.
                if (new string[] { "BP11", "MG7L", "MG708", "MG709" }.Contains(VDSCenter.Vehicle.InternalModel))
                {
                    return "GIM";
                }
                else
                {
                    return "BCM";
                }
            }
        }

        /// <summary>
        /// Delete-BP13读取钥匙ID，写入5-BCM，读取钥匙ID，保存至Save,返回假终止
        /// </summary>
        private bool KeyDisableForBP13Step1(out int needToMainFrom)
        {
            // Returns true in two opposite cases: after a failed read, with needToMainFrom set to
            // 1 so the caller goes back to the main screen, and after the operator confirms the
            // prompt. False means the prompt was closed without confirming, so callers must check
            // needToMainFrom before treating true as success.
            needToMainFrom = 0;

            // Both lists are created only when missing, so repeated runs of this step keep the IDs
            // gathered earlier.
            if (toDeleteKeysForBP12 == null)
            {
                toDeleteKeysForBP12 = new List<string>();
            }

            if (g_SaveListForBP12 == null)
            {
                g_SaveListForBP12 = new List<string>();
            }

            bool hasPressOk = false;

            hasPressOk = false;

            // Cleared before the read so that an empty value afterwards shows the GIM read
            // produced no ID.
            CURRENTKEYID = "";
            readKeyIDForBP12(out needToMainFrom);
            // The ID field that proves the read depends on the family: GIM writes CURRENTKEYID and
            // BCM writes g_KeyIDForBP12. An empty ID without a transport fault also counts as
            // failure, for example a BCM read that ended at the negative-reply message box.
            if (needToMainFrom == 0 && string.IsNullOrEmpty(KeyMatchFamily == "GIM" ? CURRENTKEYID : g_KeyIDForBP12))
            {
                needToMainFrom = 1;
            }
            if (needToMainFrom != 0)
            {
                return true;//退出，回到主界面
            }

            // Reached only with a non-empty ID; this call also clears the consumed ID field.
            addToSaveListForBP12();

            string bText = VdsString.GetVdsString(282);//"请把钥匙拿开!\n\n然后按“确定”按钮"
            // The modal box records the operator's choice in the ValueBox, which is read after the
            // form has closed and been disposed.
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


        public bool KeyStart()
        {
            #region 初始化
            // Looks up the family by the GIM/BCM name; if there is no match, the flow ends with
            // false.
            this._bcmFamily = VDSCenter.Vehicle[KeyMatchFamily];
            if (this._bcmFamily == null) { return false; }

            // With no ECU selected yet, the user is asked to choose one; a null choice is caught
            // by the next check.
            if (this._bcmFamily.ActionEcu == null)//专家
                this._bcmFamily.ActionEcu = this._bcmFamily.SelectECUByUser();//选择ECU

            // ECUKeyMatchInfo supplies the security access settings that every read depends on, so
            // the flow cannot go on without it.
            if (this._bcmFamily.ActionEcu == null || this._bcmFamily.ProgrammingInfo.ECUKeyMatchInfo == null)
            {
                return false;
            }
            #endregion

            return true;
        }

        /// <summary>
        /// 读钥匙状态，钥匙ID保存在类变量 g_KeyIDForBP12 和 g_activeStateForBP12
        /// 通过判断变量是否在读前设为“”，可判断猜猜乐模式下，读是否成功了
        /// </summary>
        private void readKeyIDForBP12(out int needToMainFrom)
        {
            // The fields themselves are passed as out arguments, so the callee writes straight
            // into g_KeyIDForBP12 and g_activeStateForBP12. Its early reset to empty therefore
            // lands on the fields, and a failed read leaves them empty.
            needToMainFrom = 0;
            _readKeyIDForBP12(out g_KeyIDForBP12, out g_activeStateForBP12, out needToMainFrom);
        }


        private void _readKeyIDForBP12(out string g_KeyIDForBP12, out string g_activeStateForBP12, out int needToMainFrom)
        {
            // The parameters shadow the fields of the same name, so inside this method those names
            // refer to the out arguments, while CURRENTKEYID and causeForBP12 are still written as
            // fields.
            needToMainFrom = 0;

            causeForBP12 = "";
            g_KeyIDForBP12 = "";
            g_activeStateForBP12 = "";

            #region 进入会话模式
            try
            {
                // Every exit below, the catch included, ends the transaction so the module is not
                // left in an open session.
                GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                // A result that CheckResult rejects is treated as a communication fault and sets
                // needToMainFrom to 1. A result it accepts but with a non-zero galberaResult goes
                // to the message box at the end and leaves needToMainFrom at 0.
                if (!MiddleWareHelper.CheckResult(result, _bcmFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    needToMainFrom = 1;//有断电等现象，跳回到第一步
                    return;
                }
                if (result.galberaResult == 0)//
                {
                    // Security access is configured from the family's key match SecurityProperty,
                    // and the read request is sent only after validation returns 0.
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name).galberaResult == 0)//安全算法验证
                    {
                        string hexaCommand, a2;

                        // BCM uses a UDS ReadDataByIdentifier request (0x22) whose positive reply
                        // starts with 0x62 plus the same identifier; GIM uses 2153, whose positive
                        // reply starts with 6153.
                        if (KeyMatchFamily == "BCM")
                        {
                            hexaCommand = "226202";
                            a2 = "626202";//问询钥匙
                        }
                        else
                        {
                            hexaCommand = "2153";
                            a2 = "6153";//问询钥匙
                        }
                        GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, hexaCommand, false);
                        // A reply with the expected prefix skips CheckHexaResult. Any other reply
                        // is checked for a transport fault, and if it passes that check it still
                        // falls through to the galberaResult test.
                        if (!hexaResult.hexaString.StartsWith(a2))//将通讯结果字符串作单独判断
                        {
                            if (!MiddleWareHelper.CheckHexaResult(hexaResult, _bcmFamily.ActionEcu.Name))//检查通讯结果，如果有断电等也直接回一
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                needToMainFrom = 1;
                                return;
                            }
                        }
                        if (hexaResult.galberaResult == 0)
                        {
                            if (KeyMatchFamily == "BCM")
                            {

                                // Reply chars 6-7 are the first data byte, and its high nibble is
                                // the key ID. For example, data byte "3A" is 0x3A = 58, shifted
                                // right by 4 gives 3, stored as "3".
                                int data = Convert.ToInt32(hexaResult.hexaString.Substring(6, 2), 16);
                                data = data >> 4;
                                g_KeyIDForBP12 = Convert.ToString(data);

                                // Chars 8-9 are the next byte, and bit 0x08 marks the key active:
                                // 0x0C shows the localized active text, 0x04 shows "--".
                                data = Convert.ToInt32(hexaResult.hexaString.Substring(8, 2), 16);
                                if ((data & 0x08) == 0x08)
                                {
                                    g_activeStateForBP12 = VdsString.GetVdsString(294);
                                }
                                else
                                {
                                    g_activeStateForBP12 = "--";
                                }


                            }
                            else
                            {
                                // In the GIM reply ("6153..."), the single hex character at
                                // position 6 is taken as the current key ID. For "61530005" the
                                // character is '0'.
                                int _keyIDInt = Convert.ToInt32(hexaResult.hexaString.Substring(6, 1), 16);
                                // On the GIM path only CURRENTKEYID is filled and the out key ID
                                // and state stay empty, which is why KeyDisableForBP13Step1 checks
                                // CURRENTKEYID for GIM.
                                CURRENTKEYID = _keyIDInt.ToString();
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        }
                        else
                        {
                            // A rejected read only shows a message and leaves needToMainFrom at 0,
                            // so callers see just an empty ID.
                            using (MyMessageBox2 f = new MyMessageBox2(VdsString.GetVdsString(710)))
                            {
                                MyFlatForm.showTransparentForm(f);
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            return;
                        }
                    }
                    else
                    {
                        // Failed security access is treated like a communication fault: the
                        // session is closed and the flow is sent back to step one.
                        MiddleWareHelper.ShowMes();
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        needToMainFrom = 1;
                        return;
                    }
                }
                else
                {
                    // A session start that CheckResult accepted but that returned non-zero only
                    // shows a message; needToMainFrom stays 0.
                    using (MyMessageBox2 f = new MyMessageBox2(VdsString.GetVdsString(711)))
                    {
                        MyFlatForm.showTransparentForm(f);
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the session closed, leaving needToMainFrom at 0. For
                // example, a reply with the right prefix but too short for Substring throws here,
                // and the ID fields stay as they were reset.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
            }
            #endregion
        }

        private void addToSaveListForBP12()
        {
            // Reads the ID from the same field that _readKeyIDForBP12 filled for this family, then
            // clears that field so the next read's result can be told apart.
            if (KeyMatchFamily == "GIM")
            {
                // The duplicate check keeps the list distinct; reading key "2" twice leaves one
                // "2".
                if (!g_SaveListForBP12.Contains(CURRENTKEYID.ToString()))//使用包含判断
                {
                    g_SaveListForBP12.Add(CURRENTKEYID.ToString());
                }

                CURRENTKEYID = "";
            }
            else
            {
                if (!g_SaveListForBP12.Contains(g_KeyIDForBP12))//使用包含判断
                {
                    g_SaveListForBP12.Add(g_KeyIDForBP12);
                }

                g_KeyIDForBP12 = "";
            }
        }

        private void getOldKeysForBP12(out int needToMainFrom)
        {
            // Both old-key lists are cleared first, so each call reflects only the latest reply,
            // and any failure leaves them empty.
            needToMainFrom = 0;

            _oldKeysForBP12.Clear();
            _oldKeysForBP11.Clear();

            #region 进入会话模式
            try
            {
                // Same session pattern as _readKeyIDForBP12: start, check for transport faults,
                // configure and validate security access, then send one request.
                GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(result, _bcmFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    needToMainFrom = 1;//有断电等现象
                    return;
                }
                if (result.galberaResult == 0)//
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name).galberaResult == 0)//安全算法验证
                    {
                        string hexaCommand, a2;

                        if (KeyMatchFamily == "BCM")
                        {
                            // BCM reads the slot bitmap with 22D122, while GIM reuses 2153, whose
                            // reply carries both the current key ID and the bitmap.
                            hexaCommand = "22D122";
                            a2 = "62D122";//问询钥匙
                        }
                        else
                        {
                            hexaCommand = "2153";
                            a2 = "6153";//问询钥匙
                        }

                        GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, hexaCommand, false);

                        if (!hexaResult.hexaString.StartsWith(a2))//将通讯结果字符串作单独判断
                        {
                            if (!MiddleWareHelper.CheckHexaResult(hexaResult, _bcmFamily.ActionEcu.Name))//检查通讯结果，如果有断电等也直接回一
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                needToMainFrom = 1;
                                return;
                            }
                        }

                        if (hexaResult.galberaResult == 0)
                        {
                            if (KeyMatchFamily == "GIM")
                            {
                                // On GIM, char 6 is the current key ID, read as in
                                // _readKeyIDForBP12, and chars 8-9 hold the slot bitmap.
                                int _keyIDInt = Convert.ToInt32(hexaResult.hexaString.Substring(6, 1), 16);
                                CURRENTKEYID = _keyIDInt.ToString();

                                string binary = hexaResult.hexaString.Substring(8, 2);
                                int data = Convert.ToInt32(binary, 16);
                                string binary1 = hexaResult.hexaString.Substring(10, 2);
                                int data1 = Convert.ToInt32(binary, 16);
                                // Bit n, counting from 0x01 upward, maps to slot n+1, so a bitmap
                                // of 0x05 adds "1" and "3".
                                if ((data & 0x01) == 0x01)
                                {
                                    _oldKeysForBP11.Add("1");
                                }
                                if ((data & 0x02) == 0x02)
                                {
                                    _oldKeysForBP11.Add("2");
                                }
                                if ((data & 0x04) == 0x04)
                                {
                                    _oldKeysForBP11.Add("3");
                                }
                                if ((data & 0x08) == 0x08)
                                {
                                    _oldKeysForBP11.Add("4");
                                }
                                if ((data & 0x10) == 0x10)
                                {
                                    _oldKeysForBP11.Add("5");
                                }
                                if ((data & 0x20) == 0x20)
                                {
                                    _oldKeysForBP11.Add("6");
                                }
                                if ((data & 0x40) == 0x40)
                                {
                                    _oldKeysForBP11.Add("7");
                                }
                                if ((data & 0x80) == 0x80)
                                {
                                    _oldKeysForBP11.Add("8");
                                }
                                if ((data1 & 0x100) == 0x100)
                                {
                                    _oldKeysForBP11.Add("9");
                                }
                                if ((data1 & 0x200) == 0x100)
                                {
                                    _oldKeysForBP11.Add("10");
                                }
                            }
                            else
                            {
                                // On BCM, the bitmap is the byte at chars 6-7, right after the
                                // 62D122 prefix. Slots are added in ascending order, so 0x83 gives
                                // "1", "2", "8".
                                int data = Convert.ToInt32(hexaResult.hexaString.Substring(6, 2), 16);
                                if ((data & 0x01) == 0x01)
                                {
                                    _oldKeysForBP12.Add("1");
                                }
                                if ((data & 0x02) == 0x02)
                                {
                                    _oldKeysForBP12.Add("2");
                                }
                                if ((data & 0x04) == 0x04)
                                {
                                    _oldKeysForBP12.Add("3");
                                }
                                if ((data & 0x08) == 0x08)
                                {
                                    _oldKeysForBP12.Add("4");
                                }
                                if ((data & 0x10) == 0x10)
                                {
                                    _oldKeysForBP12.Add("5");
                                }
                                if ((data & 0x20) == 0x20)
                                {
                                    _oldKeysForBP12.Add("6");
                                }
                                if ((data & 0x40) == 0x40)
                                {
                                    _oldKeysForBP12.Add("7");
                                }
                                if ((data & 0x80) == 0x80)
                                {
                                    _oldKeysForBP12.Add("8");
                                }
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        }
                        else
                        {
                            // A rejected bitmap read shows a message and returns with
                            // needToMainFrom at 0 and empty lists.
                            using (MyMessageBox2 f = new MyMessageBox2(VdsString.GetVdsString(712)))
                            {
                                MyFlatForm.showTransparentForm(f);
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            return;
                        }
                    }
                    else
                    {
                        // Failed security access is handled differently per family: GIM shows a
                        // message and ends with needToMainFrom at 0, while BCM shows the
                        // middleware message and asks to go back to step one.
                        if (KeyMatchFamily == "GIM")
                        {
                            using (MyMessageBox2 f = new MyMessageBox2(VdsString.GetVdsString(392)))
                            {
                                MyFlatForm.showTransparentForm(f);
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        }
                        else
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            MiddleWareHelper.ShowMes();
                            needToMainFrom = 1;
                            return;
                        }
                    }
                }
                else
                {
                    // The session start was accepted by CheckResult but returned non-zero, so only
                    // a message is shown and the lists stay empty.
                    using (MyMessageBox2 f = new MyMessageBox2(VdsString.GetVdsString(711)))
                    {
                        MyFlatForm.showTransparentForm(f);
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the session closed, and needToMainFrom stays 0
                // whatever was added to the lists before the throw.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
            }
            #endregion
        }

        #region Delete - BP12删除已有钥匙
        /// <summary>
        /// Written directly by _deleteKeysForBP12 through out arguments when deleteKeysForBP12
        /// runs.
        /// </summary>
        private bool g_delSuccessForBP12 = false;
        private int idelSuccessForBP12 = 0;

        /// <summary>
        /// 删除已有钥匙
        /// </summary>
        /// <param name="needToMainFrom"></param>
        private void deleteKeysForBP12(out int needToMainFrom)
        {
            // Uses the same out-into-field pattern as readKeyIDForBP12: the delete flag and count
            // land straight in g_delSuccessForBP12 and idelSuccessForBP12.
            needToMainFrom = 0;

            _deleteKeysForBP12(out g_delSuccessForBP12, out idelSuccessForBP12, out needToMainFrom);
        }

        #endregion
        #endregion

        #endregion
    }
}
