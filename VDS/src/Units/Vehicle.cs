/*
 * Represents the diagnosed vehicle: its descriptive attributes, its families grouped by protocol,
 * and the families currently selected, and it keeps the main form's buttons in step with that
 * state. The OperationFamily and Scaned setters enable or disable buttons on VDSCenter.VDSForm as
 * a side effect, so assigning them is also a UI update. The static checks validate VIN, FK and PIN
 * strings and detect placeholder values, using comma-separated lists from VDSCenter and from
 * ReadNULLconfig. The DTC-clearing methods drive VDSCore.MiddleWare in a fixed sequence of seed
 * key, read, clear and re-read, and write the outcome back into each Family's Status, DtcCount and
 * ActionEcu.DtcInfoArray.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using VDS.Defines;
using VDS.Dico;
using VDS.Pages;
using VDS.Pages.PDI;
using VDS.ProgramAndCode;
using VDS.Utils;
using System.Linq;
using VDS.Models;

namespace VDS.Units
{
    public partial class Vehicle : VehicleBase
    {
        /// <summary>The model found on the vehicle (VehicleBase.ActualModel).</summary>
        public string actualModel
        {
            get { return ActualModel; }
            set { ActualModel = value; }
        }

        /// <summary>
        /// 判断是否支持OBD
        /// </summary>
        private bool currentVehicleIsSupportOBD = false;
        /// <summary>
        /// Read through VDSCenter.Vehicle by the OperationFamily setter as one of the four
        /// conditions for enabling the OBD button.
        /// </summary>
        public bool CurrentVehicleIsSupportOBD
        {
            get
            {
                return this.currentVehicleIsSupportOBD;
            }
            set
            {
                this.currentVehicleIsSupportOBD = value;
            }
        }

        /// <summary>
        /// True only for a string of exactly ConstantDefine.VIN_LENGTH characters, each an ASCII
        /// digit or letter in either case. Example: a string of the right length containing '-' or
        /// a space fails at that character.
        /// </summary>
        public static bool checkVIN(string vin)
        {
            if (vin == null || vin.Length != ConstantDefine.VIN_LENGTH)
            {
                return false;
            }

            foreach (char ch in vin)
            {
                // The three gaps rejected are below '0', between '9' and 'A', between 'Z' and 'a',
                // plus anything above 'z', so only 0-9, A-Z and a-z pass.
                if (ch < '0' || (ch > '9' && ch < 'A') || (ch > 'Z' && ch < 'a') || ch > 'z')
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same character rule as checkVIN, but the length may be either VIN_LENGTH or 8.
        /// </summary>
        public static bool checkVINForGetVin(string vin)
        {
            if (vin == null)
            {
                return false;
            }
            if (vin.Length != ConstantDefine.VIN_LENGTH && vin.Length != 8)
            {
                return false;
            }
            foreach (char ch in vin)
            {
                if (ch < '0' || (ch > '9' && ch < 'A') || (ch > 'Z' && ch < 'a') || ch > 'z')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when vinHex is all 'F', all '0', or nothing but "20" sequences. Examples: "FFFF"
        /// gives true; "2020" becomes empty after Replace and gives true; "4C20" leaves "4C" and
        /// gives false. An empty string also gives true, and a null argument throws at ToCharArray.
        /// </summary>
        public static bool checkVINChar(string vinHex)
        {
            //如果全由F组成为空
            if (checkCharALL('F', vinHex.ToCharArray()) ||
                checkCharALL('0', vinHex.ToCharArray()) ||
                string.IsNullOrEmpty(vinHex.Replace("20", "")))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when every element equals chr. A null or empty array also yields true,
        /// since there is no element to contradict it.
        /// </summary>
        private static bool checkCharALL(char chr, char[] chrArray)
        {
            if (chrArray != null)
            {
                foreach (char item in chrArray)
                {
                    if (chr != item)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same length and character rule as checkVIN, with the null check written as
        /// IsNullOrEmpty.
        /// </summary>
        public static bool checkVINStrict(string vin)
        {
            if (string.IsNullOrEmpty(vin) || vin.Length != ConstantDefine.VIN_LENGTH)
            {
                return false;
            }

            foreach (char ch in vin)
            {
                if (ch < '0' || (ch > '9' && ch < 'A') || (ch > 'Z' && ch < 'a') || ch > 'z')
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Requires exactly 40 hexadecimal characters in either case, then rejects a key built
        /// entirely from one configured filler pair. Example: FKNULL "FF,00" and a key of forty
        /// 'F's gives false, while "FF" followed by any other digits passes.
        /// </summary>
        public static bool checkFK(string fk)
        {
            if (fk == null || fk.Length != 40)
            {
                return false;
            }

            // These two locals are assigned here and not read afterwards.
            string str = string.Empty;
            string hexValue = string.Empty;
            foreach (char ch in fk)
            {
                if (ch < '0' || (ch > '9' && ch < 'A') || (ch > 'F' && ch < 'a') || ch > 'f')
                {
                    return false;
                }
            }

            // When the FKNULL setting is null or empty, every well-formed 40-digit hex string is
            // accepted.
            string FKnullStr = ReadNULLconfig.Instance().GetConfig("FKNULL", "VINConfiguration");
            if (!string.IsNullOrEmpty(FKnullStr))
            {
                string[] fKStringArr = FKnullStr.Split(',');
                // Only the first two characters are compared to the list, with a case-sensitive
                // Equals against each entry exactly as split, so an entry written with surrounding
                // spaces never matches.
                string rfk = fk.Substring(0, 2);
                bool checkGoon = true;
                foreach (string fks in fKStringArr)
                {
                    if (fks.Equals(rfk))
                    {
                        checkGoon = false;
                        break;
                    }
                }
                // Replace removes every occurrence of the first pair, so the key is rejected only
                // when nothing else remains.
                if (!checkGoon && fk.Replace(rfk, "").Trim().Length == 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Requires exactly four characters. Given the comparisons below, only '0' to '9' pass: an
        /// uppercase letter lies between '9' and 'a', and a lowercase letter is above 'Z'. Example:
        /// "1234" gives true, "12a4" gives false.
        /// </summary>
        public static bool VerifyPIN(string pin)
        {
            if (pin == null || pin.Length != 4) return false;
            foreach (char c in pin)
            {
                if (c < '0' || (c > '9' && c < 'a') || (c > 'z' && c < 'A') || c > 'Z') return false;
            }
            return true;
        }

        private string country;
        public string Country
        {
            get
            {
                return country;
            }
            set
            {
                country = value;
            }
        }

        private string brand;
        public string Brand
        {
            get
            {
                return brand;
            }
            set
            {
                brand = value;
            }
        }

        private string engine;
        public string Engine
        {
            get
            {
                return engine;
            }
            set
            {
                engine = value;
            }
        }

        private string gearbox;
        public string Gearbox
        {
            get
            {
                return gearbox;
            }
            set
            {
                gearbox = value;
            }
        }

        private string platform;
        public string Platform
        {
            get
            {
                return platform;
            }
            set
            {
                platform = value;
            }
        }

        private string year;
        public string Year
        {
            get
            {
                return year;
            }
            set
            {
                year = value;
            }
        }

        /// <summary>
        /// Maps a protocol key to the families on that bus. Familys and the name indexer both
        /// search across all its lists.
        /// </summary>
        private ConcurrentDictionary<string, List<Family>> pro2FamilysDic = new ConcurrentDictionary<string, List<Family>>();

        /// <summary>
        /// 协议类型 -> 系统集合
        /// </summary>
        public ConcurrentDictionary<string, List<Family>> Pro2FamilysDic
        {
            get
            {
                return pro2FamilysDic;
            }
        }

        private Dictionary<string, string> pro2ColorDic = new Dictionary<string, string>();

        /// <summary>
        /// 协议类型 -> 图形显示颜色
        /// </summary>
        public Dictionary<string, string> Pro2ColorDic
        {
            get
            {
                return this.pro2ColorDic;
            }
            set
            {
                this.pro2ColorDic = value;
            }
        }

        private Dictionary<string, string> pro2TextDic = new Dictionary<string, string>();

        /// <summary>
        /// 协议类型 -> 图形显示CAN名称
        /// </summary>
        public Dictionary<string, string> Pro2TextDic
        {
            get
            {
                return this.pro2TextDic;
            }
            set
            {
                this.pro2TextDic = value;
            }
        }


        private Dictionary<string, string> pro2SpeedDic = new Dictionary<string, string>();

        /// <summary>
        /// 协议类型 -> 图形显示速度
        /// </summary>
        public Dictionary<string, string> Pro2SpeedDic
        {
            get
            {
                return this.pro2SpeedDic;
            }
            set
            {
                this.pro2SpeedDic = value;
            }
        }

        /// <summary>
        /// Kept separately from pro2FamilysDic; neither Familys nor the indexer reads this list.
        /// </summary>
        private List<Family> sumFamilys = new List<Family>();

        /// <summary>
        /// 系统集合
        /// </summary>
        public List<Family> SumFamilys
        {
            get
            {
                return this.sumFamilys;
            }
            set
            {
                this.sumFamilys = value;
            }
        }

        /// <summary>
        /// Unlike OperationFamily, assigning this has no effect on the form's buttons.
        /// </summary>
        private Family currentFamily;

        /// <summary>
        /// 选择的家族
        /// </summary>
        public Family CurrentFamily
        {
            get
            {
                return this.currentFamily;
            }
            set
            {
                this.currentFamily = value;
            }
        }

        private Family operationFamily;

        /// <summary>
        /// 操作的家族
        /// </summary>
        public Family OperationFamily
        {
            get
            {
                return this.operationFamily;
            }
            // Each assignment re-applies the button states, even when the same family is assigned
            // again; null disables all seven diagnosis buttons.
            set
            {
                this.operationFamily = value;
                if (this.operationFamily != null)
                {
                    VDSCenter.VDSForm.myButtonECUInfo.Enabled = true;
                    // OBD is enabled only when the family has an active ECU with OBD info that
                    // reports support, and the global VDSCenter.Vehicle also supports OBD.
                    if (this.operationFamily.ActionEcu != null &&
                       this.operationFamily.ActionEcu.OBDECUInfo != null &&
                        this.operationFamily.ActionEcu.OBDECUInfo.IsSupportOBD &&
                        VDSCenter.Vehicle.CurrentVehicleIsSupportOBD)
                    {
                        VDSCenter.VDSForm.myButtonOBD.Enabled = true;
                    }
                    else
                    {
                        VDSCenter.VDSForm.myButtonOBD.Enabled = false;
                    }
                    VDSCenter.VDSForm.myButtonDTC.Enabled = true;
                    // HDR and freeze-frame reading are disabled whenever a family is selected;
                    // nothing in this setter enables them.
                    VDSCenter.VDSForm.myButtonHDR.Enabled = false;
                    VDSCenter.VDSForm.myButtonIOC.Enabled = true;
                    VDSCenter.VDSForm.myButtonRealtimeDisplay.Enabled = true;
                    VDSCenter.VDSForm.vdsButtonReadFreezeFrame.Enabled = false;
                    // The model is read from VDSCore.VehicleBase rather than from this instance.
                    // For IP24, selecting MBB or CSM leaves only ECU info and, if its conditions
                    // hold, OBD enabled.
                    if (VDSCore.VehicleBase.InternalModel == "IP24")
                    {
                        if (this.operationFamily.Name == "MBB" || this.operationFamily.Name == "CSM")
                        {
                            VDSCenter.VDSForm.myButtonDTC.Enabled = false;
                            VDSCenter.VDSForm.myButtonHDR.Enabled = false;
                            VDSCenter.VDSForm.myButtonIOC.Enabled = false;
                            VDSCenter.VDSForm.myButtonRealtimeDisplay.Enabled = false;
                        }
                    }
                    // Records the selected family's name for the shortcut view; the null branch
                    // leaves that value unchanged.
                    ShortcutView.ShortcutViewEcuname = this.operationFamily.Name;
                }
                else
                {
                    VDSCenter.VDSForm.myButtonECUInfo.Enabled = false;
                    VDSCenter.VDSForm.myButtonOBD.Enabled = false;
                    VDSCenter.VDSForm.myButtonDTC.Enabled = false;
                    VDSCenter.VDSForm.myButtonHDR.Enabled = false;
                    VDSCenter.VDSForm.myButtonIOC.Enabled = false;
                    VDSCenter.VDSForm.myButtonRealtimeDisplay.Enabled = false;
                    VDSCenter.VDSForm.vdsButtonReadFreezeFrame.Enabled = false;
                }
            }
        }

        private string describe;
        public String Describe
        {
            get
            {
                // Built once on first read and cached. Later changes to country, platform, brand,
                // model or year are not reflected while the cached string is non-null.
                if (this.describe == null)
                {
                    if (this.country != null && this.country.Trim() != "")
                    {
                        this.describe = this.country + "/";
                    }
                    else
                    {
                        // Each blank or whitespace-only part becomes "--". Example: country "A",
                        // blank platform, brand "B", model "C", year "Y" gives "A/--/B/C/Y".
                        this.describe = "--/";
                    }

                    if (this.platform != null && this.platform.Trim() != "")
                    {
                        this.describe += this.platform + "/";
                    }
                    else
                    {
                        this.describe += "--/";
                    }

                    if (this.brand != null && this.brand.Trim() != "")
                    {
                        this.describe += this.brand + "/";
                    }
                    else
                    {
                        this.describe += "--/";
                    }

                    if (this.ActualModel != null && this.ActualModel.Trim() != "")
                    {
                        this.describe += this.ActualModel + "/";
                    }
                    else
                    {
                        this.describe += "--/";
                    }

                    // A blank year adds nothing, so the text then ends with the "/" left by the
                    // model part. Non-blank parts are appended untrimmed.
                    if (this.year != null && this.year.Trim() != "")
                    {
                        this.describe += this.year;
                    }
                }

                return this.describe;
            }
        }

        private string describe_report;

        /// <summary>
        /// 车型配置方式状态，全称，用于诊断报告显示
        /// </summary>
        public string Describe_report
        {
            // Cached like Describe and built with the same five parts, then extended by engine and
            // gearbox when they are non-blank. Example: "A/--/B/C/Y" with engine "E" and gearbox
            // "G" gives "A/--/B/C/Y/E/G".
            get
            {
                string SeparatorStr = "/";
                if (this.describe_report == null)
                {
                    if (this.country != null && this.country.Trim() != "")
                    {
                        this.describe_report = this.country + "/";
                    }
                    else
                    {
                        this.describe_report = "--/";
                    }

                    if (this.platform != null && this.platform.Trim() != "")
                    {
                        this.describe_report += this.platform + "/";
                    }
                    else
                    {
                        this.describe_report += "--/";
                    }

                    if (this.brand != null && this.brand.Trim() != "")
                    {
                        this.describe_report += this.brand + "/";
                    }
                    else
                    {
                        this.describe_report += "--/";
                    }

                    if (this.ActualModel != null && this.ActualModel.Trim() != "")
                    {
                        this.describe_report += this.ActualModel + "/";
                    }
                    else
                    {
                        this.describe_report += "--/";
                    }

                    if (this.year != null && this.year.Trim() != "")
                    {
                        this.describe_report += this.year;
                    }
                    // Engine and gearbox are each preceded by their own separator and are simply
                    // omitted when blank, without a "--" placeholder.
                    if (this.engine != null && this.engine.Trim() != "")
                    {
                        this.describe_report += SeparatorStr;
                        this.describe_report += this.engine;
                    }
                    if (this.gearbox != null && this.gearbox.Trim() != "")
                    {
                        this.describe_report += SeparatorStr;
                        this.describe_report += this.gearbox;
                    }

                }
                return this.describe_report;
            }
        }

        private IdentifyType identifyType;

        /// <summary>
        /// 当前车型识别方式
        /// </summary>
        public IdentifyType IdentifyType
        {
            get
            {
                return identifyType;
            }
            set
            {
                this.identifyType = value;
            }
        }

        /// <summary>
        /// Builds a new flattened list on every read, in dictionary enumeration order, so adding to
        /// or removing from the result does not change the vehicle's families.
        /// </summary>
        public List<Family> Familys
        {
            get
            {
                List<Family> familys = new List<Family>();
                foreach (var value in pro2FamilysDic.Values)
                {
                    familys.AddRange(value);
                }

                return familys;
            }
        }


        /// <summary>
        /// Returns the first family whose Name matches exactly across all protocol lists, or null;
        /// the order in which protocols are searched follows the dictionary's enumeration.
        /// </summary>
        public Family this[string familyName]
        {
            get
            {
                foreach (List<Family> familys in pro2FamilysDic.Values)
                {
                    foreach (Family family in familys)
                    {
                        if (family.Name == familyName)
                        {
                            return family;
                        }
                    }
                }
                return null;
            }
        }

        // 是否扫描过
        private bool scaned;
        public bool Scaned
        {
            get
            {
                return scaned;
            }

            set
            {
                // Assigning the current value returns early, so the button states are recomputed
                // only on a real change.
                if (scaned == value)
                {
                    return;
                }
                // Path of the per-model reprogramming framework file; its existence is one of the
                // conditions for the shortcut button below.
                string strjson = System.IO.Path.Combine(VDSCore.VdsExeDirectory, @"Data\Reprogramming\" + VDSCenter.Vehicle.InternalModel + @"\ReprogrammingFramework.xml");
                scaned = value;
                if (scaned)
                {
                    // DissableProg and InternalModel are read from VDSCenter.Vehicle, not from
                    // this instance. InternalModel must be non-null when scanning is set to true,
                    // because the Equals calls below dereference it.
                    if (VDSCenter.Vehicle.DissableProg)
                    {
                        VDSCenter.VDSForm.myButtonProgramAndCode.Enabled = false;
                    }
                    else
                    {
                        VDSCenter.VDSForm.myButtonProgramAndCode.Enabled = true;
                    }

                    // Telecontroller matching is offered only for these five internal models and
                    // is disabled for every other model.
                    switch (VDSCenter.Vehicle.InternalModel)
                    {
                        case "BP11":
                        case "MG7L":
                        case "MG708":
                        case "MG709":
                        case "MG3SW":
                            VDSCenter.VDSForm.myButtonTelecontrollerMatch.Enabled = true;
                            break;
                        default:
                            VDSCenter.VDSForm.myButtonTelecontrollerMatch.Enabled = false;
                            break;
                    }
                    //启用快捷刷写菜单
                    if (VDSCenter.Vehicle.InternalModel.Equals("IP31_MCE") ||
                        VDSCenter.Vehicle.InternalModel.Equals("IP32_MCE") ||
                        VDSCenter.Vehicle.InternalModel.Equals("IP34_MCE") ||
                        VDSCenter.Vehicle.InternalModel.Equals("IP32P_MCE") ||
                        VDSCenter.Vehicle.InternalModel.Equals("IP31E") ||
                        !System.IO.File.Exists(strjson) || VehicleScanPage.VehicleScanFrameworkVersion.StartsWith("9.7")) //9.7的无需生产线记录，无法筛选快捷编程
                    {
                        // The shortcut button is disabled for the listed models, when the
                        // framework file is missing, or when the scan framework version starts
                        // with "9.7"; it is enabled only when all of these are false.
                        VDSCenter.VDSForm.myButtonShortCut.Enabled = false;
                    }
                    else
                    {
                        VDSCenter.VDSForm.myButtonShortCut.Enabled = true;
                    }
                }
                else
                {
                    // Clearing the scanned flag disables programming, shortcut and telecontroller
                    // matching regardless of model.
                    VDSCenter.VDSForm.myButtonProgramAndCode.Enabled = false;
                    VDSCenter.VDSForm.myButtonShortCut.Enabled = false;
                    VDSCenter.VDSForm.myButtonTelecontrollerMatch.Enabled = false;
                }
            }
        }

        private Dictionary<string, string> dict = new Dictionary<string, string>();
        public Dictionary<string, string> Dict
        {
            get
            {
                return dict;
            }
        }

        /// <summary>
        /// Calls ClearSingleDTC for every family of VDSCenter.Vehicle, even after a failure.
        /// Returns -1 if any family failed and 0 otherwise; the remaining-DTC counts that
        /// ClearSingleDTC returns are not added up.
        /// </summary>
        public int ClearAllDTC()
        {
            int count = 0;
            bool result = false;
            foreach (List<Family> familys in VDSCenter.Vehicle.Pro2FamilysDic.Values)
            {
                foreach (Family family in familys)
                {
                    if (ClearSingleDTC(family) == -1)
                    {
                        result = true;
                    }
                }
                // result is never reset, so once one family fails every later protocol group also
                // sets -1.
                if (result)
                {
                    count = -1;
                }
            }
            return count;
        }

        /// <summary>
        /// Runs seed key, read, clear and re-read without opening or closing an SAICECU
        /// transaction. On failure the out values report where it stopped: XX = 1 only for a
        /// seed-key failure, res or result carries the failing middleware result, and leftDTCCount
        /// is set to 1 rather than a counted number. family.ActionEcu must be non-null.
        /// </summary>
        public bool ClearSRSDTC_ReUse(Family family, out int leftDTCCount, out GALBERAReadDTCResult res, out GALBERAResult result, out int XX)
        {
            leftDTCCount = 0;
            res = null;
            result = null;
            XX = 0;

            if (!family.ActionEcu.SetSeedKey("DTC"))
            {
                XX = 1;
                return false;
            }

            GALBERAReadDTCResult readDTCResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, family.ActionEcu.Name);
            // A read failure stops before any clear is attempted, so the ECU's stored DTCs are
            // left untouched.
            if (readDTCResult.galberaResult != 0)
            {
                res = readDTCResult;
                leftDTCCount = 1;
                return false;
            }
            GALBERAResult clearResult = VDSCore.MiddleWare.GALBERAClearDTC(family.Name, family.ActionEcu.Name, "test");
            if (clearResult.galberaResult != 0)
            {
                leftDTCCount = 1;
                result = clearResult;
                return false;
            }
            // Resets the family before the re-read, so that if the re-read fails the family is
            // left showing no DTCs.
            if (clearResult.galberaResult == (int)Result.GALBERA_SUCCESS)
            {
                family.Status = (int)Status.NoDTC;
                family.DtcCount = 0;
                family.ActionEcu.DtcInfoArray = null;
            }
            // The re-read is what decides the final Status and DtcCount. Example: 2 DTCs reappear,
            // so Status becomes HirogeDTC and leftDTCCount becomes 2.
            GALBERAReadDTCResult rereadResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, family.ActionEcu.Name);
            if (rereadResult.galberaResult != (int)Result.GALBERA_SUCCESS)
            {
                res = readDTCResult;
                leftDTCCount = 1;
                return false;
            }
            family.ActionEcu.DtcInfoArray = rereadResult.vecArrayDTCInfo;
            if (family.ActionEcu.DtcInfoArray == null)
            {
                family.DtcCount = 0;
            }
            else
            {
                family.DtcCount = family.ActionEcu.DtcInfoArray.Length;
            }
            if (family.DtcCount > 0)
            {
                family.Status = (int)Status.HirogeDTC;
                leftDTCCount += family.DtcCount;
            }
            else
            {
                family.Status = (int)Status.NoDTC;
            }

            return true;
        }

        public bool ClearSRSDTC(Family family, out int leftDTCCount)
        {
            leftDTCCount = 0;
            // If the transaction cannot be opened it returns false without calling EndTransaction.
            // Every later exit path, success included, ends the transaction.
            if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name).galberaResult != (int)Result.GALBERA_SUCCESS)
            {
                return false;
            }
            if (!family.ActionEcu.SetSeedKey("DTC"))
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }
            // The sequence seed key, read, clear, re-read matches ClearSRSDTC_ReUse, but here
            // every step is checked against GALBERA_SUCCESS.
            GALBERAReadDTCResult readDTCResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, family.ActionEcu.Name);
            if (readDTCResult.galberaResult != (int)Result.GALBERA_SUCCESS)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }
            GALBERAResult clearResult = VDSCore.MiddleWare.GALBERAClearDTC(family.Name, family.ActionEcu.Name, "test");
            if (clearResult.galberaResult != (int)Result.GALBERA_SUCCESS)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }
            if (clearResult.galberaResult == (int)Result.GALBERA_SUCCESS)
            {
                family.Status = (int)Status.NoDTC;
                family.DtcCount = 0;
                family.ActionEcu.DtcInfoArray = null;
            }
            GALBERAReadDTCResult rereadResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, family.ActionEcu.Name);
            if (rereadResult.galberaResult != (int)Result.GALBERA_SUCCESS)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }
            family.ActionEcu.DtcInfoArray = rereadResult.vecArrayDTCInfo;
            if (family.ActionEcu.DtcInfoArray == null)
            {
                family.DtcCount = 0;
            }
            else
            {
                family.DtcCount = family.ActionEcu.DtcInfoArray.Length;
            }
            // leftDTCCount starts at 0 and is set from the re-read only, so on success it equals
            // the number of DTCs still present.
            if (family.DtcCount > 0)
            {
                family.Status = (int)Status.HirogeDTC;
                leftDTCCount += family.DtcCount;
            }
            else
            {
                family.Status = (int)Status.NoDTC;
            }
            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            return true;
        }

        /// <summary>
        /// Returns -1 after showing a message when the transaction or the SRS path fails. Otherwise
        /// it returns the number of DTCs left after the re-read, which is 0 when the ECU is clean.
        /// A family with no active ECU returns 0 without contacting it.
        /// </summary>
        public int ClearSingleDTC(Family family)
        {
            int count = 0;
            if (family.ActionEcu != null)
            {
                // The SRS family uses ClearSRSDTC, which adds a seed-key step and a pre-read, and
                // returns its remaining count directly.
                if (family.Name == "SRS")
                {
                    int leftDTCCount = 0;
                    if (ClearSRSDTC(family, out leftDTCCount))
                    {
                        return count + leftDTCCount;
                    }

                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1937));
                    return -1;
                }

                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                // On this failure EndTransaction is not called, because no transaction was opened.
                if (beginResult == null || beginResult.galberaResult != (int)Result.GALBERA_SUCCESS)
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1937));
                    return -1;
                }
                GALBERAResult clearResult = VDSCore.MiddleWare.GALBERAClearDTC(family.Name, family.ActionEcu.Name, "test");
                if ((clearResult != null) && (clearResult.galberaResult == (int)Result.GALBERA_SUCCESS))
                {
                    family.Status = (int)Status.NoDTC;
                    family.DtcCount = 0;
                    family.ActionEcu.DtcInfoArray = null;
                }
                else
                {
                    // A failed clear does not return -1: it restores the backed-up Status and
                    // ScanResult and still re-reads. The restored Status is then overwritten below
                    // from the re-read count, so only ScanResult keeps the backup.
                    family.Status = family.BackupStatus;
                    family.ScanResult = family.BackupScanResult;
                }

                GALBERAReadDTCResult rereadResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, family.ActionEcu.Name);
                // The transaction is ended right after the re-read, whatever that read returned.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                // Any non-null re-read result is used, whatever its galberaResult. A null result
                // keeps the current array: null after a successful clear, or the previous array
                // after a failed one.
                family.ActionEcu.DtcInfoArray = rereadResult != null ? rereadResult.vecArrayDTCInfo : family.ActionEcu.DtcInfoArray;
                if (family.ActionEcu.DtcInfoArray == null)
                {
                    family.DtcCount = 0;
                }
                else
                {
                    family.DtcCount = family.ActionEcu.DtcInfoArray.Length;
                }
                // Example: the clear fails and the re-read returns 3 DTCs, so Status becomes
                // HirogeDTC, DtcCount becomes 3 and the method returns 3.
                if (family.DtcCount > 0)
                {
                    family.Status = (int)Status.HirogeDTC;
                    count += family.DtcCount;
                }
                else
                {
                    family.Status = (int)Status.NoDTC;
                }
            }

            return count;
        }

        /// <summary>
        /// Returns false only when vin is one repeated character and every two-character pair of
        /// its HexASCIIStr2Sixteen conversion is listed in VDSCenter.VINnull. Any VIN with
        /// differing characters returns true without the conversion.
        /// </summary>
        public static bool checkVinNotNULL(String vin)
        {
            bool ret = false;
            string[] vinNULL = VDSCenter.VINnull.Split(',');
            ArrayList vinArry = new ArrayList();
            // Empty entries, for example from a trailing comma, are dropped, so an empty pair can
            // never count as listed.
            for (int i = 0; i < vinNULL.Length; i++)
            {
                if (vinNULL[i] != "")
                {
                    vinArry.Add(vinNULL[i]);
                }
            }

            if (Vehicle.JudegStrVIN(vin))
            {
                String newstr = VDSCenter.HexASCIIStr2Sixteen(vin);
                // Pairs are uppercased before lookup but the list entries are not, so only
                // uppercase entries can match. An odd trailing character is not checked.
                for (int i = 0; i < newstr.Length / 2; i++)
                {
                    String hexPair = newstr.Substring(i * 2, 2);
                    if (!vinArry.Contains(hexPair.ToUpper()))
                    {
                        ret = true;
                        break;
                    }

                }
            }
            else
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Returns false when FK repeats one two-character pair that appears in VDSCenter.FKnull.
        /// Example: FKnull "FF" with FK "FFFF" or "ffff" gives false, "ABAB" gives true, and "FFAB"
        /// gives true without consulting the list.
        /// </summary>
        public static bool checkFKNotNULL(String FK)
        {
            bool ret = false;
            string[] FKNULL = VDSCenter.FKnull.Split(',');
            ArrayList FKArry = new ArrayList();
            for (int i = 0; i < FKNULL.Length; i++)
            {
                if (FKNULL[i] != "")
                {
                    FKArry.Add(FKNULL[i]);
                }
            }

            if (Vehicle.JudegStrFK(FK))
            {
                // A repeated-pair FK shorter than 2 characters (empty or one character) skips the
                // loop and returns false.
                if (FK.ToString().Length >= 2)
                {
                    String newstr = FK.ToString();
                    for (int i = 0; i < newstr.Length / 2; i++)
                    {
                        String keyPair = newstr.Substring(i * 2, 2).ToString();
                        if (!FKArry.Contains(keyPair.ToUpper()))
                        {
                            ret = true;
                            break;
                        }

                    }
                }
            }
            else
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// True when every character equals the first; an empty string also returns true. A null
        /// argument throws at Length.
        /// </summary>
        public static bool JudegStrVIN(String newstr)
        {
            bool ret = true;
            if (newstr.Length >= 1)
            {
                String firstChar = newstr.Substring(0, 1);
                for (int i = 0; i < newstr.Length; i++)
                {
                    if (newstr.Substring(i, 1) != firstChar)
                    {
                        ret = false;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// True when each two-character pair at even offsets 0, 2, 4, ... equals the first pair;
        /// strings shorter than 2 return true.
        /// </summary>
        public static bool JudegStrFK(String newstr)
        {
            bool ret = true;
            if (newstr.Length >= 2)
            {
                String firstPair = newstr.Substring(0, 2);
                // The index advances by two and stops before a lone last character. Example:
                // "ABABA" checks "AB" twice and returns true.
                for (int i = 0; i < newstr.Length - 1; i++, i++)
                {
                    if (newstr.Substring(i, 2) != firstPair)
                    {
                        ret = false;
                        break;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// 判断MBB和CSM是否同时在线 (GALBERA_VDS_B91-3403-检查车辆状态-判定逻辑优化)
        /// </summary>
        /// <returns></returns>
        public bool IsMBBCSMActive()
        {
            // Reads the global VDSCenter.Vehicle rather than this instance. True only for model
            // IP24 when both the MBB and CSM families exist and each has an active ECU.
            string internalModel = VDSCenter.Vehicle.InternalModel;
            if (internalModel == "IP24" &&
                VDSCenter.Vehicle["MBB"] != null &&
                VDSCenter.Vehicle["MBB"].ActionEcu != null &&
                VDSCenter.Vehicle["CSM"] != null &&
                VDSCenter.Vehicle["CSM"].ActionEcu != null)
            {
                return true;
            }
            return false;
        }


    }
}
