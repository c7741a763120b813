/*
 * Picks one VIN and one feature code for the vehicle from the values that several control units
 * report, then shows the matching result message. ReadConfigureInfoNew takes a ready-made status
 * letter from ReadConfig and only routes it to a message. ReadConfigureInfo runs
 * parseVinForConfigure and, only if that returns 0, runs parseFKForConfigure with the chosen VIN.
 * Both parse methods put EMS, ECM or VCU (the first one present) in one engine slot beside BCM and
 * IPK. They accept a value when the units that were read agree, or when validity singles one out,
 * and return a numeric code that ShowParseVinInfo or ShowParseFKInfo turns into a localized
 * message. The parse methods store the unit lists they build in the static vinListDic and
 * fkListDic, which the message methods display, and some failure paths disable Save and enable
 * Update on the main form.
 */
using NLog;
using WELDEMEX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VDS.Dico;
using VDS.ProgramAndCode;
using VDS.Units;
namespace VDS.Utils
{
    /// <summary>
    /// Every member is static; the only state is the two unit lists declared at the end of the
    /// class.
    /// </summary>
    public class ConfigureVehicle
    {
        /// <summary>
        /// 从读配置信息读取VIN和特征码,同时显示对应的消息
        /// </summary>
        /// <param name="title">标题提示信息</param>
        /// <param name="message">消息描述</param>
        /// <param name="_featureKeyDictionary">特征码列表<单元名，特征码></param>
        /// <param name="_vinDictionary">VIN码列表<单元名，VIN码></param>
        /// <param name="show">是否显示提示消息</param>
        /// <param name="fk">对话框读取的特征码</param>
        /// <param name="vin">对话框读取的VIN</param>
        /// <param name="vf">控制信息类型：3为刷写VIN提示信息，2为刷写特征码提示信息</param>
        /// <returns>true:成功读取返回,false:缺少信息或者信息不正确,详细信息见原因及描述</returns>
        public static bool ReadConfigureInfoNew(String title, String message, Dictionary<string, string> _featureKeyDictionary, Dictionary<string, string> _vinDictionary, out String fk, out String vin, bool show, int vf)
        {
            fk = "";
            vin = "";
            // The incoming dictionaries are not used: both parameters are overwritten by the out
            // values of Readconfig, and because they are passed by value the caller's references
            // stay unchanged.
            _featureKeyDictionary = null;
            _vinDictionary = null;
            // Readconfig fills vin, fk and both unit lists for the current display model and
            // returns a status letter; in the switch below, lowercase letters lead to feature-code
            // messages and uppercase letters to VIN messages.
            String readElectricStatus = ReadConfig.Instance().Readconfig(VDSCenter.Vehicle.DisplayModel, out vin, out fk, out _featureKeyDictionary, out _vinDictionary);
            // Stored before any message is shown, because ShowParseFKInfo and ShowParseVinInfo
            // display these static lists rather than their own list parameters.
            vinListDic = _vinDictionary;
            fkListDic = _featureKeyDictionary;
            int returnInt = 0;
            switch (readElectricStatus)
            {
                // a1 is the only status that succeeds with no message; a2 also returns true, but
                // first shows the code-4 feature-code message.
                case "a1":
                    return true;
                case "a2":
                    ConfigureVehicle.ShowParseFKInfo(4, title, message, vinListDic, fkListDic, vf);
                    return true;
                // The lowercase statuses b, c and d map to feature-code message codes 3, 2 and 1,
                // and all of them fail.
                case "b":
                    ConfigureVehicle.ShowParseFKInfo(3, title, message, vinListDic, fkListDic, vf);
                    return false;
                case "c":
                    ConfigureVehicle.ShowParseFKInfo(2, title, message, vinListDic, fkListDic, vf);
                    return false;
                case "d":
                    ConfigureVehicle.ShowParseFKInfo(1, title, message, vinListDic, fkListDic, vf);
                    return false;
                // Every uppercase status shows a VIN message with vf forced to 2, whatever value
                // was passed in.
                case "B":
                    vf = 2;
                    returnInt = 2;
                    ConfigureVehicle.ShowParseVinInfo(returnInt, title, message, vinListDic, fkListDic, vf);
                    return false;
                case "C":
                    vf = 2;
                    returnInt = 3;
                    ConfigureVehicle.ShowParseVinInfo(returnInt, title, message, vinListDic, fkListDic, vf);
                    return false;
                case "D":
                    vf = 2;                    
                    returnInt = 3;
                    // D normally shows VIN message 3, but falls back to message 1 when no unit VIN
                    // list came back; for example, a null or empty vinListDic gives returnInt 1.
                    if (vinListDic == null || vinListDic.Count() == 0)
                    {
                        returnInt = 1;
                    }
                    ConfigureVehicle.ShowParseVinInfo(returnInt, title, message, vinListDic, fkListDic, vf);
                    return false;
            }
            // Any other status, null included, returns false without showing a message.
            return false;
        }
        /// <summary>
        /// 从读配置信息读取VIN和特征码,同时显示对应的消息
        /// </summary>
        /// <param name="title">标题提示信息</param>
        /// <param name="message">消息描述</param>
        /// <param name="_featureKeyDictionary">特征码列表<单元名，特征码></param>
        /// <param name="_vinDictionary">VIN码列表<单元名，VIN码></param>
        /// <param name="show">是否显示提示消息</param>
        /// <param name="fk">对话框读取的特征码</param>
        /// <param name="vin">对话框读取的VIN</param>
        /// <param name="vf">控制信息类型：3为刷写VIN提示信息，2为刷写特征码提示信息</param>
        /// <returns>true:成功读取返回,false:缺少信息或者信息不正确,详细信息见原因及描述</returns>
        public static bool ReadConfigureInfo(String title, String message, Dictionary<string, string> _featureKeyDictionary, Dictionary<string, string> _vinDictionary, out String fk, out String vin, bool show, int vf)
        {
            fk = "";
            vin = "";
            #region 读取VIN
            // This must run first: the VIN it picks is passed to the feature-code step, and it
            // replaces vinListDic, which the messages below display.
            int returnInt = parseVinForConfigure(_vinDictionary, out vin);
            if (returnInt != 0)
            {//某个单元VIN存在问题  
                // Any nonzero code, the fall-through 10 included, shows a VIN message; codes 1 to
                // 3 have fixed texts, and any other code shows title and message instead.
                vf = 2;
                // At this point fkListDic still holds whatever an earlier call stored, because
                // parseFKForConfigure has not run yet.
                ConfigureVehicle.ShowParseVinInfo(returnInt, title, message, vinListDic, fkListDic, vf);
                return false;
            }
            #endregion
            #region 读取特征码
            // vin is the value just chosen; show decides whether a success message appears inside
            // the parse.
            returnInt = parseFKForConfigure(_featureKeyDictionary, vin, out fk, show, vf);
            if (returnInt == 0)
            {//正常          
                return true;
            }
            else if (returnInt == 4)
            {
                // Code 4 means all three feature codes are valid but one disagrees; it counts as a
                // warning, so the message is shown but the read still succeeds.
                ConfigureVehicle.ShowParseFKInfo(returnInt, title, message, vinListDic, fkListDic, vf);
                return true;
            }
            else
            {
                // Codes 1, 2 and 5 fail, each with its fixed text.
                ConfigureVehicle.ShowParseFKInfo(returnInt, title, message, vinListDic, fkListDic, vf);
                return false;
            }
            #endregion
        }
        /// <summary>
        /// 默认读电子VIN的优先级为VCU->BCM->IPK
        /// </summary>
        /// <param name="_vinList">电子VIN码列表</param>
        /// <param name="vin">返回的电子VIN</param>
        /// <returns>1-没有VIN码被读到;2-被读到VIN不相等并且不满足优先级;3-VIN不符合规范,0-正常</returns>
        public static int parseVinForConfigure(Dictionary<string, string> _vinList, out string vin)
        {
            // Collects only the units that were actually read; its Count decides which agreement
            // rules apply below.
            Dictionary<string, string> vinDic = new Dictionary<string, string>();
            vin = "";
            // null means the unit was not read at all, while an empty string marks a unit that was
            // read but failed checkVINStrict; the slot tests below use null to tell which units
            // are absent.
            String vcuVin = null;
            String ipkVin = null;
            String bcmVin = null;
            // EMS, ECM and VCU share the vcuVin slot and are tried in that order, so when EMS is
            // present the ECM and VCU entries are ignored. Values must be non-null, because
            // ToString is called on them.
            if (_vinList.Keys.Contains("EMS"))
            {
                if (Vehicle.checkVINStrict(_vinList["EMS"].ToString()))
                {
                    vcuVin = _vinList["EMS"].ToString();
                }
                else
                {//VIN不合规范,弹出提示
                    vcuVin = "";
                }
                // vin is overwritten by every unit found, so before the rules below it holds the
                // last present of engine, BCM and IPK; for example, {ECM: X, IPK: Y} leaves vin =
                // Y.
                vin = vcuVin;
                vinDic.Add("EMS", _vinList["EMS"].ToString());
            }
            else if (_vinList.Keys.Contains("ECM"))
            {
                if (Vehicle.checkVINStrict(_vinList["ECM"].ToString()))
                {
                    vcuVin = _vinList["ECM"].ToString();
                }
                else
                {//VIN不合规范,弹出提示
                    vcuVin = "";
                }
                vin = vcuVin;
                vinDic.Add("ECM", _vinList["ECM"].ToString());
            }
            else if (_vinList.Keys.Contains("VCU"))
            {
                if (Vehicle.checkVINStrict(_vinList["VCU"].ToString()))
                {
                    vcuVin = _vinList["VCU"].ToString();
                }
                else
                {//VIN不合规范,弹出提示
                    vcuVin = "";
                }
                vin = vcuVin;
                // Unlike the other branches, this stores the checked value, so an invalid VCU VIN
                // is listed as an empty string.
                vinDic.Add("VCU", vcuVin);
            }
            if (_vinList.Keys.Contains("BCM"))
            {
                if (Vehicle.checkVINStrict(_vinList["BCM"].ToString()))
                {
                    bcmVin = _vinList["BCM"].ToString();
                }
                else
                {//VIN不合规范,弹出提示
                    bcmVin = "";
                }
                vin = bcmVin;
                vinDic.Add("BCM", _vinList["BCM"].ToString());
            }
            if (_vinList.Keys.Contains("IPK"))
            {
                if (Vehicle.checkVINStrict(_vinList["IPK"].ToString()))
                {
                    ipkVin = _vinList["IPK"].ToString();
                }
                else
                {//VIN不合规范,弹出提示
                    ipkVin = "";
                }
                vin = ipkVin;
                vinDic.Add("IPK", _vinList["IPK"].ToString());
            }
            // Published for the message methods, which show this list rather than the caller's.
            vinListDic = vinDic;

            if (vinDic.Count == 0)
            {
                return 1;//读不到VCU/BCM/IPK
            }
            if (vinDic.Count > 1)
            {//存在VIN相互矛盾的情况
                bool normalStatus = false;
                // With two units, the null slot tells which pair was read. When the pair agrees,
                // vin already holds their shared value (it was set to the later one), so only the
                // final strict check in TipInfo2 remains.
                if (vinDic.Count == 2)
                {
                    if (vcuVin == null)
                    {
                        if (bcmVin == ipkVin)
                        {
                            normalStatus = true;
                            // TipInfo2 rejects a VIN only while VDSCore.DeviceStatus is true; with
                            // the device off, a matching pair returns 0 even if its VIN fails the
                            // check.
                            if (!TipInfo2(ipkVin))
                            {
                                return 3;
                            }
                            return 0;
                        }
                    }
                    else if (bcmVin == null)
                    {
                        if (vcuVin == ipkVin)
                        {
                            normalStatus = true;
                            if (!TipInfo2(vcuVin))
                            {
                                return 3;
                            }
                            return 0;
                        }
                    }
                    else if (ipkVin == null)
                    {
                        if (vcuVin == bcmVin)
                        {
                            normalStatus = true;
                            if (!TipInfo2(vcuVin))
                            {
                                return 3;
                            }
                            return 0;
                        }
                    }
                }
                // Three matching units are handled the same way as a matching pair.
                if (vinDic.Count == 3)
                {
                    if (vcuVin == bcmVin && bcmVin == ipkVin)
                    {
                        normalStatus = true;
                        if (!TipInfo2(vcuVin))
                        {
                            return 3;
                        }
                        return 0;
                    }
                }
                // The units disagree, so a value is accepted only when validity singles one out.
                if (!normalStatus)
                {
                    if (vinDic.Count == 2)
                    {
                        if (vcuVin == null)
                        {
                            // If exactly one of the pair passes checkVINStrict, that one wins;
                            // both valid but different, or both invalid, returns 2. For example,
                            // BCM invalid and IPK = X valid gives vin = X and 0.
                            if (!Vehicle.checkVINStrict(bcmVin) && Vehicle.checkVINStrict(ipkVin))
                            {
                                vin = ipkVin;
                                return 0;
                            }
                            else if (Vehicle.checkVINStrict(bcmVin) && !Vehicle.checkVINStrict(ipkVin))
                            {
                                vin = bcmVin;
                                return 0;
                            }
                            return 2;
                        }
                        else if (bcmVin == null)
                        {
                            if (!Vehicle.checkVINStrict(vcuVin) && Vehicle.checkVINStrict(ipkVin))
                            {
                                vin = ipkVin;
                                return 0;
                            }
                            else if (Vehicle.checkVINStrict(vcuVin) && !Vehicle.checkVINStrict(ipkVin))
                            {
                                vin = vcuVin;
                                return 0;
                            }
                            return 2;
                        }
                        else if (ipkVin == null)
                        {
                            if (!Vehicle.checkVINStrict(vcuVin) && Vehicle.checkVINStrict(bcmVin))
                            {
                                vin = bcmVin;
                                return 0;
                            }
                            else if (Vehicle.checkVINStrict(vcuVin) && !Vehicle.checkVINStrict(bcmVin))
                            {
                                vin = vcuVin;
                                return 0;
                            }
                            return 2;
                        }
                    }
                    if (vinDic.Count == 3)
                    {
                        // Three units disagree. The first three flags mean that only one unit
                        // passes the check; the last three mean that one unit fails while the
                        // other two pass and match.
                        bool vcuTrue = Vehicle.checkVINStrict(vcuVin) && !Vehicle.checkVINStrict(bcmVin) && !Vehicle.checkVINStrict(ipkVin);
                        bool bcmTrue = !Vehicle.checkVINStrict(vcuVin) && Vehicle.checkVINStrict(bcmVin) && !Vehicle.checkVINStrict(ipkVin);
                        bool iokTrue = !Vehicle.checkVINStrict(vcuVin) && !Vehicle.checkVINStrict(bcmVin) && Vehicle.checkVINStrict(ipkVin);
                        bool vcuErrorBool = !Vehicle.checkVINStrict(vcuVin) && Vehicle.checkVINStrict(bcmVin) && Vehicle.checkVINStrict(ipkVin) && bcmVin == ipkVin;
                        bool bcmErrorBool = Vehicle.checkVINStrict(vcuVin) && !Vehicle.checkVINStrict(bcmVin) && Vehicle.checkVINStrict(ipkVin) && vcuVin == ipkVin;
                        bool iokErrorBool = Vehicle.checkVINStrict(vcuVin) && Vehicle.checkVINStrict(bcmVin) && !Vehicle.checkVINStrict(ipkVin) && vcuVin == bcmVin;
                        // A single valid unit wins; for example, only BCM valid gives vin =
                        // bcmVin.
                        if (vcuTrue || bcmTrue || iokTrue)
                        {
                            if (vcuTrue)
                            {
                                vin = vcuVin;
                            }
                            else if (bcmTrue)
                            {
                                vin = bcmVin;
                            }
                            else if (iokTrue)
                            {
                                vin = ipkVin;
                            }
                            return 0;
                        }
                        else if (vcuErrorBool || bcmErrorBool || iokErrorBool)
                        {
                            // A failing unit is outvoted by the matching pair, and vin takes that
                            // pair's value; for example, an invalid VCU with BCM = IPK = X gives
                            // vin = X.
                            if (vcuErrorBool)
                            {
                                vin = bcmVin;
                            }
                            else if (bcmErrorBool)
                            {
                                vin = vcuVin;
                            }
                            else if (iokErrorBool)
                            {
                                vin = vcuVin;
                            }
                            return 0;
                        }
                        // Reached when all three are valid but not all equal, when all are
                        // invalid, or when one is invalid and the other two differ.
                        return 2;
                    }
                }
            }
            else
            {
                // Exactly one unit was read and vin already holds its value, so only the strict
                // check in TipInfo2 decides.
                if (vcuVin != null)
                {
                    if (!TipInfo2(vcuVin))
                    {
                        return 3;
                    }
                    return 0;
                }
                else if (bcmVin != null)
                {
                    if (!TipInfo2(bcmVin))
                    {
                        return 3;
                    }
                    return 0;
                }
                else if (ipkVin != null)
                {
                    if (!TipInfo2(ipkVin))
                    {
                        return 3;
                    }
                    return 0;
                }
            }
            // Fall-through value; ShowParseVinInfo has no text for 10 and would show the caller's
            // title and message.
            return 10;
        }
        /// <summary>
        /// 读特征码默认按照一定规则1、错误->2、确定->3、缺失
        /// </summary>
        /// <param name="_fkList">返回已经读取的特征码<单元名，特征码></param>
        /// <param name="vin">电子VIN码，用于校验特征码露出状态</param>
        /// <param name="fk">输出值，返回读到的特征码</param>
        /// <param name="_show">是否显示消息提示</param>
        /// <returns>1，没读取到特征码；2，特征码错误；4，特征码不一致；5，无可用特征码；0，特征码正常</returns>
        private static int parseFKForConfigure(Dictionary<string, string> _fkList, string vin, out string fk, bool show, int vf)
        {
            // Same slot layout as parseVinForConfigure, but values are kept as read and are not
            // checked here; null still means the unit was not read.
            Dictionary<string, string> fkDic = new Dictionary<string, string>();
            bool normalStutus = false;
            fk = "";
            String vcuFk = null;
            String ipkFk = null;
            String bcmFk = null;
            // EMS, ECM and VCU again share one slot, with the first present winning; fk ends up as
            // the last present of engine, BCM and IPK.
            if (_fkList.Keys.Contains("EMS"))
            {
                vcuFk = _fkList["EMS"].ToString();
                fk = vcuFk;
                fkDic.Add("EMS", _fkList["EMS"].ToString());
            }
            else if (_fkList.Keys.Contains("ECM"))
            {
                vcuFk = _fkList["ECM"].ToString();
                fk = vcuFk;
                fkDic.Add("ECM", _fkList["ECM"].ToString());
            }
            else if (_fkList.Keys.Contains("VCU"))
            {
                vcuFk = _fkList["VCU"].ToString();
                fk = vcuFk;
                fkDic.Add("VCU", vcuFk);
            }
            if (_fkList.Keys.Contains("BCM"))
            {
                bcmFk = _fkList["BCM"].ToString();
                fk = bcmFk;
                fkDic.Add("BCM", _fkList["BCM"].ToString());
            }
            if (_fkList.Keys.Contains("IPK"))
            {
                ipkFk = _fkList["IPK"].ToString();
                fk = ipkFk;
                fkDic.Add("IPK", _fkList["IPK"].ToString());
            }
            // Replaces the shared list shown by every later message, including the success message
            // 160 below.
            fkListDic = fkDic;
            if (fkDic.Count == 0)
            {
                return 1;
            }
            // Two codes that are read and equal: fk takes the shared value, which then goes
            // through the single-value check below.
            if (fkDic.Count == 2)
            {
                if (vcuFk == null && bcmFk == ipkFk)
                {
                    //VCUFK没读到，其他两个一致
                    fk = bcmFk;
                    normalStutus = true;
                }
                else if (bcmFk == null && vcuFk == ipkFk)
                {
                    //BCMFK没读到，其他两个一致
                    fk = vcuFk;
                    normalStutus = true;
                }
                else if (ipkFk == null && bcmFk == vcuFk)
                {
                    //IPKFK没读到，其他两个一致
                    fk = vcuFk;
                    normalStutus = true;
                }
            }
            // Three equal codes are treated like a single value.
            if (fkDic.Count == 3 && vcuFk == bcmFk && bcmFk == ipkFk)
            {
                //3个都一样
                normalStutus = true;
                fk = vcuFk;
            }
            // A single code, or an agreeing set, must pass checkFK; otherwise Save is disabled,
            // Update is enabled and 2 is returned. With a single code, fk already holds it from
            // the collection step.
            if (fkDic.Count == 1 || normalStutus)
            {//单元只有电子VIN，此时不用考虑到优先级
                if (!Vehicle.checkFK(fk))
                {//特征码错误
                    VDSCenter.VDSForm.btnConfigureSave.Enabled = false;
                    VDSCenter.VDSForm.btnConfigureUpdate.Enabled = true;
                    return 2;
                }
                if (show)
                {
                    // The success message appears only when show is true, and the lists it shows
                    // come from the static fields.
                    VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(160), "", vinListDic, fkListDic, vf);
                }
                return 0;
            }
            else if (fkDic.Count == 2)
            {//存在2个单元特征码读取
                // Two different codes: exactly one passing checkFK wins. Both passing or both
                // failing leaves normalStutus false, which gives 5 with Save disabled.
                if (vcuFk == null)
                {//EMS没有读到FK，
                    if (!Vehicle.checkFK(bcmFk) && Vehicle.checkFK(ipkFk))
                    {
                        fk = ipkFk;
                        normalStutus = true;
                    }
                    else if (Vehicle.checkFK(bcmFk) && !Vehicle.checkFK(ipkFk))
                    {
                        fk = bcmFk;
                        normalStutus = true;
                    }
                }
                else if (bcmFk == null)
                {//BCM没有读到FK
                    if (!Vehicle.checkFK(vcuFk) && Vehicle.checkFK(ipkFk))
                    {
                        fk = ipkFk;
                        normalStutus = true;
                    }
                    else if (Vehicle.checkFK(vcuFk) && !Vehicle.checkFK(ipkFk))
                    {
                        fk = vcuFk;
                        normalStutus = true;
                    }
                }
                else if (ipkFk == null)
                {//IPKFK没读到
                    if (!Vehicle.checkFK(bcmFk) && Vehicle.checkFK(vcuFk))
                    {
                        fk = vcuFk;
                        normalStutus = true;
                    }
                    else if (Vehicle.checkFK(bcmFk) && !Vehicle.checkFK(vcuFk))
                    {
                        fk = bcmFk;
                        normalStutus = true;
                    }
                }
                if (!normalStutus)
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
            else
            {//3个特征码存在
                // Three codes, not all equal. The first three flags mean only one code is valid;
                // the next three mean one is invalid while the other two are valid and match; the
                // last three mean all are valid and a named pair matches.
                bool vcuTrue = Vehicle.checkFK(vcuFk) && !Vehicle.checkFK(bcmFk) && !Vehicle.checkFK(ipkFk);
                bool bcmTrue = !Vehicle.checkFK(vcuFk) && Vehicle.checkFK(bcmFk) && !Vehicle.checkFK(ipkFk);
                bool iokTrue = !Vehicle.checkFK(vcuFk) && !Vehicle.checkFK(bcmFk) && Vehicle.checkFK(ipkFk);
                bool vcuErrorBool = !Vehicle.checkFK(vcuFk) && Vehicle.checkFK(bcmFk) && Vehicle.checkFK(ipkFk) && bcmFk == ipkFk;
                bool bcmErrorBool = Vehicle.checkFK(vcuFk) && !Vehicle.checkFK(bcmFk) && Vehicle.checkFK(ipkFk) && vcuFk == ipkFk;
                bool iokErrorBool = Vehicle.checkFK(vcuFk) && Vehicle.checkFK(bcmFk) && !Vehicle.checkFK(ipkFk) && vcuFk == bcmFk;
                bool threeTrue = Vehicle.checkFK(vcuFk) && Vehicle.checkFK(bcmFk) && Vehicle.checkFK(ipkFk) && bcmFk == ipkFk;
                bool vcuErrorBool2 = Vehicle.checkFK(vcuFk) && Vehicle.checkFK(bcmFk) && Vehicle.checkFK(ipkFk) && vcuFk == ipkFk;
                bool bcmErrorBool2 = Vehicle.checkFK(vcuFk) && Vehicle.checkFK(bcmFk) && Vehicle.checkFK(ipkFk) && vcuFk == bcmFk;
                // Checked first: an invalid code outvoted by a matching valid pair succeeds; for
                // example, IPK invalid with EMS = BCM = K gives fk = K and 0.
                if (vcuErrorBool || bcmErrorBool || iokErrorBool)
                {
                    if (vcuErrorBool)
                    {
                        fk = bcmFk;
                    }
                    else if (bcmErrorBool)
                    {
                        fk = vcuFk;
                    }
                    else if (iokErrorBool)
                    {
                        fk = vcuFk;
                    }
                    if (show)
                    {
                        VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(160), "", vinListDic, fkListDic, vf);
                    }
                    return 0;
                }
                // A single valid code wins, even though the other two were read.
                if (vcuTrue || bcmTrue || iokTrue)
                {
                    if (vcuTrue)
                    {
                        fk = vcuFk;
                    }
                    else if (bcmTrue)
                    {
                        fk = bcmFk;
                    }
                    else if (iokTrue)
                    {
                        fk = ipkFk;
                    }
                    if (show)
                    {
                        VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(160), "", vinListDic, fkListDic, vf);
                    }
                    return 0;
                }

                // All three are valid with one odd code: fk takes the majority value, for example
                // VCU = K, BCM = M, IPK = K sets vcuErrorBool2 and fk = K. The return is 4, which
                // the caller shows as a warning; no success message is shown here and the buttons
                // are left as they are.
                if (threeTrue || vcuErrorBool2 || bcmErrorBool2)
                {
                    if (threeTrue)
                    {
                        fk = bcmFk;
                    }
                    else if (vcuErrorBool2)
                    {
                        fk = vcuFk;
                    }
                    else if (bcmErrorBool2)
                    {
                        fk = vcuFk;
                    }
                    return 4;
                }
                // Nothing decides the result, for example when all three are valid and all
                // different, all are invalid, or one is invalid and the other two differ.
                VDSCenter.VDSForm.btnConfigureSave.Enabled = false;
                VDSCenter.VDSForm.btnConfigureUpdate.Enabled = true;
            }
            return 5;
        }
        /// <summary>
        /// 解析特征码/电子VIN的综合款在报文应答错误，电子VIN不规范时的提示信息
        /// </summary>
        /// <param name="i">提示信息类型：1,2,3,4,5代表特征码提示信息</param>
        /// <param name="title">标题</param>
        /// <param name="message">信息</param>
        /// <param name="_vinList">电子VIN列表</param>
        /// <param name="_fkList">特征码列表</param>
        /// <param name="vf">控制信息类型：3为刷写VIN提示信息，2为刷写特征码提示信息</param>
        private static void ShowParseFKInfo(int i, String title, String message, Dictionary<string, string> _vinList, Dictionary<string, string> _fkList, int vf)
        {
            // Messages appear only while VDSCore.DeviceStatus is true; otherwise the call does
            // nothing. The lists shown are the static vinListDic and fkListDic, not the _vinList
            // and _fkList parameters.
            if (VDSCore.DeviceStatus)
            {
                // Codes 1 to 5 share title text 921, and codes 3 and 5 show the same body text
                // 924; any other code shows the caller's title and message.
                if (i == 1)
                {
                    VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(921), VdsString.GetVdsString(922), vinListDic, fkListDic, vf);
                }
                else if (i == 2)
                {
                    VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(921), VdsString.GetVdsString(923), vinListDic, fkListDic, vf);
                }
                else if (i == 3)
                {
                    VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(921), VdsString.GetVdsString(924), vinListDic, fkListDic, vf);
                }
                else if (i == 4)
                {
                    VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(921), VdsString.GetVdsString(925), vinListDic, fkListDic, vf);
                }
                else if (i == 5)
                {
                    VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(921), VdsString.GetVdsString(924), vinListDic, fkListDic, vf);
                }               
                else
                {
                    VDSCenter.ShowVDSMessageBox2(title, message, ConfigureVehicle.vinListDic, ConfigureVehicle.fkListDic, vf);
                }
            }
        }
        /// <summary>
        /// VIN counterpart of ShowParseFKInfo: codes 1 to 3 map to fixed texts under title 926, any
        /// other code shows title and message, and nothing is shown while VDSCore.DeviceStatus is
        /// false.
        /// </summary>
        private static void ShowParseVinInfo(int i, String title, String message, Dictionary<string, string> _vinList, Dictionary<string, string> _fkList, int vf)
        {
            if (VDSCore.DeviceStatus)
            {
                if (i == 1)
                {
                    VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(926), VdsString.GetVdsString(927), vinListDic, fkListDic, vf);
                }
                else if (i == 2)
                {
                    VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(926), VdsString.GetVdsString(928), vinListDic, fkListDic, vf);
                }
                else if (i == 3)
                {
                    VDSCenter.ShowVDSMessageBox2(VdsString.GetVdsString(926), VdsString.GetVdsString(929), vinListDic, fkListDic, vf);
                }
                else
                {
                    // The fallback always passes 3 as the message type, whatever vf was given.
                    VDSCenter.ShowVDSMessageBox2(title, message, ConfigureVehicle.vinListDic, ConfigureVehicle.fkListDic, 3);
                }
            }
        }

        /// <summary>
        /// Final strict VIN check for parseVinForConfigure. It fails only when the device is on and
        /// the VIN does not pass checkVINStrict, and in that case it disables Save and enables
        /// Update on the main form; with the device off, any VIN returns true.
        /// </summary>
        private static bool TipInfo2(string vin)
        {
            if (VDSCore.DeviceStatus && !Vehicle.checkVINStrict(vin))
            {
                VDSCenter.VDSForm.btnConfigureUpdate.Enabled = true;
                VDSCenter.VDSForm.btnConfigureSave.Enabled = false;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Unit-to-VIN list last built by parseVinForConfigure or loaded by ReadConfigureInfoNew;
        /// being static, it is shared by every caller and is replaced, not merged, on each parse.
        /// </summary>
        private static Dictionary<string, string> vinListDic = new Dictionary<string, string>();
        /// <summary>
        /// Unit-to-feature-code list, set in the same way by parseFKForConfigure or
        /// ReadConfigureInfoNew.
        /// </summary>
        private static Dictionary<string, string> fkListDic = new Dictionary<string, string>();
    }
}
