/*
 * Runs one flashing job as a process step. ImportChildNodes reads the result DOP name, the Handle
 * policy, the ECU, the progress span and the Input/InputItem pairs from XML. Excute then opens a
 * ProgramingProcessControl on the first .00 file among the root step's internal files, copies
 * input DOP values into it, and may set its forced-download flag. It also assigns every
 * numbered-extension file to a module and starts the job. The job's error code is mapped into the
 * result DOP and decides the next step. The handle lives only inside Excute, which is why Stop and
 * the finally block both check it for null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using SYRINEX.Resource.PC;
using SYRINEX.Commons;
using System.IO;
using SYRINEX.UserControlBase.PC;
using SYRINEX.ProcessConfiguration.PC;
using SIPS.ProcessConfiguration;
using Microsoft.CSharp;

namespace BaseSentences
{
    /// <summary>
    /// Step that flashes software from the .00 file in the process files, writes a mapped result
    /// code to a DOP step, and handles failure according to the Handle attribute.
    /// </summary>
    public class PPFControl : Step
    {

        #region 字段
        /// <summary>
        /// Name of the DOP step that receives the CodeMap value after programming; an empty name
        /// skips that write.
        /// </summary>
        private string _ProgrammingResultDopName = string.Empty;

        private string _ECUName = string.Empty;

        /// <summary>
        /// Share of the whole run's progress that this step covers, read from the Percent attribute
        /// and used as the multiplier in ReportProgress.
        /// </summary>
        private uint _Percent = 0;

        /// <summary>
        /// RootStep.Percent as captured in Excute, so progress inside this step is measured from
        /// where the run stood when the step began.
        /// </summary>
        private uint _StartPercent = 0;

        /// <summary>
        /// Created fresh on each Excute and cleared in its finally block, so a non-null value means
        /// a programming job is open right now.
        /// </summary>
        private ProgramingProcessControl _PPFControlHandle = null;

        /// <summary>
        /// Pairs of source DOP step and target DOP in the programming file; ImportChildNodes
        /// appends to this list and never clears it.
        /// </summary>
        private List<InputItem> _AllInputItem = new List<InputItem>();

        /// <summary>
        /// Failure policy taken from the Handle attribute and compared against the constants below.
        /// </summary>
        private string _Handle = "";
        #endregion


        /// <summary>
        /// Any Handle value other than EndSubProcess, EndProcess or empty, including Continue,
        /// makes a failed job move on to the next step and return true.
        /// </summary>
        public const string HANDLE_CONTINUE = "Continue";

        public const string HANDLE_ENDPROCESS = "EndProcess";

        public const string HANDLE_ENDSUBPROCESS = "EndSubProcess";

        public string ProgrammingResultDopName
        {
            get { return _ProgrammingResultDopName; }
            set { _ProgrammingResultDopName = value; }
        }
        public string ECUName
        {
            get
            {
                if (string.IsNullOrEmpty(_ECUName))
                {
                    // An empty ECU attribute falls back to the ECU of the root step.
                    return RootStep.ECUName;
                }
                return _ECUName;
            }
            set { _ECUName = value; }
        }
        public uint Percent
        {
            get { return _Percent; }
            set { _Percent = value; }
        }

        public uint StartPercent
        {
            get { return _StartPercent; }
        }

        public string Handle
        {
            get { return _Handle; }
            set { _Handle = value; }
        }

        /// <summary>
        /// Only passes the names to Step; the attributes are filled in later by ImportChildNodes.
        /// </summary>
        public PPFControl(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        {
        }

        #region 执行
        /// <summary>
        /// A false return makes ExcuteControl stop its loop and restore the saved ECU parameters,
        /// whatever NextStep holds; a true return moves the run on to NextStep.
        /// </summary>
        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            // Set for both a missing .00 file and a file that OpenHandle rejects, so both cases
            // share one exit below.
            bool openFailed = false;

            // Starts as true so that an early exit or an exception skips the final 100% progress
            // report.
            bool isEndProcess = true;

            try
            {
                // 从目录中查找.00文件
                string ppfFile = FindPPFFile();
                // FindPPFFile returns an empty string when no .00 file is present, and File.Exists
                // is false for it, so that case takes the else branch.
                if (System.IO.File.Exists(ppfFile))
                {
                    _PPFControlHandle = new ProgramingProcessControl(this);

                    if (!_PPFControlHandle.OpenHandle(ppfFile))
                    {
                        RootStep.ReportLog(RootStep.GetExternalString("Soft_Programming_PPFFile_Invalid"), true);
                        openFailed = true;
                    }
                }
                else
                {
                    RootStep.ReportLog(RootStep.GetExternalString("Soft_Programming_PPFFile_Lack"), true);
                    openFailed = true;
                }
                // The start percent is taken before the early return, so that ReportProgress in
                // the finally block has a base value.
                _StartPercent = RootStep.Percent;

                if (openFailed)
                {
                    // NextStep is filled, but false is returned, so ExcuteControl ends the run
                    // anyway.
                    NextStep = FindNextStep();
                    return false;
                }

                // 先设置DOP值
                foreach (InputItem item in _AllInputItem)
                {
                    // An input is copied only when both its source DOP step and its target DOP
                    // exist; otherwise it is skipped with no error.
                    DOPStep inDop = FindDop(item.InputDopName);
                    
                    // The value is passed to the handle as text, through ToString on the source
                    // DOP's value.
                    DopData ddop = _PPFControlHandle.FindDopData(item.PPFDopName);

                    if (ddop != null && inDop != null)
                    {
                        _PPFControlHandle.SetDopData(ddop, inDop.Value.ToString());
                    }
                }
                // The flag is looked up by this fixed name, and a programming file without such a
                // DOP skips this block.
                DopData df = _PPFControlHandle.FindDopData("ForceDownloadFlag");
                if (df != null)
                {
                    // The forced-download flag is set only when the published reply is not empty;
                    // a null reply would throw on ToString.
                    string result = Mediator.Publish("SYRINEX/EcuFunction/ForcibleProgramming", "").ToString();
                    if (!string.IsNullOrEmpty(result))
                    {

                        _PPFControlHandle.SetDopData(df, result);
                    }
                }

                // 查找SFF文件
                List<string> sffList = FindSFFFile();
                foreach (string sff in sffList)
                {
                    foreach (ModuleData mod in _PPFControlHandle.Modules)
                    {
                        // Each SFF file fills the first module whose file path does not exist and
                        // that accepts it.
                        if (!System.IO.File.Exists(mod.ModeRef.Path) && _PPFControlHandle.SetModuleData(mod, sff))
                        {
                            break;
                        }

                    }
                }


                // Runs the programming; ErrorCode holds the outcome after this call.
                _PPFControlHandle.Start();

                // ErrorCode 0x100F, for example, goes through CodeMap and writes 4 into the result
                // DOP, while an unlisted nonzero code writes 1.
                if (ProgrammingResultDopName.Length > 0)
                {
                    DOPStep resultDop = FindDop(ProgrammingResultDopName);
                    uint ecu = CodeMap(_PPFControlHandle.ErrorCode);
                    // FindDop may return null when the name does not match, and the assignment
                    // would then throw.
                    resultDop.Value = ecu;
                }



                // Any nonzero ErrorCode counts as failure, even one that CodeMap sends to the
                // catch-all value 1.
                if (_PPFControlHandle.ErrorCode != 0)
                {
                    // isEndProcess stays true, so a failed job never reports 100% in the finally
                    // block.
                    isEndProcess = true;
                    // 失败
                    RootStep.ReportLog(RootStep.GetExternalString("Soft_Programming_PPF_Failed"), true);


                    // EndSubProcess: the failure ends only the sub-process, and the run goes on
                    // after the step that owns it.
                    if (Handle == HANDLE_ENDSUBPROCESS)
                    {
                        // A temporary end step is built in code rather than read from XML, and it
                        // gets this step's relations through SetTmpStepRelation before it runs.
                        EndSubProcess HandleEDSubProcess = new EndSubProcess("", "");

                        HandleEDSubProcess.EndType = EndEnum.Error;

                        // Receives a resource key; an error code without a message gives an empty
                        // key.
                        HandleEDSubProcess.EndInformationResourse = GetErrorString(_PPFControlHandle.ErrorCode);

                        SetTmpStepRelation(HandleEDSubProcess);

                        // The NextStep this temporary step writes is replaced on the next line.
                        HandleEDSubProcess.Excute(excuteControl, ref NextStep);

                        NextStep = FunctionaryStep.FindNextStep();


                    }
                    else if (Handle.Length == 0 || Handle == HANDLE_ENDPROCESS)
                    {
                        EndProcess HandleEndProcess = new EndProcess("", "");

                        HandleEndProcess.EndType = EndEnum.Error;

                        if (Handle != null)
                        {
                            HandleEndProcess.EndInformationResourse = GetErrorString(_PPFControlHandle.ErrorCode);
                        }
                        else
                        {
                            HandleEndProcess.EndInformationResourse = "";
                        }

                        SetTmpStepRelation(HandleEndProcess);

                        HandleEndProcess.Excute(excuteControl, ref NextStep);

                        // No next step and a false return: ExcuteControl leaves its loop, restores
                        // parameters and reports failure.
                        NextStep = null;

                        return false;
                    }
                    else
                    {
                        NextStep = FindNextStep();
                    }
                    // Both the EndSubProcess and the Continue-style branches return true, so the
                    // run goes on even though programming failed.
                    return true;

                }
                else
                {
                    // Only this success path clears the flag, so only success reports the step's
                    // full progress span.
                    isEndProcess = false;
                    // 成功
                    NextStep = FindNextStep();
                    return true;
                }
            }
            catch (Exception)
            {
                // Any exception, including one from the forced-download reply or the result DOP,
                // ends the run with false and writes no log here.
                isEndProcess = true;
                NextStep = null;
                return false;
            }
            finally
            {
                // The handle is closed in every path, including the early returns and the catch.
                if (_PPFControlHandle != null)
                {
                    // The handle is closed and then set to null, so a Stop that comes after this
                    // reaches no closed handle.
                    _PPFControlHandle.CloseHandle();
                    _PPFControlHandle = null;
                }

                if (!isEndProcess)
                {
                    // ReportProgress(100) gives StartPercent + Percent, for example 40 + 20 = 60.
                    ReportProgress(100);
                }
            }
        }


        /// <summary>
        /// 映射解析编程错误码
        /// </summary>
        /// <param name="libraryCode"></param>
        /// <returns></returns>
        private uint CodeMap(uint libraryCode)
        {
            // Maps library codes to result values: 0 means success, each listed code gets 2 to 16,
            // and any other code gets 1.
            uint Ecode = 0;

            // This table lists fewer codes than GetErrorString: for example, 0x1013 has a message
            // key there but maps to 1 here.
            switch (libraryCode)
            {
                case 0x00000000:
                    Ecode = 0;
                    break;
                case 0x0000100C:
                    Ecode = 2;
                    break;
                case 0x0000100E:
                    Ecode = 3;
                    break;
                case 0x0000100F:
                    Ecode = 4;
                    break;
                case 0x00001010:
                    Ecode = 5;
                    break;
                case 0x00001011:
                    Ecode = 6;
                    break;
                case 0x00001012:
                    Ecode = 7;
                    break;
                case 0x00001014:
                    Ecode = 8;
                    break;
                case 0x00001015:
                    Ecode = 9;
                    break;
                case 0x00001016:
                    Ecode = 10;
                    break;
                case 0x00001017:
                    Ecode = 11;
                    break;
                case 0x00001018:
                    Ecode = 12;
                    break;
                case 0x00001019:
                    Ecode = 13;
                    break;
                case 0x0000101A:
                    Ecode = 14;
                    break;
                case 0x0000101C:
                    Ecode = 15;
                    break;
                case 0x0000101D:
                    Ecode = 16;
                    break;
                default:
                    Ecode = 1;
                    break;
            }
            return Ecode;
        }

        /// <summary>
        /// 查找扩展名为.00的编程文件
        /// </summary>
        /// <returns></returns>
        private string FindPPFFile()
        {
            // The order of ProcessInternalFiles decides which .00 file wins when there are
            // several.
            foreach (string file in RootStep.ProcessInternalFiles)
            {
                // Only the first file with the .00 extension is used.
                if (Path.GetExtension(file) == ".00")
                {
                    return file;
                }
            }

            return string.Empty;
        }


        /// <summary>
        /// 查找SFF文件 sff文件为pcf文件扩展名后面带一串数字的文件
        /// </summary>
        /// <returns></returns>
        private List<string> FindSFFFile()
        {
            List<string> list = new List<string>();
            foreach (string file in RootStep.ProcessInternalFiles)
            {
                // GetExtension returns, for example, ".01", and removing the dot leaves "01" for
                // parsing.
                string ext = Path.GetExtension(file).Replace(".", "");

                uint extensionNumber = 0;

                // Files whose extension is a nonzero number count as SFF, for example x.01 gives
                // 1, so it is listed, while .00 gives 0, so it is left out.
                uint.TryParse(ext, out extensionNumber);

                // A failed parse leaves 0, so non-numeric extensions such as "xml" are left out
                // along with ".00".
                if (extensionNumber !=0)
                {
                    list.Add(file);
                }
            }
            return list;
        }

        #endregion

        #region 停止
        public override void Stop()
        {
            // Between runs no handle is open, so a stop request then does nothing here.
            if (_PPFControlHandle != null)
            {
                _PPFControlHandle.Stop();
            }
        }
        #endregion
        #region 导入
        public override void ImportChildNodes(XmlNode node)
        {
            // The attribute names here (ProgrammingResultDop, Handle, ECU, Percent) are the ones
            // the process XML must use.
            _ProgrammingResultDopName = CommonBaseSentences.LoadAttributeValue(node, "ProgrammingResultDop");

            Handle = CommonBaseSentences.LoadAttributeValue(node, "Handle");

            ECUName = CommonBaseSentences.LoadAttributeValue(node, "ECU");

            // A missing or non-numeric Percent attribute leaves _Percent at 0.
            uint.TryParse(CommonBaseSentences.LoadAttributeValue(node, "Percent"), out _Percent);

            // The path is relative to this step's node: each InputItem child of its Input child
            // gives one pair.
            XmlNodeList inItemNodes = node.SelectNodes("Input/InputItem");
            foreach (XmlNode itemNode in inItemNodes)
            {
                InputItem inItem = new InputItem();
                inItem.ImportXmlNode(itemNode);
                _AllInputItem.Add(inItem);
            }

            // The step's own attributes are read first, and then Step imports the rest of the
            // node.
            base.ImportChildNodes(node);
        }
        #endregion

        /// <summary>
        /// Maps a percent within this step onto the whole run; for example, with a start of 40 and
        /// a span of 20, a value of 50 gives 40 + 20*50/100 = 50.
        /// </summary>
        internal void ReportProgress(uint currentPercent)
        {
            // Integer arithmetic, with the multiplication done before the division: Percent 15 and
            // currentPercent 33 give 495 / 100 = 4, added to StartPercent.
            uint p = StartPercent + (Percent * currentPercent / 100);

            RootStep.ReportProgress(p);
        }

        /// <summary>
        /// 获取编程错误码
        /// </summary>
        /// <param name="code">错误码</param>
        /// <returns></returns>
        public string GetErrorString(uint code)
        {
            // Returns the resource key of the message for a code, or an empty string for an
            // unknown code.
            string resourceKey;

            // Called only with a nonzero error code; codes outside 0x1001 to 0x1020 give an empty
            // key.
            switch (code)
            {
                case 0x00001001:
                    resourceKey = "Soft_ERR_PPFNOTEXIST";
                    break;
                case 0x00001002:
                    resourceKey = "Soft_ERR_XSDFILENOTEXIST";
                    break;
                case 0x00001003:
                    resourceKey = "Soft_ERR_XSDFILEFORMAT";
                    break;
                case 0x00001004:
                    resourceKey = "Soft_ERR_PPFXSDVALIDATE";
                    break;
                case 0x00001005:
                    resourceKey = "Soft_ERR_PPFCONFIG";
                    break;
                case 0x00001006:
                    resourceKey = "Soft_ERR_PPFHANDLE";
                    break;
                case 0x00001007:
                    resourceKey = "Soft_ERR_ISPROGAMMING";
                    break;
                case 0x00001008:
                    resourceKey = "Soft_ERR_MODULEIDISNOTEXIST";
                    break;
                case 0x00001009:
                    resourceKey = "Soft_ERR_DOPNAMENOTEXIST";
                    break;
                case 0x0000100A:
                    resourceKey = "Soft_ERR_CALLBACKFLAGINVALID";
                    break;
                case 0x0000100B:
                    resourceKey = "Soft_ERR_CALLBACKFUNCTIONINVALID";
                    break;
                case 0x0000100C:
                    resourceKey = "Soft_ERR_MISSINGMOUDULEDATA";
                    break;
                case 0x0000100D:
                    resourceKey = "Soft_ERR_MISSINGCALLBACK";
                    break;
                case 0x0000100E:
                    resourceKey = "Soft_ERR_DSCSERVICE";
                    break;
                case 0x0000100F:
                    resourceKey = "Soft_ERR_SECURITYACCESS";
                    break;
                case 0x00001010:
                    resourceKey = "Soft_ERR_COMPUTESA";
                    break;
                case 0x00001011:
                    resourceKey = "Soft_ERR_IOCTRL";
                    break;
                case 0x00001012:
                    resourceKey = "Soft_ERR_REQUEST";
                    break;
                case 0x00001013:
                    resourceKey = "Soft_ERR_REPORTTRANSFERDATA";
                    break;
                case 0x00001014:
                    resourceKey = "Soft_ERR_NEGATIVEEXIT";
                    break;
                case 0x00001015:
                    resourceKey = "Soft_ERR_USERDEFINE";
                    break;
                case 0x00001016:
                    resourceKey = "Soft_ERR_REQUESTDOWNLOAD";
                    break;
                case 0x00001017:
                    resourceKey = "Soft_ERR_TRANSFERDATA";
                    break;
                case 0x00001018:
                    resourceKey = "Soft_ERR_REQUESTTRANSFEREXIT";
                    break;
                case 0x00001019:
                    resourceKey = "Soft_ERR_ERASEMEMORY";
                    break;
                case 0x0000101A:
                    resourceKey = "Soft_ERR_NOROOM";
                    break;
                case 0x0000101B:
                    resourceKey = "Soft_ERR_MODULEFILENOTEXIST";
                    break;
                case 0x0000101C:
                    resourceKey = "Soft_ERR_MODULEFILEINVALID";
                    break;
                case 0x0000101D:
                    resourceKey = "Soft_ERR_USERSTOP";
                    break;
                case 0x0000101E:
                    resourceKey = "Soft_ERR_CRCCHECK";
                    break;
                case 0x0000101F:
                    resourceKey = "Soft_ERR_MATCHMODULEID";
                    break;
                case 0x00001020:
                    resourceKey = "Soft_ERR_VALUEFORMAT";
                    break;
                default:
                    resourceKey = "";
                    break;
            }
            return resourceKey;
        }
    }

    /// <summary>
    /// 参数
    /// </summary>
    class InputItem
    {
        #region 字段
        /// <summary>
        /// Name of the DOP step in the process whose value is read as the source.
        /// </summary>
        private string _InputDopName = string.Empty;

        /// <summary>
        /// Name of the DOP inside the programming file that receives the value.
        /// </summary>
        private string _PPFDopName = string.Empty;

        #endregion
        #region 属性
        internal string InputDopName
        {
            get { return _InputDopName; }
            set { _InputDopName = value; }
        }

        internal string PPFDopName
        {
            get { return _PPFDopName; }
            set { _PPFDopName = value; }
        }

        /// <summary>
        /// Reads the InputDop and PPFDop attributes of one InputItem node into the two names.
        /// </summary>
        internal void ImportXmlNode(XmlNode itemNode)
        {

            _InputDopName = CommonBaseSentences.LoadAttributeValue(itemNode, "InputDop");
            _PPFDopName = CommonBaseSentences.LoadAttributeValue(itemNode, "PPFDop");

        }

        #endregion
    }


}
