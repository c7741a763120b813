/*
 * Identifies the connected vehicle in two stages, first from the VINs and then from the FKs read
 * from its control modules, and turns the result into a model. JudgePlat picks one identify…Vin
 * reader from the fourth and fifth VIN characters. Each reader resets the shared vinList, fkList
 * and i_mFK, calls a HexPlatInfo read, reduces the module readings to one VIN with
 * parseVinForIden, and compares that VIN's platform code with the expected one, reporting problems
 * through showVinInfo or ShowVDSMessageBox. The matching identify…FK reader reduces the FK
 * readings with parseFKForIden and hands VIN and FK to getVehicleInfo, which asks fullAutoIdentify
 * for a model from the local environment or a server lookup and replaces VDSCenter.Vehicle only on
 * success. The FK result stays in i_mFK until showFKInfo reports it, writes the identification log
 * and resets it, while the mode answers Online until the instance methods isOnline and
 * GetBrandInfo have filled the static match and translation lists.
 */
using BaseConfig;
using DBInstancenamespace;
using HexPlatform;
using HttpSend;
using MWStub;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NewWebLog;
using NLog;
using GALBERA.VDS.Bussiness.Active;
using GALBERA.VDS.Web;
using GALBERA.VDS.Web.Entity;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using VDS;
using VDS.A1View;
using VDS.A5_A5Utils;
using VDS.Dico;
using VDS.Forms;
using VDS.Login;
using VDS.Pages;
using VDS.Units;
using VDS.VCI;
using VDS.Version;
using WebConnection;

namespace VDS.Utils
{
    /// <summary>
    /// All shared state here is static. isOnline and GetBrandInfo are instance methods, yet they
    /// write into the static vehicleMatches and viList lists, so an instance is needed only to load
    /// those tables. Every identify… method reads and writes the same static fields, so two
    /// identifications running at once would overwrite each other's readings and result codes.
    /// </summary>
    public class IdentifyPlat : ApplicationConfig
    {
        private static NLog.Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Keep-alive switch for galberaPing. It is set true just before that thread starts and
        /// false in fullAutoIdentify's finally block, and the ping loop checks it only between its
        /// sleeps.
        /// </summary>
        private static bool islogin = false;
        //存储车辆vin列表
        private static Dictionary<string, string> vinList = new Dictionary<string, string>();
        //存储车辆fk列表
        private static Dictionary<string, string> fkList = new Dictionary<string, string>();
        //存储feature列表
        public static Dictionary<string, Dictionary<string, string>> keyValues = new Dictionary<string, Dictionary<string, string>>();
        //存储ECU组件名
        public static Dictionary<string, List<string>> ECUlList = new Dictionary<string, List<string>>();
        public static Dictionary<string, Dictionary<string, string>> A1_Translation =
            new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Called before most failure and mismatch messages, and by both showVinInfo overloads on
        /// any non-zero code, without a null check. It must therefore be assigned before any reader
        /// can reach such a path, or the call throws NullReferenceException.
        /// </summary>
        public static MethodInvoker hideForm;
        /// <summary>
        /// 获取到的vin
        /// </summary>
        private static string vinVehicle = "";
        /// <summary>
        /// 获取到的fk
        /// </summary>
        private static string fkVehicle = "";
        /// <summary>
        /// Result code of the last FK parse, as returned by parseFKForIden or getVehicleInfo: 0 for
        /// success, otherwise 1, 2, 4 to 7 or 10. Each VIN reader sets it back to 10, which means
        /// no result, so showFKInfo reports failure until an FK reader has run. showFKInfo resets
        /// it to 10 after reporting.
        /// </summary>
        private static int i_mFK = 10;
        private static bool isPass = true;
        /// <summary>
        /// Rows loaded by isOnline, each holding a country, brand, platform and mode text. isOnline
        /// appends without clearing, so loading twice duplicates rows, but getIdentifyWay stops at
        /// the first match and so gives the same answer.
        /// </summary>
        static List<VehicleMatch> vehicleMatches = new List<VehicleMatch>();
        /// <summary>
        /// Language, country and brand name rows loaded by GetBrandInfo. They are also appended on
        /// each load, and getTranslation scans all of them.
        /// </summary>
        static List<languageTranslation> viList = new List<languageTranslation>();
        /// <summary>
        /// Read once when the class is first initialized. A language change made afterwards is not
        /// seen by getTranslation or by the server requests that pass this value.
        /// </summary>
        static string language = VDSCore.GetLanguage();
        /// <summary>
        /// Mode chosen by the latest fullAutoIdentify call. getVehicleInfo compares it with offine
        /// to decide whether the offline feature parser runs and whether a platform/model mismatch
        /// rejects the vehicle.
        /// </summary>
        public static string identifyWay = "";
        /// <summary>
        /// The mode name that selects local matching. String.Equals compares it case-sensitively,
        /// so the configured mode text must match this spelling exactly.
        /// </summary>
        private static string offine = "Offline";
        /// <summary>
        /// Platform name that is sent to the server and matched in getIdentifyWay. Its first value
        /// is read when the class initializes, and getTranslation refreshes it from
        /// HalfAutoIdentifyPage.ActualVehicle on each getIdentifyWay call.
        /// </summary>
        static string platform = HalfAutoIdentifyPage.ActualVehicle;
        /// <summary>
        /// Error code of the last online lookup. fullAutoIdentify copies it from getVehicleType's
        /// errorNumber, or sets it to 6 when no account credentials exist. getVehicleInfo acts on
        /// 1, 5, 6 and 7, and any other value, such as 0 or the default 20, ends in 4 when no model
        /// is found. Nothing clears it before a lookup, so an offline attempt sees the value the
        /// last online one left.
        /// </summary>
        private static int identifyNumber = 0;
        /// <summary>
        /// Translated country and brand names found by getTranslation. They start null and keep the
        /// last match when a later lookup matches nothing, so getIdentifyWay can compare names from
        /// an earlier vehicle.
        /// </summary>
        private static string country = null, brand = null;

        /// <summary>
        /// 根据vin第4、5位判断平台
        /// </summary>
        public static string JudgePlat(string VIN)
        {
            // The fourth and fifth characters, at indexes 3 and 4, pick the reader. For example, a
            // VIN with "W1" there goes to identifyBPVin. Unlike GetPlatFromVin there is no guard,
            // so a null VIN or one shorter than 5 characters throws here.
            string plat = VIN.Substring(3, 2).ToString();
            string vin = "";

            // Each reader's bool result is dropped, and the caller gets only the VIN the reader
            // left in its out parameter. That VIN can be non-empty even when the reader returned
            // false, for example after a platform mismatch or when parseVinForIden returned 2.
            switch (plat)
            {
                //BP平台
                case "W1":
                    identifyBPVin(out vin);
                    break;
                //IP平台
                case "W2":
                    identifyIPVin(out vin);
                    break;
                //AP平台
                case "A1":
                    identifyAPVin(out vin);
                    break;
                //ZP平台
                case "Z1":
                    identifyZPVin(out vin);
                    break;
                //IS平台
                case "W3":
                    identifyISVin(out vin);
                    break;
                //MG7平台
                case "A7":
                    identifyMG7Vin(out vin);
                    break;
                //MG3平台
                case "A3":
                    identifyMG3Vin(out vin);
                    break;
                //MGTF平台
                case "EF":
                    identifyMGTFVin(out vin);
                    break;
                //EV平台
                case "EP":
                    identifyEPVin(out vin);
                    break;
                //AS平台
                case "A2":
                case "AA":
                // Only this switch knows "AS". GetPlatFromVin maps "A2" and "AA" to AS but returns
                // "" for "AS".
                case "AS":
                    identifyASVin(out vin);
                    break;
                // "W7" and "FD" both use the ZS1 read, even though GetPlatFromVin names them ZS1
                // and ZS_EV.
                case "W7":
                case "FD":
                    identifyZS1Vin(out vin);
                    break;
                case "W5":
                    identifyIP3Vin(out vin);
                    break;
                //IS2平台
                case "W8":
                    identifyIS2Vin(out vin);
                    break;
                // Codes with no reader return the empty VIN without reading any module. This
                // includes "WB", which GetPlatFromVin names IM3.
                default:
                    break;
            }
            return vin;
        }
        /// <summary>
        /// 获取平台
        /// </summary>
        /// <param name="VIN"></param>
        /// <returns></returns>
        public static string GetPlatFromVin(string VIN)
        {
            // The length guard keeps Substring(3, 2) in range. In this file the result only labels
            // the read platform in mismatch messages, where the readers turn "" into "??".
            if (string.IsNullOrEmpty(VIN) || VIN.Length < 5)
                return "";
            string plat = VIN.Substring(3, 2).ToString();
            switch (plat)
            {
                //BP平台
                case "W1":
                    return "BP";
                //IP平台
                case "W2":
                    return "IP";
                //AP平台
                case "A1":
                    return "AP";
                //ZP平台
                case "Z1":
                    return "ZP";
                //IS平台
                case "W3":
                    return "IS";
                // W3 and W8 both give IS, matching identifyISVin, which accepts either code.
                case "W8":
                    return "IS";
                //MG7平台
                case "A7":
                    return "MG7";
                //MG3平台
                case "A3":
                    return "MG3";
                //MGTF平台
                case "EF":
                    return "MGTF";
                //EV平台
                case "EP":
                    return "EP";
                //AS平台
                case "A2":
                case "AA":
                    return "AS";
                case "W7":
                    return "ZS1";
                case "FD":
                    return "ZS_EV";
                case "W5":
                    return "IP3";
                //IM3平台
                case "WB":
                    return "IM3";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 判断平台
        /// </summary>
        public static bool identifyBPVin(out string vin)
        {

            // Clearing empties whatever dictionaries vinList and fkList currently point to. After
            // an earlier read those are the HexPlatInfo dictionaries themselves, because the
            // assignments below copy references, not contents.
            vinList.Clear();
            fkList.Clear();
            // 10 marks that no FK result exists yet, so a showFKInfo call made before an FK reader
            // reports failure instead of an earlier success.
            i_mFK = 10;

            bool identified = false;
            vin = "";

            // The Hex… call reads from the modules and fills HexPlatInfo.VinList. parseVinForIden
            // then looks in that list for the module keys EMS, SDM, VCU, BCM, GIM, IPK and GW.
            HexPlatInfo.HexBPVin();
            vinList = HexPlatInfo.VinList;
            // 0 means one VIN was settled. A non-zero code is a failed or disagreeing read that
            // showVinInfo turns into a message.
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                // This overload only shows a message. It offers no box for typing a VIN, unlike
                // the one used by the AS, common and ZS1-style readers, so this reader simply
                // fails.
                showVinInfo(iRet, vinList, fkList);
                return false;
            }
            else
            {
                // A resolved VIN shorter than 5 characters returns false here without any message.
                if (vin.Length >= 5)
                {
                    // Only "W1" passes. Any other code means the VIN belongs to another platform;
                    // for example, "W2" at indexes 3 and 4 is labelled IP in the message, next to
                    // the platform VDSCenter.Vehicle expects.
                    if (vin.Substring(3, 2).ToString() != "W1")
                    {
                        hideForm();
                        string vinPlatform = GetPlatFromVin(vin);
                        vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                        // The two branches differ only in the brackets around the platform names:
                        // ASCII parentheses for other languages, full-width ones for ZH. Strings
                        // 931 to 934 supply the title and the text around the names. The final 2
                        // is the same message mode that showVinInfo uses for failed reads.
                        if (!VDSCore.GetLanguage().Equals("ZH"))
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931), VdsString.GetVdsString(932) + "(" + vinPlatform + ")" + VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")" + VdsString.GetVdsString(934), vinList, fkList, 2);
                        else
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931), VdsString.GetVdsString(932) + "（" + vinPlatform + "）" + VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）" + VdsString.GetVdsString(934), vinList, fkList, 2);
                        // A mismatch switches to half-automatic identification and the reader
                        // returns false, while the mismatching VIN stays in the out parameter.
                        VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                        identified = false;
                    }
                    else
                        identified = true;
                }
            }
            return identified;
        }
        /// <summary>
        /// BP平台FK
        /// </summary>
        public static bool identifyBPFK(string vin)
        {
            //BP平台
            HexPlatInfo.HexBPFK();
            // fkList now refers to HexPlatInfo.FKList. That is the same dictionary showFKInfo
            // later passes to its result and failure dialogs.
            fkList = HexPlatInfo.FKList;
            // The VIN is not checked against the FK. parseFKForIden only forwards it to the model
            // lookup, and its result code is kept in i_mFK for showFKInfo.
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                // On failure only IdentifyType changes. The rest of VDSCenter.Vehicle keeps its
                // earlier data, because getVehicleInfo replaces the vehicle only on success.
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }

            // On success, VDSCenter.Vehicle already holds the new vehicle that getVehicleInfo
            // installed.
            return true;
        }
        /// <summary>
        /// EV平台vin
        /// </summary>
        public static bool identifyEPVin(out string vin)
        {
            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;

            bool identified = false;
            vin = "";
            //EV平台
            HexPlatInfo.HexEPVin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                showVinInfo(iRet, vinList, fkList);
                return false;
            }
            else
            {
                if (vin.Length >= 5)
                {
                    // EP accepts both "E1" and "EP". GetPlatFromVin has no entry for "E1", so such
                    // a VIN shows as "??" in another reader's mismatch message.
                    if (vin.Substring(3, 2).ToString() != "E1" && vin.Substring(3, 2).ToString() != "EP")
                    {
                        hideForm();
                        string vinPlatform = GetPlatFromVin(vin);
                        vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                        if (!VDSCore.GetLanguage().Equals("ZH"))
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                                VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")" +
                                VdsString.GetVdsString(934), vinList, fkList, 2);
                        else
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "（" + vinPlatform + "）" +
                                VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）" +
                                VdsString.GetVdsString(934), vinList, fkList, 2);
                        VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                        identified = false;
                    }
                    else
                        identified = true;
                }
            }
            return identified;
        }
        /// <summary>
        /// EV平台FK
        /// </summary>
        public static bool identifyEPFK(string vin)
        {
            //EV平台
            HexPlatInfo.HexEPFK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }
            return true;
        }
        /// <summary>
        /// AS平台vin
        /// </summary>
        public static bool identifyASVin(out string vin)
        {
            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;

            bool identified = false;
            vin = "";
            //AS平台
            HexPlatInfo.HexASVin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                // On a failed read, AS switches to half-automatic before asking. A VIN the
                // technician types is returned as success without the platform check below.
                showVinInfo(iRet, vinList, out vin, out identified);
                return identified;
            }
            else
            {
                // Codes are checked only when the parsed VIN has at least 5 characters. A shorter
                // one leaves identified false, so the reader returns false with no message.
                if (vin.Length >= 5)
                {
                    // "A2", "12" and "AA" are all accepted as AS.
                    if (vin.Substring(3, 2).ToString() != "A2" && vin.Substring(3, 2).ToString() != "12" && vin.Substring(3, 2).ToString() != "AA")
                    {
                        hideForm();
                        string vinPlatform = GetPlatFromVin(vin);
                        vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                        if (!VDSCore.GetLanguage().Equals("ZH"))
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                                VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")" +
                                VdsString.GetVdsString(934), vinList, fkList, 2);
                        else
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "（" + vinPlatform + "）" +
                                VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）" +
                                VdsString.GetVdsString(934), vinList, fkList, 2);
                        VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                        identified = false;
                    }
                    else
                        identified = true;
                }
            }
            return identified;
        }
        /// <summary>
        /// 通用平台vin
        /// </summary>
        public static bool identifyCommonVin(out string vin)
        {
            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;

            bool identified = false;
            vin = "";

            // HexCommomVin is the generic module read. Its result goes through the same
            // parseVinForIden rules as the platform-specific readers.
            HexPlatInfo.HexCommomVin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                // Accepts any VIN of at least 5 characters and has no platform check, so any
                // platform passes.
                showVinInfo(iRet, vinList, out vin, out identified);
                // identified is true only when the technician typed non-empty text into the VIN
                // box. On cancel, an empty VIN and false come back.
                return identified;
            }
            else
            {
                if (vin.Length >= 5)
                {
                    identified = true;
                }
            }
            return identified;
        }

        /// <summary>
        /// ZS1平台vin
        /// </summary>
        public static bool identifyZS1Vin(out string vin)
        {
            // The dialog instance is created but not used here. The VIN prompt comes from
            // showVinInfo.
            var MyMessageBox7_VinInput = new MyMessageBox7_VinInput();
            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;

            bool identified = false;
            vin = "";

            HexPlatInfo.HexZS1Vin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                // ZS1, ZS1E, IP3, AP3, EP2, EP2H, EX2 and IM3 use this overload, like AS and the
                // common reader. A failed read therefore still lets the technician type a VIN, and
                // it is returned as success without a platform check.
                showVinInfo(iRet, vinList, out vin, out identified);
                return identified;
            }
            else
            {
                // With no platform check, any parsed VIN of at least 5 characters counts, even one
                // whose code is neither W7 nor FD.
                if (vin.Length >= 5)
                {
                    identified = true;
                }
            }
            return identified;
        }

        /// <summary>
        /// ZS1E平台vin
        /// </summary>
        public static bool identifyZS1EVin(out string vin)
        {
            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;

            bool identified = false;
            vin = "";

            // Read through HexZS1EVin. No case in JudgePlat calls this reader.
            HexPlatInfo.HexZS1EVin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                showVinInfo(iRet, vinList, out vin, out identified);
                return identified;
            }
            else
            {
                if (vin.Length >= 5)
                {
                    identified = true;
                }
            }
            return identified;
        }

        /// <summary>
        /// IP3平台vin
        /// </summary>
        public static bool identifyIP3Vin(out string vin)
        {
            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;

            bool identified = false;
            vin = "";

            HexPlatInfo.HexIP3Vin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                showVinInfo(iRet, vinList, out vin, out identified);
                return identified;
            }
            else
            {
                if (vin.Length >= 5)
                {
                    // Only "W5" passes, which is the code JudgePlat routes to this reader.
                    if (vin.Substring(3, 2).ToString() != "W5")
                    {
                        hideForm();
                        string vinPlatform = GetPlatFromVin(vin);
                        vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                        if (!VDSCore.GetLanguage().Equals("ZH"))
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                                VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")" +
                                VdsString.GetVdsString(934), vinList, fkList, 2);
                        else
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "（" + vinPlatform + "）" +
                                VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）" +
                                VdsString.GetVdsString(934), vinList, fkList, 2);
                        VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                        identified = false;
                    }
                    else
                        identified = true;
                }
            }
            return identified;
        }

        /// <summary>
        /// IS2平台vin
        /// </summary>
        public static bool identifyIS2Vin(out string vin)
        {
            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;

            vin = "";
            // Reads through HexIS2Vin, and JudgePlat routes "W8" here. A non-zero parse result is
            // reported by the message-only overload, so there is no manual entry.
            HexPlatInfo.HexIS2Vin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                // IS2 accepts the resolved VIN without checking its length or platform code.
                showVinInfo(iRet, vinList, fkList);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// AP3平台vin
        /// </summary>
        public static bool identifyAP3Vin(out string vin)
        {
            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;

            bool identified = false;
            vin = "";

            HexPlatInfo.HexAP3Vin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                showVinInfo(iRet, vinList, out vin, out identified);
                return identified;
            }
            // AP3 accepts the resolved VIN without checking its length or platform code.
            identified = true;
            return identified;
        }
        /// <summary>
        /// EP2平台vin
        /// </summary>
        public static bool identifyEP2Vin(out string vin)
        {
            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;

            bool identified = false;
            vin = "";

            HexPlatInfo.HexEP2Vin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                showVinInfo(iRet, vinList, out vin, out identified);
                return identified;
            }
            else
            {
                if (vin.Length >= 5)
                {
                    // Only "E2" passes. identifyEP2HVin checks the same code, so the two readers
                    // differ only in the Hex… read they start with.
                    if (vin.Substring(3, 2).ToString() != "E2")
                    {
                        hideForm();
                        string vinPlatform = GetPlatFromVin(vin);
                        vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                        if (!VDSCore.GetLanguage().Equals("ZH"))
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                                VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")" +
                                VdsString.GetVdsString(934), vinList, fkList, 2);
                        else
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "（" + vinPlatform + "）" +
                                VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）" +
                                VdsString.GetVdsString(934), vinList, fkList, 2);
                        VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                        identified = false;
                    }
                    else
                        identified = true;
                }
            }
            return identified;
        }
        /// <summary>
        /// EP2H平台vin
        /// </summary>
        public static bool identifyEP2HVin(out string vin)
        {
            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;

            bool identified = false;
            vin = "";

            HexPlatInfo.HexEP2HVin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                showVinInfo(iRet, vinList, out vin, out identified);
                return identified;
            }
            else
            {
                if (vin.Length >= 5)
                {
                    if (vin.Substring(3, 2).ToString() != "E2")
                    {
                        hideForm();
                        string vinPlatform = GetPlatFromVin(vin);
                        vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                        if (!VDSCore.GetLanguage().Equals("ZH"))
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                                VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")" +
                                VdsString.GetVdsString(934), vinList, fkList, 2);
                        else
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "（" + vinPlatform + "）" +
                                VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）" +
                                VdsString.GetVdsString(934), vinList, fkList, 2);
                        VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                        identified = false;
                    }
                    else
                        identified = true;
                }
            }
            return identified;
        }

        /// <summary>
        /// BP3平台vin
        /// </summary>
        public static bool identifyBP3Vin(out string vin)
        {
            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;

            bool identified = false;
            vin = "";

            HexPlatInfo.HexBP3Vin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                // BP, EP, IS2, IP, AP, ZP, MG7 and MGTF also use this message-only overload, so a
                // failed read ends with false and no way to type a VIN.
                showVinInfo(iRet, vinList, fkList);
                return false;
            }
            else
            {
                if (vin.Length >= 5)
                {
                    // Only "B3" passes. GetPlatFromVin has no entry for "B3", so a VIN from this
                    // platform shows as "??" in other readers' messages.
                    if (vin.Substring(3, 2).ToString() != "B3")
                    {
                        hideForm();
                        string vinPlatform = GetPlatFromVin(vin);
                        vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                        if (!VDSCore.GetLanguage().Equals("ZH"))
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                                VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")" +
                                VdsString.GetVdsString(934), vinList, fkList, 2);
                        else
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "（" + vinPlatform + "）" +
                                VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）" +
                                VdsString.GetVdsString(934), vinList, fkList, 2);
                        VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                        identified = false;
                    }
                    else
                        identified = true;
                }
            }
            return identified;
        }

        /// <summary>
        /// AS平台FK
        /// </summary>
        public static bool identifyASFK(string vin)
        {
            //AS平台
            HexPlatInfo.HexASFK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }

            return true;
        }

        ///<summary>
        /// 通用平台FK
        ///</summary>
        public static bool identifyCommonFK(string vin)
        {
            string fk = "";

            // An empty VIN skips the lookup and counts as a failure. The lookup runs with an empty
            // FK, so matching rests on the VIN alone.
            if (string.IsNullOrEmpty(vin))
                i_mFK = 10;
            else
                i_mFK = getVehicleInfo(vin, fk);

            // A VIN that finds no model leaves getVehicleInfo's code, such as 4, in i_mFK for
            // showFKInfo to report.
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }

            return true;
        }

        ///<summary>
        /// ZS1平台FK
        ///</summary>
        public static bool identifyZS1FK(string vin)
        {
            HexPlatInfo.HexZS1FK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }
            return true;
        }

        ///<summary>
        /// ZS1平台EVFK
        ///</summary>
        public static bool identifyZS1EFK(string vin)
        {
            HexPlatInfo.HexZS1EFK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }
            return true;
        }

        ///<summary>
        /// IP3平台FK
        ///</summary>
        public static bool identifyIP3FK(string vin)
        {
            HexPlatInfo.HexIP3FK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }
            return true;
        }
        /// <summary>
        /// IS2平台FK
        /// </summary>
        public static bool identifyIS2FK(string vin)
        {
            HexPlatInfo.HexIS2FK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }
            return true;
        }
        /// <summary>
        /// AP3平台FK
        /// </summary>
        public static bool identifyAP3FK(string vin)
        {
            HexPlatInfo.HexAP3FK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }
            return true;
        }
        /// <summary>
        /// EP2平台FK
        /// </summary>
        public static bool identifyEP2FK(string vin)
        {
            HexPlatInfo.HexEP2FK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }
            return true;
        }
        /// <summary>
        /// EP2H平台FK
        /// </summary>
        public static bool identifyEP2HFK(string vin)
        {
            HexPlatInfo.HexEP2HFK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }
            return true;
        }
        /// <summary>
        /// BP3平台FK
        /// </summary>
        public static bool identifyBP3FK(string vin)
        {
            bool restoreReadFK = false;
            string newFK = "";
            HexPlatInfo.HexBP3FK();
            // fkList becomes HexPlatInfo.FKList itself, so the Clear and Add below change that
            // shared dictionary, not a copy.
            fkList = HexPlatInfo.FKList;
            // A GW FK that fails checkFK is set aside. A fixed placeholder FK then stands in, so
            // parsing can still find a model from the VIN. The real value is written back to
            // Vehicle.FK after a successful match.
            if (fkList == null)
                fkList = new Dictionary<string, string>();
            if (fkList.Count == 0)
            {
                // An empty read also sets restoreReadFK, so after a successful match Vehicle.FK becomes "".
                restoreReadFK = true;
            }
            else if (fkList.Count > 0)
            {
                if (fkList.ContainsKey("GW"))
                {
                    // checkFK decides whether the GW reading is usable. A failing value is kept in
                    // newFK before the dictionary is emptied.
                    if (!Vehicle.checkFK(fkList["GW"]))
                    {
                        restoreReadFK = true;
                        newFK = fkList["GW"];
                        // Clear removes every reading, not just GW. An EMS or BCM FK read
                        // alongside a failing GW one is therefore dropped, and only the
                        // placeholder is parsed.
                        fkList.Clear();
                    }
                }
            }
            if (fkList.Count == 0)
            {
                // With a single entry, parseFKForIden forwards this value to getVehicleInfo
                // unchecked. Both the model lookup and, offline, the FeatureKeyParser therefore
                // see the placeholder instead of a real reading.
                fkList.Add("GW", "0FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF");
            }

            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }

            if (restoreReadFK)
            {
                // VDSCenter.Vehicle is the vehicle getVehicleInfo just installed, whose FK field
                // holds the placeholder. This overwrites it with the GW reading, or with "" when
                // nothing was read. A GW FK that passed checkFK leaves restoreReadFK false, so its
                // value stays as stored.
                VDSCenter.Vehicle.FK = newFK;
            }
            return true;
        }

        /// <summary>
        /// IP平台vin
        /// </summary>
        public static bool identifyIPVin(out string vin)
        {
            vin = "";

            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;
            //IP平台
            HexPlatInfo.HexIPVin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                showVinInfo(iRet, vinList, fkList);
                return false;
            }
            else
            {
                // IP returns false for a parsed VIN shorter than 5 characters, with no message.
                // AP, ZP, EX2 and IM3 return true in the same case.
                if (vin.Length >= 5)
                {
                    // Only "W2" passes, which is the code JudgePlat routes to this reader.
                    if (vin.Substring(3, 2).ToString() != "W2")
                    {
                        hideForm();
                        string vinPlatform = GetPlatFromVin(vin);
                        vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                        if (!VDSCore.GetLanguage().Equals("ZH"))
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                                VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")"
                                + VdsString.GetVdsString(934), vinList, fkList, 2);
                        else
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "（" + vinPlatform + "）" +
                                VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）"
                                + VdsString.GetVdsString(934), vinList, fkList, 2);
                        VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                        return false;
                    }
                    else
                        return true;
                }
                else
                {
                    return false;
                }
            }

        }
        /// <summary>
        /// IP平台FK
        /// </summary>
        public static bool identifyIPFK(string vin)
        {
            //IP平台
            HexPlatInfo.HexIPFK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }

            return true;
        }

        /// <summary>
        /// AP平台vin
        /// </summary>
        public static bool identifyAPVin(out string vin)
        {
            vin = "";

            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;
            //AP平台
            HexPlatInfo.HexAPVin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                showVinInfo(iRet, vinList, fkList);
                return false;
            }
            // AP accepts "A1" or "11". A VIN shorter than 5 characters still returns true here.
            if (vin.Length >= 5)
            {
                if (vin.Substring(3, 2).ToString() != "A1" && vin.Substring(3, 2).ToString() != "11")
                {
                    hideForm();
                    string vinPlatform = GetPlatFromVin(vin);
                    vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                    if (!VDSCore.GetLanguage().Equals("ZH"))
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                            VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                            VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")"
                            + VdsString.GetVdsString(934), vinList, fkList, 2);
                    else
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                            VdsString.GetVdsString(932) + "（" + vinPlatform + "）" +
                            VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）"
                            + VdsString.GetVdsString(934), vinList, fkList, 2);
                    VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// AP平台FK
        /// </summary>
        public static bool identifyAPFK(string vin)
        {
            //AP平台
            HexPlatInfo.HexAPFK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }

            return true;
        }

        /// <summary>
        /// ZP平台vin
        /// </summary>
        public static bool identifyZPVin(out string vin)
        {
            vin = "";

            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;
            //ZP平台
            HexPlatInfo.HexZPVin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                showVinInfo(iRet, vinList, fkList);
                return false;
            }
            // A VIN shorter than 5 characters returns true for ZP.
            if (vin.Length >= 5)
            {
                if (vin.Substring(3, 2).ToString() != "Z1")
                {
                    hideForm();
                    string vinPlatform = GetPlatFromVin(vin);
                    vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                    if (!VDSCore.GetLanguage().Equals("ZH"))
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                            VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                            VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")"
                            + VdsString.GetVdsString(934), vinList, fkList, 2);
                    else
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                            VdsString.GetVdsString(932) + "（" + vinPlatform + "）" +
                            VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）"
                            + VdsString.GetVdsString(934), vinList, fkList, 2);
                    VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// ZP平台FK
        /// </summary>
        public static bool identifyZPFK(string vin)
        {
            //ZP平台
            HexPlatInfo.HexZPFK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }

            return true;
        }
        /// <summary>
        /// IS平台FK
        /// </summary>
        public static bool identifyISFK(string vin)
        {
            //IS平台
            HexPlatInfo.HexISFK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }

            return true;
        }
        /// <summary>
        /// IS平台vin
        /// </summary>
        public static bool identifyISVin(out string vin)
        {
            vin = "";

            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;
            //IS平台
            if (HexPlatInfo.getVin("EMS_K7_13", "EMS_13_K7", "2190") || HexPlatInfo.getVin("EMS_CAN614_7E0", "EMS_7E0_CAN614", "22F190"))
            {
                // Reached when either getVin call succeeded. The second request pair is tried only
                // when the first returns false, because || short-circuits. vinList then points at
                // HexPlatInfo.VinList.
                vinList = HexPlatInfo.VinList;
                // A successful read without an EMS entry returns false and shows no message.
                if (vinList.Keys.Contains("EMS"))
                {
                    var resVin = vinList["EMS"].ToString();
                    vin = resVin;
                    // Only the EMS entry is used and parseVinForIden is skipped. Other modules'
                    // readings therefore take no part, and no TipInfo1 validity check runs.
                    if ((resVin.Length >= 5 && resVin.Substring(3, 2).ToString() == "W3") || (resVin.Length >= 5 && resVin.Substring(3, 2).ToString() == "W8"))
                    {
                        // IS sets Auto here and, unlike the other readers, reports a mismatch as
                        // None with message mode 3.
                        VDSCenter.Vehicle.IdentifyType = IdentifyType.Auto;
                        return true;
                    }
                    else
                    {
                        hideForm();
                        string vinPlatform = GetPlatFromVin(vin);
                        vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                        VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                        if (!VDSCore.GetLanguage().Equals("ZH"))
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                                VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")"
                                + VdsString.GetVdsString(934), vinList, fkList, 3);
                        else
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                                VdsString.GetVdsString(932) + "（" + vinPlatform + "）" +
                                VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）"
                                + VdsString.GetVdsString(934), vinList, fkList, 3);
                        return false;
                    }
                }
            }
            else
            {
                if (!VDSCore.GetLanguage().Equals("ZH"))
                {
                    // When both reads fail, the message uses text 943, the same no-VIN text
                    // showVinInfo uses for code 1. vin stays empty.
                    VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931), VdsString.GetVdsString(943), vinList, fkList, 3);
                }
                else
                {
                    VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931), VdsString.GetVdsString(943), vinList, fkList, 3);
                }
            }
            return false;
        }
        /// <summary>
        /// MG7平台vin
        /// </summary>
        public static bool identifyMG7Vin(out string vin)
        {
            vin = "";

            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;

            //MG7平台
            HexPlatInfo.HexMG7Vin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                showVinInfo(iRet, vinList, fkList);
                return false;
            }
            if (vin.Length >= 5)
            {
                if (vin.Substring(3, 2).ToString() != "A7")
                {
                    hideForm();
                    string vinPlatform = GetPlatFromVin(vin);
                    vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                    if (!VDSCore.GetLanguage().Equals("ZH"))
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                            VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                            VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")"
                            + VdsString.GetVdsString(934), vinList, fkList, 2);
                    else
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                            VdsString.GetVdsString(932) + "（" + vinPlatform + "）" +
                            VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）"
                            + VdsString.GetVdsString(934), vinList, fkList, 2);
                    VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                    return false;
                }
                return true;
            }
            // A parsed VIN shorter than 5 characters fails here without any message. MGTF behaves
            // the same way.
            return false;
        }
        /// <summary>
        /// MG7平台FK
        /// </summary>
        public static bool identifyMG7FK(string vin)
        {
            //MG7平台
            HexPlatInfo.HexMG7FK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }
            return true;
        }
        /// <summary>
        /// MG3平台vin
        /// </summary>
        public static bool identifyMG3Vin(out string vin)
        {
            vin = "";

            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;

            //MG3平台
            HexPlatInfo.HexMG3Vin();
            vinList = HexPlatInfo.VinList;
            // MG3 uses only the EMS VIN and skips parseVinForIden, so disagreeing modules are
            // never compared.
            if (vinList.Keys.Contains("EMS"))
                vin = vinList["EMS"].ToString();
            string vinPlatform = "??";
            if (vin.Length >= 5)
            {
                // MG3 reports a mismatch with message mode 3, like IS, while most other mismatch
                // messages in this class use mode 2.
                if (vin.Substring(3, 2).ToString() != "A3")
                {
                    hideForm();
                    vinPlatform = GetPlatFromVin(vin);
                    vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                    if (!VDSCore.GetLanguage().Equals("ZH"))
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                            VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                            VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")"
                            + VdsString.GetVdsString(934), vinList, fkList, 3);
                    else
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                            VdsString.GetVdsString(932) + "（" + vinPlatform + "）" +
                            VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）"
                            + VdsString.GetVdsString(934), vinList, fkList, 3);
                    VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                    return false;
                }
                return true;
            }
            // Reached when no VIN of at least 5 characters was read. The message shows "??" for
            // the read platform.
            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931), VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                            VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")" + VdsString.GetVdsString(934), vinList, fkList, 3);
            return false;
        }
        /// <summary>
        /// MG3平台FK
        /// </summary>
        public static bool identifyMG3FK(string vin)
        {
            //MG3平台
            HexPlatInfo.HexMG3FK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }

            return true;
        }
        /// <summary>
        /// MGTF平台vin
        /// </summary>
        public static bool identifyMGTFVin(out string vin)
        {
            vin = "";

            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;
            //MGTF平台
            HexPlatInfo.HexMGTFVin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                showVinInfo(iRet, vinList, fkList);
                return false;
            }
            if (vin.Length >= 5)
            {
                if (vin.Substring(3, 2).ToString() != "EF")
                {
                    hideForm();
                    string vinPlatform = GetPlatFromVin(vin);
                    vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                    if (!VDSCore.GetLanguage().Equals("ZH"))
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                            VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                            VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")"
                            + VdsString.GetVdsString(934), vinList, fkList, 2);
                    else
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                            VdsString.GetVdsString(932) + "（" + vinPlatform + "）" +
                            VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）"
                            + VdsString.GetVdsString(934), vinList, fkList, 2);
                    VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// MGTF平台FK
        /// </summary>
        public static bool identifyMGTFFK(string vin)
        {
            //MGTF平台
            HexPlatInfo.HexMGTFFK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }
            return true;
        }
        /// <summary>
        /// EX2平台vin
        /// </summary>
        public static bool identifyEX2Vin(out string vin)
        {
            bool identified = false;
            vin = "";
            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;
            //EX2平台
            HexPlatInfo.HexEX2Vin();
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                showVinInfo(iRet, vinList, out vin, out identified);
                return identified;
            }
            // A VIN shorter than 5 characters returns true for EX2.
            if (vin.Length >= 5)
            {
                // Only "WE" passes. GetPlatFromVin has no entry for it, so EX2 VINs show as "??"
                // in other readers' messages.
                if (vin.Substring(3, 2).ToString() != "WE")
                {
                    hideForm();
                    string vinPlatform = GetPlatFromVin(vin);
                    vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                    if (!VDSCore.GetLanguage().Equals("ZH"))
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                            VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                            VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")"
                            + VdsString.GetVdsString(934), vinList, fkList, 2);
                    else
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                            VdsString.GetVdsString(932) + "（" + vinPlatform + "）" +
                            VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）"
                            + VdsString.GetVdsString(934), vinList, fkList, 2);
                    VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// EX2平台FK
        /// </summary>
        public static bool identifyEX2FK(string vin)
        {
            //EX2平台
            HexPlatInfo.HexEX2FK();
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }
            return true;
        }
        /// <summary>
        /// IM3平台vin
        /// </summary>
        public static bool identifyIM3Vin(out string vin)
        {
            bool identified = false;
            vin = "";
            vinList.Clear();
            fkList.Clear();
            i_mFK = 10;
            //IM3平台
            HexPlatInfo.HexCommonGetVin();
            // The list here comes from HexCommonGetVin, which is a different call from the
            // HexCommomVin read used by identifyCommonVin.
            vinList = HexPlatInfo.VinList;
            int iRet = parseVinForIden(vinList, out vin);
            if (iRet != 0)
            {
                showVinInfo(iRet, vinList, out vin, out identified);
                return identified;
            }
            if (vin.Length >= 5)
            {
                // Only "WB" passes, which is the code GetPlatFromVin names IM3.
                if (vin.Substring(3, 2).ToString() != "WB")
                {
                    hideForm();
                    string vinPlatform = GetPlatFromVin(vin);
                    vinPlatform = string.IsNullOrEmpty(vinPlatform) ? "??" : vinPlatform;
                    if (!VDSCore.GetLanguage().Equals("ZH"))
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                            VdsString.GetVdsString(932) + "(" + vinPlatform + ")" +
                            VdsString.GetVdsString(933) + "(" + VDSCenter.Vehicle.Platform + ")"
                            + VdsString.GetVdsString(934), vinList, fkList, 2);
                    else
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931),
                            VdsString.GetVdsString(932) + "（" + vinPlatform + "）" +
                            VdsString.GetVdsString(933) + "（" + VDSCenter.Vehicle.Platform + "）"
                            + VdsString.GetVdsString(934), vinList, fkList, 2);
                    VDSCenter.Vehicle.IdentifyType = IdentifyType.HalfAuto;
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// IM3平台FK
        /// </summary>
        public static bool identifyIM3FK(string vin)
        {
            //IM3平台
            HexPlatInfo.HexEX2FK();
            // The FK list comes from HexEX2FK, the same read identifyEX2FK uses, so IM3 and EX2
            // collect FKs the same way.
            fkList = HexPlatInfo.FKList;
            i_mFK = parseFKForIden(fkList, vin);
            if (i_mFK != 0)
            {
                VDSCenter.Vehicle.IdentifyType = IdentifyType.None;
                return false;
            }

            return true;
        }
        #region
        ///获取平台和车型信息的共用方法
        ///
        /// <summary>
        /// 解析vin
        /// 解析结果：0 代表解析vin成功
        /// 2 vin不一致
        /// 3 vin读取出来可能是0xff
        /// 5 vin为0
        /// 10解析失败
        /// </summary>
        private static int parseVinForIden(Dictionary<string, string> vinList, out string vin)
        {
            // Returns 0 with one VIN in vin, 1 when nothing was read, 2 for readings that
            // disagree, and 3, 5 or 10 from TipInfo1's checks. Other unresolved cases also give
            // 10. After a 2, vin still holds the last reading assigned below, which JudgePlat's
            // callers can receive.
            vin = "";
            // Only three slots are compared below. ems holds EMS, SDM, VCU (EP only) or GW,
            // whichever was read last. bcm holds BCM, or GIM when BCM is absent. ipk holds IPK.
            // The checks below branch on vinList.Count, which counts keys, not filled slots.
            string ems = null;
            string sdm = null;
            string ipk = null;
            string gwm = null;
            string bcm = null;
            //如果EMS有VIN
            if (vinList.Keys.Contains("EMS"))
            {
                // Each present key overwrites vin. Before any comparison, vin therefore holds the
                // reading of the last key present in this order: EMS, SDM, VCU, BCM or GIM, IPK,
                // GW. The single-reading case at the end relies on this.
                ems = vinList["EMS"].ToString();
                vin = ems;
            }
            //如果SRS模块存在VIN
            if (vinList.Keys.Contains("SDM"))
            {
                // SDM goes into the same slot as EMS, so with both present only the SDM reading is
                // compared.
                ems = vinList["SDM"].ToString();
                vin = ems;
            }
            // VCU is only considered when the current vehicle is already set to EP (the history
            // reads the VIN before it sets one). On other platforms a VCU entry still counts in
            // vinList.Count but fills no slot.
            if (VDSCenter.Vehicle?.Platform == "EP")
                if (vinList.Keys.Contains("VCU"))
                {
                    ems = vinList["VCU"].ToString();
                    vin = ems;
                }
            //如果BCM模块存在VIN
            if (vinList.Keys.Contains("BCM"))
            {
                bcm = vinList["BCM"].ToString();
                vin = bcm;
            }
            else
            {
                //如果GIM模块存在VIN
                if (vinList.Keys.Contains("GIM"))
                {
                    // GIM fills the BCM slot only when BCM itself is absent. A GIM reading
                    // alongside BCM is ignored, although it still counts in vinList.Count.
                    bcm = vinList["GIM"].ToString();
                    vin = bcm;
                }
            }
            //如果IPK模块存在VIN（IPK优先级：BCM> GW> IPK）
            if (vinList.Keys.Contains("IPK"))
            {
                ipk = vinList["IPK"].ToString();
                vin = ipk;
            }
            //如果GW模块存在VIN 
            if (vinList.Keys.Contains("GW"))
            {
                // GW also lands in the ems slot and replaces any EMS, SDM or VCU value already
                // there.
                ems = vinList["GW"].ToString();
                vin = ems;
            }
            //BCM、GW、IPK三个都是0xff或0
            if (vinList.Count == 0)
            {
                // 1 comes back only for an empty dictionary. Entries that are present but blank
                // still count, and TipInfo1 rejects them later.
                return 1;
            }
            //不止一种模块读取出VIN
            if (vinList.Count > 1)
            {
                //无论是否一致，首先选取优先级高的ECU读取的VIN。 
                //BCM、GW、IPK三个模块两个模块VIN一致情况
                bool isOK = false;
                //原来车型车架识别只有部分车型有IPK模块，换平台（JIRA-LB-1489）MG7、MG3、MGTF都是IPK模块
                if (vinList.Count == 2)
                {
                    //IPK和GW两个模块
                    if (ems == null)
                    {

                        // An 8-character IPK reading counts as agreeing when it matches the tail
                        // of the full VIN. Example: "12345678" agrees with a 17-character VIN
                        // ending in "12345678". When they agree, the BCM value is kept because it
                        // is the full-length one.
                        if (bcm == ipk || (ipk.Length == 8 && bcm.EndsWith(ipk)))
                        {
                            isOK = true;
                            // Agreeing readings still go through TipInfo1. Two modules that agree
                            // on a value failing checkVINStrict therefore give 3, not 0.
                            int iRet = TipInfo1(out vin, bcm);
                            if (iRet != 0)
                            {
                                return iRet;
                            }
                            else
                                return 0;
                        }

                    }
                    else if (bcm == null)//IPK和GW两个模块
                    {
                        // The same tail rule applies to the ems slot and IPK. An 8-character IPK
                        // that ends the ems-slot VIN agrees with it, and the full ems value is
                        // kept.
                        if (ems == ipk || (ipk.Length == 8 && ems.EndsWith(ipk)))
                        {
                            isOK = true;
                            int iRet = TipInfo1(out vin, ems);
                            if (iRet != 0)
                            {
                                return iRet;
                            }
                            else
                                return 0;
                        }
                    }
                    else if (ipk == null)//EMS和GW两个模块
                    {
                        // No 8-character tail rule is applied for this pair; the two values must
                        // match exactly.
                        if (ems == bcm)
                        {
                            isOK = true;
                            int iRet = TipInfo1(out vin, bcm);
                            if (iRet != 0)
                            {
                                return iRet;
                            }
                            else
                                return 0;
                        }
                    }
                }

                //BCM、GW、IPK三个模块
                if (vinList.Count == 3)
                {
                    // With three keys, the middle entry is taken by enumeration position. First
                    // and Last are compared to each other and then to that middle entry, so the
                    // outcome depends on the dictionary's insertion order, not on module names.
                    string vinTemp = string.Empty;
                    int i = 1;
                    foreach (var item in vinList)
                    {
                        if (i == 2)
                        {
                            vinTemp = item.Value;
                        }
                        i++;
                    }
                    // Example: readings X, Y, X in enumeration order agree at the ends, but they
                    // pass only if the middle Y equals X or the IPK/BCM tail rule holds. The
                    // middle value, vinTemp, is what TipInfo1 then checks and returns.
                    if (vinList.First().Value == vinList.Last().Value)
                    {
                        // The tail-match alternative reads ipk and bcm directly. It applies only
                        // when both the IPK and a BCM/GIM key are among the three.
                        if (vinList.First().Value == vinTemp || (ipk != null && bcm != null && ipk.Length == 8 && bcm.EndsWith(ipk)))
                        {
                            isOK = true;
                            int iRet = TipInfo1(out vin, vinTemp);
                            if (iRet != 0)
                            {
                                return iRet;
                            }
                            else
                                return 0;
                        }
                    }
                }
                //不一致情况
                if (!isOK)
                {
                    //BCM、GW、IPK三个模块两个模块VIN不一致情况
                    if (vinList.Count == 2)
                    {
                        //IPK和GW两个模块
                        if (ems == null)
                        {
                            // One valid and one invalid reading resolves to the valid one and
                            // returns 0 without going through TipInfo1.
                            if (!Vehicle.checkVINStrict(bcm) && (Vehicle.checkVINStrict(ipk)))
                            {
                                vin = ipk;
                                return 0;
                            }
                            else if (Vehicle.checkVINStrict(bcm) && (!Vehicle.checkVINStrict(ipk)))
                            {
                                vin = bcm;
                                return 0;
                            }
                            // Reached when both readings pass checkVINStrict but differ, or both
                            // fail it. Either way, the technician sees the disagreement message
                            // for code 2.
                            return 2;// 弹出vin不一致提示 ： 根据{IPK=“0xFF”，GW=“0xFFF”}识别出该车型的VIN码为{0xffffffffff}
                        }
                        //BCM和GW两个模块
                        if (bcm == null)
                        {
                            // Here an 8-character IPK whose value ends the ems-slot VIN also
                            // selects the IPK reading, even though that short value is what vin
                            // returns.
                            if (!Vehicle.checkVINStrict(ems) && (Vehicle.checkVINStrict(ipk) || (ipk.Length == 8 && ems.EndsWith(ipk))))
                            {
                                vin = ipk;
                                return 0;
                            }
                            else if (Vehicle.checkVINStrict(ems) && (!Vehicle.checkVINStrict(ipk)))
                            {
                                vin = ems;
                                return 0;
                            }
                            return 2;// 弹出vin不一致提示 ： 根据{IPK=“0xFF”，GW=“0xFFF”}识别出该车型的VIN码为{0xffffffffff}
                        }
                        //BCM和IPK两个模块
                        if (ipk == null)
                        {
                            // For the ems-slot and BCM pair, only the one-valid-one-invalid case
                            // resolves. No tail rule applies because neither value comes from IPK.
                            if (!Vehicle.checkVINStrict(ems) && (Vehicle.checkVINStrict(bcm)))
                            {
                                vin = bcm;
                                return 0;
                            }
                            else if (Vehicle.checkVINStrict(ems) && (!Vehicle.checkVINStrict(bcm)))
                            {
                                vin = ems;
                                return 0;
                            }
                            return 2;// 弹出vin不一致提示 ： 根据{IPK=“0xFF”，GW=“0xFFF”}识别出该车型的VIN码为{0xffffffffff}
                        }
                    }
                    //BCM、GW、IPK三个模块
                    if (vinList.Count == 3)
                    {
                        // Exactly one valid reading among three is preferred first. After that
                        // come pairs where two valid readings agree and the third is invalid.
                        bool emsT = Vehicle.checkVINStrict(ems) && !Vehicle.checkVINStrict(bcm) && !Vehicle.checkVINStrict(ipk);
                        bool bcmT = !Vehicle.checkVINStrict(ems) && Vehicle.checkVINStrict(bcm) && !Vehicle.checkVINStrict(ipk);
                        bool ipkT = !Vehicle.checkVINStrict(ems) && !Vehicle.checkVINStrict(bcm) && Vehicle.checkVINStrict(ipk);
                        //IPK和BCM两个模块一致
                        bool bcmipkT = !Vehicle.checkVINStrict(ems) && Vehicle.checkVINStrict(bcm) && Vehicle.checkVINStrict(ipk) &&
                                    (bcm == ipk || (ipk.Length == 8 && bcm.EndsWith(ipk)));
                        //GW和BCM两个模块一致
                        bool emsbcmT = Vehicle.checkVINStrict(ems) && !Vehicle.checkVINStrict(bcm) && Vehicle.checkVINStrict(ipk) &&
                                    (ems == ipk);
                        //GW和IPK两个模块一致
                        bool emsipkT = Vehicle.checkVINStrict(ems) && Vehicle.checkVINStrict(bcm) && !Vehicle.checkVINStrict(ipk) &&
                                    (ems == bcm);
                        // bcmipkT alone allows the 8-character IPK tail match, while the two pairs
                        // involving the ems slot need exact equality. Example: ems invalid, BCM
                        // valid and IPK invalid makes bcmT true and returns BCM. If IPK were valid
                        // and equal to BCM instead, the single-valid tests all fail and bcmipkT
                        // returns the BCM value.
                        if (emsT || bcmT || ipkT)
                        {
                            if (emsT)
                            {
                                vin = ems;
                            }
                            else if (bcmT)
                            {
                                vin = bcm;
                            }
                            else if (ipkT)
                            {
                                vin = ipk;
                            }
                            return 0;
                        }
                        else if (bcmipkT || emsbcmT || emsipkT)
                        {
                            if (bcmipkT)
                            {
                                vin = bcm;
                            }
                            else if (emsbcmT)
                            {
                                vin = ems;
                            }
                            else if (emsipkT)
                            {
                                vin = ems;
                            }
                            return 0;
                        }
                        // Reached when no single valid reading or agreeing valid pair exists,
                        // including when all three are valid but differ.
                        return 2;// 弹出vin不一致提示 ： 根据{IPK=“0xFF”，GW=“0xFFF”,BCM="0xffff"}识别出该车型的VIN码为{0xffffffffff}
                    }
                }
            }
            //三个模块只有一个模块读取出VIN
            else
            {
                // Single reading: vin already holds it from the assignments above, and TipInfo1
                // validates it. A lone VCU reading off EP, or a lone key that fills no slot, falls
                // through to 10.
                if (ems != null || bcm != null || ipk != null)
                {
                    // vin is passed both as the input and as the out target. TipInfo1 clears its
                    // out parameter before reading vin1, which works because vin1 received a copy
                    // of the string reference at the call.
                    int iRet = TipInfo1(out vin, vin);//TipInfo为解析vin的函数
                    if (iRet != 0)
                    {
                        return iRet;
                    }
                    else
                        return 0;
                }
            }
            // Reached for four or more keys, and for a single key that filled no slot. The reader
            // then treats 10 as a failed read.
            return 10;
        }

        /// <summary>
        ///平台识别和车型识别步骤三：解析fk，最终得到车型
        /// 解析结果：0 代表解析FK成功
        /// 1 没有读取到fk
        /// 2匹配车型失败
        /// 4 开启在线识别
        /// 3fk不一致
        /// </summary>
        private static int parseFKForIden(Dictionary<string, string> fkList, string vin)
        {
            // Returns 1 when no FK was read. Every other path ends in getVehicleInfo and returns
            // its code, so the fk chosen here is what the model lookup and offline parser see.
            bool isOK = false;
            string fk = "";
            string ems = null;
            string sdm = null;
            string ipk = null;
            string gwm = null;
            string bcm = null;

            // The slots work as in parseVinForIden, but GW goes into the ipk slot and there is no
            // SDM. fk ends up holding the last present key in the order EMS, VCU, BCM or GIM, IPK,
            // GW.
            if (fkList.Keys.Contains("EMS"))
            {
                ems = fkList["EMS"].ToString();
                fk = ems;
            }
            // VCU counts only when VDSCenter.Vehicle.Platform is EP. On other platforms a VCU
            // entry still counts in fkList.Count but fills no slot.
            if (VDSCenter.Vehicle.Platform == "EP")
                if (fkList.Keys.Contains("VCU"))
                {
                    ems = fkList["VCU"].ToString();
                    fk = ems;
                }

            if (fkList.Keys.Contains("BCM"))
            {
                bcm = fkList["BCM"].ToString();
                fk = bcm;
            }
            else if (fkList.Keys.Contains("GIM"))
            {
                bcm = fkList["GIM"].ToString();
                fk = bcm;
            }

            if (fkList.Keys.Contains("IPK"))
            {
                ipk = fkList["IPK"].ToString();
                fk = ipk;
            }
            if (fkList.Keys.Contains("GW"))
            {
                // GW replaces any IPK value, so with both present IPK is never compared.
                ipk = fkList["GW"].ToString();
                fk = ipk;
            }
            if (fkList.Count == 0)
            {
                return 1;//弹出没有读取到fk框
            }
            //总共读出两个fk
            else if (fkList.Count == 2)
            {
                //ecu1和ecu2一致
                if (ems == null && (bcm == ipk))//读出ECU1为BCM，ECU2为GW，以此类推
                {
                    // Two readings agree when the two filled slots hold equal strings. The slot
                    // left null shows which pair was read, and the agreed value becomes fk.
                    fk = bcm;
                    isOK = true;
                }
                else if (bcm == null && (ems == ipk))//读出ECU1为EMS，ECU2为GW，以此类推
                {
                    fk = ems;
                    isOK = true;
                }
                else if (ipk == null && (bcm == ems))//读出ECU1为EMS，ECU2为BCM，以此类推
                {
                    fk = ems;
                    isOK = true;
                }
            }
            //总共读出三个fk
            if (fkList.Count == 3 && ems == bcm && bcm == ipk)
            {
                //ecu1、ecu2和ecu3全一致
                isOK = true;
                // All three slots must hold equal values. When GW and IPK are both present they
                // share a slot, so three keys can fill only two slots and this test fails.
                fk = ems;
            }
            // A single FK is passed on as read, with no checkFK validation. The lookup in
            // getVehicleInfo decides whether it is usable.
            if (fkList.Count == 1 || isOK)
            {
                return getVehicleInfo(vin, fk);//读出两个FK通过识别找到车型就识别成功，否则识别失败
            }
            else if (fkList.Count == 2)//读出ECU1为EMS，ECU2为BCM，以此类推
            {
                //ecu1和ecu2不一致的情况
                if (ems == null)
                {
                    // For a disagreeing pair, the one reading that passes checkFK wins. Example:
                    // EMS and BCM both pass but differ, so neither branch fires and fk keeps the
                    // BCM value assigned above, which the lookup then tries.
                    if (!Vehicle.checkFK(bcm) && (Vehicle.checkFK(ipk)))
                    {
                        fk = ipk;
                        isOK = true;
                    }
                    else if (Vehicle.checkFK(bcm) && (!Vehicle.checkFK(ipk)))
                    {
                        fk = bcm;
                        isOK = true;
                    }
                }
                else if (bcm == null)
                {
                    if (!Vehicle.checkFK(ems) && (Vehicle.checkFK(ipk)))
                    {
                        fk = ipk;
                        isOK = true;
                    }
                    else if (Vehicle.checkFK(ems) && (!Vehicle.checkFK(ipk)))
                    {
                        fk = ems;
                        isOK = true;
                    }
                }
                else if (ipk == null)
                {
                    if (!Vehicle.checkFK(bcm) && (Vehicle.checkFK(ems)))
                    {
                        fk = ems;
                        isOK = true;
                    }
                    else if (Vehicle.checkFK(bcm) && (!Vehicle.checkFK(ems)))
                    {
                        fk = bcm;
                        isOK = true;
                    }
                }
                // The lookup runs even when no reading was chosen. A disagreement is judged by
                // whether getVehicleInfo finds a model, and this method returns no separate code
                // for it.
                return getVehicleInfo(vin, fk);
            }
            //3个FK不一致情况
            bool emsT = Vehicle.checkFK(ems) && !Vehicle.checkFK(bcm) && !Vehicle.checkFK(ipk);
            bool bcmT = !Vehicle.checkFK(ems) && Vehicle.checkFK(bcm) && !Vehicle.checkFK(ipk);
            bool ipkT = !Vehicle.checkFK(ems) && !Vehicle.checkFK(bcm) && Vehicle.checkFK(ipk);
            //IPK和BCM两个FK一致
            bool bcmipkT = !Vehicle.checkFK(ems) && Vehicle.checkFK(bcm) && Vehicle.checkFK(ipk) && bcm == ipk;
            //GW和BCM两个FK一致
            bool emsbcmT = Vehicle.checkFK(ems) && !Vehicle.checkFK(bcm) && Vehicle.checkFK(ipk) && ems == ipk;
            //GW和IPK两个FK一致
            bool emsipkT = Vehicle.checkFK(ems) && Vehicle.checkFK(bcm) && !Vehicle.checkFK(ipk) && ems == bcm;
            // Reached for three keys that do not all agree and for four or more keys. Here
            // agreeing valid pairs are tried before single valid readings, the reverse of
            // parseVinForIden's order, and none of these tests use the IPK tail rule.
            if (bcmipkT || emsbcmT || emsipkT)
            {
                if (bcmipkT)
                {
                    fk = bcm;
                }
                else if (emsbcmT)
                {
                    fk = ems;
                }
                else if (emsipkT)
                {
                    fk = ems;
                }
            }
            else if (emsT || bcmT || ipkT)
            {
                if (emsT)
                {
                    fk = ems;
                }
                else if (bcmT)
                {
                    fk = bcm;
                }
                else if (ipkT)
                {
                    fk = ipk;
                }
            }
            // If neither group applies, fk keeps the last slot value assigned above. Example: with
            // three valid, different readings, the GW value, or IPK without GW, goes to the
            // lookup.
            return getVehicleInfo(vin, fk);
        }

        /// <summary>
        /// 获取车辆信息
        /// 返回：0 车辆识别成功匹配到车辆
        /// 1 。。。
        /// 2、VIN车型识别失败
        /// 4 当地没有车型离线数据，开启在线识别
        /// 5 访问在线识别失败
        /// 6 账户过期
        /// 7 离线
        /// 10数据库异常
        /// </summary>
        /// <param name="vin"></param>
        /// <param name="fk"></param>
        /// <returns></returns>
        public static int getVehicleInfo(string vin, string fk)
        {
            // Works on a fresh Vehicle and copies it into VDSCenter.Vehicle only at the end. Every
            // early return and the catch therefore leave the current vehicle untouched.
            Vehicle vehicle = new Vehicle();
            MatchModel mm = null;
            try
            {
                #region 线上线下
                // fullAutoIdentify also sets identifyWay and, for server lookups, identifyNumber.
                // Both are read further down in this method.
                mm = fullAutoIdentify(vin, fk);
                #endregion
                // An empty InternalModel is treated the same as no match.
                if (mm == null || mm.InternalModel == "")
                {
                    vehicle.IdentifyType = IdentifyType.None;
                    //如果不是在线 才允许去Enviroment里面找匹配的车型
                    if (identifyNumber == 1)
                    {
                        mm = VDSCenter.Enviroment.Match(vin, fk);
                    }
                }
                // Example: a server retCode "2" becomes errorNumber 5 and so identifyNumber 5,
                // which gives 5 here. An unrecognised retCode leaves 20, which matches none of
                // these tests and gives 4 when isPass is still true.
                if (mm == null || mm.InternalModel == "")
                {
                    if (identifyNumber == 5)
                    {
                        return 5;
                    }
                    // isPass is only ever set to false in this class, so after one failed account
                    // login every later failed match in this process returns 6.
                    if (isPass == false || identifyNumber == 6)
                    {
                        return 6;
                    }
                    if (identifyNumber == 7)
                    {
                        return 7;
                    }
                    else
                    {
                        VDSCore.Log.Append("离线识别不成功。");
                        return 4;
                    }
                }
                vehicle.DisplayModel = mm.DisplayModel;
                vehicle.InternalModel = mm.InternalModel;
                vehicle.ActualModel = mm.ActualModel;
                vehicle.DissableProg = mm.DisableProg;
                //改代号 (1.非EV平台有此，CSU技术要求提供)
                if (mm.DisplayModel == "MG7 (2008 MY)" || mm.DisplayModel == "MG7-L")
                {
                    // Only the two display models named in the condition above go through this GIM
                    // check. The check replaces the matched names with one of two fixed sets.
                    var galberaResult = false;
                    // EndTransaction sits in finally so the ECU session is closed even if
                    // BeginTransaction throws. The exception itself still leaves this block and
                    // ends in the catch below with 10.
                    try
                    {
                        //Check GIM
                        if (VDSCore.MiddleWare.SAICECUBeginTransaction("GIM_BP11", "GIM_10001300").galberaResult == 0)
                        {
                            // Result code 0 from opening the transaction counts as the module
                            // answering, which selects the "MG708" codes without asking. Any other
                            // code leaves the choice to the confirm box below.
                            galberaResult = true;
                        }
                    }
                    finally
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction("GIM_BP11", "GIM_10001300");
                    }
                    //本地弹出窗口，询问操作者是否为大屏车。
                    if (!galberaResult)
                    {
                        // The confirm result is negated. A confirmed answer selects the MG7-L
                        // branch and a declined one selects MG708.
                        galberaResult = !VDSCenter.ShowVDSConfirmBox(VdsString.GetVdsString(2925));
                    }
                    //显示或禁用GIM_BPBC_进入诊断请求0,有6返回码，回的MG708
                    if (galberaResult)
                    {
                        vehicle.DisplayModel = "MG7 (2008 MY)";//MG7 L
                        vehicle.InternalModel = "MG708";//MG7 L
                        vehicle.ActualModel = "MG708";//MG7 L
                    }
                    else
                    {
                        vehicle.DisplayModel = "MG7-L";//MG7 L
                        vehicle.InternalModel = "MG7L";//MG7 L
                        vehicle.ActualModel = "MG7L";//MG7 L
                    }
                }

                if (IdentifyPlat.identifyWay.Equals(offine))
                {
                    // Offline only: country, brand, engine, gearbox, platform and year are taken
                    // from the feature key parser. The "95" parser variant is used when that
                    // dataset document is loaded.
                    Dataset dataset = new Dataset(vehicle.DisplayModel, vehicle.InternalModel);
                    FeatureKeyParser parser = null;
                    // XmlDoc_95 is a static document on Dataset. When it holds any XML, the parser
                    // is built with the "95" variant argument.
                    if (!string.IsNullOrEmpty(Dataset.XmlDoc_95.InnerXml))
                        parser = new FeatureKeyParser(fk, vehicle.DisplayModel, "95");
                    else
                        parser = new FeatureKeyParser(fk, vehicle.DisplayModel);

                    vehicle.Country = parser.Country;
                    vehicle.Brand = parser.Brand;
                    vehicle.Engine = parser.EngineType;
                    vehicle.Gearbox = parser.GearBox;
                    vehicle.Platform = parser.Platform;
                    vehicle.Year = parser.Year;
                }
                // These fields are overwritten right away with the values already on
                // VDSCenter.Vehicle. Of the parser results, only Platform survives from the
                // offline block.
                vehicle.Country = VDSCenter.Vehicle.Country;
                vehicle.Brand = VDSCenter.Vehicle.Brand;

                //Update Info
                vehicle.Gearbox = VDSCenter.Vehicle.Gearbox;
                // Engine, gearbox and year come from VDSCenter.Vehicle. The server feature list
                // may just have refreshed those fields during fullAutoIdentify.
                vehicle.Engine = VDSCenter.Vehicle.Engine;
                vehicle.Year = VDSCenter.Vehicle.Year;
                // These are the values that identified the vehicle. identifyBP3FK may later
                // overwrite FK with the value actually read.
                vehicle.FK = fk;
                vehicle.VIN = vin;
                // When no platform is known, it is taken from the first three characters of the
                // internal model. For example, "MG708" gives "MG7". The listed ZS11E variants are
                // mapped to "ZS_EV" instead, because their prefix would read "ZS1".
                if (string.IsNullOrEmpty(vehicle.Platform))
                {
                    //有些车型在Displaymodel.xml里面没写平台 所以需要特殊处理 因为考虑到车型的平台 可以通过表里面iternalmodel的前三个字符来进行匹配 所以用以下方法进行特殊处理
                    //ZS_EV特殊处理
                    if (vehicle.InternalModel.Length >= 3)
                    {
                        if (vehicle.InternalModel.Equals("ZS11E") || vehicle.InternalModel.Equals("ZS11E_EU_UK") || vehicle.InternalModel.Equals("ZS11E_INDIA")
                            || vehicle.InternalModel.Equals("ZS11E_TT") || vehicle.InternalModel.Equals("ZS11E_MCE_EU_UK"))
                            vehicle.Platform = "ZS_EV";
                        else vehicle.Platform = vehicle.InternalModel.Substring(0, 3);
                    }
                }
                // vinVehicle and fkVehicle are kept for the mismatch message in showFKInfo (code
                // 2). vinVehicle is the platform currently set on VDSCenter.Vehicle, not the one
                // just derived.
                vinVehicle = VDSCenter.Vehicle.Platform;
                fkVehicle = vehicle.InternalModel;
                // The platform/model cross-check only rejects in offline mode. Online, a pair not
                // listed still succeeds.
                if (IdentifyPlat.LoadMatchPlatform(vinVehicle, fkVehicle) == false && IdentifyPlat.identifyWay.Equals(offine))
                {

                    // Example: offline, with VDSCenter.Vehicle.Platform "BP" and an internal model
                    // not listed under BP in MatchPlatform.xml, this returns 2. showFKInfo then
                    // names both values in its message.
                    VDSCore.Log.Append("车辆识别失败。" + vehicle.Describe);
                    return 2;
                }
                vehicle.IdentifyType = IdentifyType.Auto;
                // VDSCenter.Vehicle is replaced only on success, so a failed identification leaves
                // the previous vehicle in place.
                VDSCenter.Vehicle = vehicle;
                VDSCore.Log.Append("车辆识别成功。" + vehicle.Describe);//车辆信息前三个显示为：平台 车型（内部代号） 显示车型

                return 0;
            }
            catch (Exception ex)
            {
                // Any exception in matching, the ECU transaction, parsing or logging ends here.
                // The message goes to the console, not to the NLog logger, and the method returns
                // 10.
                Console.WriteLine(ex.Message);
                vehicle.IdentifyType = IdentifyType.None;
            }
            return 10;
        }
        /// <summary>
        /// 判断是否为离线
        /// </summary>
        public void isOnline()
        {
            // Relative path, unlike LoadMatchPlatform, which builds its path from VdsExeDirectory.
            string url = @"data\VehicleIdent\VehicleO2OScan.xml";
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(url);
            XmlNode root = xDoc.DocumentElement;
            // Only element children become rows. Each one must contain country, brand, platForm
            // and distinguishMethod, because Item(0) returns null for a missing tag and reading
            // InnerText then throws.
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    var vehicleElement = (XmlElement)node;
                    VehicleMatch vh = new VehicleMatch();
                    vh.VehicleCountry = vehicleElement.GetElementsByTagName("country").Item(0).InnerText;
                    vh.VehicleBrand = vehicleElement.GetElementsByTagName("brand").Item(0).InnerText;
                    vh.VehiclePlatform = vehicleElement.GetElementsByTagName("platForm").Item(0).InnerText;
                    vh.IsOnline = vehicleElement.GetElementsByTagName("distinguishMethod").Item(0).InnerText;
                    // Rows are appended to the static list without clearing it first.
                    vehicleMatches.Add(vh);
                }
            }
        }
        /// <summary>
        /// 取得CountryMapper.xml里的品牌映射表
        /// </summary>
        /// <returns></returns>
        public List<languageTranslation> GetBrandInfo()
        {
            string url = @"data\VehicleIdent\CountryMapper.xml";
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(url);
            XmlNode root = xDoc.DocumentElement;
            // Three nested levels (language, country and brand) give one row per brand. Every
            // child at each level is cast to XmlElement, so a comment or text node there throws
            // InvalidCastException.
            foreach (XmlNode languageNode in root.ChildNodes)//<language value="ZH">
            {
                foreach (XmlNode countryNode in languageNode.ChildNodes)//<country inname="CDC" outname="国产乘用车">
                {
                    foreach (XmlNode brandNode in countryNode.ChildNodes)//<brand inname="EXPR" outname="新迈锐宝"/>
                    {
                        languageTranslation lt = new languageTranslation();
                        lt.Language = ((XmlElement)languageNode).GetAttribute("value");
                        // GetAttribute is case-sensitive and returns "" for a missing attribute.
                        // The file must spell the names inName and outName exactly; a different
                        // spelling gives empty names, not an error.
                        lt.CountryInname = ((XmlElement)countryNode).GetAttribute("inName");
                        lt.CountryOutname = ((XmlElement)countryNode).GetAttribute("outName");
                        lt.BrandInname = ((XmlElement)brandNode).GetAttribute("inName");
                        lt.BrandOutname = ((XmlElement)brandNode).GetAttribute("outName");
                        viList.Add(lt);
                    }
                }
            }
            // Returns the shared static list, so repeated calls return the same object with the
            // rows appended again.
            return viList;
        }
        /// <summary>
        /// 取得车型国家和品牌的映射关系
        /// </summary>
        /// <param name="inputCountry">输入国家</param>
        /// <param name="inputbrand">输入品牌</param>
        private static void getTranslation(string inputCountry, string inputbrand)
        {
            // Refreshes platform first, so getIdentifyWay compares against the current
            // half-automatic vehicle choice.
            platform = HalfAutoIdentifyPage.ActualVehicle;
            foreach (var item in viList)
            {
                // A row matches on internal brand, language and internal country. There is no
                // break, so the last matching row wins, and with no match brand and country keep
                // their earlier values.
                if (item.BrandInname.Equals(inputbrand) && item.Language.Equals(language) && item.CountryInname.Equals(inputCountry))
                {
                    brand = item.BrandOutname;
                    country = item.CountryOutname;
                }
            }

        }
        /// <summary>
        /// 取得识别方式
        /// </summary>
        /// <returns></returns>
        public static string getIdentifyWay()
        {
            // Online is the default when no row matches, including when isOnline was never called.
            string ret = "Online";
            getTranslation(VDSCenter.Vehicle.Country, VDSCenter.Vehicle.Brand);
            foreach (var item in vehicleMatches)
            {
                // Compares the translated country and brand names, not the internal ones on
                // VDSCenter.Vehicle, plus the platform. The matching row's distinguishMethod text
                // becomes the mode.
                if (item.VehicleCountry.Equals(country) && item.VehicleBrand.Equals(brand) && item.VehiclePlatform.Equals(platform))
                {
                    ret = item.IsOnline;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// 读取featureList.xml里的featurecode
        /// </summary>
        /// <returns></returns>
        public static void readVehicleLists(List<FeatureCodeEntity> vehilcleLists)
        {
            string filePath = @"C:\ACTI_DIAG_WORKSHOPVDS2\Data\offlineData\VDSOfflineData.xml";
            // Offline data wins only when the file exists and DataIsOffline is exactly "TRUE". The
            // server list is then ignored.
            if (System.IO.File.Exists(filePath) && BaseConfig.ApplicationConfig.DataIsOffline == "TRUE")
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);
                var node = doc.SelectSingleNode("//VDSData//Features");
                foreach (var item in node.ChildNodes)
                {
                    string featureCode = ((System.Xml.XmlNode)(item)).Attributes["FeatureCode"].Value;
                    // This branch appends to the existing VDSCore.vehicleFeatures instead of
                    // replacing it. It also leaves the comma-joined A5 copy as it was, unlike the
                    // server-list branch.
                    VDSCore.vehicleFeatures.Add(featureCode);
                }
            }
            else if (vehilcleLists != null && vehilcleLists.Count > 0)
            {
                // A null or empty server list changes nothing. Otherwise the feature list is
                // replaced before the entries are added.
                VDSCore.vehicleFeatures = new List<string>();
                foreach (var item in vehilcleLists)
                {
                    // Family names are compared in three languages. Year stores the feature code,
                    // while gearbox and engine store the feature name.
                    if (item.familyName.Equals("车型年") || item.familyName.Equals("MODEL YEAR") || item.familyName.Equals("ปีรุ่นรถ"))
                    {
                        VDSCenter.Vehicle.Year = item.featureCode;
                    }
                    if (item.familyName.Equals("变速箱") || item.familyName.Equals("TRANSMISSION") || item.familyName.Equals("ระบบส่งกำลัง"))
                    {
                        VDSCenter.Vehicle.Gearbox = item.featureName;
                    }
                    if (item.familyName.Equals("发动机") || item.familyName.Equals("ENGINE") || item.familyName.Equals("เครื่องยนต์"))
                    {
                        VDSCenter.Vehicle.Engine = item.featureName;
                    }
                    VDSCore.vehicleFeatures.Add(item.featureCode);
                }
                // The comma-joined copy for A5 is built on a background task, so it may lag
                // briefly behind vehicleFeatures.
                Task.Run(new Action(() => { updatevehicleFeatures(); }));
            }
        }
        /// <summary>
        /// 读取featureList.xml里的featurecode
        /// </summary>
        /// <returns></returns>
        public static void readVehicleLists()
        {
            // Replaces the feature list before reading. Unlike the overload, it does not check
            // DataIsOffline, and a missing file leaves the list empty.
            VDSCore.vehicleFeatures = new List<string>();
            string filePath = @"C:\ACTI_DIAG_WORKSHOPVDS2\Data\offlineData\VDSOfflineData.xml";
            if (System.IO.File.Exists(filePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);
                // SelectSingleNode returns null when the Features element is absent, and reading
                // ChildNodes from it then throws. Each child also needs a FeatureCode attribute.
                var node = doc.SelectSingleNode("//VDSData//Features");
                foreach (var item in node.ChildNodes)
                {
                    string featureCode = ((System.Xml.XmlNode)(item)).Attributes["FeatureCode"].Value;
                    VDSCore.vehicleFeatures.Add(featureCode);
                }
            }
        }
        private static void updatevehicleFeatures()
        {
            // Example: features "A", "B" give "A,B"; an empty list gives "". The field is null
            // while the string is being built.
            A5_A5Utils.A5_A5Utils.vehicleFeatures = null;
            StringBuilder sb = new StringBuilder();
            foreach (string feat in VDSCore.vehicleFeatures)
            {
                sb.Append(feat + ",");
            }
            A5_A5Utils.A5_A5Utils.vehicleFeatures = sb.ToString().TrimEnd(',');
        }

        /// <summary>
        /// Sets the identification mode on every component that needs it before the lookup. The
        /// result decides between a local match (Offline), one of the server paths (Online,
        /// OnlineLocalA5), or null for any other mode.
        /// </summary>
        static MatchModel fullAutoIdentify(string vin, string fk)
        {
            //取得识别方式
            identifyWay = getIdentifyWay();
            // getIdentifyWay runs first so that every component below, and getVehicleInfo
            // afterwards, sees the same mode. The mode is pushed into the middleware, the database
            // instance and A5 before any lookup, and DBInstance receives the internal country from
            // VDSCenter.Vehicle.
            GalberaMW.IdentifyWay = (identifyWay);
            DBInstance.identifyWay = identifyWay;
            DBInstance.country = VDSCenter.Vehicle.Country;
            A5_A5Utils.A5_A5Utils.IdentifyWay = identifyWay;

            string sessionID = null;
            string workshopName = null;
            //在线
            string OnlineGetVehicleInfo = "Online";
            string OnlineLocalA5GetVehicleInfo = "OnlineLocalA5";

            MatchModel matchModel = null;
            int errorNumber = 0;
            //离线
            if (identifyWay.Equals(offine))
            {
                // Offline means a local match only, with FullAutoIdentify cleared on the form.
                // identifyNumber is not touched on this path.
                VDSCenter.VDSForm.FullAutoIdentify = false;
                matchModel = VDSCenter.Enviroment.Match(vin, fk);
            }
            //在线
            else if (identifyWay.Equals(OnlineGetVehicleInfo) || identifyWay.Equals(OnlineLocalA5GetVehicleInfo))
            {
                VDSCenter.VDSForm.FullAutoIdentify = true;
                #region VDS3
                // In VDS3 mode the existing job session is reused instead of logging in. The
                // feature codes come from the server unless offline data is enabled.
                if (BaseConfig.ApplicationConfig.VDSMode == "VDS3")
                {
                    // In VDS3 mode, the session and workshop come from the running job instead of
                    // an account activation. No keep-alive thread is started and isPass cannot
                    // change.
                    sessionID = WELDEMEX.Jobs.SessionID;
                    workshopName = ECUJobWeb.WorkShopName;
                    string workStationName = WELDEMEX.Jobs.SessionID;
                    // VDS3 sends ApplicationConfig.VdsBrand as the brand, while the login path
                    // sends VDSCenter.Vehicle.Brand. Both send VDSCenter.Vehicle.Country to
                    // getVehicleType, but the translated country to the feature requests.
                    matchModel = getVehicleType(vin, fk, sessionID, workshopName, VDSCenter.Vehicle.Country, ApplicationConfig.VdsBrand, platform, language, out errorNumber);
                    if (ApplicationConfig.DataIsOffline != "TRUE")
                    {
                        // Only the total feature set is fetched here. Its features.feature list
                        // then becomes FeatureCodeList and feeds readVehicleLists.
                        VDSCenter.VDSForm.FeatureCodeTotal = getFCTotal(vin, sessionID, language, country, ApplicationConfig.VdsBrand);
                        if (VDSCenter.VDSForm.FeatureCodeTotal != null)
                        {
                            VDSCenter.VDSForm.FeatureCodeList = VDSCenter.VDSForm.FeatureCodeTotal.features.feature;
                            // readVehicleLists with the server list refreshes year, gearbox and
                            // engine on VDSCenter.Vehicle. getVehicleInfo copies those fields onto
                            // the new vehicle afterwards.
                            readVehicleLists(VDSCenter.VDSForm.FeatureCodeList);
                        }
                    }
                    else
                    {
                        //离线模式读取本地XML文件
                        readVehicleLists();
                    }
                    // Copies the lookup error code into identifyNumber. getVehicleInfo reads this
                    // code when no model was matched.
                    identifyNumber = errorNumber;
                }
                #endregion
                else
                {
                    //在线情况下，获取登录账号的用户名和密码
                    ActiveAccount currentActiveAccount = new ActiveAccount();
                    // RefreshCurrentActiveAccount supplies the stored credentials. The
                    // ActiveAccount created above is replaced by the out value of
                    // ValidAutoActiveUser.
                    ActiveAccount account = VDSCenter.RefreshCurrentActiveAccount();
                    var login = false;
                    if (account != null && !string.IsNullOrEmpty(account.UserName) && !string.IsNullOrEmpty(account.Password))
                    {
                        // Mode 1 activates the account for this lookup, and the finally block
                        // calls mode 2 with the same credentials once the lookup is done.
                        if (ActiveInterface.ValidAutoActiveUser(account.UserName, account.Password, out currentActiveAccount, out sessionID, out workshopName, 1) == AutoActiveCodeEnum.Succeed)
                        {
                            // login becomes true only when activation succeeded and
                            // getGALBERALogin also returned true.
                            login = ECUJobWeb.getGALBERALogin();

                        }
                        if (login)
                        {
                            try
                            {
                                islogin = true;
                                // The keep-alive thread runs only while islogin is true. The
                                // finally block clears it, so the thread stops after its current
                                // sleep, at most 60 s later.
                                new Thread(galberaPing) { IsBackground = true }.Start();
                                matchModel = getVehicleType(vin, fk, sessionID, workshopName, VDSCenter.Vehicle.Country, VDSCenter.Vehicle.Brand, platform, language, out errorNumber);
                                // Two feature requests follow: getFC fills FeatureCodeList for
                                // readVehicleLists, and getFCTotal fills the totals. Any exception
                                // from these or from getVehicleType is dropped by the empty catch,
                                // which leaves matchModel at whatever was assigned before the
                                // throw.
                                VDSCenter.VDSForm.FeatureCodeList = getFC(vin, sessionID, language, country);
                                VDSCenter.VDSForm.FeatureCodeTotal = getFCTotal(vin, sessionID, language, country, VDSCenter.Vehicle.Brand);
                                readVehicleLists(VDSCenter.VDSForm.FeatureCodeList);
                                // errorNumber is copied only after all three requests completed
                                // without throwing. Otherwise identifyNumber keeps its earlier
                                // value.
                                identifyNumber = errorNumber;
                            }
                            catch
                            {
                            }
                            finally
                            {
                                islogin = false;
                                // Mode 2 with the same credentials runs after the lookup, whether
                                // it succeeded or threw.
                                ActiveInterface.ValidAutoActiveUser(account.UserName, account.Password, out currentActiveAccount, out sessionID, out workshopName, 2);
                            }
                        }
                        else
                        {
                            _logger.Log(LogLevel.Info, "账号登录失败，请检查激活账号状态");
                            // Marks the login failure for getVehicleInfo, which then reports 6.
                            isPass = false;
                            matchModel = null;
                        }
                    }
                    else
                        identifyNumber = 6;
                }
            }
            // The result is null when the mode is none of the three names, when login fails, when
            // no credentials exist (identifyNumber then 6), or when no model matched.
            return matchModel;
        }

        /// <summary>
        /// Runs on a background thread, so it does not keep the process alive. The first ping is
        /// sent at once, and the loop ends at the first check after islogin turns false.
        /// </summary>
        private static void galberaPing()
        {
            while (islogin)
            {
                ECUJobWeb.getSAICPINGREQ();
                // Pings every 60000 ms, that is once a minute, for as long as the login lasts.
                Thread.Sleep(60000);
            }
        }

        /// <summary>
        /// 取得车型
        /// </summary>
        /// <returns>返回车型识别结果</returns>
        /// <param name="vin">输入vin</param>
        /// <param name="sessionid">输入单次故障码id</param>
        /// <param name="country">输入国家</param>
        /// <param name="brand">输入品牌</param>
        /// <param name="errorNumber">输出出错代码</param>
        /// <param name="platform">输平台</param>
        /// <param name="language">输入语言</param>
        private static MatchModel getVehicleType(string vin, string fk, string sessionid, string workshopname, string country, string brand, string platform, string language, out int errorNumber)
        {
            MatchModel mm = null;
            // 20 is the default error code. Only retCode "1" and "2" change it, to 1 and 5.
            errorNumber = 20;
            // No session or workshop sets identifyNumber to 7 directly; errorNumber stays 20.
            if (string.IsNullOrEmpty(sessionid) || string.IsNullOrEmpty(workshopname))
            {
                identifyNumber = 7;
                return mm;
            }

            var modelName = "";
            string result = "";
            var value = new { vin, workshopName = workshopname, sessionId = sessionid, country, brand, platform, language };
            try
            {
                string xmlPath = @"C:\ACTI_DIAG_WORKSHOPVDS2\Data\offlineData\VDSOfflineData.xml";
                // With offline data enabled and the file present, the model name comes from its
                // VehicleName attribute and the server is not asked.
                if (System.IO.File.Exists(xmlPath) && BaseConfig.ApplicationConfig.DataIsOffline == "TRUE")
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(xmlPath);
                    modelName = xmlDocument.SelectSingleNode("//VDSData").Attributes["VehicleName"].Value;
                }
                if (!string.IsNullOrEmpty(modelName))
                {
                    Units.Enviroment env = new Units.Enviroment();
                    // An unknown name still yields a MatchModel, built from the name for all three
                    // model fields with offline flag "true". getVehicleInfo then treats it as
                    // found.
                    mm = env.Match(modelName);
                    var offLineFlag = "true";
                    if (mm == null)
                        mm = new MatchModel(modelName, modelName, modelName, offLineFlag);
                }
                else
                {
                    result = WebConn.GetResponse2("OnLineGetVehicleInfo1", value);
                    // The condition passes whenever result is non-empty.
                    if (!(string.IsNullOrEmpty(result) && string.IsNullOrWhiteSpace(result)))
                    {
                        // A reply that deserializes to null returns at once with errorNumber still
                        // 20.
                        ResponseEntity res = JsonConvert.DeserializeObject<ResponseEntity>(result);
                        if (res == null)
                            return mm;
                        // Example: retCode "0" with retObj naming a model returns a match. "1"
                        // returns null with errorNumber 1, so getVehicleInfo retries locally. "2"
                        // returns null with 5, and any other code keeps 20.
                        switch (res.retCode)
                        {
                            case "0":
                                modelName = Convert.ToString(res.retObj);
                                var env = new Units.Enviroment();
                                //在GateWay的json找到车型对应的数据
                                mm = env.Match(modelName);
                                var offLineFlag = "true";
                                if (mm == null)
                                    mm = new MatchModel(modelName, modelName, modelName, offLineFlag);
                                break;
                            case "1":
                                errorNumber = 1;
                                break;
                            case "2":
                                errorNumber = 5;
                                break;
                        }
                    }
                }
                // For the CDCENCRYPT brand, the model's SecurityInfo file is downloaded in the
                // background and not awaited. Errors there do not reach the catch below.
                if (IsAbroad() && mm != null && !string.IsNullOrWhiteSpace(mm.ActualModel))
                {
                    Task.Run(new Action(() =>
                    {
                        string directory = @"SecurityInfo";
                        string path = Environment.CurrentDirectory + @"\Data\SecurityInfo\";
                        string fileName = mm.ActualModel + ".xml";
                        WebConn.HttpDownloadFile(directory, path, fileName);
                    }));
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. mm keeps any match already made, and
                // errorNumber keeps its current value.
                _logger.Log(LogLevel.Info, "IdentifyPlat__getVehicleType" + ex.ToString());
            }
            return mm;
        }

        /// <summary>
        /// 解析提示车架号
        /// </summary>
        /// <param name="vin"></param>
        /// <returns></returns>
        static int TipInfo1(out string vin, string vin1)
        {
            // The checks run in order: a strict validity failure gives 3, an empty value gives 5,
            // and fewer than 5 characters gives 10. vin is set only when all pass, so a failing
            // call leaves it empty.
            vin = "";
            if (!Vehicle.checkVINStrict(vin1))
            {
                return 3;
            }
            if (string.IsNullOrEmpty(vin1))
            {
                return 5;
            }
            if (vin1.Length >= 5)
            {
                vin = vin1;
            }
            else
                return 10;
            return 0;
        }


        /// <summary>
        /// 识别平台的序列号
        /// </summary>
        static bool LoadMatchPlatform(string platform, string vehicle)
        {
            try
            {
                // The file is read again on every call, from the executable's directory.
                XmlTextReader reader = new XmlTextReader(VDSCore.VdsExeDirectory + @"data\VehicleIdent\MatchPlatform.xml");
                XmlDocument doc = new XmlDocument();
                doc.Load(reader);
                reader.Close();
                // Expects a root item element holding platform elements with vehicle children,
                // each named by a name attribute. A missing attribute compares as "", so an empty
                // platform or model matches only an unnamed node.
                XmlNodeList PlatformList = doc.SelectNodes("/item/platform");
                foreach (XmlNode XmlPlatformNode in PlatformList)
                {
                    var platformName = XmlPlatformNode.Attributes["name"] == null ? string.Empty : XmlPlatformNode.Attributes["name"].Value;
                    if (platformName == platform)
                    {
                        XmlNodeList vehicleList = XmlPlatformNode.SelectNodes("vehicle");
                        foreach (XmlNode XmlvehicleNode in vehicleList)
                        {
                            var vehicleName = XmlvehicleNode.Attributes["name"] == null ? string.Empty : XmlvehicleNode.Attributes["name"].Value;
                            if (vehicleName == vehicle)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing or malformed file shows the exception text in a message box and
                // returns false. Offline identification turns that into code 2.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// 取得Vin识别过程中的相应提示信息
        /// </summary>
        static void showVinInfo(int iRet, Dictionary<string, string> vinList, Dictionary<string, string> fkList)
        {
            // Without a connected device nothing happens, not even hideForm.
            if (!VDSCore.DeviceStatus) return;
            if (iRet != 0)
                hideForm();
            // Codes 1, 2 and 3 show texts 943, 944 and 945 in mode 2, code 4 uses title 935 with
            // text 946 in mode 3, and code 5 shows a fixed text. Any other code, such as 10, shows
            // nothing, although hideForm has already run.
            switch (iRet)
            {
                case 1:
                    if (VDSCore.GetLanguage().Equals("ZH") || VDSCore.GetLanguage().ToUpper().Equals("CHS"))
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931), VdsString.GetVdsString(943), vinList, fkList, 2);
                    else
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931), VdsString.GetVdsString(943), vinList, fkList, 2);
                    break;
                case 2:
                    if (VDSCore.GetLanguage().Equals("ZH") || VDSCore.GetLanguage().ToUpper().Equals("CHS"))
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931), VdsString.GetVdsString(944), vinList, fkList, 2);
                    else
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931), VdsString.GetVdsString(944), vinList, fkList, 2);

                    break;
                case 3:
                    if (VDSCore.GetLanguage().Equals("ZH") || VDSCore.GetLanguage().ToUpper().Equals("CHS"))
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931), VdsString.GetVdsString(945), vinList, fkList, 2);
                    else
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931), VdsString.GetVdsString(945), vinList, fkList, 2);
                    break;
                case 4:
                    if (VDSCore.GetLanguage().Equals("ZH") || VDSCore.GetLanguage().ToUpper().Equals("CHS"))
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(935), VdsString.GetVdsString(946), vinList, fkList, 3);
                    else
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(935), VdsString.GetVdsString(946), vinList, fkList, 3);
                    break;
                case 5:
                    if (!(VDSCore.GetLanguage().Equals("ZH") || VDSCore.GetLanguage().ToUpper().Equals("CHS")))
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931), "原因：读取关键模块的VIN失败。请通过手动识别进入", vinList, fkList, 2);
                    else
                        VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931), "原因：读取关键模块的VIN失败。请通过手动识别进入", vinList, fkList, 2);
                    break;
            }
        }
        static void showVinInfo(int iRet, Dictionary<string, string> vinList, out string vin, out bool vinEntered)
        {

            // vin and vinEntered default to empty and false. That is what the caller gets without
            // a device, or for a code that opens no input box.
            vin = "";
            vinEntered = false;
            if (VDSCore.DeviceStatus)
            {
                if (iRet != 0)
                    hideForm();

                if (iRet != 0)
                {
                    // Codes 1, 2, 3 and 5 open the VIN input box, and its text comes back in vin.
                    // Code 4 only shows a message, using the static fkList because this overload
                    // takes none.
                    if (iRet == 1)
                    {
                        if (!(VDSCore.GetLanguage().Equals("ZH") || VDSCore.GetLanguage().ToUpper().Equals("CHS")))
                            VDSCenter.MyMessageBox7_VinInput(VdsString.GetVdsString(931), VdsString.GetVdsString(943) + "请确认选择平台是否正确,点击'取消'按钮可重新识别,或检查VDI连接线和版本,或在下方输入VIN号,点击'确定'进行尝试", out vin);
                        else
                            VDSCenter.MyMessageBox7_VinInput(VdsString.GetVdsString(931), VdsString.GetVdsString(943) + "请确认选择平台是否正确,点击'取消'按钮可重新识别,或检查VDI连接线和版本,或在下方输入VIN号,点击'确定'进行尝试", out vin);
                    }
                    else if (iRet == 2)
                    {
                        if (!(VDSCore.GetLanguage().Equals("ZH") || VDSCore.GetLanguage().ToUpper().Equals("CHS")))
                            VDSCenter.MyMessageBox7_VinInput(VdsString.GetVdsString(931), VdsString.GetVdsString(944) + "请确认选择平台是否正确,点击'取消'按钮可重新识别,或检查VDI连接线和版本,或在下方输入VIN号,点击'确定'进行尝试", out vin);
                        else
                            VDSCenter.MyMessageBox7_VinInput(VdsString.GetVdsString(931), VdsString.GetVdsString(944) + "请确认选择平台是否正确,点击'取消'按钮可重新识别,或检查VDI连接线和版本,或在下方输入VIN号,点击'确定'进行尝试", out vin);
                    }
                    else if (iRet == 3)
                    {
                        if (!(VDSCore.GetLanguage().Equals("ZH") || VDSCore.GetLanguage().ToUpper().Equals("CHS")))
                            VDSCenter.MyMessageBox7_VinInput(VdsString.GetVdsString(931), VdsString.GetVdsString(945) + "请确认选择平台是否正确,点击'取消'按钮可重新识别,或检查VDI连接线和版本,或在下方输入VIN号,点击'确定'进行尝试", out vin);
                        else
                            VDSCenter.MyMessageBox7_VinInput(VdsString.GetVdsString(931), VdsString.GetVdsString(945) + "请确认选择平台是否正确,点击'取消'按钮可重新识别,或检查VDI连接线和版本,或在下方输入VIN号,点击'确定'进行尝试", out vin);
                    }
                    else if (iRet == 4)
                    {
                        if (!(VDSCore.GetLanguage().Equals("ZH") || VDSCore.GetLanguage().ToUpper().Equals("CHS")))
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(935), VdsString.GetVdsString(946), vinList, fkList, 3);
                        else
                            VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(935), VdsString.GetVdsString(946), vinList, fkList, 3);
                    }
                    else if (iRet == 5)
                    {
                        if (!(VDSCore.GetLanguage().Equals("ZH") || VDSCore.GetLanguage().ToUpper().Equals("CHS")))
                            VDSCenter.MyMessageBox7_VinInput(VdsString.GetVdsString(931), "原因：读取关键模块的VIN失败。请确认选择平台是否正确,点击'取消'按钮可重新识别,或检查VDI连接线和版本,或在下方输入VIN号,点击'确定'进行尝试", out vin);
                        else
                            VDSCenter.MyMessageBox7_VinInput(VdsString.GetVdsString(931), "原因：读取关键模块的VIN失败。请确认选择平台是否正确,点击'取消'按钮可重新识别,或检查VDI连接线和版本,或在下方输入VIN号,点击'确定'进行尝试", out vin);
                    }
                }
                // Any non-empty text counts as entered. Length and format are not checked here,
                // and the readers using this overload return the text as identified.
                if (!string.IsNullOrEmpty(vin))
                {
                    vinEntered = true;
                }
            }
        }

        /// <summary>
        /// 取得FK识别过程中的相应提示信息
        /// </summary>
        public static void showFKInfo()
        {
            LogForvehicleIdentify log = new LogForvehicleIdentify();
            // VdsMode here and simulation below are both read with Trim, so either key missing
            // from the configuration throws NullReferenceException.
            log.vdsModel = ConfigurationManager.AppSettings["VdsMode"].Trim().ToUpper();
            log.result = "Failed";
            log.failReason = "";
            if (VDSCore.DeviceStatus)
            {
                // The log is closed as failed for any non-zero code, including the reset value 10.
                // Success first picks log file 1 through GotoSetLogfile and then stops the log as
                // successful.
                if (i_mFK != 0)
                {
                    VDSCore.StrongLogManager.StopLog(false, false);
                }
                else
                {
                    IdentifyResultPage.GotoSetLogfile(1);
                    VDSCore.StrongLogManager.StopLog(true);
                }

                if (i_mFK == 0)
                {
                    log.result = "Success";
                    // The logged VIN is the one the identified vehicle was matched with.
                    log.vin = VDSCenter.Vehicle.VIN;
                    // The file name is the VIN, an underscore, a 14-digit local timestamp and
                    // ".txt".
                    LogProcessing.LogFileFullName = log.vin + "_" + string.Format("{0:yyyyMMddHHmmss}", DateTime.Now) + ".txt";
                    LogProcessing lp = new LogProcessing();
                    // Both log timestamps are shifted one hour earlier than local time.
                    log.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.fff");
                    log.actionName = "vehicleIdentify";
                    log.userName = VDSCore.userName;
                    log.VDIConnect = VDSCore.MiddleWare.GALBERAGetConnectType();
                    log.VDIVersion = VCIManager.GetETASVCIVersion();
                    log.VDSVersion = VDS.Version.VDS.Instance.VDSVersion;
                    log.VDSPackTime = VDS.Version.VDS.Instance.VDSPackTime;
                    log.Brand = VDSCenter.Vehicle.Brand;
                    log.Platform = VDSCenter.Vehicle.Platform;
                    log.country = VDSCenter.Vehicle.Country;
                    log.modelYear = VDSCenter.Vehicle.Year;
                    log.engine = VDSCenter.Vehicle.Engine;
                    log.Gearbox = VDSCenter.Vehicle.Gearbox;
                    log.workshopName = LoginForm.workshopname;
                    log.identifyingMode = "Auto Identify";
                    log.diagnosisMode = "realCar";
                    log.subfunction = "vehicleIdentify";
                    if (ConfigurationManager.AppSettings["simulation"].Trim().ToUpper().Equals("TRUE"))
                    {
                        log.diagnosisMode = "simulation";
                    }
                    log.VehicleMileage = VDSCenter.Vehicle.Mileage;
                    log.vehicleType = VDSCenter.Vehicle.ActualModel;
                    string IdentifyinfoLog = JsonConvert.SerializeObject(new { dateTime = log.dateTime, VDSPackTime = log.VDSPackTime, vin = log.vin, vehicleType = log.vehicleType, engine = log.engine, Gearbox = log.Gearbox, actionName = log.actionName, subfunction = log.subfunction, vdsModel = log.vdsModel, country = log.country, Brand = log.Brand, Platform = log.Platform, modelYear = log.modelYear, VDIVersion = log.VDIVersion, VDIConnect = log.VDIConnect, result = log.result, failReason = log.failReason, userName = log.userName, diagnosisMode = log.diagnosisMode, identifyingMode = log.identifyingMode, OSVersion = log.OSVersion, VDSVersion = log.VDSVersion, VehicleMileage = log.VehicleMileage, workshopName = log.workshopName });
                    lp.LogWrite(IdentifyinfoLog);

                    LogForVehicleDiagnosis logFullScan = new LogForVehicleDiagnosis();
                    logFullScan.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.fff");
                    logFullScan.actionName = "fullVehicleScanning";
                    logFullScan.actionFlag = "begin";
                    // Marks the start of a full scan for LogProcessing, so later log entries
                    // belong to this scan.
                    LogProcessing.isFullScan = true;
                    string logfullScan = JsonConvert.SerializeObject(new
                    {
                        dateTime = logFullScan.dateTime,
                        actionName = logFullScan.actionName,
                        actionFlag = logFullScan.actionFlag
                    });
                    lp.LogWrite(logfullScan);

                    // The result dialog shows strings 935 to 937 together with the VIN and FK
                    // readings. hideForm runs just before it opens, and the using block disposes
                    // it once showTransparentFormNlock returns.
                    using (var msg = new MyMessageBox7(VdsString.GetVdsString(935), VdsString.GetVdsString(936), vinList, fkList, VdsString.GetVdsString(937), 3))
                    {
                        hideForm();
                        MyFlatForm.showTransparentFormNlock(msg);
                    }
                }
                else if (i_mFK == 1)
                {
                    // Codes 1 and 4 to 7 all show text 4775. Code 2 names vinVehicle and fkVehicle
                    // from getVehicleInfo, while 3 and 10 show nothing.
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(4775));
                }
                else if (i_mFK == 2)
                {
                    VDSCenter.ShowVDSMessageBox(VdsString.GetVdsString(931), VdsString.GetVdsString(939) + vinVehicle + VdsString.GetVdsString(940) + fkVehicle + VdsString.GetVdsString(941), vinList, fkList, 3);
                }
                else if (i_mFK == 3)
                {
                    //不显示fk不一致
                }
                else if (i_mFK == 4)
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(4775));
                }
                else if (i_mFK == 5)
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(4775));
                }
                else if (i_mFK == 6)
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(4775));
                }
                else if (i_mFK == 7)
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(4775));
                }
                // After this reset, a second call without a new FK parse stops the log as failed
                // and shows no message.
                i_mFK = 10;
            }
        }
        #endregion
        #region 在线识别
        /// <summary>
        /// Returns null when the response is empty or when retCode is not "0". Exceptions are
        /// rethrown, and the online caller in fullAutoIdentify swallows them.
        /// </summary>
        public static List<FeatureCodeEntity> getFC(string vin, string sessionid, string language, string country)
        {
            var value = new { vin, sessionId = sessionid, language, country };
            var retObj = "";
            try
            {
                retObj = WebConn.GetResponse3("getFullFeature", value);
                retObj = Unicode2String(retObj);
                if (!(string.IsNullOrEmpty(retObj)))
                {
                    ResponseEntity result = JsonConvert.DeserializeObject<ResponseEntity>(retObj);
                    if (result != null)
                    {
                        if (result.retCode != "0")
                            return null;
                        // retObj arrives as a JSON value inside the response. It is turned back
                        // into text and parsed again as a feature list.
                        List<FeatureCodeEntity> featureCodeList = JsonConvert.DeserializeObject<List<FeatureCodeEntity>>(Convert.ToString(result.retObj));
                        return featureCodeList;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return null;
        }
        /// <summary>
        /// Like getFC, but also stores the model year and product for A5 before returning. A retObj
        /// that deserializes to null makes those two assignments throw.
        /// </summary>
        public static FeatureCodeTotalEntity getFCTotal(string vin, string sessionid, string language, string country, string brand)
        {
            var value = new { vin, sessionId = sessionid, language, country, brand };
            string retObj = "";
            try
            {
                retObj = WebConn.GetResponse3("getFullFeatureCode", value);
                retObj = Unicode2String(retObj);
                // The whole unescaped response is written to the NLog log at Info level.
                _logger.Log(LogLevel.Info, retObj);
                if (!(string.IsNullOrEmpty(retObj)))
                {
                    ResponseEntity result = JsonConvert.DeserializeObject<ResponseEntity>(retObj);
                    if (result != null)
                    {
                        if (result.retCode != "0")
                            return null;
                        FeatureCodeTotalEntity featureCodeTotal = JsonConvert.DeserializeObject<FeatureCodeTotalEntity>(Convert.ToString(result.retObj));
                        A5_A5Utils.A5_A5Utils.modelYear = featureCodeTotal.modelYear;
                        A5_A5Utils.A5_A5Utils.product = featureCodeTotal.product;
                        return featureCodeTotal;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return null;
        }
        #endregion
        /// <summary>
        /// 转换字符json字符串
        /// </summary>
        public static string Unicode2String(string source)
        {
            return new Regex(@"\\u([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled).Replace(
                source, x => string.Empty + Convert.ToChar(Convert.ToUInt16(x.Result("$1"), 16)));
        }

        public static bool IsAbroad()
        {
            // Exact, case-sensitive comparison with the configured brand. getVehicleType uses the
            // result to decide whether to download the model's SecurityInfo file.
            return (ApplicationConfig.VdsBrand == "CDCENCRYPT");
        }
    }

}
