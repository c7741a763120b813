/*
 * Lets a user read the five remote-key slots of the vehicle's BCM and test, activate, disable or
 * add keys, through a wizard built from hidden tab pages. The Test, Active, Disable and Add
 * buttons open a log and set tabPageStep. The shared Next and Continue handlers of the welcome,
 * radio, next and end pages dispatch on that step, and every Quit or Complete returns to the
 * reader page and closes the log. Each ECU step opens a transaction with
 * StartConnectAndSecurityAccess, which picks a seed/key exchange by model, and ends that
 * transaction in a finally block. Slot flows read all five slots into _remotes, send a 09 write
 * for one slot, let RemoteChksm rewrite the XOR check byte kept in block 08 08, and confirm by
 * reading the slot back. MG709 adds keys through a polled routine, and MG3SW through 3B requests
 * and one 22-character barcode that is checked locally first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.LogComponent;
using VDS.RTDComponent;
using VDS.Units;
using VDS.Units.Attributs;
using VDS.Utils;

namespace VDS.Pages
{
    /// <summary>
    /// One control hosting a wizard on hidden tab pages. All ECU traffic goes through
    /// VDSCore.MiddleWare inside a Begin/End transaction pair on the BCM family.
    /// </summary>
    public class RemotePage : Common.Forms.BaseUserControl
    {
        /// <summary>
        /// One value per action flow; the shared Next and Continue buttons dispatch on it.
        /// </summary>
        private enum TabPageStep
        {
            /// <summary>
            /// The Test flow reads the key being presented and shows its six-character code. Its
            /// Next page only shows the result and sends nothing more to the ECU.
            /// </summary>
            GenericWelcome_Test,
            /// <summary>
            /// The Active flow lists the slots read as Diabled and writes the chosen one back with
            /// a trailing 01.
            /// </summary>
            GenericWelcome_Active,
            /// <summary>
            /// This value is never passed to tabToGenericWelcome. tabToGenericRadioSelectMain
            /// assigns it directly, and Continue returns to that method for this step.
            /// </summary>
            GenericWelcome_Disable,
            /// <summary>
            /// The Add flow branches by model on the welcome page's Next: MG709 runs a routine,
            /// MG3SW asks for one barcode, and other models need a New slot and two barcodes.
            /// </summary>
            GenericWelcome_Add
        }

        /// <summary>
        /// Set when a flow is entered and kept until another flow starts, so Continue can restart
        /// the same flow.
        /// </summary>
        private TabPageStep tabPageStep { get; set; }

        /// <summary>
        /// Exist disables the one key presented; Lost keeps the presented keys and disables every
        /// other Enabled slot.
        /// </summary>
        private enum RadioFlag
        {
            /// <summary>
            /// Offered only on models other than MG3SW, where radioItem holds an entry for it.
            /// </summary>
            Exist,
            /// <summary>
            /// This is the only option radioItem holds on MG3SW. There it leads to the 3B7F
            /// sequence instead of the slot writes.
            /// </summary>
            Lost
        }

        /// <summary>
        /// Maps each radio's displayed text to its flag for the disable choice.
        /// </summary>
        private readonly Dictionary<string, RadioFlag> radioItem = new Dictionary<string, RadioFlag>();

        /// <summary>
        /// Hex of block 08 08 without A0, filled by galberaHexa and cleared at the start of
        /// RemoteChksm.
        /// </summary>
        private string resp0808 = string.Empty;
        /// <summary>
        /// Null until a choice is made on the radio page; read by the disable step on the Next
        /// page.
        /// </summary>
        private RadioFlag? _flag = null;
        /// <summary>
        /// Set only in the visibility handler for supported models; every ECU call uses its Name
        /// and ActionEcu.Name.
        /// </summary>
        private Family _family;
        /// <summary>
        /// The last slot read, five entries. Steps that act on a slot rely on it not being
        /// refreshed after the page that listed it.
        /// </summary>
        private List<Remote> _remotes;

        /// <summary>
        /// Only builds the controls. No ECU traffic happens until an action button is pressed, and
        /// every ECU call needs _family, which only the visibility handler sets.
        /// </summary>
        public RemotePage()
        {
            InitializeComponent();
            // Hides the tab headers, so pages change only through code. This must follow
            // InitializeComponent, which sets ItemSize to 20.
            mtc_Remote.ItemSize = new Size(0, 1);
        }

        #region 通用业务逻辑

        /// <summary>
        /// Decides per model which actions are offered. _family is assigned only in the three
        /// supported branches. If the BCM or its ActionEcu is missing there, the buttons keep their
        /// current state, which is disabled by default.
        /// </summary>
        private void mtc_Remote_VisibleChanged(object sender, EventArgs e)
        {
            // Without a vehicle nothing changes, not even the button texts.
            if (VDSCenter.Vehicle == null)
            {
                return;
            }
            // 如果是 机要 和 门适小改款(走夜B) ,可以点击读写
            if (VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" || VDSCenter.Vehicle.InternalModel == "MG708")
            {
                // _family is never reset in the other branches. After a switch to an unsupported
                // model the previous family stays assigned, while all five buttons are turned off.
                _family = VDSCenter.Vehicle["BCM"];
                if (_family != null && _family.ActionEcu != null)
                {
                    VdsBtn_Read_Read.Enabled = true;
                    VdsBtn_Read_Test.Enabled = true;
                    VdsBtn_Read_Disable.Enabled = true;
                    VdsBtn_Read_Active.Enabled = true;
                    VdsBtn_Read_Add.Enabled = true;
                }

            }
            else if (VDSCenter.Vehicle.InternalModel == "MG709") // 如果是门适大改款
            {
                _family = VDSCenter.Vehicle["BCM"];
                if (_family != null && _family.ActionEcu != null)
                {
                    // MG709 offers only Add. Its Next runs MG709AddRemote instead of the slot
                    // write, so no slot is read for it.
                    VdsBtn_Read_Read.Enabled = false;
                    VdsBtn_Read_Test.Enabled = false;
                    VdsBtn_Read_Disable.Enabled = false;
                    VdsBtn_Read_Active.Enabled = false;
                    VdsBtn_Read_Add.Enabled = true;
                }

            }
            // 如果是SW车型
            else if (VDSCenter.Vehicle.InternalModel == "MG3SW")
            {
                _family = VDSCenter.Vehicle["BCM"];
                if (_family != null && _family.ActionEcu != null)
                {
                    // MG3SW offers Disable and Add. Both use its own request paths, and its
                    // disable choice page offers only Lost.
                    VdsBtn_Read_Read.Enabled = false;
                    VdsBtn_Read_Test.Enabled = false;
                    VdsBtn_Read_Disable.Enabled = true;
                    VdsBtn_Read_Active.Enabled = false;
                    VdsBtn_Read_Add.Enabled = true;
                }
            }
            else// 如果是其它 就不行
            {
                // _family is not assigned here, so the buttons are disabled explicitly rather than
                // left in their earlier state.
                VdsBtn_Read_Read.Enabled = false;
                VdsBtn_Read_Test.Enabled = false;
                VdsBtn_Read_Disable.Enabled = false;
                VdsBtn_Read_Active.Enabled = false;
                VdsBtn_Read_Add.Enabled = false;
            }


            // Button texts are reapplied on every visibility change.
            VdsBtn_Read_Read.Text = VdsString.GetVdsString(548);
            VdsBtn_Read_Test.Text = VdsString.GetVdsString(568);
            VdsBtn_Read_Disable.Text = VdsString.GetVdsString(567);
            VdsBtn_Read_Active.Text = VdsString.GetVdsString(36);
            VdsBtn_Read_Add.Text = VdsString.GetVdsString(566);
        }

        #endregion

        #region 读取界面逻辑
        /// <summary>
        /// Read is enabled only in the first model branch, where all five buttons are enabled
        /// together. Re-enabling all five in finally therefore restores the same state the
        /// visibility handler set.
        /// </summary>
        private void VdsBtn_Read_Read_Click(object sender, EventArgs e)
        {
            try
            {
                // The log opened here is closed in finally, where the five buttons are also
                // re-enabled.
                VDSCore.StrongLogManager.StartLog(FunctionType.其他, VdsBtn_Read_Read.Text);
                enableVdsBtn_Read(false);

                List<VDS.Ctrls.TableItem> listTable = new List<VDS.Ctrls.TableItem>();
                // The header row uses five text IDs. The data rows fill the same columns with
                // Name, ClipherKey, WindowsCode, BaseCode and EnableStr, so one header plus five
                // slots gives six rows.
                VDS.Ctrls.TableItem tableItem = new VDS.Ctrls.TableItem(5);
                tableItem.setText(0, VdsString.GetVdsString(334));
                tableItem.setText(1, VdsString.GetVdsString(2577));
                tableItem.setText(2, VdsString.GetVdsString(2578));
                tableItem.setText(3, VdsString.GetVdsString(2579));
                tableItem.setText(4, VdsString.GetVdsString(1210));
                listTable.Add(tableItem);

                // A failed read leaves only the header row in the table.
                if (StartReadAllRemote())
                {
                    // _remotes is the list ReadAllRemote has just stored. It always has five
                    // entries, one per fixed slot, even when some slots did not answer.
                    foreach (Remote remote in _remotes)
                    {
                        tableItem = new VDS.Ctrls.TableItem(5);
                        tableItem.setText(0, remote.Name);
                        tableItem.setText(1, remote.ClipherKey);
                        tableItem.setText(2, remote.WindowsCode);
                        tableItem.setText(3, remote.BaseCode);
                        tableItem.setText(4, remote.EnableStr);
                        listTable.Add(tableItem);
                    }
                }
                myTable_Reader.setItems(listTable);
            }
            finally
            {
                enableVdsBtn_Read(true);
                VDSCore.StrongLogManager.StopLog(true);
            }
        }
        /// <summary>
        /// 读取通用前往
        /// </summary>
        /// <returns></returns>
        private bool StartReadAllRemote()
        {
            // NegativeResponseException is reported and becomes false; other exceptions pass
            // through after the transaction is ended.
            try
            {
                if (StartConnectAndSecurityAccess())
                {
                    _remotes = ReadAllRemote();
                    return true;
                }
                return false;
            }
            catch (VDS.Ctrls.NegativeResponseException ex)
            {
                // The exception's own message is shown. The table then keeps only the header row,
                // because the loop below is skipped.
                VDSCenter.ShowVDSInfoBox(ex.Message);
                return false;
            }
            finally
            {
                // _family must already be set. The Read button is enabled only after the
                // visibility handler has assigned it.
                VDSCore.MiddleWare.SAICECUEndTransaction(_family.Name, _family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 60A / 6969 等请求是需要的header
        /// </summary>
        /// <returns></returns>
        private bool StartConnectAndSecurityAccess()
        {
            // The transaction is opened before security access and is left open on every path,
            // success or not. Every caller ends it in its own finally block.
            VDSCore.MiddleWare.SAICECUBeginTransaction(_family.Name, _family.ActionEcu.Name, true, false);
            // The seed/key variant is chosen by model. BP11, MG7L and MG708, and any other model
            // reaching this point, use the last branch.
            if (VDSCenter.Vehicle.InternalModel == "MG709")
            {
                if (MG709BCMSecurityAccess())
                    return true;
            }
            else if (VDSCenter.Vehicle.InternalModel == "MG3SW")
            {
                if (MG3SWBCMSecurityAccess())
                    return true;
            }
            else
            {
                if (BP11BCMSecurityAccess())
                    return true;
            }


            // The failure message is shown here, so callers that get false only change the page.
            VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(2662));
            return false;
        }

        /// <summary>
        /// Seed/key exchange for MG3SW. 2705 asks for the seed and 2706 plus the computed key
        /// answers it. Each positive reply starts with 67, the request byte plus 0x40.
        /// </summary>
        private bool MG3SWBCMSecurityAccess()
        {
            // The 2705 reply is judged only by its prefix and length. The 2706 reply also needs
            // result code 0.
            GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, "2705", true, false);

            if (hexaResult.hexaString.StartsWith("67") && hexaResult.hexaString.Length >= 6)
            {
                // Skips the 67 and the echoed 05 and takes two seed bytes; a reply 67051A2B yields
                // seed 1A2B.
                string seed = hexaResult.hexaString.Substring(4, 4);

                // The key is computed locally from the seed text, and the returned string is
                // appended unchanged after 2706.
                string key = MWStub.SeedKey.MG3SW.SeedToKey(MWStub.SeedKey.Mode.Win2k32, seed);
                hexaResult = VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, ("2706" + key), true, false);
                if (hexaResult.galberaResult == 0 && hexaResult.hexaString.StartsWith("67"))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Seed/key exchange for MG709 with 2701 and 2702.
        /// </summary>
        private bool MG709BCMSecurityAccess()
        {
            // Same shape as the MG3SW exchange, but with 2701 and 2702, and the seed length
            // follows the reply.
            GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, "2701", true, false);

            if (hexaResult.hexaString.StartsWith("67") && hexaResult.hexaString.Length >= 6)
            {
                // The seed is everything after the first four characters, so its length follows
                // the reply: 670112345678 gives seed 12345678.
                string seed = hexaResult.hexaString.Substring(4);
                // The whole remaining reply is passed as the seed. For example, a reply 6701ABCD
                // gives seed ABCD, and the key is appended after 2702.
                string key = MWStub.SeedKey.MG709.SeedToKey(MWStub.SeedKey.Mode.Win2k32, seed);
                hexaResult = VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, "2702" + key, true, false);
                if (hexaResult.galberaResult == 0 && hexaResult.hexaString.StartsWith("67"))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Used for every model other than MG709 and MG3SW. Request 0E; the reply must start with
        /// A0.
        /// </summary>
        private bool BP11BCMSecurityAccess()
        {
            // For this variant the positive check is the A0 prefix, not the request byte plus 0x40
            // that the other two exchanges use.
            GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, "0E", true, false);
            if (hexaResult.hexaString.StartsWith("A0") && hexaResult.hexaString.Length >= 6)
            {
                // The seed is at positions 2 to 5: a reply A01234… gives seed 1234. The key is
                // sent back after 64, and that reply must also start with A0.
                string seed = hexaResult.hexaString.Substring(2, 4);
                string key;
                // The key comes back through the out parameter and is appended after 64 without
                // being checked.
                MWStub.SA.instance.Seed2Key(MWStub.SA.KeyType.Win2k32, seed, out key);
                hexaResult = VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, "64" + key, true, false);
                if (hexaResult.galberaResult == 0 && hexaResult.hexaString.StartsWith("A0"))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 到车上读远程控制器的信息
        /// </summary>
        /// <returns></returns>
        private List<Remote> ReadAllRemote()
        {
            // Five fixed slots; 08 plus the slot number requests one slot.
            string[] hexaArray = new string[] { "0800", "0801", "0802", "0803", "0804" };

            List<Remote> remoteList = new List<Remote>();
            // Each slot is requested separately, so a failed slot gets placeholders while the
            // remaining slots are still read.
            for (int i = 0; i < hexaArray.Length; i++)
            {
                string response = null;
                Remote remote = null;
                // QueryRemote leaves response empty on failure, so GetInstanceByHexa is only ever
                // called with the 30 characters after A0.
                if (this.QueryRemote(hexaArray[i], out response))
                {
                    remote = Remote.GetInstanceByHexa(response);
                }
                else
                {
                    // 如果读取失败，说明该卡槽里没有数据
                    remote = new Remote();
                    // A slot that does not answer as expected gets placeholder xx fields and state
                    // UnKnow, so the New, Diabled and Enabled filters never pick it.
                    remote.BaseCode = "xx";
                    remote.ClipherKey = "xx";
                    remote.WindowsCode = "xx";
                    remote.State = Remote.States.UnKnow;
                }
                // Names count from 1 while slot numbers count from 00.
                remote.Name = string.Format("{0}{1}", VdsString.GetVdsString(334), i + 1);
                // The slot number is the last two characters of the request, e.g. 0803 gives 03.
                // Later 08 and 09 requests are built from it.
                remote.SlotNO = hexaArray[i].Substring(2, 2);
                remoteList.Add(remote);
            }

            return remoteList;
        }

        /// <summary>
        /// response stays empty unless the reply is exactly 32 characters starting with A0. On
        /// success it holds the 30 characters after A0.
        /// </summary>
        private bool QueryRemote(string hexa, out string response)
        {
            // Set before the request, so response holds an empty string, not null, on every return
            // path.
            response = string.Empty;

            GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, hexa, true, false);
            string expect = "A0";
            // A0 + 15 Byte = 32
            if (hexaResult.hexaString.StartsWith(expect) && hexaResult.hexaString.Length == 30 + expect.Length)
            // 读取到的字符串
            {
                response = hexaResult.hexaString.Remove(0, expect.Length);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Each action button only opens a log and changes page. ECU traffic starts when Next is
        /// pressed on the welcome page.
        /// </summary>
        private void VdsBtn_Read_Test_Click(object sender, EventArgs e)
        {
            #region Buffer zone
            // The log started here is stopped by the Quit and Complete handlers.
            VDSCore.StrongLogManager.StartLog(FunctionType.其他, VdsBtn_Read_Test.Text);

            // 遥控器测试
            tabToGenericWelcome(TabPageStep.GenericWelcome_Test);
            #endregion
        }

        /// <summary>
        /// On the welcome page, Next for this step runs queryDisabledRemoteAndTab.
        /// </summary>
        private void VdsBtn_Read_Active_Click(object sender, EventArgs e)
        {
            #region Buffer zone
            VDSCore.StrongLogManager.StartLog(FunctionType.其他, VdsBtn_Read_Active.Text);

            tabToGenericWelcome(TabPageStep.GenericWelcome_Active);
            #endregion
        }

        private void VdsBtn_Read_Disable_Click(object sender, EventArgs e)
        {
            #region Buffer zone
            VDSCore.StrongLogManager.StartLog(FunctionType.其他, VdsBtn_Read_Disable.Text);

            // Disable skips the welcome page and opens its choice page directly.
            tabToGenericRadioSelectMain();
            #endregion
        }

        /// <summary>
        /// The welcome text for Add depends on the model and is built in tabToGenericWelcome.
        /// </summary>
        private void VdsBtn_Read_Add_Click(object sender, EventArgs e)
        {
            #region Buffer zone
            VDSCore.StrongLogManager.StartLog(FunctionType.其他, VdsBtn_Read_Add.Text);

            tabToGenericWelcome(TabPageStep.GenericWelcome_Add);
            #endregion
        }
        #endregion

        #region 通用界面切换逻辑

        /// <summary>
        /// Entry point of the disable flow. It sets the step itself, because tabToGenericWelcome
        /// has no Disable case. MG3SW offers only Lost; other models offer Exist and Lost.
        /// </summary>
        private void tabToGenericRadioSelectMain()
        {
            tabPageStep = TabPageStep.GenericWelcome_Disable;
            string content;
            if (VDSCenter.Vehicle.InternalModel == "MG3SW")
            {
                // Argument 5 is the line break, so this gives four lines: texts 2192 and 2591
                // joined on the first line, then 3055, 1225 and 1226, one per line.
                content = string.Format("{0}{1}{5}{2}{5}{3}{5}{4}",
                                           VdsString.GetVdsString(2192),
                                           VdsString.GetVdsString(2591),
                                           VdsString.GetVdsString(3055),
                                           VdsString.GetVdsString(1225),
                                           VdsString.GetVdsString(1226),
                                           Environment.NewLine);
            }
            else
            {
                // This gives three lines: text 2593, a full-width colon and text 2590 first, then
                // "1." plus 2594, then "2." plus 2595.
                content = string.Format("{0}{3}{1}{3}{2}",
                                              VdsString.GetVdsString(2593) + "：" + VdsString.GetVdsString(2590),
                                              "1." + VdsString.GetVdsString(2594),
                                              "2." + VdsString.GetVdsString(2595),
                                              Environment.NewLine);
            }

            string header = VdsString.GetVdsString(2582);
            string next = VdsString.GetVdsString(268);
            string quit = VdsString.GetVdsString(43);
            // radioItem is rebuilt on each entry with the displayed text as key. Dictionary.Add
            // throws if texts 2590 and 2591 are ever equal.
            radioItem.Clear();
            if (VDSCenter.Vehicle.InternalModel == "MG3SW")
            {
                radioItem.Add(VdsString.GetVdsString(2591), RadioFlag.Lost);
            }
            else
            {
                radioItem.Add(VdsString.GetVdsString(2590), RadioFlag.Exist);
                radioItem.Add(VdsString.GetVdsString(2591), RadioFlag.Lost);
            }
            // SW车型 弹出的选择项不同
            mtlp_GenericRadioSelectMain.Controls.Clear();
            for (int i = 0; i < radioItem.Count; i++)
            {
                // These radios get no Name, unlike the activation list. selectRadioBtnAndTab maps
                // them back through radioItem by their Text.
                var radio = new RadioButton
                {
                    Text = radioItem.Keys.ElementAt(i),
                    Anchor = AnchorStyles.Left,
                    AutoSize = true,
                    TabStop = true
                };
                // All radios share one parent, so only one can be checked at a time.
                mtlp_GenericRadioSelectMain.Controls.Add(radio, 1, i);
            }

            tabToGenericRadioSelect(content, header, next, quit);
        }

        #endregion

        #region 欢迎界面
        /// <summary>
        /// Next and Quit are disabled for the whole synchronous run; the returns inside the switch
        /// still reach the finally block.
        /// </summary>
        private void VdsBtn_GenericWelcome_Next_Click(object sender, EventArgs e)
        {
            #region try
            try
            {
                VdsBtn_GenericWelcome_Next.Enabled = false;
                VdsBtn_GenericWelcome_Quit.Enabled = false;

                switch (tabPageStep)
                {
                    case TabPageStep.GenericWelcome_Test:
                        remoteTestAndTab();
                        break;
                    case TabPageStep.GenericWelcome_Active:
                        queryDisabledRemoteAndTab();
                        break;
                    case TabPageStep.GenericWelcome_Add:
                        // MG709 adds a key without barcodes, MG3SW goes to the one-barcode page,
                        // and other models must first find a New slot.
                        if (VDSCenter.Vehicle.InternalModel == "MG709")
                        {
                            // 提醒请重置DHU
                            VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(2832));
                            // No slot read or barcode page is used for MG709. The routine chooses
                            // the slot itself and reports its number at the end.
                            MG709AddRemote();
                            return;
                        }
                        else if (VDSCenter.Vehicle.InternalModel == "MG3SW")
                        {
                            // The second barcode label is empty because tabToRemoteAdd locks the
                            // second box on MG3SW. Nothing is sent to the ECU until Next is
                            // pressed on the Add page.
                            tabToRemoteAdd(VdsString.GetVdsString(3056),
                                               VdsString.GetVdsString(2583),
                                               VdsString.GetVdsString(268),
                                               VdsString.GetVdsString(43),
                                               VdsString.GetVdsString(3057),
                                               string.Empty);
                            return;
                        }
                        queryNewRemoteAndTab();
                        break;
                    default:
                        break;
                }
            }
            finally
            {
                VdsBtn_GenericWelcome_Next.Enabled = true;
                VdsBtn_GenericWelcome_Quit.Enabled = true;
            }
            #endregion
        }

        /// <summary>
        /// MG709门适大改款强制写车上遥控器ID值
        /// </summary>
        private void MG709AddRemote()
        {
            // The routine runs in one transaction, opened by StartConnectAndSecurityAccess and
            // ended in finally. The 71 expected below is 31 plus 0x40.
            try
            {
                if (StartConnectAndSecurityAccess())
                {
                    // The loop below always runs at least once, so hexaResult is assigned before
                    // the check that follows it.
                    GALBERAHexaResult hexaResult = null;
                    // The start request is sent at most twice, stopping at the first result code
                    // 0. The reply must then start with 71.
                    for (int i = 0; i < 2; i++)
                    {
                        hexaResult = VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, "3101F019");
                        if (hexaResult.galberaResult == 0)
                        {
                            break;
                        }
                    }
                    if (hexaResult.galberaResult == 0 && hexaResult.hexaString.StartsWith("71"))
                    {
                        // Waits 10 s before the first poll; this blocks the UI thread.
                        System.Threading.Thread.Sleep(10000);
                        // Up to 500 polls with no pause between them. The byte after 7103F019 is
                        // the state: 01 running, 03 error, 02 done.
                        for (int i = 0; i < 500; i++)
                        {
                            // Each poll asks for the routine state. A non-zero result code skips
                            // the reply checks and moves on to the next poll without counting as
                            // an error.
                            hexaResult = VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, "3103F019");
                            if (hexaResult.galberaResult == 0)
                            {
                                if (hexaResult.hexaString.StartsWith("7103F01901")) // 进行中
                                {
                                    // The 500th running reply ends the flow with a message and
                                    // returns to the reader page.
                                    if (i != 499)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(2833));
                                        mtc_Remote.SelectedTab = tabPage_Reader;
                                        return;
                                    }
                                }
                                else if (hexaResult.hexaString.StartsWith("7103F01903")) // 错误
                                {
                                    string content = VdsString.GetVdsString(2834);
                                    string header = VdsString.GetVdsString(2583);
                                    string next = VdsString.GetVdsString(836);
                                    // An error state ends the flow with Continue hidden and its
                                    // text empty.
                                    tabToGenericEnd(false, content, header, next, string.Empty);
                                    return;
                                }
                                else if (hexaResult.hexaString.StartsWith("7103F01902") && hexaResult.hexaString.Length == 12)  // 成功
                                {
                                    // The last byte is the slot number in hex: 7103F0190203 gives
                                    // slot 3. A 02 reply of any other length lands in the last
                                    // branch as a failure.
                                    int slotNo = Convert.ToInt32(hexaResult.hexaString.Substring(10, 2), 16);
                                    // The success text is shown twice: first in a message box,
                                    // then on the end page, where Continue is visible with text
                                    // 2574.
                                    string content = VdsString.GetVdsString(2610) + Environment.NewLine + VdsString.GetVdsString(2835) + slotNo;
                                    VDSCore.ShowVDSMessageBox(content);
                                    string header = VdsString.GetVdsString(2583);
                                    string next = VdsString.GetVdsString(836);
                                    tabToGenericEnd(true, content, header, next, VdsString.GetVdsString(2574));
                                    return;
                                }
                                else
                                {
                                    string content = VdsString.GetVdsString(2834);
                                    string header = VdsString.GetVdsString(2583);
                                    string next = VdsString.GetVdsString(836);
                                    tabToGenericEnd(false, content, header, next, string.Empty);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (NegativeResponseException ex)
            {
                string content = ex.Message;
                string header = VdsString.GetVdsString(2583);
                string next = VdsString.GetVdsString(836);
                tabToGenericEnd(false, content, header, next, string.Empty);
            }
            finally
            {
                // This runs on every exit, including the returns inside the poll loop and after
                // the 500th running reply.
                VDSCore.MiddleWare.SAICECUEndTransaction(_family.Name, _family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 完成 确认新添加的遥控器
        /// </summary>
        private void queryNewRemoteAndTab()
        {
            // Reads all slots into _remotes. addNext later writes to the first New slot of this
            // same list, the slot number put in place of XX in text 2817.
            try
            {
                if (StartConnectAndSecurityAccess())
                {
                    _remotes = ReadAllRemote();
                    // Where keeps slot order, so FirstOrDefault below gives the lowest-numbered
                    // New slot, the same slot that addNext later picks with First.
                    List<Remote> newRemotes = _remotes.Where(r => r.State == Remote.States.New).ToList();
                    // With no New slot the flow ends on text 3355 with no Continue.
                    if (newRemotes.Count == 0)
                    {
                        string content = VdsString.GetVdsString(3355);
                        string header = VdsString.GetVdsString(2583);
                        string next = VdsString.GetVdsString(836);
                        tabToGenericEnd(false, content, header, next, string.Empty);
                    }
                    else // 去遥控器添加页面
                    {
                        // For the third slot the text shows 02, while that slot's Name in the
                        // table ends in 3, because names count from 1 and slot numbers from 00.
                        string content = VdsString.GetVdsString(2817).Replace("XX", newRemotes.FirstOrDefault().SlotNO) + Environment.NewLine + VdsString.GetVdsString(2609);
                        string header = VdsString.GetVdsString(2583);
                        string next = VdsString.GetVdsString(268);
                        string quit = VdsString.GetVdsString(43);
                        string firstBar = VdsString.GetVdsString(2606);
                        string secondBar = VdsString.GetVdsString(2607);
                        tabToRemoteAdd(content, header, next, quit, firstBar, secondBar);
                    }
                }
            }
            catch (NegativeResponseException ex)
            {
                string content = ex.Message;
                string header = VdsString.GetVdsString(2583);
                string next = VdsString.GetVdsString(836);
                tabToGenericEnd(false, content, header, next, string.Empty);
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(_family.Name, _family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 去 对失能遥控器进行激活 页面
        /// </summary>
        private void queryDisabledRemoteAndTab()
        {
            // Lists slots in Diabled state as radio buttons. Each button's Name holds the complete
            // activation request, which ActiveRemoteAndTab sends unchanged.
            try
            {
                if (StartConnectAndSecurityAccess())
                {
                    _remotes = ReadAllRemote();
                    // Slots read as UnKnow, including those that did not answer, never pass this
                    // filter and are not offered.
                    List<Remote> disabledRemotes = _remotes.Where(r => r.State == Remote.States.Diabled).ToList();
                    if (disabledRemotes.Count == 0)
                    {
                        string content = VdsString.GetVdsString(2597);
                        string header = VdsString.GetVdsString(2584);
                        string next = VdsString.GetVdsString(836);
                        tabToGenericEnd(false, content, header, next, string.Empty);
                    }
                    else // 去单选择遥控器界面
                    {
                        // Text 2596 is a format string whose {0} takes text 36. The same text 2596
                        // is shown unformatted when Next is pressed with nothing checked.
                        string content = string.Format(VdsString.GetVdsString(2596), VdsString.GetVdsString(36));
                        string header = VdsString.GetVdsString(2584);
                        string next = VdsString.GetVdsString(268);
                        string quit = VdsString.GetVdsString(43);
                        // Both radio flows share this panel, so clearing it also removes the
                        // Exist/Lost radios left by an earlier disable flow.
                        mtlp_GenericRadioSelectMain.Controls.Clear();
                        for (int i = 0; i < disabledRemotes.Count; i++)
                        {
                            Remote remote = disabledRemotes[i];
                            // ActiveRemoteAndTab reads the slot back from characters 2 and 3 of
                            // this string.
                            string name = "09" + remote.SlotNO + remote.ClipherKey + remote.WindowsCode + remote.BaseCode + "01";
                            // The Text pairs the slot name with its base code in brackets, so the
                            // user can match it to the key. The request itself stays hidden in
                            // Name.
                            var radio = new RadioButton
                            {
                                Name = name,
                                Text = string.Format("{0}[{1}]", remote.Name, remote.BaseCode),
                                Anchor = AnchorStyles.Left,
                                AutoSize = true,
                                TabStop = true
                            };
                            // Column 1, one row per slot; the panel has five rows, matching the
                            // five slots.
                            mtlp_GenericRadioSelectMain.Controls.Add(radio, 1, i);
                        }

                        tabToGenericRadioSelect(content, header, next, quit);
                    }
                }
            }
            catch (NegativeResponseException ex)
            {
                string content = ex.Message;
                string header = VdsString.GetVdsString(2584);
                string next = VdsString.GetVdsString(836);
                tabToGenericEnd(false, content, header, next, string.Empty);
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(_family.Name, _family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 通讯是否正常 当前是否激活
        /// 成功 继续检测是否有保安设备
        /// 不成功 回欢迎界面
        /// </summary>
        private void remoteTestAndTab()
        {
            try
            {
                if (StartConnectAndSecurityAccess())
                {
                    GALBERAHexaResult hexaResult = GALBERA6969();
                    string expect = "D3"; // 当前激活
                    // Only a D3 reply of at least 12 characters counts as an active key. For
                    // D3AABB123456 the code shown is 123456.
                    if (hexaResult.hexaString.StartsWith(expect) && hexaResult.hexaString.Length >= 12)
                    {
                        string barcode = hexaResult.hexaString.Substring(6, 6); // 共计6个字符为编号
                        string content = string.Format(VdsString.GetVdsString(2587), barcode);
                        string header = VdsString.GetVdsString(2585);
                        string next = VdsString.GetVdsString(268);
                        string quit = VdsString.GetVdsString(43);
                        // The Next page for Test only shows the result with Continue visible. No
                        // further request is sent after this read.
                        tabToGenericNext(content, header, next, quit);
                    }
                    else
                    {
                        string content = VdsString.GetVdsString(2586);
                        string header = VdsString.GetVdsString(2585);
                        string next = VdsString.GetVdsString(836);
                        string infoBox = VdsString.GetVdsString(2576);
                        // Continue is hidden here, but it still gets text 2576.
                        tabToGenericEnd(false, content, header, next, infoBox);
                    }
                }
                else
                {
                    // StartConnectAndSecurityAccess has already shown its failure message. The
                    // flow returns to the Test welcome page, and finally still ends the
                    // transaction.
                    tabToGenericWelcome(TabPageStep.GenericWelcome_Test);
                }
            }
            catch (NegativeResponseException ex)
            {
                string content = ex.Message;
                string header = VdsString.GetVdsString(2585);
                string next = VdsString.GetVdsString(836);
                tabToGenericEnd(false, content, header, next, string.Empty);
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(_family.Name, _family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// Sends 6969. If C:\Recorder\DS2_6969.txt exists and its first line, with spaces removed,
        /// has at least 20 characters, characters 1 to 18 of that line replace the reply and the
        /// result code is set to 0. In that case the vehicle's answer is not used, although it is
        /// still requested first.
        /// </summary>
        private GALBERAHexaResult GALBERA6969()
        {
            GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, "6969", false);
            string testPath = @"C:\Recorder\DS2_6969.txt";
            if (System.IO.File.Exists(testPath))
            {
                string[] lines = System.IO.File.ReadAllLines(testPath);
                if (lines.Length > 0)
                {
                    string line = lines[0].Trim().Replace(" ", string.Empty);
                    if (line.Length > 19)
                    {
                        // The result object is created only when the middleware returned none, so
                        // the file line also works with no reply from the vehicle.
                        if (hexaResult == null)
                        {
                            hexaResult = new GALBERAHexaResult();
                        }
                        hexaResult.hexaString = line.Substring(1, 18); //去掉返回码和结尾A
                        hexaResult.galberaResult = 0;
                    }
                }
            }
            return hexaResult;
        }

        #endregion

        #region 单选界面

        /// <summary>
        /// Only the Active and Disable flows lead to this page, so the default case is never used
        /// in practice.
        /// </summary>
        private void VdsBtn_GenericRadioSelect_Next_Click(object sender, EventArgs e)
        {
            #region try
            try
            {
                VdsBtn_GenericRadioSelect_Next.Enabled = false;
                VdsBtn_GenericRadioSelect_Quit.Enabled = false;

                switch (tabPageStep)
                {
                    case TabPageStep.GenericWelcome_Active:
                        ActiveRemoteAndTab();
                        break;
                    case TabPageStep.GenericWelcome_Disable:
                        selectRadioBtnAndTab();
                        break;
                    default:
                        break;
                }
            }
            finally
            {
                VdsBtn_GenericRadioSelect_Next.Enabled = true;
                VdsBtn_GenericRadioSelect_Quit.Enabled = true;
            }
            #endregion
        }

        /// <summary>
        /// Resolves the checked radio text to a RadioFlag through radioItem; the text must match a
        /// key exactly.
        /// </summary>
        private void selectRadioBtnAndTab()
        {
            // Reset first, so a choice from an earlier pass never carries over when nothing is
            // checked now.
            _flag = null;
            foreach (Control control in mtlp_GenericRadioSelectMain.Controls)
            {
                if (control is RadioButton && ((RadioButton)control).Checked)
                {
                    // The indexer throws KeyNotFoundException for a text that is not a key. The
                    // radios are built from these same keys, so their texts match.
                    _flag = radioItem[control.Text];
                    break;
                }
            }

            if (!_flag.HasValue)
            {
                #region 
                VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(315));
                return;
                #endregion
            }
            // MG3SW sends nothing to the ECU here and goes straight to the instruction page. Other
            // models first refresh _remotes and need at least one Enabled slot, which the Next
            // step then uses.
            if (VDSCenter.Vehicle.InternalModel == "MG3SW")
            {
                // Three lines of instructions. Next then runs the MG3SW Lost branch, because Lost
                // is the only flag it can have.
                string content = VdsString.GetVdsString(3058) + Environment.NewLine + VdsString.GetVdsString(3059) + Environment.NewLine + VdsString.GetVdsString(3060);
                string header = VdsString.GetVdsString(2582);
                string next = VdsString.GetVdsString(268);
                string quit = VdsString.GetVdsString(43);
                tabToGenericNext(content, header, next, quit);
            }
            else
            {
                try
                {
                    if (StartConnectAndSecurityAccess())
                    {
                        _remotes = ReadAllRemote();
                        if (_remotes.Where(r => r.State == Remote.States.Enabled).ToList().Count == 0)
                        {
                            tabToGenericEnd(false, VdsString.GetVdsString(2603), VdsString.GetVdsString(2582), VdsString.GetVdsString(836), string.Empty);
                        }
                        else // 去刷频率界面
                        {
                            // Exist and Lost get different instruction texts but lead to the same
                            // Next page, whose handler branches on _flag.
                            string content = _flag == RadioFlag.Exist ? VdsString.GetVdsString(2813) : VdsString.GetVdsString(2814);
                            string header = VdsString.GetVdsString(2582);
                            string next = VdsString.GetVdsString(268);
                            string quit = VdsString.GetVdsString(43);
                            tabToGenericNext(content, header, next, quit);
                        }
                    }
                }
                catch (NegativeResponseException ex)
                {
                    string content = ex.Message;
                    string header = VdsString.GetVdsString(2582);
                    string next = VdsString.GetVdsString(836);
                    tabToGenericEnd(false, content, header, next, string.Empty);
                }
                finally
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(_family.Name, _family.ActionEcu.Name);
                }
            }
        }

        /// <summary>
        /// Sends the request stored in the checked button's Name, rewrites the checksum and reads
        /// the slot back. Only an Enabled read-back counts as success.
        /// </summary>
        private void ActiveRemoteAndTab()
        {
            try
            {
                // On this page the radios come from the activation list, whose Name holds the full
                // 09 request built in queryDisabledRemoteAndTab.
                string name = string.Empty;
                foreach (Control control in mtlp_GenericRadioSelectMain.Controls)
                {
                    if (control is RadioButton && ((RadioButton)control).Checked)
                    {
                        name = control.Name;
                        break;
                    }
                }
                // With no button checked, the page stays as it is after the info box.
                if (string.IsNullOrEmpty(name))
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(2596));
                    return;
                }

                if (StartConnectAndSecurityAccess())
                {
                    // Only the A0 prefix of the write reply is checked, not its result code. Any
                    // other reply ends on the failure page below.
                    if (VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, name).hexaString.StartsWith("A0"))
                    {
                        RemoteChksm();
                        // Characters 2 and 3 of the stored request are the slot, so a request
                        // 0903… is read back with 0803.
                        string hexa = "08" + name.Substring(2, 2);
                        string response = null;
                        if (this.QueryRemote(hexa, out response))
                        {
                            Remote remote = Remote.GetInstanceByHexa(response);
                            if (remote.State == Remote.States.Enabled)
                            {
                                string content = string.Format(VdsString.GetVdsString(2599), remote.Name, VdsString.GetVdsString(36))
                                    + string.Format(VdsString.GetVdsString(2600), VdsString.GetVdsString(36));
                                string header = VdsString.GetVdsString(2584);
                                string next = VdsString.GetVdsString(836);
                                string infobox = VdsString.GetVdsString(2573);
                                tabToGenericEnd(true, content, header, next, infobox);
                            }
                            else
                            {
                                string content = string.Format(VdsString.GetVdsString(1989), VdsString.GetVdsString(334));
                                string header = VdsString.GetVdsString(2584);
                                string next = VdsString.GetVdsString(836);
                                string infobox = VdsString.GetVdsString(2573);
                                // A read-back in any state other than Enabled ends the flow with
                                // Continue hidden.
                                tabToGenericEnd(false, content, header, next, infobox);
                            }
                        }
                        else
                        {
                            tabToGenericEnd(false, VdsString.GetVdsString(2584) + VdsString.GetVdsString(2601), VdsString.GetVdsString(2584), VdsString.GetVdsString(836), string.Empty);
                        }
                    }
                    else
                    {
                        tabToGenericEnd(false, VdsString.GetVdsString(2584) + VdsString.GetVdsString(2601), VdsString.GetVdsString(2584), VdsString.GetVdsString(836), string.Empty);
                    }
                }
            }
            catch (NegativeResponseException ex)
            {
                string content = ex.Message;
                string header = VdsString.GetVdsString(2584);
                string next = VdsString.GetVdsString(836);
                tabToGenericEnd(false, content, header, next, string.Empty);
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(_family.Name, _family.ActionEcu.Name);
            }
        }

        #endregion

        #region 下一步界面
        private void VdsBtn_GenericWelcome_Quit_Click(object sender, EventArgs e)
        {
            // Every Quit and Complete returns to the reader page and closes the log opened by the
            // action button.
            mtc_Remote.SelectedTab = tabPage_Reader;
            VDSCore.StrongLogManager.StopLog(true);
        }
        /// <summary>
        /// Only the Test and Disable flows call tabToGenericNext. Active and Add never reach this
        /// page, so they fall to the default case.
        /// </summary>
        private void VdsBtn_GenericNext_Next_Click(object sender, EventArgs e)
        {
            #region try
            try
            {
                VdsBtn_GenericNext_Next.Enabled = false;
                VdsBtn_GenericNext_Quit.Enabled = false;

                string content = string.Empty;

                switch (tabPageStep)
                {
                    case TabPageStep.GenericWelcome_Test:
                        // Test sends nothing here. It only shows text 2600 formatted with 2604,
                        // with Continue visible.
                        content = string.Format(VdsString.GetVdsString(2600), VdsString.GetVdsString(2604));
                        tabToGenericEnd(true, content, VdsString.GetVdsString(2585), VdsString.GetVdsString(836), VdsString.GetVdsString(2576));
                        break;
                    // Each Next in the disable flow opens its own secured session; if security
                    // access fails, the flow goes back to the Exist/Lost choice.
                    case TabPageStep.GenericWelcome_Disable:

                        {
                            try
                            {
                                if (StartConnectAndSecurityAccess())
                                {
                                    // Exist: only the key presented now is disabled.
                                    if (_flag == RadioFlag.Exist)
                                    {
                                        GALBERAHexaResult hexaResult = GALBERA6969();
                                        string expect_D3 = "D3";
                                        // A reply of D3 followed only by F characters, e.g.
                                        // D3FFFFFFFFFFFFFFFF, carries no key code. In this branch
                                        // it leads to the success page, while the Lost branch
                                        // treats it as a failure.
                                        if (hexaResult.hexaString.Replace("F", string.Empty) == "D3")
                                        {
                                            content = string.Format(VdsString.GetVdsString(2600), VdsString.GetVdsString(567));
                                            tabToGenericEnd(true, content, VdsString.GetVdsString(2582), VdsString.GetVdsString(836), VdsString.GetVdsString(2575));
                                        }
                                        else if (hexaResult.hexaString.StartsWith(expect_D3) && hexaResult.hexaString.Length >= 12)
                                        {
                                            string baseCode = hexaResult.hexaString.Substring(6, 6); // 共计6个字符为编号
                                            // Matched by the six-character code against _remotes
                                            // as refreshed in selectRadioBtnAndTab.
                                            Remote remote = _remotes.Find(r => r.BaseCode == baseCode);
                                            if (remote == null)
                                            {
                                                // A presented key whose six-character code matches
                                                // no slot in _remotes ends the flow without writing
                                                // anything.
                                                tabToGenericEnd(false, VdsString.GetVdsString(2586), VdsString.GetVdsString(2582), VdsString.GetVdsString(836), VdsString.GetVdsString(2576));
                                                return;
                                            }
                                            // Same layout as activation but ending in 00. Success
                                            // needs the read-back state Diabled.
                                            string name = "09" + remote.SlotNO + remote.ClipherKey + remote.WindowsCode + remote.BaseCode + "00";
                                            // The write goes to the slot found by base code,
                                            // reusing that slot's stored key and window code, with
                                            // the trailing byte set to 00.
                                            hexaResult = VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, name);

                                            if (hexaResult.hexaString.StartsWith("A0"))
                                            {
                                                RemoteChksm();
                                                // SlotNO comes from the matched list entry, so the
                                                // read-back targets the same slot that was just
                                                // written.
                                                string hexa = "08" + remote.SlotNO;
                                                string response = null;
                                                if (this.QueryRemote(hexa, out response))
                                                {
                                                    if (Remote.GetInstanceByHexa(response).State == Remote.States.Diabled)
                                                    {
                                                        content = string.Format(VdsString.GetVdsString(2600), VdsString.GetVdsString(567));
                                                        tabToGenericEnd(true, content, VdsString.GetVdsString(2582), VdsString.GetVdsString(836), VdsString.GetVdsString(2575));
                                                    }
                                                }
                                                else
                                                {
                                                    tabToGenericEnd(false, VdsString.GetVdsString(2582) + VdsString.GetVdsString(2601), VdsString.GetVdsString(2582), VdsString.GetVdsString(836), VdsString.GetVdsString(2575));
                                                }
                                            }
                                            else
                                            {
                                                content = VdsString.GetVdsString(2582) + VdsString.GetVdsString(2601);
                                                tabToGenericEnd(false, VdsString.GetVdsString(2582) + VdsString.GetVdsString(2601), VdsString.GetVdsString(2582), VdsString.GetVdsString(836), VdsString.GetVdsString(2575));
                                            }
                                        }
                                        else
                                        {
                                            tabToGenericEnd(false, VdsString.GetVdsString(2586), VdsString.GetVdsString(2582), VdsString.GetVdsString(836), VdsString.GetVdsString(2576));
                                        }
                                    }
                                    else
                                    {
                                        // Lost on MG3SW: 3B7F, then five 3E requests 3 s apart
                                        // whose replies are not checked, about 15 s.
                                        if (VDSCenter.Vehicle.InternalModel == "MG3SW")
                                        {
                                            GALBERAHexaResult hexaResult = null;
                                            // 7B is 3B plus 0x40. Only the 7B prefix is checked
                                            // here, while addMG3SWNext requires the longer 7B7F.
                                            hexaResult = VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, "3B7F", true, false);
                                            if (hexaResult.hexaString.StartsWith("7B"))
                                            {
                                                for(int i=0;i<5;i++)
                                                {
                                                    System.Threading.Thread.Sleep(3000);
                                                    VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, "3E", true, false);
                                                }
                                                // The end text joins 2582 and 162 with Continue
                                                // hidden. No read-back follows the 3E requests.
                                                tabToGenericEnd(false, VdsString.GetVdsString(2582) + VdsString.GetVdsString(162), VdsString.GetVdsString(2582), VdsString.GetVdsString(836), VdsString.GetVdsString(2575));
                                            }
                                            else
                                            {
                                                content = VdsString.GetVdsString(2582)  + VdsString.GetVdsString(2601);
                                                tabToGenericEnd(false, content, VdsString.GetVdsString(2582), VdsString.GetVdsString(836), VdsString.GetVdsString(2575));
                                            }
                                            // The return skips the Lost code for other models, but
                                            // finally still ends the transaction and the outer
                                            // finally re-enables the buttons.
                                            return;
                                        }
                                        else
                                        {
                                            // Lost on other models: each key the user presents is
                                            // identified and kept. Every other Enabled slot is
                                            // disabled afterwards.
                                            List<string> names = new List<string>();
                                            // At most one round per entry in _remotes, five with
                                            // the fixed slot list. The user can stop earlier from
                                            // the message box.
                                            for (int i = 0; i < _remotes.Count; i++)
                                            {
                                                GALBERAHexaResult hexaResult = GALBERA6969();
                                                string expect_D3 = "D3";

                                                if (hexaResult.hexaString.Replace("F", string.Empty) == "D3")
                                                {
                                                    tabToGenericEnd(false, VdsString.GetVdsString(2586), VdsString.GetVdsString(2582), VdsString.GetVdsString(836), VdsString.GetVdsString(2575));
                                                    return;
                                                }
                                                else if (hexaResult.hexaString.StartsWith(expect_D3) && hexaResult.hexaString.Length >= 12)
                                                {
                                                    string baseCode = hexaResult.hexaString.Substring(6, 6); // 共计6个字符为编号
                                                    // The match runs over all five entries read in
                                                    // selectRadioBtnAndTab, whatever their state, using
                                                    // the six-character base code.
                                                    Remote remote = _remotes.Find(r => r.BaseCode == baseCode);
                                                    if (remote == null)
                                                    {
                                                        tabToGenericEnd(false, VdsString.GetVdsString(2586), VdsString.GetVdsString(2582), VdsString.GetVdsString(836), VdsString.GetVdsString(2575));
                                                        return;
                                                    }
                                                    // Presenting the same key twice counts it once.
                                                    if (!names.Exists(s => s == remote.Name))
                                                    {
                                                        names.Add(remote.Name);
                                                    }

                                                    // 向用户输出需要按重置的遥控器名称
                                                    string msg = string.Format(VdsString.GetVdsString(2600), VdsString.GetVdsString(567));
                                                    // The message box fills VB. When IsTrue is false the
                                                    // loop stops, and the keys collected so far are
                                                    // kept.
                                                    ValueBox VB = new ValueBox();
                                                    using (MyMessageBox1 messageBox = new MyMessageBox1(msg, VB))
                                                    {
                                                        MyFlatForm.showTransparentForm(messageBox);
                                                    }

                                                    // 收到继续信号的时候继续执行代码
                                                    if (!VB.IsTrue)
                                                        break;
                                                }
                                                else
                                                {
                                                    tabToGenericEnd(false, VdsString.GetVdsString(2586), VdsString.GetVdsString(2582), VdsString.GetVdsString(836), VdsString.GetVdsString(2575));
                                                    return;
                                                }

                                            }

                                            // 没有重置过得遥控器重新做个检查
                                            List<Remote> LeftRemotes;
                                            // Only slots that were Enabled at the last read and
                                            // were not presented are kept in the list.
                                            LeftRemotes = _remotes.Where(o => o.State == Remote.States.Enabled).ToList();
                                            // Example: slots 1 to 4 Enabled and keys 1 and 3
                                            // presented leave slots 2 and 4, which are the only
                                            // slots written with 00 below.
                                            LeftRemotes = LeftRemotes.Where(o => !names.Contains(o.Name)).ToList(); 
                                            foreach (Remote remote in LeftRemotes)
                                            {
                                                // Replies to these writes are not checked; the
                                                // read-back after the checksum decides the outcome.
                                                string name = "09" + remote.SlotNO + remote.ClipherKey + remote.WindowsCode + remote.BaseCode + "00";
                                                VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, name);
                                            }
                                            // One checksum rewrite covers all the writes above.
                                            RemoteChksm();
                                            #region 校验位校验
                                            bool isSuccess;
                                            isSuccess = true;
                                            // If every Enabled key was presented, the list is
                                            // empty, nothing is written and the result is success.
                                            foreach (Remote remote in LeftRemotes)
                                            {
                                                string hexa = "08" + remote.SlotNO;
                                                string response = null;
                                                // A slot that fails to read back also counts as a
                                                // failure. The loop goes on, so every remaining slot
                                                // is still read back after one fails.
                                                if (!this.QueryRemote(hexa, out response) || Remote.GetInstanceByHexa(response).State != Remote.States.Diabled)
                                                {
                                                    isSuccess = false;
                                                }
                                            }

                                            if (isSuccess)
                                            {
                                                content = string.Format(VdsString.GetVdsString(2600), VdsString.GetVdsString(567));
                                                tabToGenericEnd(true, content, VdsString.GetVdsString(2582), VdsString.GetVdsString(836), VdsString.GetVdsString(2575));
                                            }
                                            else
                                            {
                                                tabToGenericEnd(false, VdsString.GetVdsString(2582) + VdsString.GetVdsString(2601), VdsString.GetVdsString(2582), VdsString.GetVdsString(836), VdsString.GetVdsString(2575));
                                            }
                                            #endregion
                                        }
                                    }
                                }
                                else
                                {
                                    tabToGenericRadioSelectMain();
                                }
                            }
                            catch (NegativeResponseException ex)
                            {
                                tabToGenericEnd(false, ex.Message, VdsString.GetVdsString(2582), VdsString.GetVdsString(836), VdsString.GetVdsString(2575));

                            }
                            finally
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(_family.Name, _family.ActionEcu.Name);
                            }
                        }

                        break;
                    default:
                        break;
                }
            }
            finally
            {
                VdsBtn_GenericNext_Next.Enabled = true;
                VdsBtn_GenericNext_Quit.Enabled = true;
            }
            #endregion
        }

        private void VdsBtn_GenericNext_Quit_Click(object sender, EventArgs e)
        {
            mtc_Remote.SelectedTab = tabPage_Reader;
            VDSCore.StrongLogManager.StopLog(true);
        }
        #endregion

        #region 结束界面
        /// <summary>
        /// 继续单测在有多个操作的情况下需要先返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VdsBtn_GenericEnd_Continue_Click(object sender, EventArgs e)
        {
            // Restarts the flow named by tabPageStep. Disable restarts at its choice page, because
            // it has no welcome page.
            switch (tabPageStep)
            {
                case TabPageStep.GenericWelcome_Test:
                    tabToGenericWelcome(TabPageStep.GenericWelcome_Test);
                    break;
                case TabPageStep.GenericWelcome_Active:
                    tabToGenericWelcome(TabPageStep.GenericWelcome_Active);
                    break;
                case TabPageStep.GenericWelcome_Disable:
                    tabToGenericRadioSelectMain();
                    break;
                case TabPageStep.GenericWelcome_Add:
                    tabToGenericWelcome(TabPageStep.GenericWelcome_Add);
                    break;
                default:
                    break;
            }
        }

        private void VdsBtn_GenericEnd_Complete_Click(object sender, EventArgs e)
        {
            mtc_Remote.SelectedTab = tabPage_Reader;
            VDSCore.StrongLogManager.StopLog(true);
        }

        #endregion

        #region 界面跳转

        /// <summary>
        /// Sets tabPageStep, the header, the welcome text and the button texts, then selects the
        /// welcome page. A Disable step matches no case and changes nothing.
        /// </summary>
        private void tabToGenericWelcome(TabPageStep step)
        {
            switch (step)
            {
                case TabPageStep.GenericWelcome_Test:
                    tabPageStep = TabPageStep.GenericWelcome_Test;
                    lb_GenericWelcome_Header.Text = VdsString.GetVdsString(2585);
                    lb_GenericWelcome_Welcome.Text = VdsString.GetVdsString(2589);
                    VdsBtn_GenericWelcome_Next.Text = VdsString.GetVdsString(268);
                    VdsBtn_GenericWelcome_Quit.Text = VdsString.GetVdsString(43);
                    mtc_Remote.SelectTab(tabPage_GenericWelcome);
                    break;
                case TabPageStep.GenericWelcome_Active:
                    tabPageStep = TabPageStep.GenericWelcome_Active;
                    lb_GenericWelcome_Header.Text = VdsString.GetVdsString(2584);
                    lb_GenericWelcome_Welcome.Text = VdsString.GetVdsString(2592);
                    VdsBtn_GenericWelcome_Next.Text = VdsString.GetVdsString(268);
                    VdsBtn_GenericWelcome_Quit.Text = VdsString.GetVdsString(43);
                    mtc_Remote.SelectTab(tabPage_GenericWelcome);
                    break;
                case TabPageStep.GenericWelcome_Add:
                    tabPageStep = TabPageStep.GenericWelcome_Add;
                    string content = string.Empty;
                    if (VDSCenter.Vehicle.InternalModel == "MG709")
                    {
                        // For MG709: text 2815, then three numbered lines with 2836, 2594 and
                        // 2595, four lines in all.
                        content = string.Format("{0}{4}1.{1}{4}2.{2}{4}3.{3}",
                                           VdsString.GetVdsString(2815),
                                           VdsString.GetVdsString(2836),
                                           VdsString.GetVdsString(2594),
                                           VdsString.GetVdsString(2595),
                                           Environment.NewLine);
                    }
                    else if (VDSCenter.Vehicle.InternalModel == "MG3SW")
                    {
                        // For MG3SW: four unnumbered lines, text 2815, then 3061, 1225 and 1226.
                        content = string.Format("{0}{4}{1}{4}{2}{4}{3}",
                                           VdsString.GetVdsString(2815),
                                           VdsString.GetVdsString(3061),
                                           VdsString.GetVdsString(1225),
                                           VdsString.GetVdsString(1226),
                                           Environment.NewLine);
                    }
                    else
                    {
                        // For other models: text 2815, two numbered lines with 2594 and 2595, then
                        // 2816 on the last line.
                        content = VdsString.GetVdsString(2815) + Environment.NewLine +
                                         "1." + VdsString.GetVdsString(2594) + Environment.NewLine +
                                         "2." + VdsString.GetVdsString(2595) + Environment.NewLine +
                                         VdsString.GetVdsString(2816);
                    }
                    lb_GenericWelcome_Header.Text = VdsString.GetVdsString(2583);
                    lb_GenericWelcome_Welcome.Text = content;
                    VdsBtn_GenericWelcome_Next.Text = VdsString.GetVdsString(268);
                    VdsBtn_GenericWelcome_Quit.Text = VdsString.GetVdsString(43);
                    mtc_Remote.SelectTab(tabPage_GenericWelcome);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The Test and Disable flows share this page, so its Next handler branches on tabPageStep
        /// instead of on the page.
        /// </summary>
        private void tabToGenericNext(string content, string header, string next, string quit)
        {
            lb_GenericNext_Next.Text = content;
            lb_GenericNext_Header.Text = header;
            VdsBtn_GenericNext_Next.Text = next;
            VdsBtn_GenericNext_Quit.Text = quit;
            mtc_Remote.SelectedTab = tabPage_GenericNext;
        }

        /// <summary>
        /// visible controls only the Continue button; Complete is always shown.
        /// </summary>
        private void tabToGenericEnd(bool visible, string content, string header, string complete, string continueText)
        {
            lb_GenericEnd_End.Text = content;
            lb_GenericEnd_Header.Text = header;
            VdsBtn_GenericEnd_Complete.Text = complete;
            VdsBtn_GenericEnd_Continue.Text = continueText;
            VdsBtn_GenericEnd_Continue.Visible = visible;

            mtc_Remote.SelectedTab = tabPage_GenericEnd;
        }

        /// <summary>
        /// The caller adds the radios to the panel before this call. This method only sets the
        /// texts and switches the page.
        /// </summary>
        private void tabToGenericRadioSelect(string content, string header, string next, string quit)
        {
            lb_GenericRadioSelect.Text = content;
            lb_GenericRadioSelect_Header.Text = header;
            VdsBtn_GenericRadioSelect_Next.Text = next;
            VdsBtn_GenericRadioSelect_Quit.Text = quit;
            mtc_Remote.SelectedTab = tabPage_GenericRadioSelect;
        }

        /// <summary>
        /// The text boxes are not cleared here, so barcodes typed on an earlier visit are still
        /// shown.
        /// </summary>
        private void tabToRemoteAdd(string content, string header, string next, string quit, string firstBar, string secondBar)
        {
            lb_Add_Header.Text = header;
            lb_Add.Text = content;
            VdsBtn_Add_Next.Text = next;
            VdsBtn_Add_Quit.Text = quit;
            lb_FirstBar.Text = firstBar;
            lb_SecondBar.Text = secondBar;
            // MG3SW uses only the first barcode, so the second box is locked.
            if (VDSCenter.Vehicle.InternalModel == "MG3SW")
            {
                tb_SecondBar.Enabled = false;
            }
            else
            {
                tb_SecondBar.Enabled = true;
            }
            mtc_Remote.SelectedTab = tabPage_Add;
        }
        #endregion

        #region 添加界面

        private void VdsBtn_Add_Quit_Click(object sender, EventArgs e)
        {
            mtc_Remote.SelectedTab = tabPage_Reader;
            VDSCore.StrongLogManager.StopLog(true);
        }

        /// <summary>
        /// MG709 never reaches the Add page, so the only choice is between the MG3SW path and the
        /// two-barcode slot write.
        /// </summary>
        private void VdsBtn_Add_Next_Click(object sender, EventArgs e)
        {
            if (VDSCenter.Vehicle.InternalModel == "MG3SW")
            {
                addMG3SWNext();
                return;
            }
            addNext();
        }


        /// <summary>
        /// MG3SW adds a key from one 22-character barcode. The length and check character are
        /// verified locally first. Then a secured session sends 3B7F and waits about 15 s with five
        /// 3E requests. The session is then closed and reopened before 3B70 writes the barcode. Any
        /// reply that is not positive ends on a failure page.
        /// </summary>
        private void addMG3SWNext()
        {
            // The outer try only restores the two buttons. The inner try owns the transaction, so
            // the local barcode checks return before any ECU request is sent.
            try
            {
                VdsBtn_Add_Next.Enabled = false;
                VdsBtn_Add_Quit.Enabled = false;
                string barcode = tb_FirstBar.Text;
                // The length must be exactly 22, because ValidateBarcode reads 22 characters
                // without its own length check.
                if (string.IsNullOrEmpty(barcode) || barcode.Length != 22)
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(3062));
                    return;
                }
                if (!ValidateBarcode(barcode))
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(3063));
                    return;
                }
                try
                {
                    if (StartConnectAndSecurityAccess())
                    {
                        // This message is shown inside the open transaction, between security
                        // access and the 3B7F request.
                        VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(3170) + VdsString.GetVdsString(3171));
                        // 3B7F
                        if (!(VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, "3B7F", true, false).hexaString.StartsWith("7B7F")))
                        {
                            // 7B7F is the request 3B7F with 3B raised by 0x40. Any other reply
                            // ends the flow with Continue hidden.
                            string content = VdsString.GetVdsString(2583) + VdsString.GetVdsString(2601);
                            string header = VdsString.GetVdsString(2583);
                            string next = VdsString.GetVdsString(836);
                            string infobox = VdsString.GetVdsString(2574);
                            tabToGenericEnd(false, content, header, next, infobox);
                            return;
                        }
                        else
                        {
                            // Five requests 3 s apart, about 15 s in all, each answered with 7E.
                            // The UI thread is blocked for this time.
                            for (int i = 0; i < 5; i++)
                            {
                                System.Threading.Thread.Sleep(3000);
                                if (!(VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, "3E", true, false).hexaString.StartsWith("7E")))
                                {
                                    string content = VdsString.GetVdsString(2583) + VdsString.GetVdsString(2601);
                                    string header = VdsString.GetVdsString(2583);
                                    string next = VdsString.GetVdsString(836);
                                    string infobox = VdsString.GetVdsString(2574);
                                    tabToGenericEnd(false, content, header, next, infobox);
                                    return;
                                }
                            }
                        }
                        // Security access is repeated in a fresh transaction before the write; the
                        // finally below ends this second one as well.
                        VDSCore.MiddleWare.SAICECUEndTransaction(_family.Name, _family.ActionEcu.Name);
                        // If the second security access fails, its message is shown by
                        // StartConnectAndSecurityAccess and the method returns with the page
                        // unchanged.
                        if (!StartConnectAndSecurityAccess())
                            return;
                        // 写入
                        string newBarcode = barcode.Substring(1, 20);
                        // Drops the first character and the check character, so positions 1 to 20
                        // are sent: 3B70 plus 20 characters, 24 in all.
                        string galberaHexaStr = "3B70" + newBarcode;
                        // Only the 7B prefix of the write reply is checked. No read-back follows,
                        // so this reply alone decides the result page.
                        if (VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, galberaHexaStr, true, false).hexaString.StartsWith("7B"))
                        {
                            string content = VdsString.GetVdsString(2610);
                            string header = VdsString.GetVdsString(2583);
                            string next = VdsString.GetVdsString(836);
                            string infobox = VdsString.GetVdsString(2574);
                            tabToGenericEnd(true, content, header, next, infobox);
                        }
                        else
                        {
                            string content = VdsString.GetVdsString(2583) + VdsString.GetVdsString(2601);
                            string header = VdsString.GetVdsString(2583);
                            string next = VdsString.GetVdsString(836);
                            string infobox = VdsString.GetVdsString(2574);
                            tabToGenericEnd(false, content, header, next, infobox);
                        }
                    }
                }
                catch (NegativeResponseException ex)
                {
                    string content = ex.Message;
                    string header = VdsString.GetVdsString(2583);
                    string next = VdsString.GetVdsString(836);
                    string infobox = VdsString.GetVdsString(2574);
                    tabToGenericEnd(false, content, header, next, infobox);
                }
                finally
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(_family.Name, _family.ActionEcu.Name);
                }
            }
            finally
            {
                VdsBtn_Add_Next.Enabled = true;
                VdsBtn_Add_Quit.Enabled = true;
            }
        }
        /// <summary>
        /// 验证条码
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        private Boolean ValidateBarcode(String barcode)
        {
            // Returns false if any of the 22 characters, the check character included, is outside
            // the 44-character table, or if the last character differs from the computed one.
            // ToCharArray(0, 22) throws on a shorter string, so the caller's length check must
            // come first.
            var valid = true;
            var barcodeCharArray = new char[22];
            //条码转换成字符数组
            barcodeCharArray = barcode.ToCharArray(0, 22);
            var barcodeCheckCode = barcodeCharArray[21];//条码检验位

            //循环检查条码的每个字符，一旦发现非法字符就返回false
            foreach (var barcodeCharacter in barcodeCharArray)
            {
                // All characters are checked before the sum is built, so a -1 index never enters
                // CalculateBarcodeChkSum.
                if (GetBarcodeCharacterIndex(barcodeCharacter) == -1)//查找条码字符
                {
                    return false;//条码非法，返回false
                }
            }
            //计算和比较条码的检验位
            if (barcodeCheckCode != CalculateBarcodeChkSum(barcodeCharArray))
            {
                return false;//检验位不相等，返回false
            }

            return valid;

        }

        /// <summary>
        /// 返回条码字符在对照表的位置
        /// </summary>
        /// <param name="barcodeCharacter">条码字符</param>
        /// <returns>返回条码字符在对照表的位置，找不到时返回-1</returns>
        private int GetBarcodeCharacterIndex(char barcodeCharacter)
        {
            // Positions in this table feed the check character, so reordering or adding entries
            // changes every checksum. It must stay identical to the table in
            // CalculateBarcodeChkSum.
            char[] barcodeCharacterTable = new char[] {'0','1','2','3','4','5','6','7','8','9','A','B','C','D',
                'E','F','G','H','I','J','K','L','M','N','O','P','Q','R','S','T','U','V','W','X','Y','Z','-','.',
                '_','$','/','+','%','*'};
            // This is a linear search over 44 distinct entries, so each valid character has
            // exactly one index from 0 to 43.
            for (int i = 0; i < barcodeCharacterTable.Length; i++)
            {
                if (barcodeCharacter == barcodeCharacterTable[i])
                {
                    return i;
                }

            }
            return -1;
        }

        /// <summary>
        /// 计算提取的条码字符数组的检验位
        /// </summary>
        /// <param name="barcodeCharArray">条码字符数组</param>
        /// <returns>返回条码字符数组的正确检验位</returns>
        private Char CalculateBarcodeChkSum(char[] barcodeCharArray)
        {
            // Sums the table positions of all characters but the last and takes the remainder by
            // 43. Example: 19 zeros, then A (10) and Z (35), sum 45, 45 mod 43 = 2, check
            // character 2. Because the remainder is at most 42, '*' at position 43 is valid inside
            // a code but can never be its check character.
            int i;
            //变量totalGroup用于存储条码字符在对照表的位置数之和，作为运算之后的被除数
            int totalGroup = 0;
            // 变量itemNumber用于存储单个条码字符在对照表的位置数
            int itemNumber;
            //检验位起始索引值
            int verificationCodeIndexValue;
            //定义条码字符对比表，用于检索条码字符在对照表的位置
            char[] barcodeCharactersTable = new char[] {'0','1','2','3','4','5','6','7','8',
                '9','A','B','C','D','E','F','G','H','I','J','K','L','M','N','O','P','Q','R',
                'S','T','U','V','W','X','Y','Z','-','.','_','$','/','+','%','*'};
            //条码字符计算
            for (i = 0; i <= (barcodeCharArray.Length - 2); i++)//barcodeCharArray.Length-2目的是检验位不纳入计算
            {
                // Each index is between 0 and 43. With 21 summed characters the total is at most
                // 21 × 43 = 903, far inside int.
                itemNumber = this.GetBarcodeCharacterIndex(barcodeCharArray[i]);//获取条码字符在对照表中的位置
                totalGroup = totalGroup + itemNumber;//对条码字符在对照表中的位置求和

            }

            //以下是条码字符计算算法
            //求余数
            verificationCodeIndexValue = totalGroup % 43;
            //根据余数，在条码字符对照表中获取字符
            return barcodeCharactersTable[verificationCodeIndexValue];
        }
        /// <summary>
        /// Builds the key data from two typed barcodes and writes it to the first slot the last
        /// read reported as New. It needs _remotes as left by queryNewRemoteAndTab; First throws if
        /// that list has no New slot.
        /// </summary>
        private void addNext()
        {
            try
            {
                VdsBtn_Add_Next.Enabled = false;
                VdsBtn_Add_Quit.Enabled = false;
                #region 数据预处理
                Remote newStateRemote = _remotes.First(r => r.State == Remote.States.New);

                Remote remote = new Remote();
                // Only the slot number comes from the New slot. The key and both codes come from
                // the barcodes below.
                remote.SlotNO = newStateRemote.SlotNO;
                // The first barcode needs 15 characters and the second 14; character 0 of the
                // first is not used. With first = X + 111111 + 222222 + 33 and second = 14
                // characters S, BaseCode is 111111, WindowsCode is 222222 and ClipherKey is 33
                // followed by S (16 characters).
                if (tb_FirstBar.Text.Length >= 15 && tb_SecondBar.Text.Length >= 14)
                {
                    remote.ClipherKey = tb_FirstBar.Text.Substring(13, 2) + tb_SecondBar.Text.Substring(0, 14);
                    remote.WindowsCode = tb_FirstBar.Text.Substring(7, 6);
                    remote.BaseCode = tb_FirstBar.Text.Substring(1, 6);
                }
                else
                {
                    #region 
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(2818));
                    return;
                    #endregion
                }

                // If any slot already holds the same three values, the success text 2610 is shown,
                // nothing is written and Continue stays hidden.
                if (_remotes.Any(r => r.EqualBar(remote.ClipherKey, remote.WindowsCode, remote.BaseCode)))
                {
                    string content = VdsString.GetVdsString(2610);
                    string header = VdsString.GetVdsString(2583);
                    string next = VdsString.GetVdsString(836);
                    string infobox = VdsString.GetVdsString(2574);
                    tabToGenericEnd(false, content, header, next, infobox);
                    return;
                }
                #endregion

                #region
                try
                {
                    if (StartConnectAndSecurityAccess())
                    {
                        // The layout is 09, the two-character slot, the 16-character key, 6 + 6
                        // code characters, then 01: 34 characters for barcode-built data. The code
                        // pairs a trailing 01 with an Enabled read-back and 00 with Diabled.
                        string name = "09" + remote.SlotNO + remote.ClipherKey + remote.WindowsCode + remote.BaseCode + "01";
                        // Only the A0 prefix of the write reply is checked here. Confirmation
                        // comes from the read-back after RemoteChksm.
                        if (VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, name).hexaString.StartsWith("A0"))
                        {
                            // The checksum is rewritten before the read-back, which is the only
                            // confirmation of the write.
                            RemoteChksm();
                            string hexa = "08" + remote.SlotNO;
                            string response = null;
                            if (this.QueryRemote(hexa, out response))
                            {
                                remote = Remote.GetInstanceByHexa(response);
                                if (remote.State == Remote.States.Enabled)
                                {
                                    string content = VdsString.GetVdsString(2610);
                                    string header = VdsString.GetVdsString(2583);
                                    string next = VdsString.GetVdsString(836);
                                    string infobox = VdsString.GetVdsString(2574);
                                    tabToGenericEnd(true, content, header, next, infobox);
                                }
                            }
                            else
                            {
                                string content = VdsString.GetVdsString(2583) + VdsString.GetVdsString(2601);
                                string header = VdsString.GetVdsString(2583);
                                string next = VdsString.GetVdsString(836);
                                string infobox = VdsString.GetVdsString(2574);
                                tabToGenericEnd(false, content, header, next, infobox);
                            }
                        }
                        else
                        {
                            string content = VdsString.GetVdsString(2583) + VdsString.GetVdsString(2601);
                            string header = VdsString.GetVdsString(2583);
                            string next = VdsString.GetVdsString(836);
                            string infobox = VdsString.GetVdsString(2574);
                            tabToGenericEnd(false, content, header, next, infobox);
                        }
                    }
                }
                catch (NegativeResponseException ex)
                {
                    string content = ex.Message;
                    string header = VdsString.GetVdsString(2583);
                    string next = VdsString.GetVdsString(836);
                    string infobox = VdsString.GetVdsString(2574);
                    tabToGenericEnd(false, content, header, next, infobox);
                }
                finally
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(_family.Name, _family.ActionEcu.Name);
                }
                #endregion
            }
            finally
            {
                VdsBtn_Add_Next.Enabled = true;
                VdsBtn_Add_Quit.Enabled = true;
            }
        }
        #endregion

        #region 相同逻辑
        /// <summary>
        /// Sets all five buttons alike. The Read handler passes false before its ECU traffic and
        /// true in its finally block.
        /// </summary>
        private void enableVdsBtn_Read(bool enable)
        {
            VdsBtn_Read_Read.Enabled = enable;
            VdsBtn_Read_Test.Enabled = enable;
            VdsBtn_Read_Disable.Enabled = enable;
            VdsBtn_Read_Active.Enabled = enable;
            VdsBtn_Read_Add.Enabled = enable;
        }

        private void VdsBtn_GenericRadioSelect_Quit_Click(object sender, EventArgs e)
        {
            mtc_Remote.SelectedTab = tabPage_Reader;
            VDSCore.StrongLogManager.StopLog(true);
        }
        #endregion

        /// <summary>
        /// Reads blocks 08 00 to 08 08, XORs their bytes into one check byte and writes it back
        /// together with block 08 08. Every flow that sends a 09 write calls this between the write
        /// and the read-back of the slot.
        /// </summary>
        private void RemoteChksm()
        {
            // Cleared so that a failed read of block 08 08 cannot leave text from an earlier run
            // behind.
            resp0808 = string.Empty;
            // The XOR starts at zero; bytes 0x12 and 0x34 alone would give 0x26.
            byte xor = 0x00;
            // send 08 query encrypted values
            for (byte block = 0x00; block <= 0x08; block++)
            {
                // Nine blocks, 00 through 08 inclusive. A single failed read returns before
                // anything is written, so no partial check byte is ever sent.
                byte[] bytes = galberaHexa(block);
                // On a failed block the page returns to the reader without any 0908 write. The
                // caller's finally still ends the transaction.
                if (bytes == null)
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(1354));
                    mtc_Remote.SelectedTab = tabPage_Reader;
                    return;
                }
                // i is the byte offset after A0 within each block. With the 15 bytes a slot reply
                // carries, blocks 00 to 04 each put 12 bytes into the XOR.
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Blocks 05 to 07 contribute every byte.
                    if (block > 0x04 && block != 0x08)
                    {
                        xor ^= bytes[i];
                    }
                    else if (block <= 0x04)
                    {
                        // Blocks 00 to 04 leave out byte positions 8, 9 and 10.
                        if (i == 8 || i == 9 || i == 10)
                        {
                            continue;
                        }
                        xor ^= bytes[i];
                    }
                    else
                    {
                        // Block 08 leaves out positions 7 and 9.
                        switch (i)
                        {
                            case 7:
                            case 9:
                                continue;
                        }
                        xor ^= bytes[i];
                    }
                }
            }
            // resp0808 holds block 08 08 without its A0 prefix. Only its first 18 hex characters
            // (9 bytes) are sent back, followed by the XOR as two upper-case hex digits. With
            // check byte 0x5A the request is 0908, then 18 characters, then 5A: 24 characters in
            // all.
            if (resp0808.Length > 18)
            {
                string changeChk = string.Format("0908{0}{1:X2}", resp0808.Substring(0, 18), xor);
                // Both writes pass false, and their replies are not checked. Request 12 is sent
                // right after the check-byte write.
                VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, changeChk, false);
                VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, "12", false);
                // The transaction is closed and a new one with security access is opened here. The
                // caller's following QueryRemote runs in that new session, and the caller's
                // finally block ends it.
                VDSCore.MiddleWare.SAICECUEndTransaction(_family.Name, _family.ActionEcu.Name);
                // The boolean result is not used here. If this access fails it shows its message,
                // and the caller's read-back still runs in this session.
                StartConnectAndSecurityAccess();
            }
        }

        /// <summary>
        /// Requests one block as 08 plus the block number in two hex digits, e.g. block 8 gives
        /// 0808. Returns the bytes after A0, or null when the result code is not 0, the reply is
        /// empty, or it lacks A0.
        /// </summary>
        private byte[] galberaHexa(byte BlockNo)
        {
            string content = string.Format("08{0:X2}", BlockNo);
            GALBERAHexaResult jobResult = VDSCore.MiddleWare.GALBERAHexa(_family.Name, _family.ActionEcu.Name, content, false);
            if (jobResult.galberaResult == 0 && !string.IsNullOrEmpty(jobResult.hexaString) && jobResult.hexaString.StartsWith("A0"))
            {
                string resp = jobResult.hexaString.Substring(2);
                byte[] retBytes = new byte[resp.Length / 2];
                for (int i = 0; i < resp.Length; i += 2)
                {
                    // A non-hex pair makes Convert.ToByte throw FormatException. This method does
                    // not catch it, so it passes to the caller.
                    byte replyByte = Convert.ToByte(resp.Substring(i, 2), 16);
                    retBytes[i / 2] = replyByte;
                }
                // Block 08 08 is also kept as text, because RemoteChksm writes its first nine
                // bytes back.
                if (content == "0808")
                {
                    resp0808 = resp;
                }
                return retBytes;
            }
            return null;
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Designer-managed container. Only the image list is registered with it, so Dispose
        /// releases that list through it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container only when called from Dispose, not from a finalizer, then lets
        /// the base class dispose the control and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: six tab pages in one tab control, with the action buttons on
        /// the reader page. The button texts set here are overwritten at runtime by the visibility
        /// handler and the page-switch methods.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemotePage));
            this.mtc_Remote = new MyTabControl();
            this.tabPage_Reader = new System.Windows.Forms.TabPage();
            this.flp_Btn = new System.Windows.Forms.FlowLayoutPanel();
            this.VdsBtn_Read_Add = new VDS.Ctrls.VdsButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.VdsBtn_Read_Active = new VDS.Ctrls.VdsButton();
            this.VdsBtn_Read_Disable = new VDS.Ctrls.VdsButton();
            this.VdsBtn_Read_Test = new VDS.Ctrls.VdsButton();
            this.VdsBtn_Read_Read = new VDS.Ctrls.VdsButton();
            this.myTable_Reader = new MyTable();
            this.tabPage_GenericWelcome = new System.Windows.Forms.TabPage();
            this.mylp_GenericWelcome = new MyTableLayoutPanel();
            this.mtlp_GenericWelcome_Btn = new MyTableLayoutPanel();
            this.VdsBtn_GenericWelcome_Next = new VDS.Ctrls.VdsButton();
            this.VdsBtn_GenericWelcome_Quit = new VDS.Ctrls.VdsButton();
            this.lb_GenericWelcome_Header = new System.Windows.Forms.Label();
            this.mtlp_GenericWelcome_CenterLable = new MyTableLayoutPanel();
            this.lb_GenericWelcome_Welcome = new System.Windows.Forms.Label();
            this.tabPage_GenericNext = new System.Windows.Forms.TabPage();
            this.mtlp_GenericNext = new MyTableLayoutPanel();
            this.lb_GenericNext_Header = new System.Windows.Forms.Label();
            this.mtlp_GenericNext_Btn = new MyTableLayoutPanel();
            this.VdsBtn_GenericNext_Next = new VDS.Ctrls.VdsButton();
            this.VdsBtn_GenericNext_Quit = new VDS.Ctrls.VdsButton();
            this.mtlp_GenericNext_Next = new MyTableLayoutPanel();
            this.lb_GenericNext_Next = new System.Windows.Forms.Label();
            this.tabPage_GenericEnd = new System.Windows.Forms.TabPage();
            this.mtlp_GenericEnd = new MyTableLayoutPanel();
            this.lb_GenericEnd_Header = new System.Windows.Forms.Label();
            this.mtlp_GenericEnd_Btn = new MyTableLayoutPanel();
            this.VdsBtn_GenericEnd_Complete = new VDS.Ctrls.VdsButton();
            this.VdsBtn_GenericEnd_Continue = new VDS.Ctrls.VdsButton();
            this.mtlp_GenericEnd_CenterLabel = new MyTableLayoutPanel();
            this.lb_GenericEnd_End = new System.Windows.Forms.Label();
            this.tabPage_GenericRadioSelect = new System.Windows.Forms.TabPage();
            this.mtlp_GenericRadioSelect = new MyTableLayoutPanel();
            this.mtlp_GenericRadioSelectMain = new MyTableLayoutPanel();
            this.mtlp_GenericRadioSelect_Btn = new MyTableLayoutPanel();
            this.VdsBtn_GenericRadioSelect_Quit = new VDS.Ctrls.VdsButton();
            this.VdsBtn_GenericRadioSelect_Next = new VDS.Ctrls.VdsButton();
            this.lb_GenericRadioSelect_Header = new System.Windows.Forms.Label();
            this.mtlp_GenericRadioSelect_CenterLable = new MyTableLayoutPanel();
            this.lb_GenericRadioSelect = new System.Windows.Forms.Label();
            this.tabPage_Add = new System.Windows.Forms.TabPage();
            this.mtlp_Add = new MyTableLayoutPanel();
            this.lb_Add_Header = new System.Windows.Forms.Label();
            this.mtlp_Add_Main = new MyTableLayoutPanel();
            this.tb_FirstBar = new System.Windows.Forms.TextBox();
            this.tb_SecondBar = new System.Windows.Forms.TextBox();
            this.lb_FirstBar = new System.Windows.Forms.Label();
            this.lb_SecondBar = new System.Windows.Forms.Label();
            this.mtlp_Add_Btn = new MyTableLayoutPanel();
            this.VdsBtn_Add_Next = new VDS.Ctrls.VdsButton();
            this.VdsBtn_Add_Quit = new VDS.Ctrls.VdsButton();
            this.mtlp_Add_CenterLable = new MyTableLayoutPanel();
            this.lb_Add = new System.Windows.Forms.Label();
            this.myTableLayoutPanel1 = new MyTableLayoutPanel();
            this.mtc_Remote.SuspendLayout();
            this.tabPage_Reader.SuspendLayout();
            this.flp_Btn.SuspendLayout();
            this.tabPage_GenericWelcome.SuspendLayout();
            this.mylp_GenericWelcome.SuspendLayout();
            this.mtlp_GenericWelcome_Btn.SuspendLayout();
            this.mtlp_GenericWelcome_CenterLable.SuspendLayout();
            this.tabPage_GenericNext.SuspendLayout();
            this.mtlp_GenericNext.SuspendLayout();
            this.mtlp_GenericNext_Btn.SuspendLayout();
            this.mtlp_GenericNext_Next.SuspendLayout();
            this.tabPage_GenericEnd.SuspendLayout();
            this.mtlp_GenericEnd.SuspendLayout();
            this.mtlp_GenericEnd_Btn.SuspendLayout();
            this.mtlp_GenericEnd_CenterLabel.SuspendLayout();
            this.tabPage_GenericRadioSelect.SuspendLayout();
            this.mtlp_GenericRadioSelect.SuspendLayout();
            this.mtlp_GenericRadioSelect_Btn.SuspendLayout();
            this.mtlp_GenericRadioSelect_CenterLable.SuspendLayout();
            this.tabPage_Add.SuspendLayout();
            this.mtlp_Add.SuspendLayout();
            this.mtlp_Add_Main.SuspendLayout();
            this.mtlp_Add_Btn.SuspendLayout();
            this.mtlp_Add_CenterLable.SuspendLayout();
            this.SuspendLayout();
            // 
            // mtc_Remote
            // 
            this.mtc_Remote.Controls.Add(this.tabPage_Reader);
            this.mtc_Remote.Controls.Add(this.tabPage_GenericWelcome);
            this.mtc_Remote.Controls.Add(this.tabPage_GenericNext);
            this.mtc_Remote.Controls.Add(this.tabPage_GenericEnd);
            this.mtc_Remote.Controls.Add(this.tabPage_GenericRadioSelect);
            this.mtc_Remote.Controls.Add(this.tabPage_Add);
            this.mtc_Remote.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.mtc_Remote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtc_Remote.ItemSize = new System.Drawing.Size(0, 20);
            this.mtc_Remote.Location = new System.Drawing.Point(0, 0);
            this.mtc_Remote.Margin = new System.Windows.Forms.Padding(0);
            this.mtc_Remote.Name = "mtc_Remote";
            this.mtc_Remote.SelectedIndex = 0;
            this.mtc_Remote.Size = new System.Drawing.Size(700, 363);
            this.mtc_Remote.TabIndex = 0;
            this.mtc_Remote.VisibleChanged += new System.EventHandler(this.mtc_Remote_VisibleChanged);
            // 
            // tabPage_Reader
            // 
            this.tabPage_Reader.Controls.Add(this.flp_Btn);
            this.tabPage_Reader.Controls.Add(this.myTable_Reader);
            this.tabPage_Reader.Location = new System.Drawing.Point(0, 19);
            this.tabPage_Reader.Name = "tabPage_Reader";
            this.tabPage_Reader.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Reader.Size = new System.Drawing.Size(700, 344);
            this.tabPage_Reader.TabIndex = 0;
            this.tabPage_Reader.Text = "读取";
            this.tabPage_Reader.UseVisualStyleBackColor = true;
            // 
            // flp_Btn
            // 
            this.flp_Btn.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
            this.flp_Btn.Controls.Add(this.VdsBtn_Read_Add);
            this.flp_Btn.Controls.Add(this.VdsBtn_Read_Active);
            this.flp_Btn.Controls.Add(this.VdsBtn_Read_Disable);
            this.flp_Btn.Controls.Add(this.VdsBtn_Read_Test);
            this.flp_Btn.Controls.Add(this.VdsBtn_Read_Read);
            this.flp_Btn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flp_Btn.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flp_Btn.Location = new System.Drawing.Point(3, 302);
            this.flp_Btn.Name = "flp_Btn";
            this.flp_Btn.Size = new System.Drawing.Size(694, 39);
            this.flp_Btn.TabIndex = 1;
            // 
            // VdsBtn_Read_Add
            // 
            this.VdsBtn_Read_Add.Enabled = false;
            this.VdsBtn_Read_Add.FlatAppearance.BorderSize = 0;
            this.VdsBtn_Read_Add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VdsBtn_Read_Add.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VdsBtn_Read_Add.ImageIndex = 0;
            this.VdsBtn_Read_Add.ImageList = this.imageList;
            this.VdsBtn_Read_Add.Location = new System.Drawing.Point(570, 0);
            this.VdsBtn_Read_Add.Margin = new System.Windows.Forms.Padding(0);
            this.VdsBtn_Read_Add.Name = "VdsBtn_Read_Add";
            this.VdsBtn_Read_Add.Size = new System.Drawing.Size(124, 35);
            this.VdsBtn_Read_Add.TabIndex = 1;
            this.VdsBtn_Read_Add.Text = "添加";
            this.VdsBtn_Read_Add.UseVisualStyleBackColor = true;
            this.VdsBtn_Read_Add.Click += new System.EventHandler(this.VdsBtn_Read_Add_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "bottom_right_btn_normal.bmp");
            this.imageList.Images.SetKeyName(1, "bottom_right_btn_over.bmp");
            this.imageList.Images.SetKeyName(2, "bottom_right_btn_click.bmp");
            // 
            // VdsBtn_Read_Active
            // 
            this.VdsBtn_Read_Active.Enabled = false;
            this.VdsBtn_Read_Active.FlatAppearance.BorderSize = 0;
            this.VdsBtn_Read_Active.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VdsBtn_Read_Active.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VdsBtn_Read_Active.ImageIndex = 0;
            this.VdsBtn_Read_Active.ImageList = this.imageList;
            this.VdsBtn_Read_Active.Location = new System.Drawing.Point(446, 0);
            this.VdsBtn_Read_Active.Margin = new System.Windows.Forms.Padding(0);
            this.VdsBtn_Read_Active.Name = "VdsBtn_Read_Active";
            this.VdsBtn_Read_Active.Size = new System.Drawing.Size(124, 35);
            this.VdsBtn_Read_Active.TabIndex = 2;
            this.VdsBtn_Read_Active.Text = "激活";
            this.VdsBtn_Read_Active.UseVisualStyleBackColor = true;
            this.VdsBtn_Read_Active.Click += new System.EventHandler(this.VdsBtn_Read_Active_Click);
            // 
            // VdsBtn_Read_Disable
            // 
            this.VdsBtn_Read_Disable.Enabled = false;
            this.VdsBtn_Read_Disable.FlatAppearance.BorderSize = 0;
            this.VdsBtn_Read_Disable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VdsBtn_Read_Disable.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VdsBtn_Read_Disable.ImageIndex = 0;
            this.VdsBtn_Read_Disable.ImageList = this.imageList;
            this.VdsBtn_Read_Disable.Location = new System.Drawing.Point(322, 0);
            this.VdsBtn_Read_Disable.Margin = new System.Windows.Forms.Padding(0);
            this.VdsBtn_Read_Disable.Name = "VdsBtn_Read_Disable";
            this.VdsBtn_Read_Disable.Size = new System.Drawing.Size(124, 35);
            this.VdsBtn_Read_Disable.TabIndex = 3;
            this.VdsBtn_Read_Disable.Text = "禁用";
            this.VdsBtn_Read_Disable.UseVisualStyleBackColor = true;
            this.VdsBtn_Read_Disable.Click += new System.EventHandler(this.VdsBtn_Read_Disable_Click);
            // 
            // VdsBtn_Read_Test
            // 
            this.VdsBtn_Read_Test.Enabled = false;
            this.VdsBtn_Read_Test.FlatAppearance.BorderSize = 0;
            this.VdsBtn_Read_Test.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VdsBtn_Read_Test.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VdsBtn_Read_Test.ImageIndex = 0;
            this.VdsBtn_Read_Test.ImageList = this.imageList;
            this.VdsBtn_Read_Test.Location = new System.Drawing.Point(198, 0);
            this.VdsBtn_Read_Test.Margin = new System.Windows.Forms.Padding(0);
            this.VdsBtn_Read_Test.Name = "VdsBtn_Read_Test";
            this.VdsBtn_Read_Test.Size = new System.Drawing.Size(124, 35);
            this.VdsBtn_Read_Test.TabIndex = 4;
            this.VdsBtn_Read_Test.Text = "遥控器测试";
            this.VdsBtn_Read_Test.UseVisualStyleBackColor = true;
            this.VdsBtn_Read_Test.Click += new System.EventHandler(this.VdsBtn_Read_Test_Click);
            // 
            // VdsBtn_Read_Read
            // 
            this.VdsBtn_Read_Read.Enabled = false;
            this.VdsBtn_Read_Read.FlatAppearance.BorderSize = 0;
            this.VdsBtn_Read_Read.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VdsBtn_Read_Read.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VdsBtn_Read_Read.ImageIndex = 0;
            this.VdsBtn_Read_Read.ImageList = this.imageList;
            this.VdsBtn_Read_Read.Location = new System.Drawing.Point(74, 0);
            this.VdsBtn_Read_Read.Margin = new System.Windows.Forms.Padding(0);
            this.VdsBtn_Read_Read.Name = "VdsBtn_Read_Read";
            this.VdsBtn_Read_Read.Size = new System.Drawing.Size(124, 35);
            this.VdsBtn_Read_Read.TabIndex = 5;
            this.VdsBtn_Read_Read.Text = "读取";
            this.VdsBtn_Read_Read.UseVisualStyleBackColor = true;
            this.VdsBtn_Read_Read.Click += new System.EventHandler(this.VdsBtn_Read_Read_Click);
            // 
            // myTable_Reader
            // 
            this.myTable_Reader.AutoScroll = true;
            this.myTable_Reader.AutoSize = true;
            this.myTable_Reader.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
            this.myTable_Reader.ColumnCount = 5;
            this.myTable_Reader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTable_Reader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTable_Reader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTable_Reader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTable_Reader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTable_Reader.Dock = System.Windows.Forms.DockStyle.Top;
            this.myTable_Reader.ExcessContextDisplay = ExcessContextDisplay.None;
            this.myTable_Reader.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTable_Reader.LastMultiIndex = -1;
            this.myTable_Reader.Location = new System.Drawing.Point(3, 3);
            this.myTable_Reader.Margin = new System.Windows.Forms.Padding(8);
            this.myTable_Reader.MultiSelectEnable = false;
            this.myTable_Reader.MyBackColorEvenRow = System.Drawing.Color.FromArgb(233, 230, 177);
            this.myTable_Reader.MyBackColorHeader = System.Drawing.Color.FromArgb(203, 189, 128);
            this.myTable_Reader.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTable_Reader.MyBackColorSelected = System.Drawing.Color.FromArgb(133, 121, 21);
            this.myTable_Reader.MyRowHeight = 25;
            this.myTable_Reader.MyShowBorder = false;
            this.myTable_Reader.MyShowHeader = true;
            this.myTable_Reader.MyShowSeperator = true;
            this.myTable_Reader.Name = "myTable_Reader";
            this.myTable_Reader.RoundCornerBottom = true;
            this.myTable_Reader.RoundCornerTop = true;
            this.myTable_Reader.RowCount = 11;
            this.myTable_Reader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable_Reader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable_Reader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable_Reader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable_Reader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable_Reader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable_Reader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable_Reader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable_Reader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable_Reader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable_Reader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTable_Reader.SelectedIndex = -1;
            this.myTable_Reader.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTable_Reader.SelectedIndexs")));
            this.myTable_Reader.SelectEnable = false;
            this.myTable_Reader.Size = new System.Drawing.Size(694, 275);
            this.myTable_Reader.TabIndex = 0;
            // 
            // tabPage_GenericWelcome
            // 
            this.tabPage_GenericWelcome.Controls.Add(this.mylp_GenericWelcome);
            this.tabPage_GenericWelcome.Location = new System.Drawing.Point(0, 19);
            this.tabPage_GenericWelcome.Name = "tabPage_GenericWelcome";
            this.tabPage_GenericWelcome.Size = new System.Drawing.Size(700, 344);
            this.tabPage_GenericWelcome.TabIndex = 1;
            this.tabPage_GenericWelcome.Text = "通用欢迎界面";
            this.tabPage_GenericWelcome.UseVisualStyleBackColor = true;
            // 
            // mylp_GenericWelcome
            // 
            this.mylp_GenericWelcome.BackColor = System.Drawing.SystemColors.Control;
            this.mylp_GenericWelcome.ColumnCount = 1;
            this.mylp_GenericWelcome.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mylp_GenericWelcome.Controls.Add(this.mtlp_GenericWelcome_Btn, 0, 2);
            this.mylp_GenericWelcome.Controls.Add(this.lb_GenericWelcome_Header, 0, 0);
            this.mylp_GenericWelcome.Controls.Add(this.mtlp_GenericWelcome_CenterLable, 0, 1);
            this.mylp_GenericWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mylp_GenericWelcome.Location = new System.Drawing.Point(0, 0);
            this.mylp_GenericWelcome.Margin = new System.Windows.Forms.Padding(8);
            this.mylp_GenericWelcome.MyShowBorder = false;
            this.mylp_GenericWelcome.Name = "mylp_GenericWelcome";
            this.mylp_GenericWelcome.RoundCornerBottom = true;
            this.mylp_GenericWelcome.RoundCornerTop = true;
            this.mylp_GenericWelcome.RowCount = 3;
            this.mylp_GenericWelcome.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.mylp_GenericWelcome.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mylp_GenericWelcome.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.mylp_GenericWelcome.Size = new System.Drawing.Size(700, 344);
            this.mylp_GenericWelcome.TabIndex = 0;
            // 
            // mtlp_GenericWelcome_Btn
            // 
            this.mtlp_GenericWelcome_Btn.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_GenericWelcome_Btn.ColumnCount = 2;
            this.mtlp_GenericWelcome_Btn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_GenericWelcome_Btn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_GenericWelcome_Btn.Controls.Add(this.VdsBtn_GenericWelcome_Next, 1, 0);
            this.mtlp_GenericWelcome_Btn.Controls.Add(this.VdsBtn_GenericWelcome_Quit, 0, 0);
            this.mtlp_GenericWelcome_Btn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_GenericWelcome_Btn.Location = new System.Drawing.Point(5, 297);
            this.mtlp_GenericWelcome_Btn.Margin = new System.Windows.Forms.Padding(5);
            this.mtlp_GenericWelcome_Btn.MyShowBorder = false;
            this.mtlp_GenericWelcome_Btn.Name = "mtlp_GenericWelcome_Btn";
            this.mtlp_GenericWelcome_Btn.RoundCornerBottom = true;
            this.mtlp_GenericWelcome_Btn.RoundCornerTop = true;
            this.mtlp_GenericWelcome_Btn.RowCount = 1;
            this.mtlp_GenericWelcome_Btn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_GenericWelcome_Btn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_GenericWelcome_Btn.Size = new System.Drawing.Size(690, 42);
            this.mtlp_GenericWelcome_Btn.TabIndex = 0;
            // 
            // VdsBtn_GenericWelcome_Next
            // 
            this.VdsBtn_GenericWelcome_Next.Dock = System.Windows.Forms.DockStyle.Right;
            this.VdsBtn_GenericWelcome_Next.FlatAppearance.BorderSize = 0;
            this.VdsBtn_GenericWelcome_Next.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VdsBtn_GenericWelcome_Next.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VdsBtn_GenericWelcome_Next.ImageIndex = 0;
            this.VdsBtn_GenericWelcome_Next.ImageList = this.imageList;
            this.VdsBtn_GenericWelcome_Next.Location = new System.Drawing.Point(563, 3);
            this.VdsBtn_GenericWelcome_Next.Name = "VdsBtn_GenericWelcome_Next";
            this.VdsBtn_GenericWelcome_Next.Size = new System.Drawing.Size(124, 36);
            this.VdsBtn_GenericWelcome_Next.TabIndex = 0;
            this.VdsBtn_GenericWelcome_Next.Text = "下一步";
            this.VdsBtn_GenericWelcome_Next.UseVisualStyleBackColor = true;
            this.VdsBtn_GenericWelcome_Next.Click += new System.EventHandler(this.VdsBtn_GenericWelcome_Next_Click);
            // 
            // VdsBtn_GenericWelcome_Quit
            // 
            this.VdsBtn_GenericWelcome_Quit.Dock = System.Windows.Forms.DockStyle.Left;
            this.VdsBtn_GenericWelcome_Quit.FlatAppearance.BorderSize = 0;
            this.VdsBtn_GenericWelcome_Quit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VdsBtn_GenericWelcome_Quit.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VdsBtn_GenericWelcome_Quit.ImageIndex = 0;
            this.VdsBtn_GenericWelcome_Quit.ImageList = this.imageList;
            this.VdsBtn_GenericWelcome_Quit.Location = new System.Drawing.Point(3, 3);
            this.VdsBtn_GenericWelcome_Quit.Name = "VdsBtn_GenericWelcome_Quit";
            this.VdsBtn_GenericWelcome_Quit.Size = new System.Drawing.Size(124, 36);
            this.VdsBtn_GenericWelcome_Quit.TabIndex = 1;
            this.VdsBtn_GenericWelcome_Quit.Text = "退出";
            this.VdsBtn_GenericWelcome_Quit.UseVisualStyleBackColor = true;
            this.VdsBtn_GenericWelcome_Quit.Click += new System.EventHandler(this.VdsBtn_GenericWelcome_Quit_Click);
            // 
            // lb_GenericWelcome_Header
            // 
            this.lb_GenericWelcome_Header.BackColor = System.Drawing.Color.FromArgb(203, 189, 128);
            this.lb_GenericWelcome_Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_GenericWelcome_Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lb_GenericWelcome_Header.ForeColor = System.Drawing.Color.White;
            this.lb_GenericWelcome_Header.Location = new System.Drawing.Point(3, 0);
            this.lb_GenericWelcome_Header.Name = "lb_GenericWelcome_Header";
            this.lb_GenericWelcome_Header.Size = new System.Drawing.Size(694, 25);
            this.lb_GenericWelcome_Header.TabIndex = 2;
            this.lb_GenericWelcome_Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mtlp_GenericWelcome_CenterLable
            // 
            this.mtlp_GenericWelcome_CenterLable.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_GenericWelcome_CenterLable.ColumnCount = 3;
            this.mtlp_GenericWelcome_CenterLable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericWelcome_CenterLable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.mtlp_GenericWelcome_CenterLable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericWelcome_CenterLable.Controls.Add(this.lb_GenericWelcome_Welcome, 1, 1);
            this.mtlp_GenericWelcome_CenterLable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_GenericWelcome_CenterLable.Location = new System.Drawing.Point(8, 33);
            this.mtlp_GenericWelcome_CenterLable.Margin = new System.Windows.Forms.Padding(8);
            this.mtlp_GenericWelcome_CenterLable.MyShowBorder = false;
            this.mtlp_GenericWelcome_CenterLable.Name = "mtlp_GenericWelcome_CenterLable";
            this.mtlp_GenericWelcome_CenterLable.RoundCornerBottom = true;
            this.mtlp_GenericWelcome_CenterLable.RoundCornerTop = true;
            this.mtlp_GenericWelcome_CenterLable.RowCount = 3;
            this.mtlp_GenericWelcome_CenterLable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericWelcome_CenterLable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.mtlp_GenericWelcome_CenterLable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericWelcome_CenterLable.Size = new System.Drawing.Size(684, 251);
            this.mtlp_GenericWelcome_CenterLable.TabIndex = 3;
            // 
            // lb_GenericWelcome_Welcome
            // 
            this.lb_GenericWelcome_Welcome.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lb_GenericWelcome_Welcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F);
            this.lb_GenericWelcome_Welcome.Location = new System.Drawing.Point(139, 50);
            this.lb_GenericWelcome_Welcome.Name = "lb_GenericWelcome_Welcome";
            this.lb_GenericWelcome_Welcome.Size = new System.Drawing.Size(404, 150);
            this.lb_GenericWelcome_Welcome.TabIndex = 2;
            this.lb_GenericWelcome_Welcome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage_GenericNext
            // 
            this.tabPage_GenericNext.Controls.Add(this.mtlp_GenericNext);
            this.tabPage_GenericNext.Location = new System.Drawing.Point(0, 19);
            this.tabPage_GenericNext.Name = "tabPage_GenericNext";
            this.tabPage_GenericNext.Size = new System.Drawing.Size(700, 344);
            this.tabPage_GenericNext.TabIndex = 3;
            this.tabPage_GenericNext.Text = "通用继续界面";
            this.tabPage_GenericNext.UseVisualStyleBackColor = true;
            // 
            // mtlp_GenericNext
            // 
            this.mtlp_GenericNext.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_GenericNext.ColumnCount = 1;
            this.mtlp_GenericNext.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mtlp_GenericNext.Controls.Add(this.lb_GenericNext_Header, 0, 0);
            this.mtlp_GenericNext.Controls.Add(this.mtlp_GenericNext_Btn, 0, 2);
            this.mtlp_GenericNext.Controls.Add(this.mtlp_GenericNext_Next, 0, 1);
            this.mtlp_GenericNext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_GenericNext.Location = new System.Drawing.Point(0, 0);
            this.mtlp_GenericNext.Margin = new System.Windows.Forms.Padding(5);
            this.mtlp_GenericNext.MyShowBorder = false;
            this.mtlp_GenericNext.Name = "mtlp_GenericNext";
            this.mtlp_GenericNext.RoundCornerBottom = true;
            this.mtlp_GenericNext.RoundCornerTop = true;
            this.mtlp_GenericNext.RowCount = 3;
            this.mtlp_GenericNext.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.mtlp_GenericNext.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mtlp_GenericNext.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.mtlp_GenericNext.Size = new System.Drawing.Size(700, 344);
            this.mtlp_GenericNext.TabIndex = 0;
            // 
            // lb_GenericNext_Header
            // 
            this.lb_GenericNext_Header.BackColor = System.Drawing.Color.FromArgb(203, 189, 128);
            this.lb_GenericNext_Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_GenericNext_Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lb_GenericNext_Header.ForeColor = System.Drawing.Color.White;
            this.lb_GenericNext_Header.Location = new System.Drawing.Point(3, 0);
            this.lb_GenericNext_Header.Name = "lb_GenericNext_Header";
            this.lb_GenericNext_Header.Size = new System.Drawing.Size(694, 25);
            this.lb_GenericNext_Header.TabIndex = 0;
            // 
            // mtlp_GenericNext_Btn
            // 
            this.mtlp_GenericNext_Btn.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_GenericNext_Btn.ColumnCount = 2;
            this.mtlp_GenericNext_Btn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_GenericNext_Btn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_GenericNext_Btn.Controls.Add(this.VdsBtn_GenericNext_Next, 1, 0);
            this.mtlp_GenericNext_Btn.Controls.Add(this.VdsBtn_GenericNext_Quit, 0, 0);
            this.mtlp_GenericNext_Btn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_GenericNext_Btn.Location = new System.Drawing.Point(5, 297);
            this.mtlp_GenericNext_Btn.Margin = new System.Windows.Forms.Padding(5);
            this.mtlp_GenericNext_Btn.MyShowBorder = false;
            this.mtlp_GenericNext_Btn.Name = "mtlp_GenericNext_Btn";
            this.mtlp_GenericNext_Btn.RoundCornerBottom = true;
            this.mtlp_GenericNext_Btn.RoundCornerTop = true;
            this.mtlp_GenericNext_Btn.RowCount = 1;
            this.mtlp_GenericNext_Btn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_GenericNext_Btn.Size = new System.Drawing.Size(690, 42);
            this.mtlp_GenericNext_Btn.TabIndex = 2;
            // 
            // VdsBtn_GenericNext_Next
            // 
            this.VdsBtn_GenericNext_Next.Dock = System.Windows.Forms.DockStyle.Right;
            this.VdsBtn_GenericNext_Next.FlatAppearance.BorderSize = 0;
            this.VdsBtn_GenericNext_Next.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VdsBtn_GenericNext_Next.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VdsBtn_GenericNext_Next.ImageIndex = 0;
            this.VdsBtn_GenericNext_Next.ImageList = this.imageList;
            this.VdsBtn_GenericNext_Next.Location = new System.Drawing.Point(563, 3);
            this.VdsBtn_GenericNext_Next.Name = "VdsBtn_GenericNext_Next";
            this.VdsBtn_GenericNext_Next.Size = new System.Drawing.Size(124, 36);
            this.VdsBtn_GenericNext_Next.TabIndex = 0;
            this.VdsBtn_GenericNext_Next.Text = "下一步";
            this.VdsBtn_GenericNext_Next.UseVisualStyleBackColor = true;
            this.VdsBtn_GenericNext_Next.Click += new System.EventHandler(this.VdsBtn_GenericNext_Next_Click);
            // 
            // VdsBtn_GenericNext_Quit
            // 
            this.VdsBtn_GenericNext_Quit.Dock = System.Windows.Forms.DockStyle.Left;
            this.VdsBtn_GenericNext_Quit.FlatAppearance.BorderSize = 0;
            this.VdsBtn_GenericNext_Quit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VdsBtn_GenericNext_Quit.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VdsBtn_GenericNext_Quit.ImageIndex = 0;
            this.VdsBtn_GenericNext_Quit.ImageList = this.imageList;
            this.VdsBtn_GenericNext_Quit.Location = new System.Drawing.Point(3, 3);
            this.VdsBtn_GenericNext_Quit.Name = "VdsBtn_GenericNext_Quit";
            this.VdsBtn_GenericNext_Quit.Size = new System.Drawing.Size(124, 36);
            this.VdsBtn_GenericNext_Quit.TabIndex = 1;
            this.VdsBtn_GenericNext_Quit.Text = "退出";
            this.VdsBtn_GenericNext_Quit.UseVisualStyleBackColor = true;
            this.VdsBtn_GenericNext_Quit.Click += new System.EventHandler(this.VdsBtn_GenericNext_Quit_Click);
            // 
            // mtlp_GenericNext_Next
            // 
            this.mtlp_GenericNext_Next.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_GenericNext_Next.ColumnCount = 3;
            this.mtlp_GenericNext_Next.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericNext_Next.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.mtlp_GenericNext_Next.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericNext_Next.Controls.Add(this.lb_GenericNext_Next, 1, 1);
            this.mtlp_GenericNext_Next.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_GenericNext_Next.Location = new System.Drawing.Point(8, 33);
            this.mtlp_GenericNext_Next.Margin = new System.Windows.Forms.Padding(8);
            this.mtlp_GenericNext_Next.MyShowBorder = false;
            this.mtlp_GenericNext_Next.Name = "mtlp_GenericNext_Next";
            this.mtlp_GenericNext_Next.RoundCornerBottom = true;
            this.mtlp_GenericNext_Next.RoundCornerTop = true;
            this.mtlp_GenericNext_Next.RowCount = 3;
            this.mtlp_GenericNext_Next.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericNext_Next.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.mtlp_GenericNext_Next.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericNext_Next.Size = new System.Drawing.Size(684, 251);
            this.mtlp_GenericNext_Next.TabIndex = 3;
            // 
            // lb_GenericNext_Next
            // 
            this.lb_GenericNext_Next.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lb_GenericNext_Next.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F);
            this.lb_GenericNext_Next.Location = new System.Drawing.Point(139, 50);
            this.lb_GenericNext_Next.Name = "lb_GenericNext_Next";
            this.lb_GenericNext_Next.Size = new System.Drawing.Size(404, 150);
            this.lb_GenericNext_Next.TabIndex = 3;
            this.lb_GenericNext_Next.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage_GenericEnd
            // 
            this.tabPage_GenericEnd.Controls.Add(this.mtlp_GenericEnd);
            this.tabPage_GenericEnd.Location = new System.Drawing.Point(0, 19);
            this.tabPage_GenericEnd.Name = "tabPage_GenericEnd";
            this.tabPage_GenericEnd.Size = new System.Drawing.Size(700, 344);
            this.tabPage_GenericEnd.TabIndex = 2;
            this.tabPage_GenericEnd.Text = "通用结束界面";
            this.tabPage_GenericEnd.UseVisualStyleBackColor = true;
            // 
            // mtlp_GenericEnd
            // 
            this.mtlp_GenericEnd.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_GenericEnd.ColumnCount = 1;
            this.mtlp_GenericEnd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mtlp_GenericEnd.Controls.Add(this.lb_GenericEnd_Header, 0, 0);
            this.mtlp_GenericEnd.Controls.Add(this.mtlp_GenericEnd_Btn, 0, 2);
            this.mtlp_GenericEnd.Controls.Add(this.mtlp_GenericEnd_CenterLabel, 0, 1);
            this.mtlp_GenericEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_GenericEnd.Location = new System.Drawing.Point(0, 0);
            this.mtlp_GenericEnd.Margin = new System.Windows.Forms.Padding(8);
            this.mtlp_GenericEnd.MyShowBorder = false;
            this.mtlp_GenericEnd.Name = "mtlp_GenericEnd";
            this.mtlp_GenericEnd.RoundCornerBottom = true;
            this.mtlp_GenericEnd.RoundCornerTop = true;
            this.mtlp_GenericEnd.RowCount = 3;
            this.mtlp_GenericEnd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.mtlp_GenericEnd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mtlp_GenericEnd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.mtlp_GenericEnd.Size = new System.Drawing.Size(700, 344);
            this.mtlp_GenericEnd.TabIndex = 0;
            // 
            // lb_GenericEnd_Header
            // 
            this.lb_GenericEnd_Header.BackColor = System.Drawing.Color.FromArgb(203, 189, 128);
            this.lb_GenericEnd_Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_GenericEnd_Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lb_GenericEnd_Header.ForeColor = System.Drawing.Color.White;
            this.lb_GenericEnd_Header.Location = new System.Drawing.Point(3, 0);
            this.lb_GenericEnd_Header.Name = "lb_GenericEnd_Header";
            this.lb_GenericEnd_Header.Size = new System.Drawing.Size(694, 25);
            this.lb_GenericEnd_Header.TabIndex = 3;
            this.lb_GenericEnd_Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mtlp_GenericEnd_Btn
            // 
            this.mtlp_GenericEnd_Btn.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_GenericEnd_Btn.ColumnCount = 2;
            this.mtlp_GenericEnd_Btn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_GenericEnd_Btn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_GenericEnd_Btn.Controls.Add(this.VdsBtn_GenericEnd_Complete, 1, 0);
            this.mtlp_GenericEnd_Btn.Controls.Add(this.VdsBtn_GenericEnd_Continue, 0, 0);
            this.mtlp_GenericEnd_Btn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_GenericEnd_Btn.Location = new System.Drawing.Point(5, 297);
            this.mtlp_GenericEnd_Btn.Margin = new System.Windows.Forms.Padding(5);
            this.mtlp_GenericEnd_Btn.MyShowBorder = false;
            this.mtlp_GenericEnd_Btn.Name = "mtlp_GenericEnd_Btn";
            this.mtlp_GenericEnd_Btn.RoundCornerBottom = true;
            this.mtlp_GenericEnd_Btn.RoundCornerTop = true;
            this.mtlp_GenericEnd_Btn.RowCount = 1;
            this.mtlp_GenericEnd_Btn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mtlp_GenericEnd_Btn.Size = new System.Drawing.Size(690, 42);
            this.mtlp_GenericEnd_Btn.TabIndex = 5;
            // 
            // VdsBtn_GenericEnd_Complete
            // 
            this.VdsBtn_GenericEnd_Complete.Dock = System.Windows.Forms.DockStyle.Right;
            this.VdsBtn_GenericEnd_Complete.FlatAppearance.BorderSize = 0;
            this.VdsBtn_GenericEnd_Complete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VdsBtn_GenericEnd_Complete.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VdsBtn_GenericEnd_Complete.ImageIndex = 0;
            this.VdsBtn_GenericEnd_Complete.ImageList = this.imageList;
            this.VdsBtn_GenericEnd_Complete.Location = new System.Drawing.Point(563, 3);
            this.VdsBtn_GenericEnd_Complete.Name = "VdsBtn_GenericEnd_Complete";
            this.VdsBtn_GenericEnd_Complete.Size = new System.Drawing.Size(124, 36);
            this.VdsBtn_GenericEnd_Complete.TabIndex = 0;
            this.VdsBtn_GenericEnd_Complete.Text = "完成";
            this.VdsBtn_GenericEnd_Complete.UseVisualStyleBackColor = true;
            this.VdsBtn_GenericEnd_Complete.Click += new System.EventHandler(this.VdsBtn_GenericEnd_Complete_Click);
            // 
            // VdsBtn_GenericEnd_Continue
            // 
            this.VdsBtn_GenericEnd_Continue.Dock = System.Windows.Forms.DockStyle.Left;
            this.VdsBtn_GenericEnd_Continue.FlatAppearance.BorderSize = 0;
            this.VdsBtn_GenericEnd_Continue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VdsBtn_GenericEnd_Continue.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VdsBtn_GenericEnd_Continue.ImageIndex = 0;
            this.VdsBtn_GenericEnd_Continue.ImageList = this.imageList;
            this.VdsBtn_GenericEnd_Continue.Location = new System.Drawing.Point(3, 3);
            this.VdsBtn_GenericEnd_Continue.Name = "VdsBtn_GenericEnd_Continue";
            this.VdsBtn_GenericEnd_Continue.Size = new System.Drawing.Size(124, 36);
            this.VdsBtn_GenericEnd_Continue.TabIndex = 1;
            this.VdsBtn_GenericEnd_Continue.Text = "继续测试";
            this.VdsBtn_GenericEnd_Continue.UseVisualStyleBackColor = true;
            this.VdsBtn_GenericEnd_Continue.Visible = false;
            this.VdsBtn_GenericEnd_Continue.Click += new System.EventHandler(this.VdsBtn_GenericEnd_Continue_Click);
            // 
            // mtlp_GenericEnd_CenterLabel
            // 
            this.mtlp_GenericEnd_CenterLabel.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_GenericEnd_CenterLabel.ColumnCount = 3;
            this.mtlp_GenericEnd_CenterLabel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericEnd_CenterLabel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.mtlp_GenericEnd_CenterLabel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericEnd_CenterLabel.Controls.Add(this.lb_GenericEnd_End, 1, 1);
            this.mtlp_GenericEnd_CenterLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_GenericEnd_CenterLabel.Location = new System.Drawing.Point(8, 33);
            this.mtlp_GenericEnd_CenterLabel.Margin = new System.Windows.Forms.Padding(8);
            this.mtlp_GenericEnd_CenterLabel.MyShowBorder = false;
            this.mtlp_GenericEnd_CenterLabel.Name = "mtlp_GenericEnd_CenterLabel";
            this.mtlp_GenericEnd_CenterLabel.RoundCornerBottom = true;
            this.mtlp_GenericEnd_CenterLabel.RoundCornerTop = true;
            this.mtlp_GenericEnd_CenterLabel.RowCount = 3;
            this.mtlp_GenericEnd_CenterLabel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericEnd_CenterLabel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.mtlp_GenericEnd_CenterLabel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericEnd_CenterLabel.Size = new System.Drawing.Size(684, 251);
            this.mtlp_GenericEnd_CenterLabel.TabIndex = 6;
            // 
            // lb_GenericEnd_End
            // 
            this.lb_GenericEnd_End.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lb_GenericEnd_End.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F);
            this.lb_GenericEnd_End.Location = new System.Drawing.Point(139, 50);
            this.lb_GenericEnd_End.Name = "lb_GenericEnd_End";
            this.lb_GenericEnd_End.Size = new System.Drawing.Size(404, 150);
            this.lb_GenericEnd_End.TabIndex = 4;
            this.lb_GenericEnd_End.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage_GenericRadioSelect
            // 
            this.tabPage_GenericRadioSelect.BackColor = System.Drawing.Color.Transparent;
            this.tabPage_GenericRadioSelect.Controls.Add(this.mtlp_GenericRadioSelect);
            this.tabPage_GenericRadioSelect.Location = new System.Drawing.Point(0, 19);
            this.tabPage_GenericRadioSelect.Name = "tabPage_GenericRadioSelect";
            this.tabPage_GenericRadioSelect.Size = new System.Drawing.Size(700, 344);
            this.tabPage_GenericRadioSelect.TabIndex = 4;
            this.tabPage_GenericRadioSelect.Text = "通用选择界面";
            this.tabPage_GenericRadioSelect.UseVisualStyleBackColor = true;
            // 
            // mtlp_GenericRadioSelect
            // 
            this.mtlp_GenericRadioSelect.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_GenericRadioSelect.ColumnCount = 1;
            this.mtlp_GenericRadioSelect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mtlp_GenericRadioSelect.Controls.Add(this.mtlp_GenericRadioSelectMain, 0, 2);
            this.mtlp_GenericRadioSelect.Controls.Add(this.mtlp_GenericRadioSelect_Btn, 0, 3);
            this.mtlp_GenericRadioSelect.Controls.Add(this.lb_GenericRadioSelect_Header, 0, 0);
            this.mtlp_GenericRadioSelect.Controls.Add(this.mtlp_GenericRadioSelect_CenterLable, 0, 1);
            this.mtlp_GenericRadioSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_GenericRadioSelect.Location = new System.Drawing.Point(0, 0);
            this.mtlp_GenericRadioSelect.Margin = new System.Windows.Forms.Padding(8);
            this.mtlp_GenericRadioSelect.MyShowBorder = false;
            this.mtlp_GenericRadioSelect.Name = "mtlp_GenericRadioSelect";
            this.mtlp_GenericRadioSelect.RoundCornerBottom = true;
            this.mtlp_GenericRadioSelect.RoundCornerTop = true;
            this.mtlp_GenericRadioSelect.RowCount = 4;
            this.mtlp_GenericRadioSelect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.mtlp_GenericRadioSelect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.mtlp_GenericRadioSelect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.mtlp_GenericRadioSelect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.mtlp_GenericRadioSelect.Size = new System.Drawing.Size(700, 344);
            this.mtlp_GenericRadioSelect.TabIndex = 0;
            // 
            // mtlp_GenericRadioSelectMain
            // 
            this.mtlp_GenericRadioSelectMain.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_GenericRadioSelectMain.ColumnCount = 2;
            this.mtlp_GenericRadioSelectMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.mtlp_GenericRadioSelectMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.mtlp_GenericRadioSelectMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_GenericRadioSelectMain.Location = new System.Drawing.Point(8, 193);
            this.mtlp_GenericRadioSelectMain.Margin = new System.Windows.Forms.Padding(8);
            this.mtlp_GenericRadioSelectMain.MyShowBorder = false;
            this.mtlp_GenericRadioSelectMain.Name = "mtlp_GenericRadioSelectMain";
            this.mtlp_GenericRadioSelectMain.RoundCornerBottom = true;
            this.mtlp_GenericRadioSelectMain.RoundCornerTop = true;
            this.mtlp_GenericRadioSelectMain.RowCount = 5;
            this.mtlp_GenericRadioSelectMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericRadioSelectMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericRadioSelectMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericRadioSelectMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericRadioSelectMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericRadioSelectMain.Size = new System.Drawing.Size(684, 90);
            this.mtlp_GenericRadioSelectMain.TabIndex = 1;
            // 
            // mtlp_GenericRadioSelect_Btn
            // 
            this.mtlp_GenericRadioSelect_Btn.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_GenericRadioSelect_Btn.ColumnCount = 2;
            this.mtlp_GenericRadioSelect_Btn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_GenericRadioSelect_Btn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_GenericRadioSelect_Btn.Controls.Add(this.VdsBtn_GenericRadioSelect_Quit, 0, 0);
            this.mtlp_GenericRadioSelect_Btn.Controls.Add(this.VdsBtn_GenericRadioSelect_Next, 1, 0);
            this.mtlp_GenericRadioSelect_Btn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_GenericRadioSelect_Btn.Location = new System.Drawing.Point(5, 296);
            this.mtlp_GenericRadioSelect_Btn.Margin = new System.Windows.Forms.Padding(5);
            this.mtlp_GenericRadioSelect_Btn.MyShowBorder = false;
            this.mtlp_GenericRadioSelect_Btn.Name = "mtlp_GenericRadioSelect_Btn";
            this.mtlp_GenericRadioSelect_Btn.RoundCornerBottom = true;
            this.mtlp_GenericRadioSelect_Btn.RoundCornerTop = true;
            this.mtlp_GenericRadioSelect_Btn.RowCount = 1;
            this.mtlp_GenericRadioSelect_Btn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_GenericRadioSelect_Btn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_GenericRadioSelect_Btn.Size = new System.Drawing.Size(690, 43);
            this.mtlp_GenericRadioSelect_Btn.TabIndex = 2;
            // 
            // VdsBtn_GenericRadioSelect_Quit
            // 
            this.VdsBtn_GenericRadioSelect_Quit.Dock = System.Windows.Forms.DockStyle.Left;
            this.VdsBtn_GenericRadioSelect_Quit.FlatAppearance.BorderSize = 0;
            this.VdsBtn_GenericRadioSelect_Quit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VdsBtn_GenericRadioSelect_Quit.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VdsBtn_GenericRadioSelect_Quit.ImageIndex = 0;
            this.VdsBtn_GenericRadioSelect_Quit.ImageList = this.imageList;
            this.VdsBtn_GenericRadioSelect_Quit.Location = new System.Drawing.Point(3, 3);
            this.VdsBtn_GenericRadioSelect_Quit.Name = "VdsBtn_GenericRadioSelect_Quit";
            this.VdsBtn_GenericRadioSelect_Quit.Size = new System.Drawing.Size(124, 37);
            this.VdsBtn_GenericRadioSelect_Quit.TabIndex = 2;
            this.VdsBtn_GenericRadioSelect_Quit.Text = "退出";
            this.VdsBtn_GenericRadioSelect_Quit.UseVisualStyleBackColor = true;
            this.VdsBtn_GenericRadioSelect_Quit.Click += new System.EventHandler(this.VdsBtn_GenericRadioSelect_Quit_Click);
            // 
            // VdsBtn_GenericRadioSelect_Next
            // 
            this.VdsBtn_GenericRadioSelect_Next.Dock = System.Windows.Forms.DockStyle.Right;
            this.VdsBtn_GenericRadioSelect_Next.FlatAppearance.BorderSize = 0;
            this.VdsBtn_GenericRadioSelect_Next.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VdsBtn_GenericRadioSelect_Next.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VdsBtn_GenericRadioSelect_Next.ImageIndex = 0;
            this.VdsBtn_GenericRadioSelect_Next.ImageList = this.imageList;
            this.VdsBtn_GenericRadioSelect_Next.Location = new System.Drawing.Point(563, 3);
            this.VdsBtn_GenericRadioSelect_Next.Name = "VdsBtn_GenericRadioSelect_Next";
            this.VdsBtn_GenericRadioSelect_Next.Size = new System.Drawing.Size(124, 37);
            this.VdsBtn_GenericRadioSelect_Next.TabIndex = 1;
            this.VdsBtn_GenericRadioSelect_Next.Text = "下一步";
            this.VdsBtn_GenericRadioSelect_Next.UseVisualStyleBackColor = true;
            this.VdsBtn_GenericRadioSelect_Next.Click += new System.EventHandler(this.VdsBtn_GenericRadioSelect_Next_Click);
            // 
            // lb_GenericRadioSelect_Header
            // 
            this.lb_GenericRadioSelect_Header.BackColor = System.Drawing.Color.FromArgb(203, 189, 128);
            this.lb_GenericRadioSelect_Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_GenericRadioSelect_Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lb_GenericRadioSelect_Header.ForeColor = System.Drawing.Color.White;
            this.lb_GenericRadioSelect_Header.Location = new System.Drawing.Point(3, 0);
            this.lb_GenericRadioSelect_Header.Name = "lb_GenericRadioSelect_Header";
            this.lb_GenericRadioSelect_Header.Size = new System.Drawing.Size(694, 25);
            this.lb_GenericRadioSelect_Header.TabIndex = 3;
            // 
            // mtlp_GenericRadioSelect_CenterLable
            // 
            this.mtlp_GenericRadioSelect_CenterLable.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_GenericRadioSelect_CenterLable.ColumnCount = 3;
            this.mtlp_GenericRadioSelect_CenterLable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericRadioSelect_CenterLable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.mtlp_GenericRadioSelect_CenterLable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericRadioSelect_CenterLable.Controls.Add(this.lb_GenericRadioSelect, 1, 1);
            this.mtlp_GenericRadioSelect_CenterLable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_GenericRadioSelect_CenterLable.Location = new System.Drawing.Point(8, 33);
            this.mtlp_GenericRadioSelect_CenterLable.Margin = new System.Windows.Forms.Padding(8);
            this.mtlp_GenericRadioSelect_CenterLable.MyShowBorder = false;
            this.mtlp_GenericRadioSelect_CenterLable.Name = "mtlp_GenericRadioSelect_CenterLable";
            this.mtlp_GenericRadioSelect_CenterLable.RoundCornerBottom = true;
            this.mtlp_GenericRadioSelect_CenterLable.RoundCornerTop = true;
            this.mtlp_GenericRadioSelect_CenterLable.RowCount = 3;
            this.mtlp_GenericRadioSelect_CenterLable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericRadioSelect_CenterLable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.mtlp_GenericRadioSelect_CenterLable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_GenericRadioSelect_CenterLable.Size = new System.Drawing.Size(684, 144);
            this.mtlp_GenericRadioSelect_CenterLable.TabIndex = 4;
            // 
            // lb_GenericRadioSelect
            // 
            this.lb_GenericRadioSelect.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lb_GenericRadioSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F);
            this.lb_GenericRadioSelect.Location = new System.Drawing.Point(139, 28);
            this.lb_GenericRadioSelect.Name = "lb_GenericRadioSelect";
            this.lb_GenericRadioSelect.Size = new System.Drawing.Size(404, 86);
            this.lb_GenericRadioSelect.TabIndex = 5;
            this.lb_GenericRadioSelect.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tabPage_Add
            // 
            this.tabPage_Add.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_Add.Controls.Add(this.mtlp_Add);
            this.tabPage_Add.Location = new System.Drawing.Point(0, 19);
            this.tabPage_Add.Name = "tabPage_Add";
            this.tabPage_Add.Size = new System.Drawing.Size(700, 344);
            this.tabPage_Add.TabIndex = 5;
            this.tabPage_Add.Text = "添加";
            // 
            // mtlp_Add
            // 
            this.mtlp_Add.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_Add.ColumnCount = 1;
            this.mtlp_Add.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mtlp_Add.Controls.Add(this.lb_Add_Header, 0, 0);
            this.mtlp_Add.Controls.Add(this.mtlp_Add_Main, 0, 2);
            this.mtlp_Add.Controls.Add(this.mtlp_Add_Btn, 0, 3);
            this.mtlp_Add.Controls.Add(this.mtlp_Add_CenterLable, 0, 1);
            this.mtlp_Add.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_Add.Location = new System.Drawing.Point(0, 0);
            this.mtlp_Add.Margin = new System.Windows.Forms.Padding(5);
            this.mtlp_Add.MyShowBorder = false;
            this.mtlp_Add.Name = "mtlp_Add";
            this.mtlp_Add.RoundCornerBottom = true;
            this.mtlp_Add.RoundCornerTop = true;
            this.mtlp_Add.RowCount = 4;
            this.mtlp_Add.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.mtlp_Add.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_Add.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_Add.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.mtlp_Add.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mtlp_Add.Size = new System.Drawing.Size(700, 344);
            this.mtlp_Add.TabIndex = 0;
            // 
            // lb_Add_Header
            // 
            this.lb_Add_Header.BackColor = System.Drawing.Color.FromArgb(203, 189, 128);
            this.lb_Add_Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_Add_Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lb_Add_Header.ForeColor = System.Drawing.Color.White;
            this.lb_Add_Header.Location = new System.Drawing.Point(3, 0);
            this.lb_Add_Header.Name = "lb_Add_Header";
            this.lb_Add_Header.Size = new System.Drawing.Size(694, 25);
            this.lb_Add_Header.TabIndex = 4;
            // 
            // mtlp_Add_Main
            // 
            this.mtlp_Add_Main.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_Add_Main.ColumnCount = 2;
            this.mtlp_Add_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_Add_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_Add_Main.Controls.Add(this.tb_FirstBar, 1, 0);
            this.mtlp_Add_Main.Controls.Add(this.tb_SecondBar, 1, 1);
            this.mtlp_Add_Main.Controls.Add(this.lb_FirstBar, 0, 0);
            this.mtlp_Add_Main.Controls.Add(this.lb_SecondBar, 0, 1);
            this.mtlp_Add_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_Add_Main.Location = new System.Drawing.Point(8, 167);
            this.mtlp_Add_Main.Margin = new System.Windows.Forms.Padding(8);
            this.mtlp_Add_Main.MyShowBorder = false;
            this.mtlp_Add_Main.Name = "mtlp_Add_Main";
            this.mtlp_Add_Main.RoundCornerBottom = true;
            this.mtlp_Add_Main.RoundCornerTop = true;
            this.mtlp_Add_Main.RowCount = 3;
            this.mtlp_Add_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.mtlp_Add_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.mtlp_Add_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mtlp_Add_Main.Size = new System.Drawing.Size(684, 118);
            this.mtlp_Add_Main.TabIndex = 6;
            // 
            // tb_FirstBar
            // 
            this.tb_FirstBar.Location = new System.Drawing.Point(345, 3);
            this.tb_FirstBar.Name = "tb_FirstBar";
            this.tb_FirstBar.Size = new System.Drawing.Size(201, 21);
            this.tb_FirstBar.TabIndex = 0;
            // 
            // tb_SecondBar
            // 
            this.tb_SecondBar.Location = new System.Drawing.Point(345, 33);
            this.tb_SecondBar.Name = "tb_SecondBar";
            this.tb_SecondBar.Size = new System.Drawing.Size(201, 21);
            this.tb_SecondBar.TabIndex = 1;
            // 
            // lb_FirstBar
            // 
            this.lb_FirstBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_FirstBar.Location = new System.Drawing.Point(3, 0);
            this.lb_FirstBar.Name = "lb_FirstBar";
            this.lb_FirstBar.Size = new System.Drawing.Size(336, 30);
            this.lb_FirstBar.TabIndex = 2;
            this.lb_FirstBar.Text = "请输入第一串条形码：";
            this.lb_FirstBar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lb_SecondBar
            // 
            this.lb_SecondBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_SecondBar.Location = new System.Drawing.Point(3, 30);
            this.lb_SecondBar.Name = "lb_SecondBar";
            this.lb_SecondBar.Size = new System.Drawing.Size(336, 30);
            this.lb_SecondBar.TabIndex = 3;
            this.lb_SecondBar.Text = "请输入第二串条形码：";
            this.lb_SecondBar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mtlp_Add_Btn
            // 
            this.mtlp_Add_Btn.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_Add_Btn.ColumnCount = 2;
            this.mtlp_Add_Btn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_Add_Btn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_Add_Btn.Controls.Add(this.VdsBtn_Add_Next, 0, 0);
            this.mtlp_Add_Btn.Controls.Add(this.VdsBtn_Add_Quit, 0, 0);
            this.mtlp_Add_Btn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_Add_Btn.Location = new System.Drawing.Point(5, 298);
            this.mtlp_Add_Btn.Margin = new System.Windows.Forms.Padding(5);
            this.mtlp_Add_Btn.MyShowBorder = false;
            this.mtlp_Add_Btn.Name = "mtlp_Add_Btn";
            this.mtlp_Add_Btn.RoundCornerBottom = true;
            this.mtlp_Add_Btn.RoundCornerTop = true;
            this.mtlp_Add_Btn.RowCount = 1;
            this.mtlp_Add_Btn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mtlp_Add_Btn.Size = new System.Drawing.Size(690, 41);
            this.mtlp_Add_Btn.TabIndex = 7;
            // 
            // VdsBtn_Add_Next
            // 
            this.VdsBtn_Add_Next.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.VdsBtn_Add_Next.FlatAppearance.BorderSize = 0;
            this.VdsBtn_Add_Next.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VdsBtn_Add_Next.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VdsBtn_Add_Next.ImageIndex = 0;
            this.VdsBtn_Add_Next.ImageList = this.imageList;
            this.VdsBtn_Add_Next.Location = new System.Drawing.Point(563, 3);
            this.VdsBtn_Add_Next.Name = "VdsBtn_Add_Next";
            this.VdsBtn_Add_Next.Size = new System.Drawing.Size(124, 35);
            this.VdsBtn_Add_Next.TabIndex = 4;
            this.VdsBtn_Add_Next.Text = "下一步";
            this.VdsBtn_Add_Next.UseVisualStyleBackColor = true;
            this.VdsBtn_Add_Next.Click += new System.EventHandler(this.VdsBtn_Add_Next_Click);
            // 
            // VdsBtn_Add_Quit
            // 
            this.VdsBtn_Add_Quit.FlatAppearance.BorderSize = 0;
            this.VdsBtn_Add_Quit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VdsBtn_Add_Quit.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VdsBtn_Add_Quit.ImageIndex = 0;
            this.VdsBtn_Add_Quit.ImageList = this.imageList;
            this.VdsBtn_Add_Quit.Location = new System.Drawing.Point(3, 3);
            this.VdsBtn_Add_Quit.Name = "VdsBtn_Add_Quit";
            this.VdsBtn_Add_Quit.Size = new System.Drawing.Size(124, 35);
            this.VdsBtn_Add_Quit.TabIndex = 3;
            this.VdsBtn_Add_Quit.Text = "退出";
            this.VdsBtn_Add_Quit.UseVisualStyleBackColor = true;
            this.VdsBtn_Add_Quit.Click += new System.EventHandler(this.VdsBtn_Add_Quit_Click);
            // 
            // mtlp_Add_CenterLable
            // 
            this.mtlp_Add_CenterLable.BackColor = System.Drawing.SystemColors.Control;
            this.mtlp_Add_CenterLable.ColumnCount = 3;
            this.mtlp_Add_CenterLable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.mtlp_Add_CenterLable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_Add_CenterLable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mtlp_Add_CenterLable.Controls.Add(this.lb_Add, 1, 1);
            this.mtlp_Add_CenterLable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtlp_Add_CenterLable.Location = new System.Drawing.Point(8, 33);
            this.mtlp_Add_CenterLable.Margin = new System.Windows.Forms.Padding(8);
            this.mtlp_Add_CenterLable.MyShowBorder = false;
            this.mtlp_Add_CenterLable.Name = "mtlp_Add_CenterLable";
            this.mtlp_Add_CenterLable.RoundCornerBottom = true;
            this.mtlp_Add_CenterLable.RoundCornerTop = true;
            this.mtlp_Add_CenterLable.RowCount = 3;
            this.mtlp_Add_CenterLable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.mtlp_Add_CenterLable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mtlp_Add_CenterLable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.mtlp_Add_CenterLable.Size = new System.Drawing.Size(684, 118);
            this.mtlp_Add_CenterLable.TabIndex = 8;
            // 
            // lb_Add
            // 
            this.lb_Add.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_Add.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F);
            this.lb_Add.Location = new System.Drawing.Point(208, 47);
            this.lb_Add.Name = "lb_Add";
            this.lb_Add.Size = new System.Drawing.Size(336, 59);
            this.lb_Add.TabIndex = 6;
            this.lb_Add.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel1.ColumnCount = 3;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel1.MyShowBorder = true;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = true;
            this.myTableLayoutPanel1.RoundCornerTop = true;
            this.myTableLayoutPanel1.RowCount = 3;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.myTableLayoutPanel1.TabIndex = 0;
            // 
            // RemotePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mtc_Remote);
            this.Name = "RemotePage";
            this.Size = new System.Drawing.Size(700, 363);
            this.mtc_Remote.ResumeLayout(false);
            this.tabPage_Reader.ResumeLayout(false);
            this.tabPage_Reader.PerformLayout();
            this.flp_Btn.ResumeLayout(false);
            this.tabPage_GenericWelcome.ResumeLayout(false);
            this.mylp_GenericWelcome.ResumeLayout(false);
            this.mtlp_GenericWelcome_Btn.ResumeLayout(false);
            this.mtlp_GenericWelcome_CenterLable.ResumeLayout(false);
            this.tabPage_GenericNext.ResumeLayout(false);
            this.mtlp_GenericNext.ResumeLayout(false);
            this.mtlp_GenericNext_Btn.ResumeLayout(false);
            this.mtlp_GenericNext_Next.ResumeLayout(false);
            this.tabPage_GenericEnd.ResumeLayout(false);
            this.mtlp_GenericEnd.ResumeLayout(false);
            this.mtlp_GenericEnd_Btn.ResumeLayout(false);
            this.mtlp_GenericEnd_CenterLabel.ResumeLayout(false);
            this.tabPage_GenericRadioSelect.ResumeLayout(false);
            this.mtlp_GenericRadioSelect.ResumeLayout(false);
            this.mtlp_GenericRadioSelect_Btn.ResumeLayout(false);
            this.mtlp_GenericRadioSelect_CenterLable.ResumeLayout(false);
            this.tabPage_Add.ResumeLayout(false);
            this.mtlp_Add.ResumeLayout(false);
            this.mtlp_Add_Main.ResumeLayout(false);
            this.mtlp_Add_Main.PerformLayout();
            this.mtlp_Add_Btn.ResumeLayout(false);
            this.mtlp_Add_CenterLable.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Hidden-header tab control. Code switches pages only by setting SelectedTab or calling
        /// SelectTab.
        /// </summary>
        private MyTabControl mtc_Remote;
        private System.Windows.Forms.TabPage tabPage_Reader;
        private System.Windows.Forms.TabPage tabPage_GenericWelcome;
        /// <summary>
        /// Reader table with 11 fixed-height row styles. The Read button fills it with a header row
        /// and up to five slot rows.
        /// </summary>
        private MyTable myTable_Reader;
        private System.Windows.Forms.FlowLayoutPanel flp_Btn;
        private System.Windows.Forms.ImageList imageList;
        private VDS.Ctrls.VdsButton VdsBtn_Read_Add;
        private VDS.Ctrls.VdsButton VdsBtn_Read_Active;
        private VDS.Ctrls.VdsButton VdsBtn_Read_Disable;
        private VDS.Ctrls.VdsButton VdsBtn_Read_Test;
        private VDS.Ctrls.VdsButton VdsBtn_Read_Read;
        private MyTableLayoutPanel mylp_GenericWelcome;
        private System.Windows.Forms.Label lb_GenericWelcome_Header;
        private System.Windows.Forms.TabPage tabPage_GenericEnd;
        private MyTableLayoutPanel mtlp_GenericEnd;
        private System.Windows.Forms.Label lb_GenericEnd_Header;
        private MyTableLayoutPanel mtlp_GenericWelcome_Btn;
        private VDS.Ctrls.VdsButton VdsBtn_GenericWelcome_Next;
        private VDS.Ctrls.VdsButton VdsBtn_GenericWelcome_Quit;
        private MyTableLayoutPanel mtlp_GenericEnd_Btn;
        private VDS.Ctrls.VdsButton VdsBtn_GenericEnd_Complete;
        /// <summary>
        /// Hidden at design time. tabToGenericEnd sets its visibility on every end page, and its
        /// click restarts the flow named by tabPageStep.
        /// </summary>
        private VDS.Ctrls.VdsButton VdsBtn_GenericEnd_Continue;
        private System.Windows.Forms.TabPage tabPage_GenericNext;
        private MyTableLayoutPanel mtlp_GenericNext;
        private System.Windows.Forms.Label lb_GenericNext_Header;
        private MyTableLayoutPanel mtlp_GenericNext_Btn;
        private VDS.Ctrls.VdsButton VdsBtn_GenericNext_Next;
        private VDS.Ctrls.VdsButton VdsBtn_GenericNext_Quit;
        private System.Windows.Forms.TabPage tabPage_GenericRadioSelect;
        private MyTableLayoutPanel mtlp_GenericRadioSelect;
        /// <summary>
        /// The panel shared by both radio lists. Radios go in column 1, one row each, in its five
        /// rows.
        /// </summary>
        private MyTableLayoutPanel mtlp_GenericRadioSelectMain;
        private MyTableLayoutPanel mtlp_GenericRadioSelect_Btn;
        private VDS.Ctrls.VdsButton VdsBtn_GenericRadioSelect_Next;
        private VDS.Ctrls.VdsButton VdsBtn_GenericRadioSelect_Quit;
        private System.Windows.Forms.Label lb_GenericRadioSelect_Header;
        private System.Windows.Forms.TabPage tabPage_Add;
        private MyTableLayoutPanel mtlp_Add;
        private System.Windows.Forms.Label lb_Add_Header;
        private MyTableLayoutPanel mtlp_Add_Main;
        private MyTableLayoutPanel mtlp_Add_Btn;
        private VDS.Ctrls.VdsButton VdsBtn_Add_Quit;
        private VDS.Ctrls.VdsButton VdsBtn_Add_Next;
        /// <summary>
        /// First barcode: exactly 22 characters for MG3SW, and at least 15 for other models, whose
        /// first character is not used.
        /// </summary>
        private System.Windows.Forms.TextBox tb_FirstBar;
        /// <summary>
        /// Second barcode: at least 14 characters for models other than MG3SW, and disabled on
        /// MG3SW.
        /// </summary>
        private System.Windows.Forms.TextBox tb_SecondBar;
        private System.Windows.Forms.Label lb_FirstBar;
        private System.Windows.Forms.Label lb_SecondBar;
        private MyTableLayoutPanel mtlp_GenericWelcome_CenterLable;
        private System.Windows.Forms.Label lb_GenericWelcome_Welcome;
        private MyTableLayoutPanel mtlp_GenericNext_Next;
        private System.Windows.Forms.Label lb_GenericNext_Next;
        private MyTableLayoutPanel mtlp_GenericEnd_CenterLabel;
        private System.Windows.Forms.Label lb_GenericEnd_End;
        private MyTableLayoutPanel myTableLayoutPanel1;
        private MyTableLayoutPanel mtlp_GenericRadioSelect_CenterLable;
        private System.Windows.Forms.Label lb_GenericRadioSelect;
        private MyTableLayoutPanel mtlp_Add_CenterLable;
        private System.Windows.Forms.Label lb_Add;

        #endregion
    }
}
