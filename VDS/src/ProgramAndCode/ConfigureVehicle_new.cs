/*
 * Sorts the VIN and feature-key strings read from up to three vehicle modules into one chosen
 * value and a numeric result code, then drives the configure screen's message box and Save/Update
 * buttons from that outcome. The three module slots are an engine-side slot filled from EMS, ECM
 * or VCU, plus BCM and IPK. parseVinForConfigure and parseFKForConfigure each store the
 * module-to-value map they built in a static field. parseFKForConfigure passes both maps to its
 * message box, so the VIN parse must run first for the box to show current VIN data.
 * ShowParseVinInfo and ShowReadInfo map a read-type letter to a message and a button state, and
 * act only while VDSCore.DeviceStatus is set.
 */
using Newtonsoft.Json;
using NLog;
using PrisaTia.MessageStr;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VDS.Dico;
using VDS.ProgramAndCode;
using VDS.Units;
using VDS.Utils;

namespace VDS.ProgramAndCode
{
    public class ConfigureVehicle_new
    {
        /// <summary>
        /// Module-to-VIN map from the latest parseVinForConfigure call. It is replaced, not merged,
        /// on each call, and parseFKForConfigure later shows it beside the feature keys.
        /// </summary>
        private static Dictionary<string, string> vinListDic = new Dictionary<string, string>();
        /// <summary>
        /// Module-to-feature-key map from the latest parseFKForConfigure call. It is replaced on
        /// each call and set before any message box in that method shows it.
        /// </summary>
        private static Dictionary<string, string> fkListDic = new Dictionary<string, string>();

        /// <summary>
        /// Takes the per-module VIN and feature-key lists and displays them at once with the
        /// current read type. fk and vin come back as empty strings, and this path never picks a
        /// single value.
        /// </summary>
        public static void ReadConfigureInfo(string title, string message, Dictionary<string, string> _featureKeyDictionary, Dictionary<string, string> _vinDictionary, out string fk, out string vin, bool show,int vf)
        {

            fk = "";
            vin = "";

            // Both lists come from the ConfigAndCode singleton, built from the dictionaries passed
            // in.
            Dictionary<string, string> _vinList = ConfigAndCode.Instance().GetVinForConfigure(_vinDictionary);
            Dictionary<string, string> _fkList = ConfigAndCode.Instance().GetFKForConfigure(_featureKeyDictionary);
            // Title and message are passed empty and the view flag is passed as 0, so what the box
            // shows depends on the read type and the two lists.
            ShowParseVinInfo(VDSCenter.Read_type, "", "", _vinList, _fkList, 0);
        }

        /// <summary>
        /// Picks one VIN from up to three module slots and returns a code. 0 means a VIN was
        /// accepted into vin, 1 means no module reported one, 2 means the slots disagree and no
        /// rule picks one, and 3 means the modules agreed but TipInfo2 rejected the value; 10 is
        /// the fallback. A present slot keeps its value only if it passes Vehicle.checkVINStrict,
        /// otherwise it holds an empty string. An absent slot stays null, which is how the later
        /// branches tell a missing module from an invalid one.
        /// </summary>
        public static int parseVinForConfigure(Dictionary<string, string> _vinList, out string vin)
        {
            // Collects the per-module values that become vinListDic; the count of entries selects
            // the branch below.
            Dictionary<string, string> _key = new Dictionary<string, string>();

            vin = "";
            string ems_Vin = null; // is EMS/ECM/VCU VIN code, need same as BCM
            string ipk_Vin = null;
            string bcm_Vin = null;


            // Only one of EMS, ECM and VCU fills the engine slot, checked in that order, so an EMS
            // entry hides ECM and VCU entries.
            if (_vinList.Keys.Contains("EMS"))
            {
                if (Vehicle.checkVINStrict(_vinList["EMS"].ToString()))
                {
                    ems_Vin = _vinList["EMS"].ToString();
                }
                else
                {
                    ems_Vin = "";
                }
                // vin is overwritten by each later present slot. Before any agreement test it
                // therefore holds IPK's value if present, else BCM's, else the engine slot's.
                vin = ems_Vin;
                _key.Add("EMS",_vinList["EMS"].ToString());
            }
            else if (_vinList.Keys.Contains("ECM"))
            {
                if (Vehicle.checkVINStrict(_vinList["ECM"].ToString()))
                {
                    ems_Vin = _vinList["ECM"].ToString();
                }
                else
                {
                    ems_Vin = "";
                }
                vin = ems_Vin;
                _key.Add("ECM", _vinList["ECM"].ToString());
            }
            else if (_vinList.Keys.Contains("VCU"))
            {
                if (Vehicle.checkVINStrict(_vinList["VCU"].ToString()))
                {
                    ems_Vin = _vinList["VCU"].ToString();
                }
                else
                {
                    ems_Vin = "";
                }
                vin = ems_Vin;
                // Unlike the EMS and ECM branches, the VCU entry stores the checked value, so a
                // VCU VIN that fails the check appears as an empty string in vinListDic.
                _key.Add("VCU", ems_Vin);
            }
            if (_vinList.Keys.Contains("BCM"))
            {
                if (Vehicle.checkVINStrict(_vinList["BCM"].ToString()))
                {
                    bcm_Vin = _vinList["BCM"].ToString();
                }
                else
                {
                    bcm_Vin = "";
                }
                // BCM is read whether or not an engine-side slot was found, so both can be present
                // at once.
                vin = bcm_Vin;
                _key.Add("BCM", _vinList["BCM"].ToString());
            }
            if (_vinList.Keys.Contains("IPK"))
            {
                if (Vehicle.checkVINStrict(_vinList["IPK"].ToString()))
                {
                    ipk_Vin = _vinList["IPK"].ToString();
                }
                else
                {
                    ipk_Vin = "";
                }
                vin = ipk_Vin;
                _key.Add("IPK", _vinList["IPK"].ToString());
            }
            // The map is stored before any return, so it reflects this read even when the result
            // is 1, 2 or 3.
            vinListDic = _key;
            if (_key.Count == 0)//no VIN
                return 1;
            
            // With two or three slots, full agreement is tested first. With two slots exactly one
            // of the three variables is null, and that decides which pair is compared. Example:
            // EMS absent and BCM and IPK report the same valid VIN; then bcm_Vin == ipk_Vin,
            // TipInfo2 passes, and the method returns 0 with vin already set to that VIN.
            if (_key.Count > 1)
            {
                bool isVin = false;
                if (_key.Count == 2)
                {
                    if (ems_Vin == null)
                    {
                        // Two slots that both failed the strict check also compare equal here as
                        // empty strings, so TipInfo2 receives the empty value and decides the
                        // result.
                        if (bcm_Vin == ipk_Vin)
                        {
                            isVin = true;
                            // A false from TipInfo2 has already switched Update on and Save off,
                            // so 3 only reports that outcome.
                            if (!TipInfo2(ipk_Vin))
                                return 3;
                            return 0;
                        }
                    }
                    else if (bcm_Vin == null)
                    {
                        if (ems_Vin == ipk_Vin)
                        {
                            isVin = true;
                            if (!TipInfo2(ems_Vin))
                                return 3;
                            return 0;
                        }
                    }
                    else if (ipk_Vin == null)
                    {
                        if (ems_Vin == bcm_Vin)
                        {
                            isVin = true;
                            if (!TipInfo2(ems_Vin))
                                return 3;
                            return 0;
                        }
                    }
                }
                // Three slots count as agreeing only if all three strings match, and agreement
                // again goes through TipInfo2.
                if (_key.Count == 3)
                {
                    if (ems_Vin == bcm_Vin && bcm_Vin == ipk_Vin)
                    {
                        isVin = true;
                        if (!TipInfo2(ems_Vin))
                            return 3;
                        return 0;
                    }
                }
                // Without agreement, a slot is accepted when it is the only one that passes the
                // strict check. With three slots, a value is also accepted when exactly one slot
                // fails and the other two match.
                if (!isVin)
                {
                    if (_key.Count == 2)
                    {
                        if (ems_Vin == null)
                        {
                            // Of two differing values, the one that alone passes is taken without
                            // calling TipInfo2; two valid but different VINs give 2. Example: BCM
                            // invalid (empty) and IPK valid gives vin = IPK's value and returns 0.
                            if (!Vehicle.checkVINStrict(bcm_Vin) && Vehicle.checkVINStrict(ipk_Vin))
                            {
                                vin = ipk_Vin;
                                return 0;
                            }
                            else if (Vehicle.checkVINStrict(bcm_Vin) && !Vehicle.checkVINStrict(ipk_Vin))
                            {
                                vin = bcm_Vin;
                                return 0;
                            }
                            return 2; //wrong vin               
                        }
                        else if (bcm_Vin == null)
                        {
                            if (!Vehicle.checkVINStrict(ems_Vin) && Vehicle.checkVINStrict(ipk_Vin))
                            {
                                vin = ipk_Vin;
                                return 0;
                            }
                            else if (Vehicle.checkVINStrict(ems_Vin) && !Vehicle.checkVINStrict(ipk_Vin))
                            {
                                vin = ems_Vin;
                                return 0;
                            }
                            return 2;//wrong vin               
                        }
                        else if (ipk_Vin == null)
                        {
                            if (!Vehicle.checkVINStrict(ems_Vin) && Vehicle.checkVINStrict(bcm_Vin))
                            {
                                vin = bcm_Vin;
                                return 0;
                            }
                            else if (Vehicle.checkVINStrict(ems_Vin) && !Vehicle.checkVINStrict(bcm_Vin))
                            {
                                vin = ems_Vin;
                                return 0;
                            }
                            return 2;//wrong vin               
                        }
                    }
                    else if (_key.Count == 3)
                    {
                        // Exactly one of the three slots passes the strict check. That lone valid
                        // VIN is taken even though the other two modules do not match it.
                        bool emsVin = Vehicle.checkVINStrict(ems_Vin) && !Vehicle.checkVINStrict(bcm_Vin) && !Vehicle.checkVINStrict(ipk_Vin); //one EMS/ECM/VCU VIN,two wrong
                        bool bcmVin = !Vehicle.checkVINStrict(ems_Vin) && Vehicle.checkVINStrict(bcm_Vin) && !Vehicle.checkVINStrict(ipk_Vin);//one BCM VIN,two wrong  
                        bool ipkVin = !Vehicle.checkVINStrict(ems_Vin) && !Vehicle.checkVINStrict(bcm_Vin) && Vehicle.checkVINStrict(ipk_Vin);//one IPK VIN,two  wrong

                        // One slot fails while the other two pass and match, and the matching
                        // value wins. Example: EMS valid V, BCM invalid, IPK valid V makes
                        // eWrongbW true, so vin = V.
                        bool eWrongbV = !Vehicle.checkVINStrict(ems_Vin) && Vehicle.checkVINStrict(bcm_Vin) && Vehicle.checkVINStrict(ipk_Vin) && bcm_Vin == ipk_Vin;//two correct 
                        bool eWrongbW = Vehicle.checkVINStrict(ems_Vin) && !Vehicle.checkVINStrict(bcm_Vin) && Vehicle.checkVINStrict(ipk_Vin) && ems_Vin == ipk_Vin;
                        bool eWrongiW = Vehicle.checkVINStrict(ems_Vin) && Vehicle.checkVINStrict(bcm_Vin) && !Vehicle.checkVINStrict(ipk_Vin) && ems_Vin == bcm_Vin;
                        // The single-valid group and the two-valid group cannot both hold, since
                        // they need different counts of passing slots.
                        if (emsVin || bcmVin || ipkVin)
                        {
                            if (emsVin)
                            {
                                vin = ems_Vin;
                            }
                            else if (bcmVin)
                            {
                                vin = bcm_Vin;
                            }
                            else if (ipkVin)
                            {
                                vin = ipk_Vin;
                            }
                            return 0;
                        }
                        else if (eWrongbV || eWrongbW || eWrongiW)
                        {
                            if (eWrongbV)
                            {
                                vin = bcm_Vin;
                            }
                            else if (eWrongbW)
                            {
                                vin = ems_Vin;
                            }
                            else if(eWrongiW)
                            {
                                vin = ems_Vin;
                            }
                            return 0;
                        }
                        // Reached when all three pass but not all match, or when exactly two pass
                        // but hold different VINs.
                        return 2;//wrong vin  
                    }
                }
            }
            else
            {
                // A single slot is judged by TipInfo2 alone, and its value is empty if it failed
                // the strict check. With the device status off, even an invalid VIN returns 0.
                if (ems_Vin != null)
                {
                    if (!TipInfo2(ems_Vin))
                        return 3;
                    return 0;
                }
                if (bcm_Vin != null)
                {
                    if (!TipInfo2(bcm_Vin))
                        return 3;
                    return 0;
                }
                if (ipk_Vin != null)
                {
                    if (!TipInfo2(ipk_Vin))
                        return 3;
                    return 0;
                }
            }
            // Fallback code for the case where none of the branches above returned.
            return 10;
        }

        /// <summary>
        /// Picks one feature key from the same three module slots, applying Vehicle.checkFK to the
        /// raw values instead of filtering them on entry. It returns 0 when a key is accepted,
        /// optionally showing the VIN and key maps with vf, and 1 when no key is present. It
        /// returns 2 when the agreed or only key fails checkFK, 4 when all three pass but only two
        /// agree, and 5 when nothing can be chosen. Codes 2 and 5 switch Save off and Update on.
        /// </summary>
        static int parseFKForConfigure(Dictionary<string, string> _fkList, string vin, out string fk, bool show,int vf)
        {
            Dictionary<string, string> _key = new Dictionary<string, string>();
            bool isFk = false;
            fk = "";
            #region parse fk
            string ems_fk = null; // is EMS/ECM/VCU VIN code, need same as BCM
            string bcm_fk = null;
            string ipk_fk = null;

            // Same slot precedence as the VIN parse: EMS before ECM before VCU. fk ends up as the
            // last present slot's raw value.
            if (_fkList.Keys.Contains("EMS"))
            {
                ems_fk = _fkList["EMS"].ToString();
                fk = ems_fk;
                _key.Add("EMS",_fkList["EMS"].ToString());
            }
            else if (_fkList.Keys.Contains("ECM"))
            {
                ems_fk = _fkList["ECM"].ToString();
                fk = ems_fk;
                _key.Add("ECM", _fkList["ECM"].ToString());
            }
            else if (_fkList.Keys.Contains("VCU"))
            {
                ems_fk = _fkList["VCU"].ToString();
                fk = ems_fk;
                _key.Add("VCU", ems_fk);
            }
            if (_fkList.Keys.Contains("BCM"))
            {
                bcm_fk = _fkList["BCM"].ToString();
                fk = bcm_fk;
                _key.Add("BCM", _fkList["BCM"].ToString());
            }
            if (_fkList.Keys.Contains("IPK"))
            {              
                ipk_fk = _fkList["IPK"].ToString();
                fk = ipk_fk;
                _key.Add("IPK", _fkList["IPK"].ToString());
            }
            #endregion

            // Set before any message box below, so ShowVDSMessageBox2 receives this call's keys
            // together with the VIN map from the last parseVinForConfigure call.
            fkListDic = _key;
            if (_key.Count == 0)//no fk
                return 1;
            
            // Agreement is tested first. With two slots, the null one identifies which pair to
            // compare, and a match sets isFk and sets fk to the shared value.
            if (_key.Count == 2)
            {
                if (ems_fk == null)
                {
                    if (bcm_fk == ipk_fk)
                    {
                        fk = bcm_fk;
                        isFk = true;
                    }
                }
                else if (bcm_fk == null)
                {
                    if (ems_fk == ipk_fk)
                    {
                        fk = ems_fk;
                        isFk = true;
                    }
                }
                else if (ipk_fk == null)
                {
                    if (ems_fk == bcm_fk)
                    {
                        fk = ems_fk;
                        isFk = true;
                    }
                }
            }
            if (_key.Count == 3)
            {
                if (ems_fk == bcm_fk && bcm_fk == ipk_fk)
                {
                    isFk = true;
                    fk = ems_fk;
                }
            } 
            
            // A single key, or an agreed one, must still pass checkFK. At this point fk is the
            // only slot's value or the shared value.
            if(_key.Count == 1 || isFk)
            {
                // A failing key leaves fk set to that value, so the caller still sees what was
                // read.
                if (!Vehicle.checkFK(fk))
                {
                    VDSCenter.VDSForm.btnConfigureSave.Enabled = false;
                    VDSCenter.VDSForm.btnConfigureUpdate.Enabled = true;
                    return 2;
                }
                // show only controls the message box; the return code is the same either way.
                if (show)
                {
                    VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(160), "", vinListDic, fkListDic, vf);
                }            
                return 0;
            }
            else if (_key.Count == 2)
            {
                // For two differing keys, the one that passes checkFK is accepted when the other
                // fails. Both passing or both failing leaves isFk false, which leads to 5.
                if (ems_fk == null)
                {
                    if (!Vehicle.checkFK(bcm_fk) && Vehicle.checkFK(ipk_fk))
                    {
                        fk = ipk_fk;
                        isFk = true;
                    }else if(Vehicle.checkFK(bcm_fk) && !Vehicle.checkFK(ipk_fk))
                    {
                        fk = bcm_fk;
                        isFk = true;
                    }
                }else if(bcm_fk == null)
                {
                    if (!Vehicle.checkFK(ems_fk) && Vehicle.checkFK(ipk_fk))
                    {
                        fk = ipk_fk;
                        isFk = true;
                    }
                    else if (Vehicle.checkFK(ems_fk) && !Vehicle.checkFK(ipk_fk))
                    {
                        fk = ems_fk;
                        isFk = true;
                    }
                }else if(ipk_fk == null)
                {
                    // Here the slot pair is BCM and EMS, and the same one-passes rule applies.
                    if (!Vehicle.checkFK(bcm_fk) && Vehicle.checkFK(ems_fk))
                    {
                        fk = ems_fk;
                        isFk = true;
                    }
                    else if (Vehicle.checkFK(bcm_fk) && !Vehicle.checkFK(ems_fk))
                    {
                        fk = bcm_fk;
                        isFk = true;
                    }
                }
                if (!isFk)
                {
                    VDSCenter.VDSForm.btnConfigureSave.Enabled = false;
                    VDSCenter.VDSForm.btnConfigureUpdate.Enabled = true;
                    return 5;
                }
                if (show)
                {
                    VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(160), "", vinListDic, fkListDic, vf);
                }
                return 0;
            }
            else if (_key.Count == 3)
            {
                // Three slots without full agreement fall into three groups, tested in this order.
                // One fails while two pass and match gives 0; only one passes gives 0; all pass
                // and two match gives 4.
                bool emsFk = Vehicle.checkFK(ems_fk) && !Vehicle.checkFK(bcm_fk) && !Vehicle.checkFK(ipk_fk); //two wrong fk, one of the correct fk
                bool bcmFk = !Vehicle.checkFK(ems_fk) && Vehicle.checkFK(bcm_fk) && !Vehicle.checkFK(ipk_fk); 
                bool ipkFk = !Vehicle.checkFK(ems_fk) && !Vehicle.checkFK(bcm_fk) && Vehicle.checkFK(ipk_fk); 

                bool eWrongbW = !Vehicle.checkFK(ems_fk) && Vehicle.checkFK(bcm_fk) && Vehicle.checkFK(ipk_fk) && bcm_fk == ipk_fk;//two correct fk, one of the wrong fk
                bool eWrongiW = Vehicle.checkFK(ems_fk) && !Vehicle.checkFK(bcm_fk) && Vehicle.checkFK(ipk_fk) && ems_fk == ipk_fk;
                bool bWrongiW = Vehicle.checkFK(ems_fk) && Vehicle.checkFK(bcm_fk) && !Vehicle.checkFK(ipk_fk) && ems_fk == bcm_fk;

                // All three pass and a pair matches. Full agreement was already handled, so
                // exactly two match and the third holds a different valid key.
                bool wrongV1bV = Vehicle.checkFK(ems_fk) && Vehicle.checkFK(bcm_fk) && Vehicle.checkFK(ipk_fk) && bcm_fk == ipk_fk;  //three correct fk, two of conflict
                bool wrongB1eV = Vehicle.checkFK(ems_fk) && Vehicle.checkFK(bcm_fk) && Vehicle.checkFK(ipk_fk) && ems_fk == ipk_fk;
                bool wrongI1eV = Vehicle.checkFK(ems_fk) && Vehicle.checkFK(bcm_fk) && Vehicle.checkFK(ipk_fk) && ems_fk == bcm_fk;

                // Two matching valid keys outvote one invalid key. This group cannot overlap the
                // single-valid group, because they need different counts of passing keys.
                if (eWrongbW || eWrongiW || bWrongiW)
                {
                    if (eWrongbW)
                    {
                        fk = bcm_fk;
                    }
                    else if (eWrongiW)
                    {
                        fk = ems_fk;
                    }
                    else if (bWrongiW)
                    {
                        fk = ems_fk;
                    }
                    if (show)
                    {
                        VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(160), "", vinListDic, fkListDic, vf);
                    }
                    return 0;
                }
                else if(emsFk || bcmFk || ipkFk)
                {
                    if (emsFk)
                    {
                        fk = ems_fk;
                    }
                    else if(bcmFk)
                    {
                        fk = bcm_fk;
                    }
                    else if (ipkFk)
                    {
                        fk = ipk_fk;
                    }
                    if (show)
                    {
                        VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(160), "", vinListDic, fkListDic, vf);
                    }
                    return 0;
                }else if(wrongV1bV || wrongB1eV || wrongI1eV)
                {
                    if (wrongV1bV)
                    {
                        fk = bcm_fk;
                    }
                    else if (wrongB1eV)
                    {
                        fk = ems_fk;
                    }
                    else if (wrongI1eV)
                    {
                        fk = ems_fk;
                    }
                    // fk carries the pair's value, but 4 tells the caller the third module holds a
                    // different valid key. Buttons and message box are left unchanged.
                    return 4;
                }
            }
            // Reached with three slots when all pass but differ, when two pass but differ, or when
            // none pass and the keys do not all match.
            VDSCenter.VDSForm.btnConfigureSave.Enabled = false;
            VDSCenter.VDSForm.btnConfigureUpdate.Enabled = true;
            return 5;
        }

        /// <summary>
        /// Shows the supplied title and message with both maps for a known read type, and sets the
        /// Save and Update buttons through ThreadSafetyUIHelper. Nothing happens when
        /// VDSCore.DeviceStatus is false or the type is not listed.
        /// </summary>
        public static void ShowParseVinInfo(string read_type, string title, string message, Dictionary<string, string> _vinList, Dictionary<string, string> _fkList,int vf)
        {
            Dictionary<string, string> vin = _vinList;
            Dictionary<string, string> fk = _fkList;
            if (VDSCore.DeviceStatus)
            {
                // a1 and a2 only show the box and leave the buttons untouched. b, c and C disable
                // Save and enable Update, while d, B and D disable both.
                switch (read_type)
                {
                    case "a1":
                        VDSCenter.ShowVDSMessageBox2(title, message, vin, fk, vf);
                        break;
                    case "a2":
                        VDSCenter.ShowVDSMessageBox2(title, message, vin, fk, vf);
                        break;
                    case "b":
                        VDSCenter.ShowVDSMessageBox2(title, message, vin, fk, vf);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, true);
                        break;
                    case "c":
                        VDSCenter.ShowVDSMessageBox2(title, message, vin, fk, vf);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, true);
                        break;
                    case "d":
                        VDSCenter.ShowVDSMessageBox2(title, message, vin, fk, vf);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, false);
                        break;
                    case "B":
                        VDSCenter.ShowVDSMessageBox2(title, message, vin, fk, vf);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, false);
                        break;
                    case "C":
                        VDSCenter.ShowVDSMessageBox2(title, message, vin, fk, vf);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, true);
                        break;
                    case "D":
                        VDSCenter.ShowVDSMessageBox2(title, message, vin, fk, vf);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, false);
                        break;
                    default:
                        break;

                }
            }
        }

        /// <summary>
        /// Uses the same read-type table and button states as ShowParseVinInfo, but title and
        /// message come from fixed VdsString entries instead of the caller. c and C show the same
        /// text pair, as do d and D.
        /// </summary>
        public static void ShowReadInfo(string read_type, string title, string message, Dictionary<string, string> _vinList, Dictionary<string, string> _fkList, int vf)
        {
            Dictionary<string, string> vin = _vinList;
            Dictionary<string, string> fk = _fkList;
            if (VDSCore.DeviceStatus)
            {
                switch (read_type)
                {
                    case "a1":
                        VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(1898), "", vin, fk, vf);
                        break;
                    case "a2":
                        VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(1898), VdsString.GetVdsString(1906), vin, fk, vf);
                        break;
                    case "b":
                        VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(1905), VdsString.GetVdsString(1907), vin, fk, vf);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, true);
                        break;
                    case "c":
                        VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(1905), VdsString.GetVdsString(1908), vin, fk, vf);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, true);
                        break;
                    case "d":
                        VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(1905), VdsString.GetVdsString(1910), vin, fk, vf);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, false);
                        break;
                    case "B":
                        VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(1905), VdsString.GetVdsString(1909), vin, fk, vf);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, false);
                        break;
                    case "C":
                        VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(1905), VdsString.GetVdsString(1908), vin, fk, vf);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, true);
                        break;
                    case "D":
                        VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(1905), VdsString.GetVdsString(1910), vin, fk, vf);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureSave, false);
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, false);
                        break;
                    default:
                        break;

                }
            }
        }

        /// <summary>
        /// Returns false, after enabling Update and disabling Save, only when the device status is
        /// set and the VIN fails the strict check. With the device status off it returns true
        /// without checking.
        /// </summary>
        static bool TipInfo2(string vin)
        {
            if (VDSCore.DeviceStatus)
            {
                if (!Vehicle.checkVINStrict(vin))
                {//ecm/vcu相同但vin失去准确性,不保存
                    VDSCenter.VDSForm.btnConfigureUpdate.Enabled = true;
                    VDSCenter.VDSForm.btnConfigureSave.Enabled = false;
                    return false;
                }
            }
            return true;
        }
    }
}
