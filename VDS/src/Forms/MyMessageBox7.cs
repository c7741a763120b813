/*
 * Shows a borderless dialog with an info line, a reason, three VIN labels and three FK labels (an
 * EMS/ECM/GW-type slot, a BCM or GIM slot and an IPK slot) and an optional message, filled from
 * dictionaries keyed by unit name. The data constructor picks visible labels from the layout
 * number vf and VDSCenter.Vehicle, then looks values up by key, compares them with each other and
 * with Vehicle.checkVIN / checkFK, and colours each black or red. The show helpers append to
 * caption prefixes written by InitPage, so InitPage (directly or through Cleanup) must run before
 * any value is added. UIChangeEMS2ECM rewrites the EMS unit name per platform for both dictionary
 * lookups and captions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VDS.Dico;
using VDS.Print;
using VDS.Utils;
using VDS.Units;
using System.Drawing;
using VDS.Properties;

namespace VDS.Forms
{
    public partial class MyMessageBox7 : Form
    {
        /// <summary>
        /// Builds an empty dialog: captions are reset to their bare prefixes and the buttons get
        /// localized texts, but no VIN, FK or reason values are filled in.
        /// </summary>
        public MyMessageBox7()
        {
            InitializeComponent();
            // Cleanup clears the reason, reruns InitPage so every caption holds only its prefix,
            // and localizes both buttons.
            Cleanup();
            btnOK.Text = VdsString.GetVdsString(24);
            btnPrint.Text = VdsString.GetVdsString(90);

        }

        // vf 控制展示的版式
        public MyMessageBox7(string info, string reason, Dictionary<string, string> vinList, Dictionary<string, string> fkList, string message, int vf)
        {
            // Key for the second slot in both dictionaries: "GIM" when the VIN dictionary has a
            // GIM entry, otherwise "BCM". The FK lookups use the same key, so a GIM FK is only
            // found when a GIM VIN is also present.
            string GIMKey = "BCM";
            if (vinList.Keys.Contains("GIM"))
            {
                GIMKey = "GIM";
            }

            InitializeComponent();
            // Writes the caption prefixes that showVinLabelInfo and showFKLabelInfo later append
            // to; without it the values would be appended to the designer texts.
            InitPage();
            // A null or empty reason becomes two spaces, so the reason label never ends up blank
            // and the suffix appended later in the zero-entry cases has text in front of it.
            if (String.IsNullOrEmpty(reason)) reason = "  ";

            //如果返回的是false那么就返回到主界面，如果在当前界面执行完成隐藏Vin码和FK框以及提示文字
            if (!VDSCore.DeviceStatus)
            {
                // When VDSCenter.DeviceStatus is false the dialog is hidden and the constructor
                // stops here, before Cleanup and before any label visibility or value is set.
                Hide();
                return;
            }

            // Runs InitPage a second time and clears lblReason; the reason is written again below,
            // after the layout is chosen.
            Cleanup();

            btnOK.Text = VdsString.GetVdsString(24);
            btnPrint.Text = VdsString.GetVdsString(90);

            #region 版式赋值
            // Layout 1 shows only the three FK labels.
            if (vf == 1)
            {
                lblEMSVin.Visible = false;
                lblBCMVin.Visible = false;
                lblIPKvin.Visible = false;
                lblEMSFK.Visible = true;
                lblBCMFK.Visible = true;
                lblIPKFK.Visible = true;
            }
            else if (vf == 2)
            {
                // Layout 2 shows only the three VIN labels, with further VIN labels hidden for the
                // AS and ZS1 platforms.
                lblEMSVin.Visible = true;
                lblBCMVin.Visible = true;
                lblIPKvin.Visible = true;
                lblEMSFK.Visible = false;
                lblBCMFK.Visible = false;
                lblIPKFK.Visible = false;
                if (VDSCenter.Vehicle.Platform == "AS")
                {
                    lblBCMVin.Visible = false;
                    lblIPKvin.Visible = false;
                }
                if (VDSCenter.Vehicle.Platform == "ZS1")
                {
                    lblIPKvin.Visible = false;
                    lblEMSVin.Visible = false;
                }
            }
            else if (vf == 3)
            {
                // Layout 3 picks labels by vehicle model or platform in an else-if chain, so only
                // the first matching condition takes effect. Labels a branch does not hide keep
                // the visibility set by the designer, which is visible. Any vf other than 1, 2 or
                // 3 leaves all six labels visible.
                if (VDSCenter.Vehicle.InternalModel == "IS12_18T" || VDSCenter.Vehicle.Platform == "IS")
                {
                    lblBCMVin.Visible = false;
                    lblIPKvin.Visible = false;
                    lblBCMFK.Visible = false;
                    lblIPKFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.InternalModel == "MG3SW" || VDSCenter.Vehicle.Platform == "MG3")
                {
                    lblBCMVin.Visible = false;
                    lblIPKvin.Visible = false;
                    lblBCMFK.Visible = false;
                    lblIPKFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.Platform == "ZS1" || VDSCenter.Vehicle.InternalModel == "ZS11")
                {
                    lblEMSVin.Visible = false;
                    lblIPKvin.Visible = false;
                    lblEMSFK.Visible = false;
                    lblIPKFK.Visible = false;
                    lblBCMFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.Platform == "ZS_EV" || VDSCenter.Vehicle.InternalModel == "ZS11E" || VDSCenter.Vehicle.Platform == "EX2")
                {
                    lblBCMVin.Visible = false;
                    lblBCMFK.Visible = false;
                    lblIPKvin.Visible = false;
                    lblIPKFK.Visible = false;
                    lblEMSFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.Platform == "EP2_H" || VDSCenter.Vehicle.InternalModel == "EP21H")
                {
                    lblBCMVin.Visible = false;
                    lblBCMFK.Visible = false;
                    lblIPKvin.Visible = false;
                    lblIPKFK.Visible = false;
                    lblEMSFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.Platform == "ZS1" || VDSCenter.Vehicle.InternalModel == "ZS11 EU")
                {
                    lblEMSVin.Visible = false;
                    lblIPKvin.Visible = false;
                    lblEMSFK.Visible = false;
                    lblIPKFK.Visible = false;
                    lblBCMFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.Platform == "ZS1" || VDSCenter.Vehicle.InternalModel == "ZS12")
                {
                    lblEMSVin.Visible = false;
                    lblIPKvin.Visible = false;
                    lblEMSFK.Visible = false;
                    lblIPKFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.Platform == "IS2" || VDSCenter.Vehicle.InternalModel == "IS21")
                {
                    lblBCMVin.Visible = false;
                    lblIPKvin.Visible = false;
                    lblBCMFK.Visible = false;
                    lblIPKFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.Platform == "AP3" || VDSCenter.Vehicle.InternalModel == "AP31")
                {
                    // For AP3 / AP31 only the FK labels are hidden, so all three VIN labels stay.
                    lblBCMFK.Visible = false;
                    lblEMSFK.Visible = false;
                    lblIPKFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.InternalModel == "AS21" || VDSCenter.Vehicle.Platform == "AS21" || VDSCenter.Vehicle.Platform == "AS")
                {
                    lblBCMVin.Visible = false;
                    lblIPKvin.Visible = false;
                    lblBCMFK.Visible = false;
                    lblIPKFK.Visible = false;
                    lblEMSFK.Visible = false;
                }
                else if(VDSCenter.Vehicle.InternalModel == "AS21MCE" || VDSCenter.Vehicle.Platform == "AS21MCE" || VDSCenter.Vehicle.Platform == "AS21MCE")
                {
                    lblBCMVin.Visible = false;
                    lblIPKvin.Visible = false;
                    lblBCMFK.Visible = false;
                    lblIPKFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.InternalModel == "AS22" || VDSCenter.Vehicle.Platform == "AS22"  || VDSCenter.Vehicle.Platform == "AS2")
                {
                    lblBCMVin.Visible = false;
                    lblIPKvin.Visible = false;
                    lblBCMFK.Visible = false;
                    lblIPKFK.Visible = false;
                    lblEMSFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.InternalModel == "AS23" || VDSCenter.Vehicle.Platform == "AS23"|| VDSCenter.Vehicle.Platform == "AS")
                {
                    lblBCMVin.Visible = false;
                    lblIPKvin.Visible = false;
                    lblBCMFK.Visible = false;
                    lblIPKFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.Platform == "IP34" || VDSCenter.Vehicle.Platform == "IP3")
                {
                    lblBCMVin.Visible = false;
                    lblIPKvin.Visible = false;
                    lblBCMFK.Visible = false;
                    lblIPKFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.InternalModel == "AS26" || VDSCenter.Vehicle.Platform == "AS26" || VDSCenter.Vehicle.Platform == "AS")
                {
                    lblBCMVin.Visible = false;
                    lblIPKvin.Visible = false;
                    lblBCMFK.Visible = false;
                    lblIPKFK.Visible = false;
                    lblEMSFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.InternalModel == "BP32" || VDSCenter.Vehicle.Platform == "BP32" || VDSCenter.Vehicle.Platform == "BP3")
                {
                    lblBCMVin.Visible = false;
                    lblIPKvin.Visible = false;
                    lblBCMFK.Visible = false;
                    lblIPKFK.Visible = false;
                    lblEMSFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.InternalModel == "BP34" || VDSCenter.Vehicle.Platform == "BP34" || VDSCenter.Vehicle.Platform == "BP3")
                {
                    lblBCMVin.Visible = false;
                    lblIPKvin.Visible = false;
                    lblBCMFK.Visible = false;
                    lblIPKFK.Visible = false;
                }
                else if (VDSCenter.Vehicle.InternalModel == "AP14_SGE" || VDSCenter.Vehicle.InternalModel == "AP14_NSE")
                {

                }
                else
                {
                    // Models matched by no branch show all six labels; the AP14_SGE / AP14_NSE
                    // branch above is empty and leaves the designer defaults in place.
                    lblEMSVin.Visible = true;
                    lblBCMVin.Visible = true;
                    lblIPKvin.Visible = true;
                    lblEMSFK.Visible = true;
                    lblBCMFK.Visible = true;
                    lblIPKFK.Visible = true;
                }
                    
            }

            #endregion

            // The info and reason texts go in after the layout is set; the zero-entry branches
            // below append to the reason text.
            lblInfo.Text = info;
            lblReason.Text = reason;
            // VIN values for the three slots start empty and become null when the matching key is
            // absent.
            string vinEMS = String.Empty;
            string vinBCM = String.Empty;
            string vinIPK = String.Empty;
            // The isOld flags hold the result of Vehicle.checkVIN for each slot; they choose black
            // (true) or red (false) when the value is shown.
            bool isOldEMSVin = false;
            bool isOldBCMVin = false;
            bool isOldIPKVin = false;

            #region 判断跳出VIN码显示框类型

            // The first slot is taken from the first key found in this order: the
            // platform-converted EMS name, raw "EMS", "SDM", "GW", "VCU". For example, on IP21 the
            // converted name is "ECM", so an "ECM" entry is preferred over an "EMS" one.
            if (vinList.Keys.Contains(UIChangeEMS2ECM("EMS")))
                vinEMS = vinList[UIChangeEMS2ECM("EMS")].ToString();
            else if (vinList.Keys.Contains("EMS"))
            {
                vinEMS = vinList["EMS"].ToString();
                //这里针对不用键值匹配方式存在数据库，只有IP21犯了这个错误，并且vincode和fk存的都是EMS，那么需要改为ECM再用
                //这里只有IP21这个平台有问题，其他是可以直接匹配的，页面显示的ECM都要跟着修改
                if (UIChangeEMS2ECM("EMS") == "ECM")
                {
                    // Re-keys the entry under "ECM" so that the later lookups with
                    // UIChangeEMS2ECM("EMS") find it. This changes the caller's dictionary, while
                    // its Count stays the same.
                    vinList.Remove("EMS");
                    vinList.Add("ECM", vinEMS);
                }
            }
            else if (vinList.Keys.Contains("SDM"))
                vinEMS = vinList["SDM"].ToString();
            else if (vinList.Keys.Contains("GW"))
                vinEMS = vinList["GW"].ToString();
            else if (vinList.Keys.Contains("VCU"))
                vinEMS = vinList["VCU"].ToString();
            else
                vinEMS = null;

            // The second slot is read only under GIMKey, so with a GIM entry any BCM entry is
            // ignored.
            if (vinList.Keys.Contains(GIMKey))
                vinBCM = vinList[GIMKey].ToString();
            else
                vinBCM = null;

            if (vinList.Keys.Contains("IPK"))
                vinIPK = vinList["IPK"].ToString();
            else
                vinIPK = null;

            isOldEMSVin = VDS.Units.Vehicle.checkVIN(vinEMS);
            isOldBCMVin = VDS.Units.Vehicle.checkVIN(vinBCM);
            isOldIPKVin = VDS.Units.Vehicle.checkVIN(vinIPK);
            // An IPK value of exactly 8 characters that fails checkVIN still counts as old, so it
            // is drawn in black rather than red.
            if(!isOldIPKVin && vinIPK != null && vinIPK.Length == 8)
            {
                //IP字样的是由CV固件控制发送的，VIN码直接显示IP+刷写前的FK码（7位截取后6位）
                isOldIPKVin = true;
            }

            // The branches below choose what each VIN label shows from the number of entries.
            // Counts above 3 match no branch and leave the captions with their bare prefixes.
            if (vinList != null)
            {
                if (vinList.Count == 0)
                {
                    // With no entries every label gets the empty value, so showVinLabelInfo
                    // appends localized string 857 in red; string 1282 is appended to the reason.
                    showVinLabelInfo(lblEMSVin, string.Empty, isOldEMSVin);
                    showVinLabelInfo(lblBCMVin, string.Empty, isOldBCMVin);
                    showVinLabelInfo(lblIPKvin, string.Empty, isOldIPKVin);
                    lblReason.Text += VdsString.GetVdsString(1282);
                }
                else if (vinList.Count == 1)
                {
                    // With a single entry only the first matching key among converted EMS, GIMKey,
                    // IPK and GW is shown. The other two labels show the missing-value text,
                    // except in the GW case, where they are not touched.
                    if (vinList.Keys.Contains(UIChangeEMS2ECM("EMS")))
                    {
                        showVinLabelInfo(lblEMSVin, vinList[UIChangeEMS2ECM("EMS")].ToString(), isOldEMSVin);
                        showVinLabelInfo(lblBCMVin, string.Empty, isOldBCMVin);
                        showVinLabelInfo(lblIPKvin, string.Empty, isOldIPKVin);
                    }
                    else if (vinList.Keys.Contains(GIMKey))
                    {
                        showVinLabelInfo(lblEMSVin, string.Empty, isOldEMSVin);
                        showVinLabelInfo(lblBCMVin, vinList[GIMKey].ToString(), isOldBCMVin);
                        showVinLabelInfo(lblIPKvin, string.Empty, isOldIPKVin);
                    }
                    else if (vinList.Keys.Contains("IPK"))
                    {
                        showVinLabelInfo(lblEMSVin, string.Empty, isOldEMSVin);
                        showVinLabelInfo(lblBCMVin, string.Empty, isOldBCMVin);
                        showVinLabelInfo(lblIPKvin, vinList["IPK"].ToString(), isOldIPKVin);
                    }
                    //大势号 GIM vincode 和 Gw vincode一样情况下只查到一个 gw 不查一样的GIM
                    else if (vinList.Keys.Contains("GW"))
                    {
                        // A lone GW value goes into the first VIN label; the BCM and IPK labels
                        // keep their bare prefixes.
                        showVinLabelInfo(lblEMSVin, vinList["GW"].ToString(), isOldEMSVin);
                    }
                }
                else if (vinList.Count == 2)
                {
                    // With two entries and neither a converted EMS nor a converted MCU key, the
                    // pair is taken to be BCM/GIM and IPK.
                    if (!vinList.Keys.Contains(UIChangeEMS2ECM("EMS")) && !vinList.Keys.Contains(UIChangeEMS2ECM("MCU")))
                    {
                        // Two values match when they are equal (both null included) or when the
                        // longer one ends with an 8-character IPK value, for example a BCM value
                        // ending in "ABCD1234" against an IPK value of "ABCD1234". Matching values
                        // each keep their own checkVIN colour.
                        if (vinBCM == vinIPK || (vinBCM != null && vinIPK != null && vinBCM.EndsWith(vinIPK) && vinIPK.Length == 8))
                        {
                            showVinLabelInfo(lblEMSVin, string.Empty, isOldEMSVin);
                            showVinLabelInfo(lblBCMVin, vinBCM, isOldBCMVin);
                            showVinLabelInfo(lblIPKvin, vinIPK, isOldIPKVin);
                        }
                        else
                        {
                            // For values that do not match, each keeps its own colour only when
                            // exactly one of them passed checkVIN; when both or neither passed,
                            // both are drawn in red.
                            if ((isOldBCMVin && !isOldIPKVin) || (!isOldBCMVin && isOldIPKVin))
                            {
                                showVinLabelInfo(lblEMSVin, string.Empty, isOldEMSVin);
                                showVinLabelInfo(lblBCMVin, vinBCM, isOldBCMVin);
                                showVinLabelInfo(lblIPKvin, vinIPK, isOldIPKVin);
                            }
                            else
                            {
                                // Passing false forces red for both mismatched values.
                                showVinLabelInfo(lblEMSVin, string.Empty, isOldEMSVin);
                                showVinLabelInfo(lblBCMVin, vinBCM, false);
                                showVinLabelInfo(lblIPKvin, vinIPK, false);
                            }
                        }
                    }
                    else if (vinBCM == null)
                    {
                        // With no BCM/GIM value the pair is EMS-slot and IPK, compared by the same
                        // equality and 8-character suffix rule.
                        if (vinEMS == vinIPK || (vinEMS != null && vinIPK != null && vinEMS.EndsWith(vinIPK) && vinIPK.Length == 8))
                        {
                            showVinLabelInfo(lblEMSVin, vinEMS, isOldEMSVin);
                            showVinLabelInfo(lblBCMVin, string.Empty, isOldBCMVin);
                            showVinLabelInfo(lblIPKvin, vinIPK, isOldIPKVin);
                        }
                        else
                        {
                            if ((isOldEMSVin && !isOldIPKVin) || (!isOldEMSVin && isOldIPKVin))
                            {
                                showVinLabelInfo(lblEMSVin, vinEMS, isOldEMSVin);
                                showVinLabelInfo(lblBCMVin, string.Empty, isOldBCMVin);
                                showVinLabelInfo(lblIPKvin, vinIPK, isOldIPKVin);
                            }
                            else
                            {
                                showVinLabelInfo(lblEMSVin, vinEMS, false);
                                showVinLabelInfo(lblBCMVin, string.Empty, isOldBCMVin);
                                showVinLabelInfo(lblIPKvin, vinIPK, false);
                            }
                        }
                    }
                    else if (vinIPK == null)
                    {
                        // With no IPK value the pair is EMS-slot and BCM/GIM, compared by plain
                        // equality only, with no suffix rule. The values shown are read again from
                        // the dictionary under the converted EMS key and GIMKey.
                        if (vinEMS == vinBCM)
                        {
                            showVinLabelInfo(lblEMSVin, vinList[UIChangeEMS2ECM("EMS")].ToString(), isOldEMSVin);
                            showVinLabelInfo(lblBCMVin, vinList[GIMKey].ToString(), isOldBCMVin);
                            showVinLabelInfo(lblIPKvin, string.Empty, isOldIPKVin);
                        }
                        else
                        {
                            if ((isOldEMSVin && !isOldBCMVin) || (!isOldEMSVin && isOldBCMVin))
                            {
                                showVinLabelInfo(lblEMSVin, vinList[UIChangeEMS2ECM("EMS")].ToString(), isOldEMSVin);
                                showVinLabelInfo(lblBCMVin, vinList[GIMKey].ToString(), isOldBCMVin);
                                showVinLabelInfo(lblIPKvin, string.Empty, isOldIPKVin);
                            }
                            else
                            {
                                showVinLabelInfo(lblEMSVin, vinList[UIChangeEMS2ECM("EMS")].ToString(), false);
                                showVinLabelInfo(lblBCMVin, vinList[GIMKey].ToString(), false);
                                showVinLabelInfo(lblIPKvin, string.Empty, isOldIPKVin);
                            }
                        }
                    }

                }
                else if (vinList.Count == 3)
                {
                    //显示内存条目第一项，代表加锁目标ECU的vin
                    List<Label> lb = new List<Label>() { lblEMSVin, lblBCMVin, lblIPKvin };
                    //(防止因为不同模块写入Vin码相同而判断不出的现象)
                    Dictionary<string, string> listVin = new Dictionary<string, string>();
                    //将默认的FK空间进行掩盖

                    lblEMSVin.Visible = true;
                    // With three entries, the layout chosen above is overridden: all VIN labels
                    // are shown and all FK labels hidden.
                    lblBCMVin.Visible = true;
                    lblIPKvin.Visible = true;
                    lblEMSFK.Visible = false;
                    lblBCMFK.Visible = false;
                    lblIPKFK.Visible = false;

                    //保存第一项的值和key，后续ECU中的VIN码与第一项的VIN码做对比，如果相同，代表这个ECU存储的VIN未被修改
                    int count = 0;
                    // Walks the entries in the dictionary's enumeration order, filling lblEMSVin,
                    // lblBCMVin and lblIPKvin in turn. listVin maps each non-empty value already
                    // seen to its key.
                    foreach (KeyValuePair<string, string> vinListItem in vinList)
                    {
                        // The first entry's value is recorded before its check, so it always
                        // counts as seen and is coloured by checkVIN. Later entries with the same
                        // value are coloured the same way; a new value is drawn in red and then
                        // recorded. Example: values A, A, B give checkVIN(A), checkVIN(A) and red.
                        if (count == 0)
                        {
                            if (!String.IsNullOrEmpty(vinListItem.Value))
                            {
                                listVin.Add(vinListItem.Value, vinListItem.Key);
                            }
                        }
                        // The caption is replaced by the entry's own key, so the labels show the
                        // dictionary's unit names rather than the EMS/BCM/IPK prefixes.
                        lb[count].Text = vinListItem.Key + " ：";

                        if (listVin.ContainsKey(vinListItem.Value))
                        {
                            showVinLabelInfo(lb[count], vinListItem.Value, VDS.Units.Vehicle.checkVIN(vinListItem.Value));
                        }
                        else
                        {
                            showVinLabelInfo(lb[count], vinListItem.Value, false);

                            if (!String.IsNullOrEmpty(vinListItem.Value))
                            {
                                listVin.Add(vinListItem.Value, vinListItem.Key);
                            }
                        }
                        count++;
                    }
                }
            }
            else
            {
                // Appends localized string 857 in red to every VIN label, and string 1282 to the
                // reason.
                lblEMSVin.Text += VdsString.GetVdsString(857);
                lblEMSVin.ForeColor = Color.Red;
                lblBCMVin.Text += VdsString.GetVdsString(857);
                lblBCMVin.ForeColor = Color.Red;
                lblIPKvin.Text += VdsString.GetVdsString(857);
                lblIPKvin.ForeColor = Color.Red;
                lblReason.Text += VdsString.GetVdsString(1282);
            }
            #endregion


            #region 判断跳出FK显示框类型

            // FK values default to the empty string, not null, so the Equals comparisons below can
            // call methods on them when a key is absent.
            string fkEMS = String.Empty;
            string fkIPK = String.Empty;
            string fkBCM=String.Empty;
            bool isOldIPKFK = false;
            bool isOldEMSFK = false;
            bool isOldBCMFK = false;

            // The EMS FK is taken from the converted EMS key, or from raw "EMS" when that is the
            // only one present.
            if (fkList.Keys.Contains(UIChangeEMS2ECM("EMS")))
                fkEMS = fkList[UIChangeEMS2ECM("EMS")].ToString();
            else if(fkList.Keys.Contains("EMS"))
            {
                // As for the VINs, the FK entry is re-keyed to "ECM" only where UIChangeEMS2ECM
                // names the unit ECM. The caller's dictionary is changed too.
                fkEMS = fkList["EMS"].ToString();
                if (UIChangeEMS2ECM("EMS") == "ECM")
                {
                    // This branch runs only when the "ECM" key is absent, because the first branch
                    // tests for it, so the Add cannot collide. The entry is added before the old
                    // one is removed.
                    fkList.Add("ECM", fkEMS);
                    fkList.Remove("EMS");
                }
            }

            // As with the VINs, the second FK slot is read only under GIMKey.
            if (fkList.Keys.Contains(GIMKey))
                fkBCM = fkList[GIMKey].ToString();

            if (fkList.Keys.Contains("IPK"))
                fkIPK = fkList["IPK"].ToString();

            // A GW entry overrides whatever EMS FK was read above, because it is checked after the
            // EMS keys.
            if (fkList.Keys.Contains("GW"))
                fkEMS = fkList["GW"].ToString();

            // checkFK results choose black (true) or red (false) for each FK, in the same way as
            // the VIN flags.
            isOldEMSFK = VDS.Units.Vehicle.checkFK(fkEMS);
            isOldBCMFK = VDS.Units.Vehicle.checkFK(fkBCM);
            isOldIPKFK = VDS.Units.Vehicle.checkFK(fkIPK);

            // The count branches are separate ifs, but only one can match a given Count. Counts
            // above 3 leave the FK captions with their bare prefixes.
            if (fkList != null)
            {
                if (fkList.Count == 0)
                {
                    showFKLabelInfo(lblEMSFK, string.Empty, isOldEMSFK);
                    showFKLabelInfo(lblBCMFK, string.Empty, isOldBCMFK);
                    showFKLabelInfo(lblIPKFK, string.Empty, isOldIPKFK);
                }
                // A single FK entry is shown in the first matching slot: converted EMS, GIMKey,
                // IPK, then GW.
                if (fkList.Count == 1)
                {
                    if (fkList.Keys.Contains(UIChangeEMS2ECM("EMS")))
                    {
                        showFKLabelInfo(lblEMSFK, fkList[UIChangeEMS2ECM("EMS")].ToString(), isOldEMSFK);
                        showFKLabelInfo(lblBCMFK, string.Empty, isOldBCMFK);
                        showFKLabelInfo(lblIPKFK, string.Empty, isOldIPKFK);
                    }
                    else if (fkList.Keys.Contains(GIMKey))
                    {
                        showFKLabelInfo(lblEMSFK, string.Empty, isOldEMSFK);
                        showFKLabelInfo(lblBCMFK, fkList[GIMKey].ToString(), isOldBCMFK);
                        showFKLabelInfo(lblIPKFK, string.Empty, isOldIPKFK);
                    }
                    else if (fkList.Keys.Contains("IPK"))
                    {
                        showFKLabelInfo(lblEMSFK, string.Empty, isOldEMSFK);
                        showFKLabelInfo(lblBCMFK, string.Empty, isOldBCMFK);
                        showFKLabelInfo(lblIPKFK, fkList["IPK"].ToString(), isOldIPKFK);
                    }
                    else if (fkList.Keys.Contains("GW"))
                    {
                        showFKLabelInfo(lblEMSFK, fkList["GW"].ToString(), isOldEMSFK);
                    }
                }
                // With two FK entries the missing slot is found by key and shown empty. The other
                // two are compared by plain equality, with no suffix rule as in the VIN case.
                if (fkList.Count == 2)
                {
                    // When there is no converted EMS key, the pair is BCM/GIM and IPK; an absent
                    // one compares as the empty string.
                    if (!fkList.Keys.Contains(UIChangeEMS2ECM("EMS")))
                    {
                        // Equal FKs each keep their own checkFK colour. Unequal ones keep their
                        // colours only when exactly one passed checkFK, otherwise both are drawn
                        // red.
                        if (fkBCM.Equals(fkIPK))
                        {
                            showFKLabelInfo(lblEMSFK, string.Empty, isOldEMSFK);
                            showFKLabelInfo(lblBCMFK,fkBCM, isOldBCMFK);
                            showFKLabelInfo(lblIPKFK, fkIPK, isOldIPKFK);
                        }
                        else
                        {
                            if ((isOldBCMFK && !isOldIPKFK) || (!isOldBCMFK && isOldIPKFK))
                            {
                                showFKLabelInfo(lblEMSFK, string.Empty, isOldEMSFK);
                                showFKLabelInfo(lblBCMFK, fkBCM, isOldBCMFK);
                                showFKLabelInfo(lblIPKFK, fkIPK, isOldIPKFK);
                            }
                            else
                            {
                                showFKLabelInfo(lblEMSFK, string.Empty, isOldEMSFK);
                                showFKLabelInfo(lblBCMFK, fkBCM, false);
                                showFKLabelInfo(lblIPKFK, fkIPK, false);
                            }
                        }
                    }
                    else if (!fkList.Keys.Contains(GIMKey))
                    {
                        // EMS and IPK pair, read back from the dictionary under the converted EMS
                        // key and "IPK".
                        if (fkEMS.Equals(fkIPK))
                        {
                            showFKLabelInfo(lblEMSFK, fkList[UIChangeEMS2ECM("EMS")].ToString(), isOldEMSFK);
                            showFKLabelInfo(lblBCMFK, string.Empty, isOldBCMFK);
                            showFKLabelInfo(lblIPKFK, fkList["IPK"].ToString(), isOldIPKFK);
                        }
                        else
                        {
                            if ((isOldEMSFK && !isOldIPKFK) || (!isOldEMSFK && isOldIPKFK))
                            {
                                showFKLabelInfo(lblEMSFK, fkList[UIChangeEMS2ECM("EMS")].ToString(), isOldEMSFK);
                                showFKLabelInfo(lblBCMFK, string.Empty, isOldBCMFK);
                                showFKLabelInfo(lblIPKFK, fkList["IPK"].ToString(), isOldIPKFK);
                            }
                            else
                            {
                                showFKLabelInfo(lblEMSFK, fkList[UIChangeEMS2ECM("EMS")].ToString(), false);
                                showFKLabelInfo(lblBCMFK, string.Empty, isOldBCMFK);
                                showFKLabelInfo(lblIPKFK, fkList["IPK"].ToString(), false);
                            }
                        }
                    }
                    else if (!fkList.Keys.Contains("IPK"))
                    {
                        // EMS and BCM/GIM pair, with the same colouring rules as the other pairs.
                        if (fkEMS.Equals(fkBCM))
                        {
                            showFKLabelInfo(lblEMSFK, fkList[UIChangeEMS2ECM("EMS")].ToString(), isOldEMSFK);
                            showFKLabelInfo(lblBCMFK, fkList[GIMKey].ToString(), isOldBCMFK);
                            showFKLabelInfo(lblIPKFK, string.Empty, isOldIPKFK);
                        }
                        else
                        {
                            if ((isOldEMSFK && !isOldBCMFK) || (!isOldEMSFK && isOldBCMFK))
                            {
                                showFKLabelInfo(lblEMSFK, fkList[UIChangeEMS2ECM("EMS")].ToString(), isOldEMSFK);
                                showFKLabelInfo(lblBCMFK, fkList[GIMKey].ToString(), isOldBCMFK);
                                showFKLabelInfo(lblIPKFK, string.Empty, isOldIPKFK);
                            }
                            else
                            {
                                showFKLabelInfo(lblEMSFK, fkList[UIChangeEMS2ECM("EMS")].ToString(), false);
                                showFKLabelInfo(lblBCMFK, fkList[GIMKey].ToString(), false);
                                showFKLabelInfo(lblIPKFK, string.Empty, isOldIPKFK);
                            }
                        }
                    }

                }
                if (fkList.Count == 3)
                {
                    // With all three FKs equal, each is drawn in its own checkFK colour.
                    if (fkEMS.Equals(fkBCM) && fkEMS == fkIPK)
                    {
                        showFKLabelInfo(lblEMSFK, fkEMS, isOldEMSFK);
                        showFKLabelInfo(lblBCMFK, fkList[GIMKey].ToString(), isOldBCMFK);
                        showFKLabelInfo(lblIPKFK, fkList["IPK"].ToString(), isOldIPKFK);
                    }
                    else if(fkEMS.Equals(fkBCM) && !fkEMS.Equals(fkIPK))
                    {
                        // When EMS and BCM/GIM agree and IPK differs, the IPK FK is forced to red
                        // when the EMS FK passed checkFK; otherwise IPK keeps its own colour.
                        showFKLabelInfo(lblEMSFK, fkEMS, isOldEMSFK);
                        showFKLabelInfo(lblBCMFK, fkList[GIMKey].ToString(), isOldBCMFK);
                        if (isOldEMSFK)
                        {
                            showFKLabelInfo(lblIPKFK, fkList["IPK"].ToString(), false);
                        }
                        else
                        {
                            showFKLabelInfo(lblIPKFK, fkList["IPK"].ToString(), isOldIPKFK);
                        }
                    }
                    else if (fkEMS.Equals(fkIPK) && !fkEMS.Equals(fkBCM))
                    {
                        // When EMS and IPK agree and BCM/GIM differs, BCM/GIM is forced to red
                        // when the EMS FK passed checkFK.
                        showFKLabelInfo(lblEMSFK, fkEMS, isOldEMSFK);
                        if (isOldEMSFK)
                        {
                            showFKLabelInfo(lblBCMFK, fkList[GIMKey].ToString(), false);
                        }
                        else
                        {
                            showFKLabelInfo(lblBCMFK, fkList[GIMKey].ToString(), isOldBCMFK);
                        }
                        showFKLabelInfo(lblIPKFK, fkList["IPK"].ToString(), isOldIPKFK);
                    }
                    else if (fkBCM.Equals(fkIPK) && !fkBCM.Equals(fkEMS))
                    {
                        // When BCM/GIM and IPK agree and EMS differs, EMS is forced to red when
                        // the BCM/GIM FK passed checkFK.
                        if (isOldBCMFK)
                        {
                            showFKLabelInfo(lblEMSFK, fkEMS, false);
                        }
                        else
                        {
                            showFKLabelInfo(lblEMSFK, fkEMS, isOldEMSFK);
                        }
                        showFKLabelInfo(lblBCMFK, fkList[GIMKey].ToString(), isOldBCMFK);
                        showFKLabelInfo(lblIPKFK, fkList["IPK"].ToString(), isOldIPKFK);
                    }
                    else if ((!isOldEMSFK && !isOldBCMFK && isOldIPKFK) || (!isOldEMSFK && isOldBCMFK && !isOldIPKFK) || (isOldEMSFK && !isOldBCMFK && !isOldIPKFK))
                    {
                        // All three differ: when exactly one passed checkFK, each keeps its own
                        // colour. For example, flags true, false, false give black, red, red.
                        showFKLabelInfo(lblEMSFK, fkEMS, isOldEMSFK);
                        showFKLabelInfo(lblBCMFK, fkList[GIMKey].ToString(), isOldBCMFK);
                        showFKLabelInfo(lblIPKFK, fkList["IPK"].ToString(), isOldIPKFK);
                    }
                    else
                    {
                        // All three differ and two or more (or none) passed checkFK: all are drawn
                        // in red.
                        showFKLabelInfo(lblEMSFK, fkEMS, false);
                        showFKLabelInfo(lblBCMFK, fkList[GIMKey].ToString(), false);
                        showFKLabelInfo(lblIPKFK, fkList["IPK"].ToString(), false);
                    }


                }

            }
            #endregion
            // An empty message hides label1; any other message is shown in it.
            if (message == "")
            {
                label1.Visible = false;
                return;
            }
            else
            {
                label1.Visible = true;
                label1.Text = message;
            }
        }
        #region"添加个性显示 FK内容"

        /// <summary>
        /// Appends an FK value to a caption already holding its prefix and sets its colour. The raw
        /// value is shown only when checkFK(fk) passes, otherwise a run of X characters is shown.
        /// The colour comes from the caller's isOld flag, not from this check.
        /// </summary>
        private void showFKLabelInfo(Label controlLabel, string fk, bool isOld)
        {
            //BP11 MG7L 两款车只有GIM没有 BCM
            if (!String.IsNullOrEmpty(VDSCenter.Vehicle.InternalModel))
            {
                // For BP11 and MG7L the BCM FK caption prefix is replaced with a GIM prefix before
                // the value is appended.
                if (VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L")
                {
                    if (controlLabel == lblBCMFK)
                    {
                        lblBCMFK.Text = "GIM FK： ";
                    }
                }
            }

            // An empty or null fk appends localized string 857 in red instead of a value.
            if (!string.IsNullOrEmpty(fk))
            {
                if (VDS.Units.Vehicle.checkFK(fk))
                {
                    controlLabel.Text+=fk;
                }
                else
                {
                    controlLabel.Text+="XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
                }
                // AutoSize lets the label grow to fit a long FK or the X run instead of clipping
                // at its designer width.
                controlLabel.AutoSize = true;
                // isOld true gives black and false gives red; callers pass false to force red.
                controlLabel.ForeColor = isOld ? Color.Black : Color.Red;
            }
            else
            {
                controlLabel.Text+=VdsString.GetVdsString(857);
                controlLabel.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Appends a VIN value to a caption and colours it. Values passing checkVIN, and
        /// 8-character values, are shown as they are; anything else is replaced by a run of X
        /// characters. Unlike the FK helper, AutoSize is not changed.
        /// </summary>
        private void showVinLabelInfo(Label controlLabel, string vin, bool isOld)
        { 
            //BP11 MG7L 两款车只有GIM没有 BCM
            if (!String.IsNullOrEmpty(VDSCenter.Vehicle.InternalModel))
            {
                // For BP11 and MG7L the BCM VIN caption is replaced with a GIM prefix before the
                // value is appended.
                if (VDSCenter.Vehicle.InternalModel== "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L")
                {
                    if(controlLabel == lblBCMVin)
                    {
                        lblBCMVin.Text = "GIM VIN： ";
                    }
                }
            }

            if (!string.IsNullOrEmpty(vin))
            {
                if (VDS.Units.Vehicle.checkVIN(vin))
                {
                    controlLabel.Text += vin;
                }
                else if (vin.Length == 8)
                {
                    //IP字样的是由CV固件控制发送的，VIN码直接显示IP+刷写前的FK码（7位截取后6位）
                    controlLabel.Text += vin;
                }
                else
                {
                    controlLabel.Text += "XXXXXXXXXXXXXXXXX";
                }
                //显示新的vin码
                controlLabel.ForeColor = isOld ? Color.Black : Color.Red;
            }
            else
            {
                // An empty or null value appends localized string 857 in red.
                controlLabel.Text += VdsString.GetVdsString(857);
                controlLabel.ForeColor = Color.Red;
            }
        }
        #endregion

        #region "添加个性显示 EMSFK"
        /// <summary>
        /// Appends fk to lblEMSFK with an integer state instead of a flag: 1 is red, 0 is black.
        /// Any other state appends nothing and changes no colour.
        /// </summary>
        private void showEMSFKInfo(string fk, int state)
        {
            if (fk != "")
            {
                if (state == 1)
                {
                    lblEMSFK.Text += fk;
                    lblEMSFK.ForeColor = Color.Red;
                }
                else if (state == 0)
                {
                    lblEMSFK.Text += fk;
                    lblEMSFK.ForeColor = Color.Black;
                }
            }
            else
            {
                // The literal empty string appends localized string 857 in red.
                lblEMSFK.Text += VdsString.GetVdsString(857);
                lblEMSFK.ForeColor = Color.Red;
            }

        }
        #endregion

        #region "添加个性显示 BCMFK"
        /// <summary>
        /// Same as showEMSFKInfo, for lblBCMFK: state 1 red, 0 black, other states no change.
        /// </summary>
        private void showBCMFKInfo(string fk, int state)
        {
            if (fk != "")
            {
                if (state == 1)
                {
                    lblBCMFK.Text += fk;
                    lblBCMFK.ForeColor = Color.Red;
                }
                else if (state == 0)
                {
                    lblBCMFK.Text += fk;
                    lblBCMFK.ForeColor = Color.Black;
                }
            }
            else
            {
                lblBCMFK.Text += VdsString.GetVdsString(857);
                lblBCMFK.ForeColor = Color.Red;
            }

        }
        #endregion

        #region "添加个性显示 IPKFK"
        /// <summary>
        /// Same pattern for lblIPKFK; an empty fk gives string 857 in red.
        /// </summary>
        private void showIPKFKInfo(string fk, int state)
        {
            if (fk != "")
            {
                if (state == 1)
                {
                    lblIPKFK.Text += fk;
                    lblIPKFK.ForeColor = Color.Red;
                }
                else if (state == 0)
                {
                    lblIPKFK.Text += fk;
                    lblIPKFK.ForeColor = Color.Black;
                }
            }
            else
            {
                lblIPKFK.Text += VdsString.GetVdsString(857);
                lblIPKFK.ForeColor = Color.Red;
            }

        }
        #endregion

        #region "添加个性显示 EMSVIN"
        /// <summary>
        /// Same pattern for lblEMSVin; state 1 red, 0 black, other states leave the label
        /// untouched.
        /// </summary>
        private void showEMSVinInfo(string vin, int state)
        {
            if (vin != "")
            {
                if (state == 1)
                {
                    lblEMSVin.Text += vin;
                    lblEMSVin.ForeColor = Color.Red;
                }
                else if (state == 0)
                {
                    lblEMSVin.Text += vin;
                    lblEMSVin.ForeColor = Color.Black;
                }
            }
            else
            {
                lblEMSVin.Text += VdsString.GetVdsString(857);
                lblEMSVin.ForeColor = Color.Red;
            }

        }
        #endregion

        #region "添加个性显示 BCMVIN"
        /// <summary>
        /// Same pattern for lblBCMVin.
        /// </summary>
        private void showBCMVinInfo(string vin, int state)
        {
            if (vin != "")
            {
                if (state == 1)
                {
                    lblBCMVin.Text += vin;
                    lblBCMVin.ForeColor = Color.Red;
                }
                else if (state == 0)
                {
                    lblBCMVin.Text += vin;
                    lblBCMVin.ForeColor = Color.Black;
                }
            }
            else
            {
                lblBCMVin.Text += VdsString.GetVdsString(857);
                lblBCMVin.ForeColor = Color.Red;
            }

        }
        #endregion

        #region "添加个性显示 IPKVIN"
        /// <summary>
        /// Same pattern for lblIPKvin.
        /// </summary>
        private void showIPKVinInfo(string vin, int state)
        {
            if (vin != "")
            {
                if (state == 1)
                {
                    lblIPKvin.Text += vin;
                    lblIPKvin.ForeColor = Color.Red;
                }
                else if (state == 0)
                {
                    lblIPKvin.Text += vin;
                    lblIPKvin.ForeColor = Color.Black;
                }
            }
            else
            {
                lblIPKvin.Text += VdsString.GetVdsString(857);
                lblIPKvin.ForeColor = Color.Red;
            }

        }
        #endregion

        /// <summary>
        /// Hides the form without closing or disposing it, so its label texts stay until Cleanup or
        /// InitPage runs again.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Hide();
        }


        /// <summary>
        /// Prints only myTableLayoutPanel2, which holds the info, reason and six VIN/FK labels; the
        /// buttons and label1 sit in other cells and are left out.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // TopMost is cleared before printing and is not restored here.
            this.TopMost = false;
            // The outer panel is invalidated before and after the print call so that it is
            // repainted.
            myTableLayoutPanel1.Invalidate();
            PrintPanel.GetPanel(myTableLayoutPanel2);
            myTableLayoutPanel1.Invalidate();
        }

        /// <summary>
        /// Resets the dialog: clears the reason, rewrites all six caption prefixes through
        /// InitPage, and localizes the buttons again. It must run before the show helpers are used
        /// on a reused instance, because they append with +=.
        /// </summary>
        public void Cleanup()
        {
            lblReason.Text = string.Empty;
            InitPage();
            
            btnOK.Text = VdsString.GetVdsString(24);
            btnPrint.Text = VdsString.GetVdsString(90);

        }
        /// <summary>
        /// Fixes the reason row (row 1 of myTableLayoutPanel2) at 90 pixels instead of the
        /// designer's percentage height.
        /// </summary>
        void ReInitThisPage()
        {
            this.myTableLayoutPanel2.RowStyles[1].SizeType = SizeType.Absolute;
            this.myTableLayoutPanel2.RowStyles[1].Height = 90;
        }
        /// <summary>
        /// Writes the bare caption prefixes that the show helpers append to; any values appended
        /// earlier are discarded.
        /// </summary>
        void InitPage()
        {
            ReInitThisPage();
            // The EMS-slot captions pass through UIChangeEMS2ECM, so their prefix follows the same
            // per-platform renaming as the dictionary keys.
            lblEMSVin.Text = UIChangeEMS2ECM("ECM VIN：");
            lblEMSFK.Text = UIChangeEMS2ECM("ECM FK：");
            lblBCMVin.Text = "BCM VIN：";
            lblBCMFK.Text = "BCM FK：";
            lblIPKvin.Text = "IPK VIN：";
            lblIPKFK.Text = "IPK FK：";
            //大势号新增 识别到GIM的版式调整 只修改 over - To - air 界面提示
            if (HexPlatInfo.VinList.Keys.Contains("GIM"))
            {
                // Reads the shared HexPlatInfo.VinList, not the constructor's dictionary. A GIM
                // entry there renames the BCM captions, and this check wins over the GW checks
                // below.
                lblBCMVin.Text = "GIM VIN： ";
                lblBCMFK.Text = "GIM FK：";
            }
            else if (HexPlatInfo.VinList.Keys.Contains("GW") || VDSCenter.Vehicle.InternalModel == "AS21" || VDSCenter.Vehicle.Platform == "AS")
            {
                // A GW entry, model AS21 or platform AS turns the EMS-slot captions into GW
                // captions.
                lblEMSVin.Text = "GW VIN： ";
                lblEMSFK.Text = "GW FK： ";
            }
            else if (VDSCenter.Vehicle.InternalModel == "EP22" || VDSCenter.Vehicle.Platform == "EP2")
            {
                lblEMSVin.Text = "GW VIN： ";
                lblEMSFK.Text = "GW FK： ";
            }
            else if (VDSCenter.Vehicle.InternalModel == "AS23" || VDSCenter.Vehicle.Platform == "AS")
            {
                lblEMSVin.Text = "GW VIN： ";
                lblEMSFK.Text = "GW FK： ";
            }
        }

        /// <summary>
        /// Returns the unit name to use for the current vehicle. With no vehicle the name is
        /// returned unchanged; otherwise the first matching platform or model branch decides, and
        /// unmatched vehicles get the name unchanged.
        /// </summary>
        private string UIChangeEMS2ECM(string name)
        {
            if (VDSCenter.Vehicle == null)
            {
                return name;
            }
            else if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.Platform == "IP21MCE"||VDSCenter.Vehicle.Platform == "IP")
            {
                // For platform IP21MCE or IP the name is handed to IP21MCEECUNameChangeHelper.
                return IP21MCEECUNameChangeHelper.ChangingReplaceECUNameEMS2ECM("IP21MCE", name);
            }
            else if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.InternalModel == "EP11" || VDSCenter.Vehicle.Platform == "EP")
            {
                // For model EP11 or platform EP the name is handed to EP11ECUNameChangeHelper.
                return EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2VCU("EP11", name);
            }
            else if (VDSCenter.Vehicle != null && (VDSCenter.Vehicle.Platform == "IP21" || VDSCenter.Vehicle.Platform == "IP22") || VDSCenter.Vehicle.Platform == "IP")
            {
                // Platform IP has already been handled above, so this plain "EMS" to "ECM"
                // replacement acts for IP21 and IP22. For example, "ECM VIN：" stays the same and
                // "EMS" becomes "ECM".
                return name.Replace("EMS", "ECM");
            }
            return name;
        }
    }
}
