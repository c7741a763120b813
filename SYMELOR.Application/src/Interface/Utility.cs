/*
 * Loads diagnostic resource files into in-memory objects and answers queries against them. A5, A6
 * and A2 files are XML. Each is read either through Encrypt.DecipherFileToStr or as plain text,
 * parsed into an XmlDocument and passed to the matching Build method. That method rebuilds the
 * instance field a5item, a6item or a2item, and the public Open methods then return that same field
 * object through an out parameter. Because of this, each load on one Utility instance replaces the
 * shared state, and failure detail is left in the A5error and A6error fields. OBD data is
 * decrypted and deserialized from JSON instead. The remaining members do four jobs: pick
 * communication parameters for one ECU family, translate keywords through an A6 string table with
 * a fixed set of built-in entries, build one read request string per DID, and prune A5 parameters
 * by ECU codes and feature codes.
 */
using System;
using NLog;
using System.Windows.Forms;
using System.Xml;
using System.Collections.ObjectModel;
using SYMELOR.Application.Definition;
using System.Collections.Generic;
using System.Linq;
using SYMELOR.Support.Tools;
using SYMELOR.Support.Error;
using SYMELOR.Support.Utilty.Windows;
using CodingManager = Brinetra.GALBERA.SMCS.CodingManager;
using ToolBox.Computer;
using ToolBox.DataStruct.Json;

namespace SYMELOR.Application.Interface
{
    /// <summary>
    /// Utility的摘要说明
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Shared by every instance. It receives the requested paths at info level, exception text
        /// at debug level, A2 structure problems at warning level, and the computed ECU code string
        /// and removed parameters at debug level.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #region 变量

        /// <summary>
        /// A5文件对象
        /// </summary>
        private A5Item a5item = new A5Item();

        /// <summary>
        /// A5错误信息
        /// </summary>
        private string A5error;

        /// <summary>
        /// A6文件对象
        /// </summary>
        private A6Item a6item = new A6Item();

        /// <summary>
        /// A6错误信息
        /// </summary>
        private string A6error;

        /// <summary>
        /// A2文件对象
        /// </summary>
        private A2Item a2item = new A2Item();

        /// <summary>
        /// OBD文件对象
        /// </summary>
        private OBDItem obditem = new OBDItem();

        /// <summary>
        /// Used only by IsFCMatched, which hands its two strings to IsApplicable on this field
        /// whenever neither of its own shortcuts applies.
        /// </summary>
        private CodingManager cm = new CodingManager();

        /// <summary>
        /// Used by getECUCodesRqsCmd to send the ECU code read. The static generateECUCodes cannot
        /// reach this field, so it creates its own Data object for the receive side.
        /// </summary>
        private Data da = new Data();

        #endregion

        #region A5 and A6

        #region 载入文件到对象

        /// <summary>
        /// 根据指定的EDA资源文件路径打开一个EDA资源文件操作的句柄
        /// </summary>
        /// <param name="a5path">A5路径</param>
        /// <param name="a6path">A6路径</param>
        /// <param name="a5">指针A5对象</param>
        /// <param name="a6">指针A6对象</param>
        /// <param name="a5err">A5错误信息</param>
        /// <param name="a6err">A6错误信息</param>
        /// <returns>返回状态，true为成功，false为失败并返回错误信息。</returns>
        public ErrorContain OpenHandle(string a5path, string a6path, out A5Item a5, out A6Item a6, out string a5err,
                                       out string a6err)
        {
            // These fresh objects are only placeholders. Every return path below assigns a5 and a6
            // again, and on success they become the a5item and a6item field objects that the
            // decode step just built.
            a5 = new A5Item();
            a6 = new A6Item();
            // The A5 path goes through IsNullOrEmpty and the A6 path through explicit null and ""
            // tests. Either way, a missing path returns MsgNullOrEmpty with all four outs null
            // before anything is logged or read. For example, a valid A5 path with a null A6 path
            // reads neither file.
            if (string.IsNullOrEmpty(a5path) || a5path == "" || a6path == null || a6path == "")
            {
                a5 = null;
                a6 = null;
                a5err = null;
                a6err = null;
                return new ErrorContain(true, ErrorNumberType.MsgNullOrEmpty);
            }
            // This is logged before either file is read, so these entries record only which paths
            // were requested, not the outcome.
            Logger.Info("数据载入成功！");
            Logger.Info("A5 Path|" + a5path);
            Logger.Info("A6 Path|" + a6path);
            try
            {
                
                // The A5 file is decoded before the A6 file, so an A5 failure returns here without
                // opening the A6 path. The returned a6err is then whatever A6error still holds
                // from an earlier A6 build on this instance, or null if none has run.
                ErrorContain err = DecodeResFileToObject(a5path, "A5");
                if (err.ErrorOccurred)
                {
                    a5 = null;
                    a6 = null;
                    a5err = A5error;
                    a6err = A6error;
                    return new ErrorContain(true, err.ReturnCode);
                }
                else
                {
                    a5 = a5item;
                }

                // When the A6 step fails, the a5 out is reset to null even though A5 loaded. The
                // a5item field still holds that built A5 object, and the next load replaces it.
                err = DecodeResFileToObject(a6path, "A6");
                if (err.ErrorOccurred)
                {
                    a5 = null;
                    a6 = null;
                    a5err = A5error;
                    a6err = A6error;
                    return new ErrorContain(true, err.ReturnCode);
                }
                else
                {
                    a6 = a6item;
                }
                a5err = null;
                a6err = null;
                // An ErrorContain built with no arguments is this class's success value. All of
                // the Open methods use the same convention.
                return new ErrorContain();
            }
            catch (Exception e)
            {
                // DecodeResFileToObject already turns exceptions from decrypting, parsing and
                // building into an error code. This handler covers anything else and is the only
                // place in this method that logs exception text.
                a5 = null;
                a6 = null;
                a5err = A5error;
                a6err = A6error;
                Logger.Debug(e.ToString());
                return new ErrorContain(true, ErrorNumberType.ResolveDataError);
            }
        }

        /// <summary>
        /// 根据指定的EDA资源文件路径打开一个EDA资源文件操作的句柄
        /// </summary>
        /// <param name="a5path">A5路径</param>
        /// <param name="a6path">A6路径</param>
        /// <param name="a5">指针A5对象</param>
        /// <param name="a6">指针A6对象</param>
        /// <param name="a5err">A5错误信息</param>
        /// <param name="a6err">A6错误信息</param>
        /// <returns>返回状态，true为成功，false为失败并返回错误信息。</returns>
        public ErrorContain OpenHandlewithoutEncode(string a5path, string a6path, out A5Item a5, out A6Item a6,
                                                    out string a5err, out string a6err)
        {
            // This is the plain-text variant of OpenHandle. Here the paths are logged before
            // validation, so a null path is logged as an empty value after the "|" separator.
            a5 = new A5Item();
            a6 = new A6Item();
            Logger.Info("数据载入成功！");
            Logger.Info("A5 Path|" + a5path);
            Logger.Info("A6 Path|" + a6path);

            // Same rule as OpenHandle: either path null or empty yields MsgNullOrEmpty with all
            // outs null and no file read.
            if (string.IsNullOrEmpty(a5path) || a5path == "" || a6path == null || a6path == "")
            {
                a5 = null;
                a6 = null;
                a5err = null;
                a6err = null;
                return new ErrorContain(true, ErrorNumberType.MsgNullOrEmpty);
            }

            try
            {
                // Plain-text read; a builder that fails a check is a failure here too.
                ErrorContain err = ReadResFileToObject(a5path, "A5");
                if (err.ErrorOccurred)
                {
                    a5 = null;
                    a6 = null;
                    a5err = A5error;
                    a6err = A6error;
                    return new ErrorContain(true, err.ReturnCode);
                }
                else
                {
                    a5 = a5item;
                }

                // The A6 file is read only after the A5 file succeeded. A failure here nulls both
                // outs, so a caller never receives one file without the other.
                err = ReadResFileToObject(a6path, "A6");
                if (err.ErrorOccurred)
                {
                    a5 = null;
                    a6 = null;
                    a5err = A5error;
                    a6err = A6error;
                    return new ErrorContain(true, err.ReturnCode);
                }
                else
                {
                    a6 = a6item;
                }
                a5err = null;
                a6err = null;
                return new ErrorContain();
            }
            catch (Exception)
            {
                // Unlike OpenHandle, this handler does not log the exception. Only the error code
                // and the error fields remain.
                a5 = null;
                a6 = null;
                a5err = A5error;
                a6err = A6error;
                return new ErrorContain(true, ErrorNumberType.ResolveDataError);
            }
        }

        /// <summary>
        /// Loads only an A6 file, as plain text. When the read reports an error, a6 keeps the empty
        /// A6Item created on the first line instead of being set to null, so callers need to test
        /// the returned ErrorContain rather than a6.
        /// </summary>
        public ErrorContain OpenA6Test(string a6path, out A6Item a6, out string a6err)
        {
            a6 = new A6Item();

            // A null or empty path returns MsgNullOrEmpty with a null a6 and null message, and the
            // disk is never touched.
            if (string.IsNullOrEmpty(a6path) || a6path == "")
            {
                a6 = null;
                a6err = null;
                return new ErrorContain(true, ErrorNumberType.MsgNullOrEmpty);
            }

            try
            {
                // On success a6 becomes the a6item field that BuildA6Item just replaced, so a
                // later load on this instance points the field at a new object but leaves this one
                // as it is.
                ErrorContain err = ReadResFileToObject(a6path, "A6");
                if (err.ErrorOccurred)
                {
                    a6err = A6error;
                    return new ErrorContain(true, err.ReturnCode);
                }
                else
                {
                    a6 = a6item;
                }
                a6err = null;
                return new ErrorContain();
            }
            catch (Exception)
            {
                a6 = null;
                a6err = A6error;
                return new ErrorContain(true, ErrorNumberType.ResolveDataError);
            }
        }

        //最新A5文件测试
        public bool GetA5Parameters(string a5path, out A5Item a5)
        {
            // Reads a plain-text A5 file and reports only true or false. The error code and the
            // A5error text are dropped. There is no separate path check: any failure, including an
            // exception, ends with a5 null and false. On success a5 is the shared a5item field.
            try
            {
                ErrorContain err = ReadResFileToObject(a5path, "A5");
                if (err.ErrorOccurred)
                {
                    a5 = null;
                    return false;
                }
                a5 = a5item;
                return true;
            }
            catch (Exception)
            {
                a5 = null;
                return false;
            }
        }
        #endregion

        #region 建立A5文件对象
        /// <summary>
        /// 建立A5文件对象
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <returns></returns>
        protected bool BuildA5Item(XmlDocument xmldoc)
        {
            // Both the field object and the error text are reset first. A successful build
            // therefore leaves A5error empty, and a failed one leaves exactly one ":<name>错误"
            // message for the first problem found. Every check returns at once, so after a failure
            // a5item holds a partly filled object.
            a5item = new A5Item();
            A5error = "";

            // The root element must be GALBERAEcuDiagnosticData. Only direct children of it are
            // looked up below.
            XmlNode xmlA5Item = xmldoc.SelectSingleNode("GALBERAEcuDiagnosticData");
            if (xmlA5Item == null)
            {
                A5error = ":GALBERAEcuDiagnosticData错误";
                return false;
            }

            #region 判断节点是否存在

            // All section nodes are fetched up front with paths relative to the root. Only the
            // sections tested just below must exist. When a UIGroup subsection, SecuritAccess or
            // EcuCodes is absent, the matching loop is skipped and its list stays empty or
            // untouched.
            XmlNode bases = xmlA5Item.SelectSingleNode("BasicInformation");
            XmlNode securit = xmlA5Item.SelectSingleNode("BasicInformation/SecuritAccess");
            XmlNode dtcs = xmlA5Item.SelectSingleNode("DTCs");
            XmlNode allpara = xmlA5Item.SelectSingleNode("UIGroup/LiveData/AllParameters");
            XmlNode paragroup = xmlA5Item.SelectSingleNode("UIGroup/LiveData/ParaGroup");
            XmlNode iocontrol = xmlA5Item.SelectSingleNode("UIGroup/IOControl");
            XmlNode regulargroup = xmlA5Item.SelectSingleNode("UIGroup/SnapShot/RegularGroup");
            XmlNode globalgroup = xmlA5Item.SelectSingleNode("UIGroup/SnapShot/GlobalGroup");
            XmlNode localgroup = xmlA5Item.SelectSingleNode("UIGroup/SnapShot/LocalGroup");
            XmlNode basicinfo = xmlA5Item.SelectSingleNode("UIGroup/EcuIdInfo/BasicInfo");
            XmlNode detailinfo = xmlA5Item.SelectSingleNode("UIGroup/EcuIdInfo/DetailInfo");
            XmlNode did = xmlA5Item.SelectSingleNode("DIDInformation");
            XmlNode parameters = xmlA5Item.SelectSingleNode("Parameters");
            XmlNode eccodes = xmlA5Item.SelectSingleNode("EcuCodes");
            XmlNode logHistory = xmlA5Item.SelectSingleNode("RevisionLog");

            // The order of these tests decides which message is reported when several sections are
            // missing. For example, a file lacking both DTCs and Parameters reports ":DTCs错误".
            if (bases == null)
            {
                A5error = ":BasicInformation错误";
                return false;
            }
            if (dtcs == null)
            {
                A5error = ":DTCs错误";
                return false;
            }
            if (xmlA5Item.SelectSingleNode("UIGroup") == null)
            {
                A5error = ":UIGroup错误";
                return false;
            }
            if (did == null)
            {
                A5error = ":DIDInformation错误";
                return false;
            }
            if (parameters == null)
            {
                A5error = ":Parameters错误";
                return false;
            }
            #endregion

            #region 取属性值为0则返回错误

            // a) A5.FileName	数据文件名
            XmlNode fileName = xmlA5Item.Attributes["FileName"];
            // FileName and Version are optional root attributes. When they are absent, the item
            // keeps the values A5Item starts with.
            if (fileName != null)
            {
                a5item.FileName = xmlA5Item.Attributes["FileName"].Value;
            }
            // b) A5.Version	版本
            XmlNode version = xmlA5Item.Attributes["Version"];
            if (version != null)
            {
                a5item.Version = xmlA5Item.Attributes["Version"].Value;
            }
            // c) A5.BaseInfo	基本信息
            XmlNode baseEcuName = bases.Attributes["EcuName"];
            // All seven BasicInformation attributes are required and are checked in this order.
            // Only presence is tested, so an empty attribute value passes here. A5BasicInfo later
            // rejects empty values for six of them, but not EcuName_Kw.
            if (baseEcuName == null)
            {
                A5error = ":EcuName 错误";
                return false;
            }
            XmlNode baseEcuNameKw = bases.Attributes["EcuName_Kw"];
            if (baseEcuNameKw == null)
            {
                A5error = ":EcuName_Kw错误";
                return false;
            }
            XmlNode baseDiagProtocol = bases.Attributes["DiagProtocol"];
            if (baseDiagProtocol == null)
            {
                A5error = ":DiagProtocol错误";
                return false;
            }
            XmlNode baseDTCStatusType = bases.Attributes["DTCStatusType"];
            if (baseDTCStatusType == null)
            {
                A5error = ":DTCStatusType错误";
                return false;
            }
            XmlNode baseDTCCodeType = bases.Attributes["DTCCodeType"];
            if (baseDTCCodeType == null)
            {
                A5error = ":DTCCodeType错误";
                return false;
            }
            XmlNode baseDTCReadType = bases.Attributes["DTCReadType"];
            if (baseDTCReadType == null)
            {
                A5error = ":DTCReadType错误";
                return false;
            }
            XmlNode baseMaxNumberOfDIDPackage = bases.Attributes["MaxNumberOfDIDPackage"];
            if (baseMaxNumberOfDIDPackage == null)
            {
                A5error = ":MaxNumberOfDIDPackage错误";
                return false;
            }
            // The values are copied only after every presence check has passed, so a missing
            // attribute never leaves BaseInfo half written.
            a5item.BaseInfo.ECUName = bases.Attributes["EcuName"].Value;
            a5item.BaseInfo.ECUName_Kw = bases.Attributes["EcuName_Kw"].Value;
            a5item.BaseInfo.DiagProtocol = bases.Attributes["DiagProtocol"].Value;
            a5item.BaseInfo.DTCStatusType = bases.Attributes["DTCStatusType"].Value;
            a5item.BaseInfo.DTCCodeType = bases.Attributes["DTCCodeType"].Value;
            a5item.BaseInfo.DTCReadType = bases.Attributes["DTCReadType"].Value;
            a5item.BaseInfo.MaxNumberOfDIDPackage = bases.Attributes["MaxNumberOfDIDPackage"].Value;

            // SecuritAccess is optional. When it is present, a new list replaces any previous one
            // and every child node must be an Algorithm element. Any node counts, so an XML
            // comment (node name "#comment") placed inside the section also fails this test.
            if (securit != null)
            {
                a5item.BaseInfo.SecuritAccessobj = new SA();
                a5item.BaseInfo.SecuritAccessobj.AlgorithmDictionary = new Collection<Algorithm>();
                foreach (XmlNode alg in securit.ChildNodes)
                {
                    if (alg.Name != "Algorithm")
                    {
                        A5error = ":Algorithm错误";
                        return false;
                    }
                    // Each Algorithm must carry SecurityLevel, SecurityAccessMsg and
                    // AlgorithmNumber. The values are stored as raw strings in file order, and
                    // duplicate levels are kept as separate entries.
                    XmlNode algSecurityLevel = alg.Attributes["SecurityLevel"];
                    XmlNode algSecurityAccessMsg = alg.Attributes["SecurityAccessMsg"];
                    XmlNode algAlgorithmNumber = alg.Attributes["AlgorithmNumber"];
                    if (algSecurityLevel == null)
                    {
                        A5error = ":SecurityLevel错误";
                        return false;
                    }
                    if (algSecurityAccessMsg == null)
                    {
                        A5error = ":SecurityAccessMsg错误";
                        return false;
                    }
                    if (algAlgorithmNumber == null)
                    {
                        A5error = ":AlgorithmNumber错误";
                        return false;
                    }
                    Algorithm algorithm = new Algorithm();
                    algorithm.SecurityLevel = algSecurityLevel.Value;
                    algorithm.SecurityAccessMsg = algSecurityAccessMsg.Value;
                    algorithm.AlgorithmNumber = algAlgorithmNumber.Value;
                    a5item.BaseInfo.SecuritAccessobj.AlgorithmDictionary.Add(algorithm);
                }
            }
            #endregion

            #region 取DTC信息

            // The DTC list is always created anew and is filled in file order. Each child must be
            // a DTC element carrying DTCCode_Hex and DTCName_Kw. DTCName_Eng and Disable are
            // optional, and a repeated code simply becomes a second entry.
            a5item.dtcs.DTCDictionary = new Collection<DTC>();
            foreach (XmlNode dtc in dtcs.ChildNodes)
            {
                if (dtc.Name != "DTC")
                {
                    A5error = ":DTC错误";
                    return false;
                }
                XmlNode dtcDTCCode_Hex = dtc.Attributes["DTCCode_Hex"];
                XmlNode dtcDTCName_Kw = dtc.Attributes["DTCName_Kw"];
                if (dtcDTCCode_Hex == null)
                {
                    A5error = ":DTCCode_Hex错误";
                    return false;
                }
                if (dtcDTCName_Kw == null)
                {
                    A5error = ":DTCName_Kw错误";
                    return false;
                }
                DTC newdtc = new DTC();
                newdtc.DTCCode_Hex = dtc.Attributes["DTCCode_Hex"].Value;
                newdtc.DTCName_Kw = dtc.Attributes["DTCName_Kw"].Value;
                if (dtc.Attributes["DTCName_Eng"] != null)
                {
                    newdtc.DTCName_Eng = dtc.Attributes["DTCName_Eng"].Value;
                }
                if (dtc.Attributes["Disable"] != null)
                {
                    newdtc.Disable = dtc.Attributes["Disable"].Value;
                }
                a5item.dtcs.DTCDictionary.Add(newdtc);
            }

            #endregion

            #region 取指标组信息

            //  d)	A5.UIGroup.LiveData


            a5item.uigrp.LiveDataobj = new LiveData();

            //  Allparameters  所有指标ID
            a5item.uigrp.LiveDataobj.Allparametersobj = new Allparameters();
            // These lists are created even when their section is absent, so consumers find an
            // empty collection rather than null. Each ParameterID's inner text becomes its ParaID.
            // The object is added before ParaID is set, which works because the list holds the
            // same reference.
            a5item.uigrp.LiveDataobj.Allparametersobj.ParaNameAllDictionary = new Collection<ParameterID>();

            if (allpara != null)
            {
                foreach (XmlNode pid in allpara.ChildNodes)
                {
                    if (pid.Name != "ParameterID")
                    {
                        A5error = ":AllParameters中ParameterID错误";
                        return false;
                    }
                    ParameterID para_allpara = new ParameterID();
                    a5item.uigrp.LiveDataobj.Allparametersobj.ParaNameAllDictionary.Add(para_allpara);
                    para_allpara.ParaID = pid.InnerText;
                }
            }
            //  ParaGroup  分组指标ID
            a5item.uigrp.LiveDataobj.ParaGroupobj = new ParaGroup();
            // A ParaGroup Group needs GpName_Kw. Its children are not name-checked;
            // SelectNodes("ParameterID") keeps only ParameterID elements and silently ignores
            // anything else. The IOControl ControlGroup below is stricter than this.
            a5item.uigrp.LiveDataobj.ParaGroupobj.GroupDictionary = new Collection<Group>();
            if (paragroup != null)
            {
                foreach (XmlNode grp in paragroup.ChildNodes)
                {
                    if (grp.Name != "Group")
                    {
                        A5error = ":ParaGroup中Group错误";
                        return false;
                    }
                    XmlNode grpGpName_Kw = grp.Attributes["GpName_Kw"];
                    if (grpGpName_Kw == null)
                    {
                        A5error = ":ParaGroup/Group中GpName_Kw错误";
                        return false;
                    }
                    XmlNodeList merchuandiseList = grp.SelectNodes("ParameterID");
                    Group newgrp = new Group();
                    newgrp.ParaNameGrpDictionary = new Collection<ParameterID>();
                    a5item.uigrp.LiveDataobj.ParaGroupobj.GroupDictionary.Add(newgrp);
                    newgrp.GpNameKw = grp.Attributes["GpName_Kw"].Value;
                    foreach (XmlNode item in merchuandiseList)
                    {
                        ParameterID para_paragroup = new ParameterID();
                        para_paragroup.ParaID = item.InnerText;
                        newgrp.ParaNameGrpDictionary.Add(para_paragroup);
                    }
                }
            }
            //  e)	UIGroup.IOControl
            a5item.uigrp.IOControlobj = new IOControl();
            a5item.uigrp.IOControlobj.AllItemsobj = new AllItems();
            a5item.uigrp.IOControlobj.AllItemsobj.ParaNameAllItemsDictionary = new Collection<ParameterID>();
            a5item.uigrp.IOControlobj.ControlGroupobj = new ControlGroup();
            a5item.uigrp.IOControlobj.ControlGroupobj.GroupIODictionary = new Collection<Group>();
            if (iocontrol != null)
            {
                // IOControl children with names other than AllItems and ControlGroup are skipped
                // without error. If either element appears more than once, each occurrence adds to
                // the same list.
                foreach (XmlNode IO in iocontrol.ChildNodes)
                {

                    if (IO.Name == "AllItems")
                    {
                        foreach (XmlNode allitme in IO.ChildNodes)
                        {
                            if (allitme.Name != "ParameterID")
                            {
                                A5error = ":AllItems中ParameterID错误";
                                return false;
                            }
                            ParameterID para_all = new ParameterID();
                            a5item.uigrp.IOControlobj.AllItemsobj.ParaNameAllItemsDictionary.Add(para_all);
                            para_all.ParaID = allitme.InnerText;
                        }
                    }

                    if (IO.Name == "ControlGroup")
                    {
                        foreach (XmlNode ctl in IO.ChildNodes)
                        {

                            if (ctl.Name != "Group")
                            {
                                A5error = ":ControlGroup中Group错误";
                                return false;
                            }
                            XmlNode ConGpName_Kw = ctl.Attributes["GpName_Kw"];
                            if (ConGpName_Kw == null)
                            {
                                A5error = ":ControlGroup/Group中GpName_Kw错误";
                                return false;
                            }
                            // In a ControlGroup every child of a Group must be a ParameterID
                            // element, and a stray element fails the whole build. This differs
                            // from ParaGroup above, where such elements are ignored.
                            foreach (XmlNode paramid in ctl.ChildNodes)
                            {
                                if (paramid.Name != "ParameterID")
                                {
                                    A5error = ":ControlGroup/Group中ParameterID错误";
                                    return false;
                                }

                            }

                            XmlNodeList merchuandiseList = ctl.SelectNodes("ParameterID");
                            Group newgrp = new Group();
                            newgrp.GpNameKw = ConGpName_Kw.Value;
                            a5item.uigrp.IOControlobj.ControlGroupobj.GroupIODictionary.Add(newgrp);
                            foreach (XmlNode item in merchuandiseList)
                            {
                                ParameterID para_ctl = new ParameterID();
                                para_ctl.ParaID = item.InnerText;
                                newgrp.ParaNameGrpDictionary.Add(para_ctl);
                            }

                        }
                    }
                }
            }
            //  f)UIGroup.Snapshot  regular & global & local
            a5item.uigrp.SnapShotobj = new SnapShot();
            a5item.uigrp.SnapShotobj.RegularGroupobj = new RegularGroup();
            a5item.uigrp.SnapShotobj.GlobalGroupobj = new GlobalGroup();
            a5item.uigrp.SnapShotobj.GlobalGroupobj.ParaNameGlobalGroupDictionary = new Collection<ParameterID>();
            a5item.uigrp.SnapShotobj.LocalGroupobj = new LocalGroup();
            a5item.uigrp.SnapShotobj.LocalGroupobj.ParaNameLocalGroupDictionary = new Collection<ParameterID>();
            // The three snapshot groups and the two EcuIdInfo groups below follow the same rule.
            // Every child must be a ParameterID element, its inner text becomes the ParaID, and
            // the entries keep file order.
            if (regulargroup != null)
            {
                foreach (XmlNode reguitem in regulargroup.ChildNodes)
                {
                    if (reguitem.Name != "ParameterID")
                    {
                        A5error = ":SnapShot/RegularGroup中ParameterID错误";
                        return false;
                    }
                    ParameterID regu_para = new ParameterID();
                    a5item.uigrp.SnapShotobj.RegularGroupobj.ParaNameRegularGroupDictionary.Add(regu_para);
                    regu_para.ParaID = reguitem.InnerText;
                }
            }
            if (globalgroup != null)
            {
                foreach (XmlNode globitem in globalgroup.ChildNodes)
                {
                    if (globitem.Name != "ParameterID")
                    {
                        A5error = ":SnapShot/GlobalGroup中ParameterID错误";
                        return false;
                    }
                    ParameterID glob_para = new ParameterID();
                    a5item.uigrp.SnapShotobj.GlobalGroupobj.ParaNameGlobalGroupDictionary.Add(glob_para);
                    glob_para.ParaID = globitem.InnerText;
                }
            }
            if (localgroup != null)
            {

                foreach (XmlNode locitem in localgroup.ChildNodes)
                {
                    if (locitem.Name != "ParameterID")
                    {
                        A5error = ":SnapShot/LocalGroup中ParameterID错误";
                        return false;
                    }
                    ParameterID loc_para = new ParameterID();
                    a5item.uigrp.SnapShotobj.LocalGroupobj.ParaNameLocalGroupDictionary.Add(loc_para);
                    loc_para.ParaID = locitem.InnerText;
                }
            }

            //  g)UIGroup.ECUIDInfo  basicinfo & detailinfo

            a5item.uigrp.EcuIdInfoobj = new EcuIdInfo();
            // EcuIdInfo and its two lists are always created, so a file without UIGroup/EcuIdInfo
            // still yields empty BasicInfo and DetailInfo lists.
            a5item.uigrp.EcuIdInfoobj.BasicInfoobj = new BasicInfo();
            a5item.uigrp.EcuIdInfoobj.BasicInfoobj.ParaNameBasicInfoDictionary = new Collection<ParameterID>();
            a5item.uigrp.EcuIdInfoobj.DetailInfoobj = new DetailInfo();
            a5item.uigrp.EcuIdInfoobj.DetailInfoobj.ParaNameDetailInfoDictionary = new Collection<ParameterID>();
            if (basicinfo != null)
            {
                foreach (XmlNode basicitem in basicinfo.ChildNodes)
                {
                    if (basicitem.Name != "ParameterID")
                    {
                        A5error = ":EcuIdInfo/BasicInfo中ParameterID错误";
                        return false;
                    }
                    ParameterID bas_para = new ParameterID();
                    a5item.uigrp.EcuIdInfoobj.BasicInfoobj.ParaNameBasicInfoDictionary.Add(bas_para);
                    bas_para.ParaID = basicitem.InnerText;

                }
            }
            if (detailinfo != null)
            {
                foreach (XmlNode detailitem in detailinfo.ChildNodes)
                {
                    if (detailitem.Name != "ParameterID")
                    {
                        A5error = ":EcuIdInfo/DetailInfo中ParameterID错误";
                        return false;
                    }
                    ParameterID det_para = new ParameterID();
                    a5item.uigrp.EcuIdInfoobj.DetailInfoobj.ParaNameDetailInfoDictionary.Add(det_para);
                    det_para.ParaID = detailitem.InnerText;

                }
            }
            #endregion

            #region 取DID信息

            //  h) A5.DIDInformation
            a5item.didinfo.DIDDictionary = new Collection<DIDItem>();
            // Each DIDInformation child must be a DID element. The four optional attributes are
            // copied before the required DID and DataLength are checked. DataLength stays a string
            // and is not parsed here.
            foreach (XmlNode didinfo in did.ChildNodes)
            {
                if (didinfo.Name != "DID")
                {
                    A5error = ":DIDInformation中DID错误";
                    return false;
                }
                DIDItem DID = new DIDItem();
                
                XmlNode didDID = didinfo.Attributes["DID"];
                XmlNode didDataLength = didinfo.Attributes["DataLength"];
                XmlNode didDIDName_Eng = didinfo.Attributes["DIDName_Eng"];
                XmlNode didRDSecurityLevel = didinfo.Attributes["RDSecurityLevel"];
                XmlNode didIOCSecurityLevel = didinfo.Attributes["IOCSecurityLevel"];
                XmlNode didPackageSupport = didinfo.Attributes["PackageSupport"];
                if (didDIDName_Eng == null)
                {

                }
                else
                {
                    DID.DIDNameEng = didinfo.Attributes["DIDName_Eng"].Value;
                }

                if (didRDSecurityLevel == null)
                {

                }
                else
                {
                    DID.RDSecurityLevel = didinfo.Attributes["RDSecurityLevel"].Value;
                }

                if (didIOCSecurityLevel == null)
                {

                }
                else
                {
                    DID.IOCSecurityLevel = didinfo.Attributes["IOCSecurityLevel"].Value;
                }

                if (didPackageSupport == null)
                {

                }
                else
                {
                    DID.PackageSupport = didinfo.Attributes["PackageSupport"].Value;
                }
                // A DID entry is added to the list only after both required attributes are
                // present, so a failed entry never appears in the list.
                if (didDID == null)
                {
                    A5error = ":DIDInformation/DID中DID错误";
                    return false;
                }
                DID.DID = didinfo.Attributes["DID"].Value;
                if (didDataLength == null)
                {
                    A5error = ":DIDInformation/DID中DataLength错误";
                    return false;
                }
                DID.DataLength = didinfo.Attributes["DataLength"].Value;
                a5item.didinfo.DIDDictionary.Add(DID);
            }

            #endregion

            #region 取指标项信息

            // j) A5.Parameters
            a5item.paras.ParameterDictionary = new Collection<Parameter>();
            // Any child element of Parameters is treated as a parameter; none is rejected by name.
            // ParameterID, ParaName_Kw, DID, ByteStartPosition, ByteLength and ConvertType are
            // required, and every other attribute is optional and kept as a raw string.
            foreach (XmlNode para in parameters.ChildNodes)
            {
                Parameter newpara = new Parameter();
                
                if (para.Attributes["ParameterID"] == null)
                {
                    A5error = ":Parameter中ParameterID错误";
                    return false;
                }
                newpara.ParameterID = para.Attributes["ParameterID"].Value;
                if (para.Attributes["FeatureCode"] != null)
                {
                    newpara.FeatureCode = para.Attributes["FeatureCode"].Value;
                }
                if (para.Attributes["EcuCode"] != null)
                {
                    newpara.ECUCode = para.Attributes["EcuCode"].Value;
                }
                if (para.Attributes["ParaName_Kw"] == null)
                {
                    A5error = ":Parameter中ParaName_Kw错误";
                    return false;
                }
                newpara.ParaName_Kw = para.Attributes["ParaName_Kw"].Value;
                if (para.Attributes["ParaName_Eng"] != null)
                {
                    newpara.ParaName_Eng = para.Attributes["ParaName_Eng"].Value;
                }
                if (para.Attributes["UnitName_Kw"] != null)
                {
                    newpara.UnitName_Kw = para.Attributes["UnitName_Kw"].Value;
                }
                if (para.Attributes["UnitName_Eng"] != null)
                {
                    newpara.UnitName_Eng = para.Attributes["UnitName_Eng"].Value;
                }
                if (para.Attributes["DID"] == null)
                {
                    A5error = ":Parameter中DID错误";
                    return false;
                }
                newpara.DID = para.Attributes["DID"].Value;
                if (para.Attributes["ByteStartPosition"] == null)
                {
                    A5error = ":Parameter中ByteStartPosition错误";
                    return false;
                }
                newpara.ByteStartPosition = para.Attributes["ByteStartPosition"].Value;
                if (para.Attributes["ByteLength"] == null)
                {
                    A5error = ":Parameter中ByteLength错误";
                    return false;
                }
                // The ByteLength attribute is stored in the property spelled ByteLenth.
                newpara.ByteLenth = para.Attributes["ByteLength"].Value;
                if (para.Attributes["BitMask"] != null)
                {
                    newpara.BitMask = para.Attributes["BitMask"].Value;
                }
                if (para.Attributes["LittleEndian"] != null)
                {
                    newpara.LittleEndian = para.Attributes["LittleEndian"].Value;
                }
                if (para.Attributes["ConvertType"] == null)
                {
                    A5error = ":Parameter中ConvertType错误";
                    return false;
                }
                newpara.ConvertType = para.Attributes["ConvertType"].Value;
                if (para.Attributes["Factor"] != null)
                {
                    newpara.Factor = para.Attributes["Factor"].Value;
                }
                if (para.Attributes["Offset"] != null)
                {
                    newpara.Offset = para.Attributes["Offset"].Value;
                }
                if (para.Attributes["DecimalNumber"] != null)
                {
                    newpara.DecimalNumber = para.Attributes["DecimalNumber"].Value;
                }
                if (para.Attributes["IOControlMsgType"] != null)
                {
                    newpara.IOControlMsgType = para.Attributes["IOControlMsgType"].Value;
                }
                if (para.Attributes["IOControlUIType"] != null)
                {
                    newpara.IOControlUIType = para.Attributes["IOControlUIType"].Value;
                }
                // The parameter is added before its sub-elements are parsed. If a DiscretValue
                // later lacks Value, the build returns false with this parameter already in the
                // list.
                a5item.paras.ParameterDictionary.Add(newpara);

                // DiscretValues is optional, and its children are not name-checked. Each child
                // needs Value. Value_Kw and Value_Eng, when present, go to ValueName_Kw and
                // ValueName_Eng.
                XmlNode DiscretValueCollection = para.SelectSingleNode("DiscretValues");

                if (DiscretValueCollection != null)
                {
                    DiscretValues newDiscretValues = new DiscretValues();
                    newpara.DiscretValuesobj = newDiscretValues;
                    newDiscretValues.DiscretValueDictionary = new Collection<DiscretValue>();
                    foreach (XmlNode discretValueNode in DiscretValueCollection.ChildNodes)
                    {
                        
                        DiscretValue newDiscrete = new DiscretValue();
                        if (discretValueNode.Attributes["Value"] != null)
                        {
                            newDiscrete.Value = discretValueNode.Attributes["Value"].Value;
                        }
                        else
                        {
                            A5error = ":Parameter/DiscretValues/DiscretValue中Value错误";
                            return false;
                        }

                        if (discretValueNode.Attributes["Value_Kw"] != null)
                        {
                            newDiscrete.ValueName_Kw = discretValueNode.Attributes["Value_Kw"].Value;
                        }
                        if (discretValueNode.Attributes["Value_Eng"] != null)
                        {
                            newDiscrete.ValueName_Eng = discretValueNode.Attributes["Value_Eng"].Value;
                        }
                        newDiscretValues.DiscretValueDictionary.Add(newDiscrete);
                    }
                }

                // ControlFeedback is optional. Only its ParameterID children are collected, in
                // file order, and any other child element is ignored.
                XmlNode ControlFeedbackCollection = para.SelectSingleNode("ControlFeedback");

                if (ControlFeedbackCollection != null)
                {
                    XmlNodeList conFBnodes = ControlFeedbackCollection.SelectNodes("ParameterID");

                    ControlFeedback newctcFB = new ControlFeedback();
                    newpara.ControlFeedbackobj = newctcFB;
                    newctcFB.ParaNameCtlFBDictionary = new Collection<ParameterID>();
                    foreach (XmlNode ctlFB in conFBnodes)
                    {
                        ParameterID paraID_ctlFB = new ParameterID();
                        newctcFB.ParaNameCtlFBDictionary.Add(paraID_ctlFB);
                        paraID_ctlFB.ParaID = ctlFB.InnerText;
                    }
                }

                // IOCInstruction is optional. The inner text of each Sentence_Kw child is stored
                // as a plain string in file order.
                XmlNode IOCInstructionCollection = para.SelectSingleNode("IOCInstruction");
                if (IOCInstructionCollection != null)
                {
                    XmlNodeList IOCNodes = IOCInstructionCollection.SelectNodes("Sentence_Kw");
                    IOCInstruction newIOCinstruct = new IOCInstruction();
                    newpara.IOCInstructionobj = newIOCinstruct;
                    newIOCinstruct.IOCInstructionDictionary = new Collection<string>();
                    foreach (XmlNode IOC in IOCNodes)
                    {
                        newIOCinstruct.IOCInstructionDictionary.Add(IOC.InnerText);
                    }
                }


            }
            #endregion

            #region 取 ECUCode项信息

            //  k) A5.ECUCodes
            if (eccodes != null)
            {
                #region 做和版本检查
                // EcuCodes is optional. When it is absent, ECUCodesDic keeps A5Item's own initial
                // value, which getECUCodesRqsCmd and generateECUCodes then read. Children are not
                // name-checked, and all five attributes are read without a presence test, so a
                // missing one throws. The calling Read or Decode method turns that exception into
                // ResolveDataError, leaving A5error empty.
                a5item.ecgrp.ECUCodesDic = new Collection<Application.Definition.ECUCodeItem>();
                foreach (XmlNode EC in eccodes.ChildNodes)
                {
                    ECUCodeItem enc = new ECUCodeItem();
                    enc.ParameterID = EC.Attributes["ParameterID"].Value;
                    enc.ECUCode = EC.Attributes["EcuCode"].Value;
                    enc.Value = EC.Attributes["Value"].Value;
                    enc.ValueType = EC.Attributes["ValueType"].Value;
                    enc.CodeDescription = EC.Attributes["CodeDescription"].Value;
                    a5item.ecgrp.ECUCodesDic.Add(enc);
                }

                #endregion
            }

            #endregion

            return true;
        }
        #endregion

        #region 建立A6文件对象
        /// <summary>
        /// 建立A6文件对象
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <returns></returns>
        protected bool BuildA6Item(XmlDocument xmldoc)
        {
            // Only a6item is reset here. A6error keeps its previous value until one of the checks
            // below fails and overwrites it.
            a6item = new A6Item();

            #region 判断节点是否存在

            // The root element must be GALBERAEcuDiagnosticResouces, spelled exactly as in the
            // files. Strings is the only mandatory section.
            XmlNode xmlA6Item = xmldoc.SelectSingleNode("GALBERAEcuDiagnosticResouces");
            if (xmlA6Item == null)
            {
                A6error = ":GALBERAEcuDiagnosticResouces错误";
                return false;
            }

            #region A6:String

            XmlNode stringnode = xmlA6Item.SelectSingleNode("Strings");
            XmlNode versionnode = xmlA6Item.SelectSingleNode("RevisionLog");
            if (stringnode == null)
            {
                A6error = ":Strings错误";
                return false;
            }
            #endregion

            #endregion

            #region 取属性值为0则返回错误

            //a)A6.FileName	数据文件名
            XmlNode fileName = xmlA6Item.Attributes["FileName"];
            // FileName and Version are optional. When they are absent, the new A6Item keeps its
            // initial values.
            if (fileName != null)
            {
                a6item.FileName = xmlA6Item.Attributes["FileName"].Value;
            }
            // b) A6.Version	版本
            XmlNode version = xmlA6Item.Attributes["Version"];
            if (version != null)
            {
                a6item.Version = xmlA6Item.Attributes["Version"].Value;
            }

            #endregion

            #region Strings每个节点内容，比如RS-ECC-

            // The key list is replaced on every build. GetUIWord later searches it in this order
            // and uses the first match.
            a6item.str.KeyDictionary = new Collection<Key>();

            // Every child of Strings must be a Key element; an XML comment inside Strings also
            // fails. The Key is added to the list before its Description is checked.
            foreach (XmlNode keys in stringnode.ChildNodes)
            {
                Key newkey = new Key();
                if (keys.Name != "Key")
                {
                    A6error = ":Strings中Key错误";
                    return false;
                }
                a6item.str.KeyDictionary.Add(newkey);


                // Description is the lookup key matched exactly by GetUIWord. If two Keys share a
                // Description, the first one in the file wins and the later one is never returned.
                XmlNode keysDescription = keys.Attributes["Description"];
                if (keysDescription == null)
                {
                    A6error = ":Strings/Key中Description错误";
                    return false;
                }
                newkey.Description = keysDescription.Value.ToString();

                // Only en, ch and th children are accepted, and ch is stored in cnobj.cn. A
                // language that appears twice keeps its last text, and a missing language leaves
                // that text at the Key's initial value.
                foreach (XmlNode lang in keys.ChildNodes)
                {
                    EN newEN = new EN();
                    CN newCN = new CN();
                    TH newTH = new TH();
                    if (lang.Name != "en" && lang.Name != "ch" && lang.Name != "th")
                    {
                        A6error = ":Strings/Key中语言错误";
                        return false;
                    }
                    if (lang.Name == "en")
                    {
                        newkey.enobj.en = lang.InnerText;
                    }
                    if (lang.Name == "ch")
                    {
                        newkey.cnobj.cn = lang.InnerText;
                    }
                    if (lang.Name == "th")
                    {
                        newkey.thobj.th = lang.InnerText;
                    }
                }
            }



            #endregion
            return true;
        }
        #endregion
        #endregion

        #region A2

        /// <summary>
        /// 根据指定的A2资源文件路径打开一个A2资源文件操作的句柄
        /// </summary>
        /// <param name="a2path">A2路径</param>
        /// <param name="a2">指针A2对象</param>
        /// <returns>返回状态，true为成功，false为失败并返回错误信息。</returns>
        public ErrorContain OpenHandle(string a2path, out A2Item a2)
        {
            // The A2 counterpart of OpenHandle. It decrypts the file and has no error text out
            // parameter, because BuildA2Item reports its problems only as log warnings.
            a2 = new A2Item();
            if (string.IsNullOrEmpty(a2path) || a2path == "")
            {
                a2 = null;
                return new ErrorContain(true, ErrorNumberType.MsgNullOrEmpty);
            }

            Logger.Info("数据载入成功！");
            Logger.Info("A2 Path|" + a2path);

            try
            {
                // On success a2 is the a2item field just rebuilt by BuildA2Item. A failure leaves
                // a2 null with the code from the decode step.
                ErrorContain err = DecodeResFileToObject(a2path, "A2");
                if (err.ErrorOccurred)
                {
                    a2 = null;
                    return new ErrorContain(true, err.ReturnCode);
                }
                a2 = a2item;
                return new ErrorContain();
            }
            catch
            {
                // This bare catch returns ResolveDataError without logging. Exceptions raised
                // inside DecodeResFileToObject have already been logged there at debug level.
                a2 = null;
                return new ErrorContain(true, ErrorNumberType.ResolveDataError);
            }
        }

        /// <summary>
        /// 根据指定的EDA资源文件路径打开一个EDA资源文件操作的句柄
        /// </summary>
        /// <param name="a2path">A2路径</param>
        /// <param name="a2">指针A2对象</param>
        /// <returns>返回状态，true为成功，false为失败并返回错误信息。</returns>
        public ErrorContain OpenHandlewithoutEncode(string a2path, out A2Item a2)
        {
            // Same flow as the A2 OpenHandle above, but the file is read as plain text through
            // ReadResFileToObject.
            a2 = new A2Item();
            if (string.IsNullOrEmpty(a2path) || a2path == "")
            {
                a2 = null;
                return new ErrorContain(true, ErrorNumberType.MsgNullOrEmpty);
            }

            Logger.Info("数据载入成功！");
            Logger.Info("A2 Path|" + a2path);

            try
            {
                ErrorContain err = ReadResFileToObject(a2path, "A2");
                if (err.ErrorOccurred)
                {
                    a2 = null;
                    return new ErrorContain(true, err.ReturnCode);
                }
                a2 = a2item;
                return new ErrorContain();
            }
            catch
            {
                a2 = null;
                return new ErrorContain(true, ErrorNumberType.ResolveDataError);
            }
        }
        /// <summary>
        /// The root element must be Vehicle. Unlike the A5 and A6 builders, this method is public
        /// and keeps no error field; each failed check is logged as a warning and returns false.
        /// </summary>
        public bool BuildA2Item(XmlDocument xmldoc)
        {
            a2item = new A2Item();
            #region  判断节点是否为空
            XmlNode GeXmlItem = xmldoc.SelectSingleNode("Vehicle");
            if (GeXmlItem == null)
            {
                Logger.Warn("A2:Vehicle错误");
                return false;
            }

            XmlNode StringResources = GeXmlItem.SelectSingleNode("StringResource");
            XmlNode VehicleInformationNode = GeXmlItem.SelectSingleNode("VehicleInformation");
            XmlNode VehicleInformationECU = GeXmlItem.SelectSingleNode("VehicleInformation/ECU");
            XmlNode VehicleInformationFireWall = GeXmlItem.SelectSingleNode("VehicleInformation/FireWall");
            XmlNode ECUsNode = GeXmlItem.SelectSingleNode("ECUs");
            XmlNode ECUFamilyNode = GeXmlItem.SelectSingleNode("ECUs/ECUFamily");
            XmlNode logHistory = GeXmlItem.SelectSingleNode("RevisionLog");
            // Only ECUs and at least one ECUFamily are tested explicitly. The FireWall data read
            // next has no such guard.
            if (ECUsNode == null)
            {
                Logger.Warn("A2:ECUs错误");
                return false;
            }
            if (ECUFamilyNode == null)
            {
                Logger.Warn("A2:ECUFamily错误");
                return false;
            }
            #endregion

            #region GatewayItem
            // The FireWall block is read without presence checks. VehicleInformation/FireWall must
            // carry reqSeed, answerSeed, sendKey and answersendKey, and must contain FirstMessage
            // and SencondMessage (spelled so) with reqData and answerData. If any of these is
            // missing, a NullReferenceException is thrown, and the calling Read or Decode method
            // reports it as ResolveDataError.
            a2item.vehInfo = new VehicleInformation();
            a2item.vehInfo.FireWallobj = new FireWall();
            a2item.vehInfo.FireWallobj.FirstMsg = new FirstMessage();
            a2item.vehInfo.FireWallobj.reqSeed = VehicleInformationFireWall.Attributes["reqSeed"].InnerText;
            a2item.vehInfo.FireWallobj.answerSeed = VehicleInformationFireWall.Attributes["answerSeed"].InnerText;
            a2item.vehInfo.FireWallobj.sendKey = VehicleInformationFireWall.Attributes["sendKey"].InnerText;
            a2item.vehInfo.FireWallobj.answersendKey = VehicleInformationFireWall.Attributes["answersendKey"].InnerText;
            FirstMessage firsttemp = new FirstMessage();
            firsttemp.reqData = VehicleInformationFireWall.SelectSingleNode("FirstMessage").Attributes["reqData"].InnerText;
            firsttemp.answerData = VehicleInformationFireWall.SelectSingleNode("FirstMessage").Attributes["answerData"].InnerText;
            SencondMessage sencondtemp = new SencondMessage();
            sencondtemp.reqData = VehicleInformationFireWall.SelectSingleNode("SencondMessage").Attributes["reqData"].InnerText;
            sencondtemp.answerData = VehicleInformationFireWall.SelectSingleNode("SencondMessage").Attributes["answerData"].InnerText;
            a2item.vehInfo.FireWallobj.FirstMsg = firsttemp;
            a2item.vehInfo.FireWallobj.SecondMsg = sencondtemp;
            SA satemp = new SA();
            a2item.vehInfo.FireWallobj.sa = new SA();
            SAInfo sainfotemp = new SAInfo();
            // The SA child must exist with all five attributes, or reading them throws in the same
            // way.
            XmlNode saNode = VehicleInformationFireWall.SelectSingleNode("SA");
            sainfotemp.reqSeed = saNode.Attributes["reqSeed"].InnerText;
            sainfotemp.sendKey = saNode.Attributes["sendKey"].InnerText;
            sainfotemp.seedLength = saNode.Attributes["seedLength"].InnerText;
            sainfotemp.algrithmNum = saNode.Attributes["algrithmNum"].InnerText;
            sainfotemp.VendorCode = saNode.Attributes["VendorCode"].InnerText;

            #endregion

            #region ECUFamily

            a2item.ecus = new ECUs();
            a2item.ecus._ECUFamilyobj = new Collection<ECUFamily>();


            // The first pass validates every child of ECUs before any family is added. A single
            // non-ECUFamily node, including an XML comment, returns false while the family list is
            // still empty rather than partly filled.
            foreach (XmlNode item in ECUsNode.ChildNodes)
            {
                if (item.Name != "ECUFamily")
                {
                    Logger.Warn("A2:ECUs/ECUFamily错误");
                    return false;
                }
            }
            {
                // The second pass builds one ECUFamily per child. Each needs a Name attribute and
                // an ECU child containing ComParameters, and only the first ECU of a family is
                // read. Every ComParameters child supplies a Name and Value pair, taken without a
                // name check.
                foreach (XmlNode childitem in ECUsNode.ChildNodes)
                {
                    ECUFamily family = new ECUFamily();
                    a2item.ecus._ECUFamilyobj.Add(family);
                    family.Name = childitem.Attributes["Name"].Value;
                    //ECU
                    XmlNode ecuNode = childitem.SelectSingleNode("ECU");
                    ECU tempecuobj = new ECU();
                    family.ECUobj = tempecuobj;

                    XmlNode comParametersNode = ecuNode.SelectSingleNode("ComParameters");
                    ComParameters tempcomparobj = new ComParameters();
                    tempecuobj.comparametersobj = tempcomparobj;
                    foreach (XmlNode comParameterNode in comParametersNode.ChildNodes)
                    {
                        ComParameter comParameter = new ComParameter();
                        tempcomparobj.Paras.Add(comParameter);
                        comParameter.Name = comParameterNode.Attributes["Name"].Value;
                        comParameter.Value = comParameterNode.Attributes["Value"].Value;
                    }
                }
            }
            return true;
            #endregion
        }

        public ErrorContain OpenHandleOBD(string obdpath, out OBDItem obd, out string obderr)
        {
            // This method does not use the obditem field. The result is a new object deserialized
            // from the decrypted file, or null.
            obd = new OBDItem();
            if (string.IsNullOrEmpty(obdpath) || obdpath == "")
            {
                obd = null;
                obderr = null;
                return new ErrorContain(true, ErrorNumberType.MsgNullOrEmpty);
            }
            // Only the file name is logged, not the full path.
            Logger.Info("OBD Path:" + ThisComputer.GetFileName(obdpath));

            try
            {
                // The file contents are read by Window.ReadFile, passed through
                // CryptUtils.AesDecrypt, and deserialized as JSON into OBDItem. Any exception
                // along this chain is caught below, and its full text is returned through obderr.
                string obdcontain = ToolBox.Computer.CryptUtils.AesDecrypt(ToolBox.Computer.Window.ReadFile(obdpath));
                obd = JsonHelper.FromJson<OBDItem>(obdcontain);
                obderr = null;
                return new ErrorContain();
            }
            catch (Exception e)
            {
                obd = null;
                obderr = e.ToString();
                return new ErrorContain(true, ErrorNumberType.ResolveDataError);
            }
        }

        public bool GetECUParameter(A2Item a2, string ecuname, out ComParameterList outparas)
        {
            outparas = new ComParameterList();
            // Family names are compared with ordinal equality, so case must match. When several
            // families share a name, only the first in file order is used.
            ECUFamily _a2 = a2.ecus._ECUFamilyobj.AsEnumerable().Where(p => p.Name == ecuname).FirstOrDefault();
            if (_a2 != null)
            {
                // Each known parameter name is looked up by its first match in the ECU's
                // ComParameters list and copied only when present. Optional names that are missing
                // leave that ComParameterList field at its initial value, and names not listed
                // here are ignored.
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "FireWallHandling").FirstOrDefault() != null)
                {


                    outparas.FireWallHandling = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "FireWallHandling").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsLogIdentifier").FirstOrDefault() != null)
                {


                    outparas.CommsLogIdentifier = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsLogIdentifier").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "NodeSystemName").FirstOrDefault() != null)
                {


                    outparas.NodeSystemName = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "NodeSystemName").FirstOrDefault().Value;
                }
                #region 4个节点必须有

                // LinkEndPointType, NodeEcuAddress and NodeTesterAddress are required and are
                // checked in this order. A missing one shows a message box and returns false.
                // outparas is not reset in that case, so it keeps the fields already copied, such
                // as FireWallHandling.
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "LinkEndPointType").FirstOrDefault() != null)
                {


                    outparas.LinkEndPointType = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "LinkEndPointType").FirstOrDefault().Value;
                }
                else
                {
                    MessageBox.Show("A2文件参数缺失：LinkEndPointType", "提醒", MessageBoxButtons.OK);
                    return false;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "NodeEcuAddress").FirstOrDefault() != null)
                {


                    outparas.NodeEcuAddress = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "NodeEcuAddress").FirstOrDefault().Value;
                }
                else
                {
                    MessageBox.Show("A2文件参数缺失：NodeEcuAddress", "提醒", MessageBoxButtons.OK);
                    return false;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "NodeTesterAddress").FirstOrDefault() != null)
                {


                    outparas.NodeTesterAddress = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "NodeTesterAddress").FirstOrDefault().Value;
                }
                else
                {
                    MessageBox.Show("A2文件参数缺失：NodeTesterAddress", "提醒", MessageBoxButtons.OK);
                    return false;
                }
                // NodeFunctionalAddress is copied when present, but its absence does not stop the
                // method.
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "NodeFunctionalAddress").FirstOrDefault() != null)
                {


                    outparas.NodeFunctionalAddress = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "NodeFunctionalAddress").FirstOrDefault().Value;
                }
                #endregion
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsRetryAttempts").FirstOrDefault() != null)
                {


                    outparas.CommsRetryAttempts = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsRetryAttempts").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsInitAttempts").FirstOrDefault() != null)
                {


                    outparas.CommsInitAttempts = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsInitAttempts").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsAddressMode").FirstOrDefault() != null)
                {


                    outparas.CommsAddressMode = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsAddressMode").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsProtocolName").FirstOrDefault() != null)
                {


                    outparas.CommsProtocolName = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsProtocolName").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsHandleChecksum").FirstOrDefault() != null)
                {


                    outparas.CommsHandleChecksum = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsHandleChecksum").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsHandleRespPending").FirstOrDefault() != null)
                {


                    outparas.CommsHandleRespPending = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsHandleRespPending").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingMaxReqAckTime").FirstOrDefault() != null)
                {


                    outparas.TimingMaxReqAckTime = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingMaxReqAckTime").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingMaxReqRespTime").FirstOrDefault() != null)
                {


                    outparas.TimingMaxReqRespTime = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingMaxReqRespTime").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingMinRespReqIdle").FirstOrDefault() != null)
                {


                    outparas.TimingMinRespReqIdle = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingMinRespReqIdle").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingRespPendingTimeToLive").FirstOrDefault() != null)
                {


                    outparas.TimingRespPendingTimeToLive = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingRespPendingTimeToLive").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingMinFuncTxIdle").FirstOrDefault() != null)
                {


                    outparas.TimingMinFuncTxIdle = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingMinFuncTxIdle").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingMinPhysTxIdle").FirstOrDefault() != null)
                {


                    outparas.TimingMinPhysTxIdle = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingMinPhysTxIdle").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingRespPendingMaxCmpd").FirstOrDefault() != null)
                {


                    outparas.TimingRespPendingMaxCmpd = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingRespPendingMaxCmpd").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsCanFramePadding").FirstOrDefault() != null)
                {


                    outparas.CommsCanFramePadding = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsCanFramePadding").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "KeepAliveSendFunctional").FirstOrDefault() != null)
                {


                    outparas.KeepAliveSendFunctional = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "KeepAliveSendFunctional").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "KeepAliveResponseRequired").FirstOrDefault() != null)
                {


                    outparas.KeepAliveResponseRequired = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "KeepAliveResponseRequired").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "KeepAliveEnabled").FirstOrDefault() != null)
                {


                    outparas.KeepAliveEnabled = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "KeepAliveEnabled").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "KeepAliveCallbackTime").FirstOrDefault() != null)
                {


                    outparas.KeepAliveCallbackTime = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "KeepAliveCallbackTime").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsIndicationWaitTime").FirstOrDefault() != null)
                {


                    outparas.CommsIndicationWaitTime = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsIndicationWaitTime").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingP2MaxEquivEnabled").FirstOrDefault() != null)
                {


                    outparas.TimingP2MaxEquivEnabled = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingP2MaxEquivEnabled").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingP2MaxEquivalent").FirstOrDefault() != null)
                {


                    outparas.TimingP2MaxEquivalent = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "TimingP2MaxEquivalent").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "StartCommsWithSession").FirstOrDefault() != null)
                {


                    outparas.StartCommsWithSession = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "StartCommsWithSession").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "KeepAliveCallbackType").FirstOrDefault() != null)
                {


                    outparas.KeepAliveCallbackType = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "KeepAliveCallbackType").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "StartCommsType").FirstOrDefault() != null)
                {


                    outparas.StartCommsType = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "StartCommsType").FirstOrDefault().Value;
                }
                if (_a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsFlushBeforeTx").FirstOrDefault() != null)
                {


                    outparas.CommsFlushBeforeTx = _a2.ECUobj.comparametersobj.Paras.Where(p => p.Name == "CommsFlushBeforeTx").FirstOrDefault().Value;
                }
                // Success requires only the three mandatory names. For example, an ECU listing
                // just those three returns true with every other field left at its initial value.
                return true;
            }
            else
            {
                // When no family has the requested name, the user is shown the name and outparas
                // is set to null. This is the only false return that nulls outparas.
                MessageBox.Show("A2文件节点缺失：" + ecuname, "提醒", MessageBoxButtons.OK);
                outparas = null;
                return false;
            }
            
        }
        #endregion

        #region 对外方法

        /// <summary>
        /// 返回EcuName,DiagProtocol和DTCCodeType数据
        /// </summary>
        /// <param name="A5FileItem">A5对象</param>
        /// <param name="EcuName">输出ECU名称</param>
        /// <param name="DiagProtocol">输出诊断协议</param>
        /// <param name="DTCCodeType">输出DTC类型</param>
        /// <param name="DTCStatusType">输出DTC状态</param>
        /// <param name="DTCReadType">输出DTC索引类型</param>
        /// <param name="MaxNumberOfDIDPackage">输出MaxNumberOfDIDPackage</param>
        /// <returns>返回操作状态</returns>
        public static ErrorContain A5BasicInfo(A5Item A5FileItem, out string EcuName, out string DiagProtocol,
                                               out string DTCCodeType, out string DTCStatusType, out string DTCReadType,
                                               out string MaxNumberOfDIDPackage)
        {
            // A null item returns UseA5FileItemIsNullError with all six outs null.
            if (A5FileItem == null)
            {
                EcuName = null;
                DiagProtocol = null;
                DTCCodeType = null;
                DTCStatusType = null;
                DTCReadType = null;
                MaxNumberOfDIDPackage = null;
                return new ErrorContain(true, ErrorNumberType.UseA5FileItemIsNullError);
            }
            // Only an exact empty string counts as missing here. If any of the six values is
            // empty, all outs are null and BasicInfoNullError is returned. EcuName_Kw is not among
            // the values checked.
            if (A5FileItem.BaseInfo.ECUName == "" ||
                  A5FileItem.BaseInfo.DiagProtocol == "" ||
                  A5FileItem.BaseInfo.DTCCodeType == "" ||
                  A5FileItem.BaseInfo.DTCStatusType == "" ||
                  A5FileItem.BaseInfo.DTCReadType == "" ||
                  A5FileItem.BaseInfo.MaxNumberOfDIDPackage == ""
                 )
            {
                EcuName = null;
                DiagProtocol = null;
                DTCCodeType = null;
                DTCStatusType = null;
                DTCReadType = null;
                MaxNumberOfDIDPackage = null;
                return new ErrorContain(true, ErrorNumberType.BasicInfoNullError);
            }
            EcuName = A5FileItem.BaseInfo.ECUName;
            DiagProtocol = A5FileItem.BaseInfo.DiagProtocol;
            DTCCodeType = A5FileItem.BaseInfo.DTCCodeType;
            DTCStatusType = A5FileItem.BaseInfo.DTCStatusType;
            DTCReadType = A5FileItem.BaseInfo.DTCReadType;
            MaxNumberOfDIDPackage = A5FileItem.BaseInfo.MaxNumberOfDIDPackage.ToString();
            return new ErrorContain();
            
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// 解密文件并赋值
        /// </summary>
        /// <param name="inPath">文件路径</param>
        /// <param name="type">文件类型</param>
        /// <returns></returns>
        protected ErrorContain DecodeResFileToObject(string inPath, string type)
        {
            // The document is created outside the try. Everything after it, including decryption,
            // parsing and building, is inside the handler below.
            XmlDocument _doc = new XmlDocument();
            try
            {
                string _xmlContent = string.Empty;
                // DecipherFileToStr fills _xmlContent through its ref parameter, and the result is
                // parsed as an XML string rather than loaded from the path.
                Encrypt.DecipherFileToStr(inPath, ref _xmlContent);
                _doc.LoadXml(_xmlContent);

                // Type names are matched case-sensitively. Any other value, for example "a5",
                // builds nothing and still returns success, leaving the fields as they were.
                switch (type)
                {
                    case "A5":
                        // An exception thrown while decrypting, parsing or building, or a builder
                        // returning false, becomes ResolveDataError here. The detail of a failed
                        // check is kept in the A5error and A6error fields.
                        if (!BuildA5Item(_doc)) return new ErrorContain(true, ErrorNumberType.ResolveDataError);
                        break;
                    case "A6":
                        if (!BuildA6Item(_doc)) return new ErrorContain(true, ErrorNumberType.ResolveDataError);
                        break;
                    case "A2":
                        if (!BuildA2Item(_doc)) return new ErrorContain(true, ErrorNumberType.ResolveDataError);
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.Debug(e.ToString());
                return new ErrorContain(true, ErrorNumberType.ResolveDataError);
            }
            // Success here means the named builder returned true. The built object is left in the
            // matching field for the caller to pick up.
            return new ErrorContain();
        }

        /// <summary>
        /// 直接读取文件并赋值
        /// </summary>
        /// <param name="inPath">文件路径</param>
        /// <param name="type">文件类型</param>
        /// <returns></returns>
        protected ErrorContain ReadResFileToObject(string inPath, string type)
        {
            // Mirrors DecodeResFileToObject, but the file text comes straight from
            // ThisComputer.ReadFile without decryption.
            XmlDocument _doc = new XmlDocument();
            try
            {
                _doc.LoadXml(ThisComputer.ReadFile(inPath));

                // As in the decode path, an unrecognised type string skips every builder and
                // returns success.
                switch (type)
                {
                    case "A5":
                        if (!BuildA5Item(_doc)) return new ErrorContain(true, ErrorNumberType.ResolveDataError);
                        break;
                    case "A6":
                        if (!BuildA6Item(_doc)) return new ErrorContain(true, ErrorNumberType.ResolveDataError);
                        break;
                    case "A2":
                        if (!BuildA2Item(_doc)) return new ErrorContain(true, ErrorNumberType.ResolveDataError);
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.Debug(e.ToString());
                return new ErrorContain(true, ErrorNumberType.ResolveDataError);
            }
            return new ErrorContain();
        }

        #endregion
        #region 翻译
        /// <summary>
        /// 翻译对外接口，将关键字翻译为UI字眼，如果不能翻译则返回关键字本身
        /// </summary>
        /// <param name="A6FileItem">A6对象</param>
        /// <param name="KeyWord">关键字</param>
        /// <param name="Language">语言</param>
        /// <param name="UIWord">UI字眼</param>
        /// <returns>返回操作状态</returns>
        public ErrorContain Req_Translation(A6Item A6FileItem, string KeyWord, string Language, out string UIWord)
        {
            // Always reports success. If GetUIWord throws, the keyword itself is returned; for
            // example, a null KeyWord fails at its Contains call and comes back as a null UIWord.
            try
            {
                UIWord = GetUIWord(A6FileItem, KeyWord, Language);
                return new ErrorContain();
            }
            catch (Exception) //取不到则返回KeyWord本身
            {
               UIWord = KeyWord;
               return new ErrorContain();
            }
        }

        /// <summary>
        /// 翻译对内接口，将关键字翻译为UI字眼
        /// </summary>
        /// <param name="A6FileItem">A6对象</param>
        /// <param name="KeyWord">关键字</param>
        /// <param name="Language">语言</param>
        /// <returns>返回UIWord</returns>
        public static string GetUIWord(A6Item A6FileItem, string KeyWord, string Language)
        {
            // Without an A6 item no lookup is possible, and the keyword is returned unchanged.
            if (A6FileItem == null)
            {
                return KeyWord;
            }
            // A semicolon splits the input into parts that are translated one by one. This path
            // consults only the A6 table and never the built-in keywords below, so "RS-Current;X"
            // is translated only if the table holds "RS-Current".
            if (KeyWord.Contains(';')) //如果包含;则说明可能为故障状态节点
            {
                string[] inputstrings = KeyWord.Split(';');
                List<string> translatedTexts = new List<string>();

                #region 由语言类型得出翻译后的列表

                for (int i = 0; i < inputstrings.Length; i++)
                {
                    // Each part is matched exactly against Description, first match wins, and an
                    // unmatched part is kept as written. For example, with Language "EN", input
                    // "K1;K2" where only K1 is in the table gives K1's English text, then "\r\n",
                    // then "K2".
                    Key _tempkey =
                        A6FileItem.str.KeyDictionary.AsEnumerable().Where(p => p.Description == inputstrings[i]).
                            FirstOrDefault();
                    if (_tempkey != null)
                    {
                        switch (Language)
                        {
                            case "EN":
                                translatedTexts.Add(_tempkey.enobj.en);
                                break;
                            case "CN":
                                translatedTexts.Add(_tempkey.cnobj.cn);
                                break;
                            case "TH":
                                translatedTexts.Add(_tempkey.thobj.th);
                                break;
                            default:
                                // When Language is not EN, CN or TH, the system language decides.
                                // "zh-CN" gives the Chinese text, "th-TH" or "th" gives the Thai
                                // text, and anything else gives the English text.
                                switch (ThisComputer.GetSysLanguage())
                                {
                                    case "zh-CN":
                                        translatedTexts.Add(_tempkey.cnobj.cn);
                                        break;
                                    case "th-TH":
                                        translatedTexts.Add(_tempkey.thobj.th);
                                        break;
                                    case "th":
                                        translatedTexts.Add(_tempkey.thobj.th);
                                        break;
                                    default:
                                        translatedTexts.Add(_tempkey.enobj.en);
                                        break;
                                }
                                break;
                        }
                    }
                    else
                    {
                        translatedTexts.Add(inputstrings[i]);
                    }
                }

                #endregion

                // Splitting a string that contains ';' always yields at least two parts, so the
                // joined result is never null. An empty part, as in "K1;", contributes an empty
                // line after a "\r\n".
                string stringfinal = null;
                foreach (string translatedText in translatedTexts)
                {
                    if (stringfinal == null)
                    {
                        stringfinal = translatedText;
                    }
                    else
                    {
                        stringfinal = stringfinal + "\r\n" + translatedText;
                    }
                }
                return stringfinal;
            }
                //特殊处理时添加的处理节点，勿删，没规律可言
            else
            {
                // These keywords are answered from constants before the table is consulted, so A6
                // entries with the same Description are never used for a single keyword. Language
                // codes are compared case-sensitively, and any other Language returns the keyword
                // without falling back to the system language.
                switch (KeyWord)
                {
                    case "RS-No_DTC_Definition":
                        if (Language == "EN")
                        {
                            return "UndefinitionDTC";
                        }
                        if (Language == "CN")
                        {
                            return "DTC未定义";
                        }
                        if (Language == "TH")
                        {
                            return "ยังไม่ระบุ";
                        }
                        return KeyWord;
                    case "RS-Current":
                        if (Language == "EN")
                        {
                            return "Confirmed";
                        }
                        if (Language == "CN")
                        {
                            return "当前";
                        }
                        if (Language == "TH")
                        {
                            return "ยืนยัน";
                        }
                        return KeyWord;
                    case "RS-Intermittent":
                        if (Language == "EN")
                        {
                            return "Intermittent";
                        }
                        if (Language == "CN")
                        {
                            return "偶发";
                        }
                        if (Language == "TH")
                        {
                            return "ไม่ต่อเนื่อง";
                        }
                        return KeyWord;
                    case "RS-Aging":
                        if (Language == "EN")
                        {
                            return "Aging";
                        }
                        if (Language == "CN")
                        {
                            return "老化";
                        }
                        if (Language == "TH")
                        {
                            return "อายุ";
                        }
                        return KeyWord;
                    case "RS-VT-SystemOK":
                        if (Language == "EN")
                        {
                            return "System OK";
                        }
                        if (Language == "CN")
                        {
                            return "系统正常";
                        }
                        if (Language == "TH")
                        {
                            return "ระบบปกติ";
                        }
                        return KeyWord;
                    case "RS-SS-Fault_occurrence_counter":
                        if (Language == "EN")
                        {
                            return "Fault occurrence counter";
                        }
                        if (Language == "CN")
                        {
                            return "故障出现计数器";
                        }
                        if (Language == "TH")
                        {
                            return "ความผิดเคาน์เตอร์";
                        }
                        return KeyWord;
                    case "RS-SS-Fault_pending_counter":
                        if (Language == "EN")
                        {
                            return "Fault pending counter";
                        }
                        if (Language == "CN")
                        {
                            return "故障待定计数器";
                        }
                        if (Language == "TH")
                        {
                            return "ความล้มเหลวที่จะระงับเคาน์เตอร์";
                        }
                        return KeyWord;
                    case "RS-SS-Aged_counter":
                        if (Language == "EN")
                        {
                            return "Aged counter";
                        }
                        if (Language == "CN")
                        {
                            return "已老去计数器";
                        }
                        if (Language == "TH")
                        {
                            return "เคาน์เตอร์ผู้สูงอายุ";
                        }
                        return KeyWord;
                    case "RS-SS-Ageing_counter":
                        if (Language == "EN")
                        {
                            return "Ageing counter";
                        }
                        if (Language == "CN")
                        {
                            return "老化计数器";
                        }
                        if (Language == "TH")
                        {
                            return "เคาน์เตอร์อายุ";
                        }
                        return KeyWord;
                    default:
                        // Any other single keyword is looked up exactly in the table, first match
                        // wins. An unmatched keyword is returned unchanged.
                        Key _tempkey =
                            A6FileItem.str.KeyDictionary.AsEnumerable().Where(p => p.Description == KeyWord).
                                FirstOrDefault();
                        if (_tempkey != null)
                        {
                            switch (Language)
                            {
                                case "EN":
                                    return _tempkey.enobj.en;
                                case "CN":
                                    return _tempkey.cnobj.cn;
                                case "TH":
                                    return _tempkey.thobj.th;
                                default:
                                    // Unlike the semicolon path, the fallback here returns the
                                    // keyword itself when the system language is neither Chinese
                                    // nor Thai. For example, with Language "" on such a system,
                                    // "K1" returns "K1" while "K1;K2" returns English texts.
                                    switch (ThisComputer.GetSysLanguage())
                                    {
                                        case "zh-CN":
                                            return _tempkey.cnobj.cn;
                                        case "th-TH":
                                            return _tempkey.thobj.th;
                                        case "th":
                                            return _tempkey.thobj.th;
                                        default:
                                            return KeyWord;
                                    }
                            }
                        }
                        else
                        {
                            return KeyWord;
                        }
                }
            }
        }

        /// <summary>
        /// 翻译对内接口，将关键字翻译为UI字眼
        /// </summary>
        /// <param name="inList">A6对象</param>
        /// <param name="KeyWord">关键字</param>
        /// <param name="Language">语言</param>
        /// <returns>返回UIWord</returns>
        public static string GetUIWordNew(Collection<strobj> inList, string KeyWord, string Language)
        {
            // Works like GetUIWord, but on a flat list of strobj entries that hold en, cn and th
            // directly. There is no system-language fallback at all.
            if (inList == null)
            {
                return KeyWord;
            }
            if (KeyWord.Contains(';')) //如果包含;则说明可能为故障状态节点
            {
                string[] inputstrings = KeyWord.Split(';');
                List<string> translatedTexts = new List<string>();

                #region 由语言类型得出翻译后的列表

                for (int i = 0; i < inputstrings.Length; i++)
                {
                    strobj _tempkey =
                        inList.AsEnumerable().Where(p => p.Description == inputstrings[i]).
                            FirstOrDefault();
                    if (_tempkey != null)
                    {
                        // With a Language other than EN, CN or TH, each matched part is replaced
                        // by the whole original input, not by the part. For example, "A;B" with
                        // both parts in the list and Language "DE" yields "A;B\r\nA;B". Unmatched
                        // parts are still kept as written.
                        switch (Language)
                        {
                            case "EN":
                                translatedTexts.Add(_tempkey.en);
                                break;
                            case "CN":
                                translatedTexts.Add(_tempkey.cn);
                                break;
                            case "TH":
                                translatedTexts.Add(_tempkey.th);
                                break;
                            default:
                                translatedTexts.Add(KeyWord);
                                break;
                        }
                    }
                    else
                    {
                        translatedTexts.Add(inputstrings[i]);
                    }
                }

                #endregion

                string stringfinal = null;
                foreach (string translatedText in translatedTexts)
                {
                    if (stringfinal == null)
                    {
                        stringfinal = translatedText;
                    }
                    else
                    {
                        stringfinal = stringfinal + "\r\n" + translatedText;
                    }
                }
                return stringfinal;
            }
            else
            {
                // Only five built-in keywords are handled here. The RS-SS counter keywords known
                // to GetUIWord fall through to the list lookup in this method.
                switch (KeyWord)
                {
                    case "RS-No_DTC_Definition":
                        if(Language=="EN")
                        {
                            return "UndefinitionDTC";
                        }
                        if (Language == "CN")
                        {
                            return "DTC未定义";
                        }
                        if (Language == "TH")
                        {
                            return "ยังไม่ระบุ";
                        }
                        return KeyWord;
                    case "RS-Current":
                        if (Language == "EN")
                        {
                            return "Confirmed";
                        }
                        if (Language == "CN")
                        {
                            return "当前";
                        }
                        if (Language == "TH")
                        {
                            return "ยืนยัน";
                        }
                        return KeyWord;
                    case "RS-Intermittent":
                        if (Language == "EN")
                        {
                            return "Intermittent";
                        }
                        if (Language == "CN")
                        {
                            return "偶发";
                        }
                        if (Language == "TH")
                        {
                            return "ไม่ต่อเนื่อง";
                        }
                        return KeyWord;
                    case "RS-Aging":
                        if (Language == "EN")
                        {
                            return "Aging";
                        }
                        if (Language == "CN")
                        {
                            return "老化";
                        }
                        if (Language == "TH")
                        {
                            return "อายุ";
                        }
                        return KeyWord;
                    case "RS-VT-SystemOK":
                       if (Language == "EN")
                        {
                            return "System OK";
                        }
                        if (Language == "CN")
                        {
                            return "系统正常";
                        }
                        if (Language == "TH")
                        {
                            return "ระบบปกติ";
                        }
                        return KeyWord;
                    default:
                        strobj _tempkey =
                            inList.AsEnumerable().Where(p => p.Description == KeyWord).
                                FirstOrDefault();
                        // The list lookup is matched exactly, first match wins. Any Language other
                        // than the three codes returns the keyword unchanged, as does a keyword
                        // that is not found.
                        if (_tempkey != null)
                        {
                            switch (Language)
                            {
                                case "EN":
                                    return _tempkey.en;
                                case "CN":
                                    return _tempkey.cn;
                                case "TH":
                                    return _tempkey.th;
                                default:
                                    return KeyWord;
                            }
                        }
                        else
                        {
                            return KeyWord;
                        }
                }
            }
        }
        #endregion
        #region 读写操作
        /// <summary>
        /// 生成ReadDataByID - 92请求命令对象ReadIdentifierRequest
        /// </summary>
        /// <param name="A5FileItem">A5对象</param>
        /// <returns>输出各个DID送请求命令队列</returns>
        public static object ReqAllDIDData(A5Item A5FileItem)
        {
            // Builds one request string per DID, in file order, by putting the literal "22" in
            // front of the DID text, so DID "1234" becomes "221234". Duplicate DIDs produce
            // duplicate requests. The list is returned typed as object, so callers must cast it
            // back to List<string>.
            List<string> inputFreezeDataByteList = new List<string>();
            foreach (DIDItem item in A5FileItem.didinfo.DIDDictionary)
            {
                inputFreezeDataByteList.Add("22" + item.DID);
            }
            return inputFreezeDataByteList;
        }
        #endregion

        #region 编码
        public bool IsFCMatched(string FeaturecodeString, string ruleString)
        {
            // Either shortcut means "applies". For example, an empty rule matches any code string,
            // and a null code string matches any rule. Every other pair, including a null rule,
            // goes to IsApplicable.
            if (FeaturecodeString == null || ruleString=="")
            {
                return true;
            }
            return cm.IsApplicable(FeaturecodeString, ruleString);
        }

        public ErrorContain getECUCodesRqsCmd(A5Item A5FileItem, Collection<ECItem> ECUCodesRsp,string securitylevel)
        {
            // Nothing is sent when the A5 item has no ECU code entries, and success is returned
            // with the caller's collection unchanged.
            if (A5FileItem.ecgrp.ECUCodesDic.Count != 0)
            {
                // One ECItem is appended per ECU code entry, with index counting from 0 in list
                // order and PID taken from the entry's ParameterID. For example, three entries
                // give indexes 0, 1 and 2. The items are appended to whatever the collection
                // already holds, and the index always restarts at 0.
                int index=0;
                foreach(ECUCodeItem eci in A5FileItem.ecgrp.ECUCodesDic)
                {
                    ECItem ec = new ECItem();
                    ec.index = index;
                    ec.PID = eci.ParameterID;
                    ECUCodesRsp.Add(ec);
                    index++;
                }
               
                // The filled collection and the security level are passed to Msg_Tx_ReadDataECData
                // on the shared Data field. Its error code is passed straight back, and the same
                // collection is later handed to generateECUCodes through UpdateA5.
                ErrorContain err = da.Msg_Tx_ReadDataECData(A5FileItem, ECUCodesRsp,securitylevel);
                if (err.ErrorOccurred)
                {
                    return new ErrorContain(true, err.ReturnCode);
                }
                   return new ErrorContain();
            }
            else
            {
                ECUCodesRsp = null;
                securitylevel = null;
                return new ErrorContain();
            }
        }

        protected static string generateECUCodes(A5Item A5FileItem, Collection<ECItem> ECUCodesRsp)
        {
            Data da = new Data();
            ErrorContain err;
            Collection<ParameterValue> outParameterValues = new Collection<ParameterValue>();
            string ECUCodesString = "";
            // A null or empty response collection yields "", which is distinct from the null
            // returned when decoding the responses fails.
            if (ECUCodesRsp == null || ECUCodesRsp.Count == 0)
            {
                return ECUCodesString;
            }
            // Msg_Rx_ReadECData fills outParameterValues from the responses. If it reports an
            // error, the result is null, and UpdateA5 treats a null result as "no ECU-code
            // filtering".
            err = da.Msg_Rx_ReadECData(A5FileItem, ECUCodesRsp, out outParameterValues);

            if (!err.ErrorOccurred)
            {
                // Walks the A5 ECU code entries in list order and appends an entry's ECUCode,
                // comma separated, when any decoded value matches both its ParameterID and its
                // Value exactly. For example, entries (P1,"01",EA), (P1,"02",EB) and (P2,"01",EC)
                // with decoded P1="02" and P2="01" give "EB,EC".
                foreach (ECUCodeItem eci in A5FileItem.ecgrp.ECUCodesDic)
                {
                    try
                    {
                        ParameterValue pv = outParameterValues.Where(p => p.Value.Equals(eci.Value) && p.ParameterID.Equals(eci.ParameterID)).FirstOrDefault();

                        if (outParameterValues.Where(p => p.Value.Equals(eci.Value) && p.ParameterID.Equals(eci.ParameterID)).FirstOrDefault() != null)
                        {
                            if (ECUCodesString != "")
                            {
                                ECUCodesString = ECUCodesString + ',' + eci.ECUCode;
                            }
                            else
                            {
                                ECUCodesString = eci.ECUCode;
                            }

                        }

                    }
                    catch
                    { }
                }
            }
            else
            {
                ECUCodesString = null;
            }

            Logger.Debug("当前ECUCode为：" + ECUCodesString);
            return ECUCodesString;

        }

        public void UpdateA5(A5Item A5FileItem, Collection<ECItem> ECUCodesRsp, string FeatureCodes)
        {
            //根据应答消息 与规则匹配，计算ecucode 
            string ECUCode = "";
            // When no response collection is given, ECUCode stays "". That is not null, so
            // ECU-code filtering still runs, and each rule is then tested against an empty code
            // string.
            if (ECUCodesRsp != null)
            {
                ECUCode = generateECUCodes(A5FileItem, ECUCodesRsp);
            }

            Collection<Parameter> temptemp1 = new Collection<Parameter>();
            // The list is walked from its end so that removing the item at index does not shift
            // the positions still to be visited. For example, with three parameters the order is
            // 2, 1, 0, and removing 1 leaves 0 in place.
            for (int index = A5FileItem.paras.ParameterDictionary.Count-1; index >= 0; index--)
            {
                bool ecuCodeMatched = false, featureCodeMatched = false;
                // A null ECUCode, meaning the responses could not be decoded, disables the
                // ECU-code test. Otherwise IsFCMatched lets an empty ECUCode rule pass and sends
                // other rules to IsApplicable.
                if (ECUCode == null)
                {
                    ecuCodeMatched = true;
                }
                else
                {
                    ecuCodeMatched = IsFCMatched(ECUCode, A5FileItem.paras.ParameterDictionary[index].ECUCode);
                }
                // An empty FeatureCodes string disables the feature-code test. A null FeatureCodes
                // reaches IsFCMatched, which also reports a match.
                if (FeatureCodes == "")
                {
                    featureCodeMatched = true;
                }
                else
                {
                    featureCodeMatched = IsFCMatched(FeatureCodes, A5FileItem.paras.ParameterDictionary[index].FeatureCode);
                }

                // A parameter survives only when both tests pass. The removal changes the caller's
                // A5 item in place, which may be the a5item field that an Open method handed out.
                if (!(ecuCodeMatched && featureCodeMatched))
                {
                    Logger.Debug("参数" + index + ":" + A5FileItem.paras.ParameterDictionary[index].ParameterID+"应该被删除！");
                    A5FileItem.paras.ParameterDictionary.Remove(A5FileItem.paras.ParameterDictionary[index]);
                }
            }
            return;

        }

        #endregion
       
    }
}
