/*
 * Runs an ECU process as a tree of steps. ProcessStep owns the ECUs, string resources and
 * data-exchange entries imported from its XML node, and registers eight default DOPs. On entry it
 * loads In data into DOPs and passes control to its first child; when the previous step was one of
 * its children, it publishes Out data and closes the ECUs instead. Session starts, raw sends,
 * security access, key calculation, parameter changes and progress go through Mediator.Publish,
 * using positional payloads whose order the handlers read by index. UIOperationStep parses its own
 * XML into messages, line breaks and inputs, keeps parse errors until Check, and shows a dialog
 * through a published handler, resolving texts via the root step. CommonBaseSentences supplies the
 * XML attribute, node and hex padding helpers, and StringDefined names the default DOPs.
 */
using System; 
using System.Collections.Generic; 
using System.Linq;
using System.Text; 
using System.Xml; 
using System.IO; 
using System.Windows.Forms;
using SYRINEX.Commons;
using EventBus;
using Commons = SYRINEX.Commons;
using Resource = SYRINEX.Resource;

namespace BaseSentences 
{
    /// <summary>
    /// ECU 刷写专用整套的步骤基类
    /// </summary>
    public class ProcessStep : FunctionaryRange 
    {
        // 被管理的ECU List 
        private List<ECU> m_ProcessECUs = new List<ECU>(); 
        /// <summary>
        /// ECUs filled by ImportChildNodes from ECUs/ECU nodes and closed when control comes back
        /// from a child. The setter swaps the whole list, so the closing loop works on whatever
        /// list is current at that moment.
        /// </summary>
        public List<ECU> ProcessECUs
        {
            get { return m_ProcessECUs; }
            set { m_ProcessECUs = value; }
        }
        #region Label Step
        public System.Collections.Generic.List<LableStep> labelStep
        {
            get
            {
                return m_LabelStep;
            }
        }
        #endregion
        /// <summary>
        /// Last progress value accepted by ReportProgress; it stays at 0 until a value of 100 or
        /// less is reported.
        /// </summary>
        private uint _Percent=0;
        public uint Percent { get { return _Percent; } } 

        //-----------------------资源相关 ---------------------------------
        private List<StringResourse> m_AllResourses = new List<StringResourse>();
        /// <summary>
        /// String resources imported from StringResource/Resource nodes. GetResourceString and
        /// HasResourceString scan this list in order, and UIOperationStep reaches it through
        /// RootStep.
        /// </summary>
        public List<StringResourse> AllResourses
        {
            get { return m_AllResourses; }
            set { m_AllResourses = value; }
        }
        private List<ExchangeData> m_AllExchangeData = new List<ExchangeData>();
        /// <summary>
        /// DataExchange/Data entries. In and InOut entries are loaded into DOPs by Excute and Check
        /// before the children run; Out and InOut entries are published by SetExternalData on the
        /// return path.
        /// </summary>
        public List<ExchangeData> AllExchangeData
        {
            get { return m_AllExchangeData; }
            set { m_AllExchangeData = value; }
        }

        /// <summary>
        /// 用这个接口读取进程使用的内部文件
        /// </summary>
        private List<string> m_ProcessInternalFiles = new List<string>();
        /// <summary>
        /// Read-only view of the list that SetFiles refills in place, so a reference taken earlier
        /// still sees later contents.
        /// </summary>
        public List<string> ProcessInternalFiles
        {
            get { return m_ProcessInternalFiles; }
        }



        // ECUName 代指和8C交互的ECU的名字
        private string _ECUName=String.Empty ;
        /// <summary>
        /// Set only through SetProcessECUName and empty until then.
        /// </summary>
        public string ECUName
        {
            get
            {
                return _ECUName;
            }
        }

        /// <summary>
        /// 默认的ProcessStep的Dop，为各种8C下的基本收发Dop
        /// </summary>
        public ProcessStep(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName) 
        {
            
            // Eight default DOPs are registered in this order, named by the StringDefined
            // constants so that FindDop can reach them by those exact strings; FeatureCodes and
            // FeatureCodeList are LIST, status and length are UINT, and the rest are HEX.
            DOPStep requestData = new DOPStep();
            requestData.Type = VariableType.HEX;
            requestData.Name = StringDefined.DopName_RequestData;
            Dops.Add(requestData); 
            
            DOPStep requestFeatureCode = new DOPStep();
            requestFeatureCode.Type = VariableType.LIST;
            requestFeatureCode.Name = StringDefined.DopName_FeatureCodes;
            Dops.Add(requestFeatureCode);

            DOPStep responeData = new DOPStep();
            responeData.Type = VariableType.HEX;
            responeData.Name = StringDefined.DopName_ResponseData; 
            Dops.Add(responeData);

            DOPStep MibenixCode = new DOPStep(); 
            MibenixCode.Type = VariableType.HEX;
            MibenixCode.Name = StringDefined.DopName_MIBENIX ;
            Dops.Add(MibenixCode);

            DOPStep SpecificCauseCode = new DOPStep();
            SpecificCauseCode.Type = VariableType.HEX;
            SpecificCauseCode.Name = StringDefined.DopName_SpecificCauseCode;
            Dops.Add(SpecificCauseCode);

            DOPStep Status = new DOPStep();
            Status.Type = VariableType.UINT;
            Status.Name = StringDefined.DopName_ResponseStatus ;
            Dops.Add(Status);

            DOPStep responeLength = new DOPStep();
            responeLength.Type = VariableType.UINT;
            responeLength.Name =StringDefined.DopName_ResponseDatalength ;
            Dops.Add(responeLength);
            //获取Features下的所有Feature list数前4个字节的list字符串[4位字符一个单位如“0100”]List
            DOPStep feaList = new DOPStep();
            feaList.Type = VariableType.LIST;
            feaList.Name = StringDefined.DopName_FeatureCodeList;
            Dops.Add(feaList); 

        }
         /// <summary>
         /// Takes one of two paths depending on whether LastStep is one of this step's children. If
         /// it is, the step publishes Out data, closes every ECU and returns true without touching
         /// NextStep. Otherwise it runs the base step, fills FeatureCodes, loads In data and points
         /// NextStep at the first child.
         /// </summary>
         public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {

              //关闭所有相关的ECU 
            if (ChildSteps.Contains(excuteControl.LastStep))
            {
                // Out and InOut entries are published here; In entries pass through
                // SetExternalData untouched, because it returns true for them without publishing.
                foreach (ExchangeData saveData in AllExchangeData)
                {
                    SetExternalData(saveData);
                }
                // ECUs are closed only on this return path, and only after the exchange data has
                // been published.
                foreach (ECU ecu in m_ProcessECUs)
                {
                    ecu.Close();
                }
                return true ;
            }

            // The base result is discarded; only the steps below decide what this call returns.
            base.Excute(excuteControl, ref NextStep); 

            //获取Features下的所有Feature list数前4个字节以“0100”格式提供【list】
            //获取全部features，以0100开头可以交互的服务；该参数为ECU最大支持服务，下位传过来的服务请求必须属于该范围
            DOPStep requestFeatureCode =this.FindDop (StringDefined.DopName_FeatureCodes);
            // Positional payload read by the GetExternalData handler as IsVehicle, IsLocal,
            // EcuName, key, the same order GetExternalData(ExchangeData) builds. Here it asks for
            // the feature code list with an empty ECU name.
            List<object> featureDatas = new List<object> { true, false, "", Commons. BussinessStringDefined.FeatureCodeList };
            // The reply is cast with as, so a handler reply that is not a List<string> sets the
            // FeatureCodes value to null.
            List<string> feaList = Commons.Mediator.Publish(EventStrings.SYRINEX_DataDefine_GetExternalData, featureDatas) as List<string>;           
               requestFeatureCode.Value = feaList;
            
            // Any entry that GetExternalData rejects stops the step. That happens for a missing
            // DOP, and also for an entry of type Out, since that method returns false for anything
            // other than In and InOut.
            foreach (ExchangeData getData in AllExchangeData)
            {
                if (!GetExternalData(getData))
                {
                    ReportLog(@"Process format Error:ExchangeData(" + getData.InternalDOP + ")",false );
                    return false; 
                }
            }

            // The branch at the top handles the later call in which LastStep is one of these
            // children.
            NextStep = FindFirstChildStep();
            return true;
        }

         /// <summary>
         /// Mirrors Excute. When the previous step is a child, it only hands on to FindNextStep;
         /// otherwise it loads In data the same way, failing on the first rejected entry, and then
         /// defers to the base check.
         /// </summary>
         public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {
            if (ChildSteps.Contains(excuteControl.LastStep))
            {
                nextstep =FindNextStep();
                return true ;
            }
            foreach (ExchangeData getData in AllExchangeData)
            {
                if (!GetExternalData(getData))
                {
                    // ErrorMessage and the log line carry the same text.
                    ErrorMessage=@"Process format Error:ExchangeData(" + getData.InternalDOP + ")";
                    ReportLog(@"Process format Error:ExchangeData(" + getData.InternalDOP + ")",false );
                    return false; 
                }
            }

            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
        }
        /// <summary>
        /// Appends the ECUs, resources and exchange entries found under the given node, then lets
        /// the base import the remaining children. The lists are not cleared first, so importing
        /// the same node twice doubles their contents.
        /// </summary>
        public override void ImportChildNodes(XmlNode node)
        {
            //获取所有的ECU 
            XmlNodeList ecuList = node.SelectNodes("ECUs/ECU");
            foreach (XmlNode ecuNode in ecuList)
            {
                ECU newEcu = new ECU();
                newEcu.ImportXmlNode(ecuNode);
                this.ProcessECUs.Add(newEcu);

            } 
            //获取全部资源
            XmlNodeList resourses = node.SelectNodes("StringResource/Resource");
            foreach (XmlNode reNode in resourses)
            {
                StringResourse resourse = new StringResourse();
                resourse.ImportXmlNode(reNode);
                this.AllResourses.Add(resourse);
            }
            //获取所有关联的DOP

            XmlNodeList datas = node.SelectNodes("DataExchange/Data");
            foreach (XmlNode data in datas)
            {
                ExchangeData newEx = new ExchangeData();
                newEx.ImportXmlNode(data);
                m_AllExchangeData.Add(newEx);
            }

            base.ImportChildNodes(node);

        }

        /// <summary>
        /// Linear, case-sensitive search. The first ECU whose name matches wins, and null means
        /// none matched.
        /// </summary>
        public ECU FindEcu(string EcuName)
        {
            foreach (ECU ecu in ProcessECUs)
            {
                if (ecu.ECUName == EcuName)
                {
                    return ecu;
                }
            }

            return null;
        }
        /// <summary>
        /// The first resource with an equal key is formatted through GetString(this). A missing key
        /// yields a placeholder text naming the key, so callers can display the result directly.
        /// </summary>
        public string GetResourceString(string Key)
        {

            foreach (StringResourse re in AllResourses)
            {
                if (re.Key == Key)
                    return re.GetString(this);
            }
            return "No Definition Resource:" + Key;

        }
        /// <summary>
        /// Returns true as soon as any resource has the key, whatever its IsInternal value.
        /// </summary>
        public bool HasResourceString(string Key)
        {
            foreach (StringResourse re in AllResourses)
            {
                if (re.Key == Key)
                {
                    if (re.IsInternal)
                    {
                        return true;
                    }
                    else
                        return true;
                } 
            }

            return false;
        }


        /// <summary>
        /// Publishes a two-element list [flag, value] for the data layer; the return value is true
        /// whatever the handler does.
        /// </summary>
        public bool SetCommunicateParameter(string parameterFlag, string parameterValue)
        {
            List<string> para = new List<string>();
            para.Add(parameterFlag);
            para.Add(parameterValue);
            Mediator.Publish(EventStrings.SYRINEX_DataDefine_ModifyECUParameter, para);
            return true;           
        }
        /// <summary>
        /// 启动一个ECUSession
        /// </summary>
        public Response_Status StartECUSession(string ECUName,bool isFunction, List<byte> RequestData,ref List<byte> ResponseData,bool VehicleorBUS)
        {
                   // The start-session handler reads this payload by position: ECUName,
                   // RequestData, isFunction, VehicleorBUS.
                   List<object> sessionparas = new List<object>();
                    sessionparas.Add(ECUName);
                    sessionparas.Add(RequestData);
                    sessionparas.Add(isFunction);
                    sessionparas.Add(VehicleorBUS); 
                   // The handler must reply with a ResponseDataStuct; any other reply leaves
                   // status null, and the next line then throws.
                   ResponseDataStuct status =   Mediator.Publish(EventStrings.CommunicateControl_StartEcuSession, sessionparas) as ResponseDataStuct;

                   // Response bytes are appended, not assigned, so callers should pass an empty
                   // list if they want only this reply.
                   ResponseData.AddRange(status.Datas);

                   // Functional requests log the Tx line with the fixed label 7DF in place of the
                   // ECU name; both branches log the status and the received bytes.
                   if (isFunction)
                   {
                       EventBus.CommonEvent.Output("7DF  Tx:" + EventBus.CommonEvent.ListByteToString(RequestData));
                       EventBus.CommonEvent.Output(ECUName +  " Rx: " + status.status.ToString() + "  Rx:" + EventBus.CommonEvent.ListByteToString(status.Datas));                  
                   }                 
                   else
                   {                       
                       EventBus.CommonEvent.Output(ECUName + "  Tx:" + EventBus.CommonEvent.ListByteToString(RequestData));
                       EventBus.CommonEvent.Output(ECUName + "  Rx:" + status.status.ToString() + "  Rx:" + EventBus.CommonEvent.ListByteToString(status.Datas));
                    
                   }                 

            return status.status; 
        }

        /// <summary>
        /// Formats bytes as two-digit upper-case hex separated by single spaces, with no trailing
        /// space. For example, 0x01 and 0xAB give "01 AB", and an empty list gives an empty string.
        /// </summary>
        private string ListByteToString(List<byte> bytes)
        {
            StringBuilder data = new StringBuilder();
            int currentIndex=1;
            foreach(byte bTemp in bytes)
            {
                data.Append( bTemp.ToString("X2"));
                // currentIndex counts from 1, so the separator is skipped only after the last
                // byte.
                if (currentIndex < bytes.Count)
                {
                    data.Append(" ");
                }
                currentIndex++; 
            }
            return data.ToString() ; 
        }
       
        /// <summary>
        /// 发送通讯请求而不用等待响应
        /// </summary>
        /// <param name="pins">物理管脚[不用]</param>
        public void  SendRequest(string pins, List<byte> RequestData)
        {
            // Only the request bytes are published; pins appears solely in the log line.
            List<object> sessionparas = new List<object>();            
            sessionparas.Add(RequestData);
            ResponseDataStuct status = Mediator.Publish(EventStrings.CommunicateControl_SendRequest, sessionparas) as ResponseDataStuct;
            EventBus.CommonEvent.Output("Pin:"+pins+"Tx:" + EventBus.CommonEvent.ListByteToString(RequestData));
        }        

        /// <summary>
        /// 报告进度，通过EventBus发送消息，【将百分数赋值于percent属性，然后《百分数》发布在“SYRINEX/ECUFUNCTION/SetExecuteProcessBar”总路由上】
        /// </summary>
        public void ReportProgress(uint value)
        {
            // Values above 100 leave Percent unchanged but are still published to the progress bar
            // route.
            if (value <= 100)
            {
                _Percent = value;
            }

            Commons.Mediator.Publish("SYRINEX/ECUFUNCTION/SetExecuteProcessBar", value);
        }
        /// <summary>
        /// 报告日志的接口,isshow指是否将日志跟踪
        /// </summary>
        public void ReportLog(string logInfo,bool isShow)
        {
            // isShow adds a trace publication; the log write below happens in every case.
            if (isShow)
            {
                Mediator.Publish(EventStrings.SYRINEX_DataDefine_LogTrace, logInfo);
            }
            CommonEvent.WriteLog(0, logInfo, LogKind.NormalMessage, null);
        }

        #region 算法处理接口：计算KEY值...
        /// <summary>
        /// Fills an SAStruct, lets the data-define layer run the security access through the PassSA
        /// event, and returns CaculateResult read back from the same object. The handler therefore
        /// has to write its result into the object it received.
        /// </summary>
        public bool SecurityAccess(string ecuName, byte SeedLevel, string levelString, string tAlgorithmName)
        {
            SAStruct tSeedPara = new SAStruct();
            tSeedPara.EcuName = ecuName;
            tSeedPara.SeedLevel = SeedLevel;
            tSeedPara.LevelString = levelString;
            tSeedPara.AlgorithmName = tAlgorithmName;
            //由data Define 层（外层）实现安全登录算法
            Mediator.Publish(EventStrings.SYRINEX_DataDefine_PassSA, tSeedPara);
            return tSeedPara.CaculateResult;
        }
        /// <summary>
        /// 计算Key值的算法
        /// </summary>
        public bool CaculateKey(string ecuName, List<byte> Seedvalue, ref List<byte> keyValue, uint AlgorithmNumber)
        {
            //发布解析Key值的计算
            SAStruct tSaSturct = new SAStruct();
            // The seed is copied into the struct's own Seedvalue list, which must already exist.
            // The algorithm is chosen by number here, not by name as in SecurityAccess.
            tSaSturct.EcuName = ecuName;
            tSaSturct.Seedvalue.AddRange(Seedvalue);
            tSaSturct.AlgorithmNumber = AlgorithmNumber;
            Mediator.Publish(EventStrings.SYRINEX_DataDefine_CaculateKey, tSaSturct);

            // keyValue is cleared before the computed key is copied in, so the caller's previous
            // contents are replaced even when CaculateResult is false.
            keyValue.Clear();
            keyValue.AddRange(tSaSturct.keyValue);
            return tSaSturct.CaculateResult ;
        }
        #endregion

        #region External Data Process
        /// <summary>
        /// Direct pass-through to CommonEvent.GetString.
        /// </summary>
        public string GetExternalString(string key)
        {
            return CommonEvent.GetString(key);
        }

        /// <summary>
        /// Loads one In or InOut entry into the DOP named by InternalDOP. It returns false for Out
        /// entries and for an unknown DOP; otherwise it returns true, including when the data layer
        /// supplies nothing.
        /// </summary>
        public bool GetExternalData(ExchangeData data)
        {
            if (data.ExchangeType == ExchangeEnum.InOut || data.ExchangeType == ExchangeEnum.In)
            {
                DOPStep dop = FindDop(data.InternalDOP);
                if (dop == null) return false;
                // Uses the same four-element payload order as the feature-code request in Excute.
                List<object> getdatas = new List<object>();
                getdatas.Add(data.IsVehicle);
                getdatas.Add(data.IsLocal);
                getdatas.Add(data.EcuName);
                getdatas.Add(data.ExternalKey); 
                // LIST DOPs take the reply as a List<string> and receive one SetResponse call per
                // string, each converted to bytes; an empty list makes no calls.
                if (dop.Type == VariableType.LIST)
                {
                    List<string> datastring = Mediator.Publish(EventStrings.SYRINEX_DataDefine_GetExternalData, getdatas) as List<string>;
                    foreach (string externalData in datastring)
                    {
                        List<byte> resData = CommonEvent.StringToListByte(externalData); 
                        dop.SetResponse(resData);
                    }                    
                    return true ;
                }
                else
                {
                    string  datastring = Mediator.Publish(EventStrings.SYRINEX_DataDefine_GetExternalData, getdatas) as string;
                    // An empty string counts as success without touching the DOP.
                    if (datastring != "")
                    {
                        List<byte> resData = CommonEvent.StringToListByte(datastring);
                        dop.SetResponse(resData);
                        return true;
                    }
                    else
                    {
                        return true; 
                    }
                }                              
            }
            return false;
        }

        /// <summary>
        /// 由step直接请求生成数据的接口，data Define层实现
        /// </summary>
        public string GetExternalData(string key, bool isVehicle, bool isLocal, string ecuName)
        {
            // Payload order IsVehicle, IsLocal, ecuName, key matches
            // GetExternalData(ExchangeData); a reply that is not a string comes back as null.
            List<object> getdatas = new List<object>();
            getdatas.Add(isVehicle);
            getdatas.Add(isLocal );
            getdatas.Add(ecuName );
            getdatas.Add(key );
            string datastring = Mediator.Publish(EventStrings.SYRINEX_DataDefine_GetExternalData, getdatas) as string;
            return datastring;
        }
        /// <summary>
        /// Publishes the external key and DOP value for Out and InOut entries only. It returns true in
        /// every case, including for In entries, where nothing is published.
        /// </summary>
        public bool SetExternalData(ExchangeData data)
        {
            if (data.ExchangeType == ExchangeEnum.InOut || data.ExchangeType == ExchangeEnum.Out)
            {
                // The DOP named by InternalDOP must exist, because its Value is added as the fifth
                // payload element without a null check.
                DOPStep dop = FindDop(data.InternalDOP);
                List<object> inputdatas = new List<object>();
                inputdatas.Add(data.IsVehicle);
                inputdatas.Add(data.IsLocal);
                inputdatas.Add(data.EcuName );
                inputdatas.Add(data.ExternalKey);
                inputdatas.Add(dop.Value ); 
                Mediator.Publish(EventStrings.SYRINEX_DataDefine_SetExternalData, inputdatas);
            }
            return true;

        }
        #endregion
        /// <summary>
        /// Replaces the contents in place rather than swapping the list, so the instance returned
        /// by ProcessInternalFiles stays the one in use.
        /// </summary>
        internal void SetFiles(List<string> allFiles)
        {
            m_ProcessInternalFiles.Clear(); 
            m_ProcessInternalFiles.AddRange(allFiles); 
        }

        internal void SetProcessECUName(string ecuName)
        {
            this._ECUName = ecuName;
        }

    }

    /// <summary>
    /// 步骤基类的一些静态基本功能接口
    /// </summary>
    public class CommonBaseSentences 
    {

        /// <summary>
        /// Returns the attribute text, or an empty string when the node is not an element or the
        /// attribute is absent; XmlElement.GetAttribute itself gives an empty string for a missing
        /// attribute.
        /// </summary>
        public static string LoadAttributeValue(XmlNode xmlParentNode, string Key)
        {

            XmlElement element = xmlParentNode as XmlElement;
            if (element == null)
            {

                return string.Empty;
            }
            string ret = element.GetAttribute(Key);

            if (ret == null)
            {
                return string.Empty;
            }
            return ret;

        }
        /// <summary>
        /// Non-element nodes, such as text or comment nodes, report false.
        /// </summary>
        public static bool HasAttribute(XmlNode xmlParentNode, string Key)
        {
            XmlElement element = xmlParentNode as XmlElement;
            if (element == null)
            {

                return false;
            }
            return element.HasAttribute(Key);
        }
        /// <summary>
        /// Returns the inner text of the first node matched by the XPath. No match, or any
        /// exception such as a malformed path, gives an empty string, so an existing empty node and
        /// a missing node look the same to callers.
        /// </summary>
        public static string LoadNodeValue(XmlNode xmlParentNode, string Path)
        {
            try
            {
                XmlNode retNode = xmlParentNode.SelectSingleNode(Path);
                if (retNode == null)
                {
                    return string.Empty;
                }
                return retNode.InnerText;
            }
            catch (Exception)
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// 将Value这个数补齐到指定的Length（单位byte,两位字符）
        /// </summary>
        public static List<byte> GetByteArray(string value, uint Length)
        {
            //补齐
            List<byte> ret = new List<byte>();
            // Length counts bytes, so the hex string must end up Length*2 characters long: longer
            // input loses characters from the right, and shorter input gains leading zeros. With
            // Length 2, "ABC" becomes "0ABC", giving 0x0A, 0xBC, and "123456" becomes "1234",
            // giving 0x12, 0x34. value must not be null.
            string param = value;
            if (param.Length > Length * 2)
            {
                while (param.Length != Length * 2)
                {
                    param = param.Remove(param.Length - 1);
                }
            }
            else
            {
                while (param.Length != Length * 2)
                {
                    param = "0" + param;
                }
            }

            //转化
            for (int i = 0; i < param.Length / 2; i++)
            {
                string hexPair = param.Substring(i * 2, 2);
                byte pairByte = 0;
                // A pair that is not hex yields 0, because TryParse writes its default on failure;
                // for example, "ZZ" adds 0x00 without an error.
                byte.TryParse(hexPair, System.Globalization.NumberStyles.HexNumber, null, out pairByte);
                ret.Add(pairByte);
            }
            return ret;
        }

    }

    /// <summary>
    /// 本文件中特有字段[取Features下的所有Feature list数前4个字节的list字符串[4位字符一个单位如“0100”]List--》FeatureCodeList]
    /// </summary>
    public  class StringDefined
    {
            /// <summary>
            /// Names of the default DOPs created in the ProcessStep constructor; FindDop looks them
            /// up by these exact strings.
            /// </summary>
            public const string     DopName_RequestData = "RequestData";
            public const string   DopName_FeatureCodes = "FeatureCodes"; 
            public const string   DopName_ResponseDatalength = "ResponseDataLength";
            public const string   DopName_ResponseData = "ResponseData"; 
            public const string   DopName_ResponseStatus = "ResponseStatus"; 
            public const string   DopName_MIBENIX = "MIBENIX"; 
            public const string    DopName_SpecificCauseCode= "SpecificCauseCode";
            public const string DopName_FeatureCodeList = "FeatureCodeList";

    }

    /// <summary>
    /// 传输数据[功能函数交互及进度条刷新相关]
    /// </summary>
    public class FunctionalToECUServiceStep : ServiceStep
    {
        /// <summary>
        /// Marks the step as a function-to-ECU request for the ServiceStep base.
        /// </summary>
        public FunctionalToECUServiceStep(string keyword, string xmlNodeName)
            : base(keyword, xmlNodeName)
        {
            m_RequestType = ServiceType.FunctionToECU;
        }

        /// <summary>
        /// PinNumbers is cleared after the base import, so any value read from the XML is
        /// overwritten with an empty string.
        /// </summary>
        public override void ImportChildNodes(XmlNode node)
        {
            base.ImportChildNodes(node);

            PinNumbers = "";
        }
        /// <summary>
        /// Adds no checks of its own beyond the base class.
        /// </summary>
        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {

            return base.Check(excuteControl ,ref nextstep,  ref ErrorMessage);
        }
    }


    /// <summary>
    /// 文本提示信息[用于文本显示提示操作]
    /// </summary>
    public class UIOperationStep : Step
    {
        /// <summary>
        /// 操作框类型,决定了图标样式，是确认还是选择题等
        /// </summary>
        public enum EnumOperationType
        {
            /// <summary>
            /// ParseXmlNode matches OperationType attribute values to these names
            /// case-insensitively.
            /// </summary>
            Information = 10,
            Warning = 20,
            Error = 30
        }
        /// <summary>
        /// Stays Information until ParseXmlNode reads the required OperationType attribute.
        /// </summary>
        private EnumOperationType _OperationType = EnumOperationType.Information;
        public EnumOperationType OperationType
        {
            get { return _OperationType; }
            set { _OperationType = value; }
        }

        /// <summary>
        /// 操作项目，可按顺序填充要显示的，也可能包含需要用户填写的，即文本框或选项
        /// </summary>
        private List<MessageAndInput> _Operations = new List<MessageAndInput>();
        /// <summary>
        /// Rebuilt as a new list by each ParseXmlNode call, in the order of the child elements;
        /// Check validates each entry.
        /// </summary>
        public List<MessageAndInput> Operations
        {
            get { return _Operations; }
            set { _Operations = value; }
        }

        /// <summary>
        /// 消息的类型，一共三种，文本类型，警示，注意 
        /// </summary>
        public enum EnumMessageStyle
        {
            /// <summary>
            /// Message Style attribute values are matched to these names case-insensitively. A
            /// missing Style attribute fails the whole parse, because an empty string is not a
            /// member.
            /// </summary>
            Normal = 10,
            Note = 20,
            Attention = 30
        }

        /// <summary>
        /// 消息资源项
        /// </summary>
        public class UIMessage : MessageAndInput
        {
            /// <summary>
            /// Each subclass sets its own kind in its constructor, because MessageAndInput defaults
            /// to NewLine.
            /// </summary>
            public UIMessage()
            {
                MessageAndInputType = EnumMessageAndInputType.Message;
            }
            /// <summary>
            /// Defaults to true; ParseXmlNode overwrites it from the IsResource attribute.
            /// </summary>
            private bool _IsResource = true;
            /// <summary>
            /// 是资源还是文本还是DOP,按照此属性去判断使用哪个属性
            /// </summary>
            public bool IsResource
            {
                get { return _IsResource; }
                set { _IsResource = value; }
            }

            private string _Resource = "";
            /// <summary>
            /// 是Dop还是资源是要通过IsResource来判断
            /// </summary>
            public string Resource
            {
                get { return _Resource; }
                // Setting Resource also overwrites Text, so Text holds the raw key or DOP name
                // until it is set separately; GetResourceString shows it when the DOP is missing.
                set
                {
                    _Resource = value;
                    _Text = value;
                }
            }
            private string _PreBlank = "";
            /// <summary>
            /// 预留空白，用于凑位置
            /// </summary>
            public string PreBlank
            {
                get { return _PreBlank; }
                set { _PreBlank = value; }
            }

            private EnumMessageStyle _Style = EnumMessageStyle.Normal;
            public EnumMessageStyle Style
            {
                get { return _Style; }
                set { _Style = value; }
            }

            private string _Text = "";
            /// <summary>
            /// 显示的实际文本
            /// </summary>
            public string Text
            {
                get { return _Text; }
                set { _Text = value; }
            }

        }


        /// <summary>
        /// 输入类型
        /// </summary>
        public enum EnumInputType
        {
            /// <summary>
            /// 写入文本框
            /// </summary>
            TextBox = 10,
            /// <summary>
            /// 提供单选框选择
            /// </summary>
            RadioBox = 20,
            /// <summary>
            /// 弃用
            /// </summary>
            CheckBox = 60
        }

        /// <summary>
        /// 输入数据资源项
        /// </summary>
        public class UIInputData : MessageAndInput
        {
            public UIInputData()
            {
                MessageAndInputType = EnumMessageAndInputType.InputData;
            }

            /// <summary>
            /// This ID hides MessageAndInput.ID with a read-only GUID of its own, so each instance
            /// carries two different IDs, and which one is read depends on the static type of the
            /// reference.
            /// </summary>
            private string _ID = Guid.NewGuid().ToString();
            public string ID
            {
                get { return _ID; }
            }

            /// <summary>
            /// Check looks this name up again, independent of DOPStepRef.
            /// </summary>
            private string _DOPRef = "";
            /// <summary>
            /// 输入的数据要放置到哪个DOP里，需要那条验证规则
            /// </summary>
            public string DOPRef
            {
                get { return _DOPRef; }
                set { _DOPRef = value; }
            }

            private string _TipResource = "";
            /// <summary>
            /// 输入提示文本，提示用户输入什么类型的资源
            /// </summary>
            public string TipResource
            {
                get { return _TipResource; }
                set { _TipResource = value; }
            }
            private EnumInputType _InputType = EnumInputType.TextBox;
            /// <summary>
            /// 输入类型，按照不同的类型显示不同的UI样式
            /// </summary>
            public EnumInputType InputType
            {
                get { return _InputType; }
                set { _InputType = value; }
            }

            /// <summary>
            /// Resource keys taken in document order from the grandchild elements of the InputData
            /// node; Check requires each one to exist in the root step's resources.
            /// </summary>
            private List<string> _Values = new List<string>();
            /// <summary>
            /// 需要的资源，提供给用户选择
            /// </summary>
            public List<string> Values
            {
                get { return _Values; }
                set { _Values = value; }
            }

            /// <summary>
            /// Starts as a fresh DOPStep and is replaced during parsing by FindDop's result, which
            /// may be null if no DOP has that name.
            /// </summary>
            private DOPStep _DOPStepRef = new DOPStep();
            /// <summary>
            /// 按照DOPRef 映射到DOP上面
            /// </summary>
            public DOPStep DOPStepRef
            {
                get { return _DOPStepRef; }
                set { _DOPStepRef = value; }
            }

            /// <summary>
            /// When several non-comment children of InputData carry this attribute, the last one
            /// wins.
            /// </summary>
            private string _DefaultValue_Resource = "";
            /// <summary>
            /// 所用到的资源，如果没有提供默认是采用DOP里的值
            /// </summary>
            public string DefaultValue_Resource
            {
                get { return _DefaultValue_Resource; }
                set { _DefaultValue_Resource = value; }
            }

        }

        /// <summary>
        /// 操作项类型
        /// </summary>
        public enum EnumMessageAndInputType
        {
            /// <summary>
            /// 消息，文本
            /// </summary>
            Message = 10,
            /// <summary>
            /// 新行，换行
            /// </summary>
            NewLine = 20,
            /// <summary>
            /// 输入项，需要用户输入的
            /// </summary>
            InputData = 30
        }

        /// <summary>
        /// 操作项
        /// </summary>
        public class MessageAndInput
        {
            /// <summary>
            /// Each instance gets a new GUID unless the setter replaces it.
            /// </summary>
            private string _ID = Guid.NewGuid().ToString();
            public string ID
            {
                get { return _ID; }
                set { _ID = value; }
            }

            /// <summary>
            /// NewLine is the default kind; UINewLine only restates it.
            /// </summary>
            private EnumMessageAndInputType _MessageAndInputType = EnumMessageAndInputType.NewLine;
            public EnumMessageAndInputType MessageAndInputType
            {
                get { return _MessageAndInputType; }
                set { _MessageAndInputType = value; }
            }
        }

        public class UINewLine : MessageAndInput
        {
            public UINewLine()
            {
                MessageAndInputType = EnumMessageAndInputType.NewLine;
            }
        }

        #region XML Parse
        public UIOperationStep()
        {

        }

        public UIOperationStep(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        {

        }
        private string _InformationResource = "";
        public string InformationResource
        {
            set { _InformationResource = value; }
            get { return _InformationResource; }
        }
        /// <summary>
        /// Default font size, used when no size attribute matches the current language.
        /// </summary>
        private string _FontSize = "9";
        public string FontSize
        {
            get { return _FontSize; }
            set { _FontSize = value; }
        }

        /// <summary>
        /// Kept as raw attribute text; no conversion to bool happens here.
        /// </summary>
        private string _NextButtonInvisible = "FALSE";
        public string NextButtonInvisible
        {
            get { return _NextButtonInvisible; }
            set { _NextButtonInvisible = value; }
        }

        private string _PringButtonInvisible = "FALSE";
        public string PringButtonInvisible
        {
            get { return _PringButtonInvisible; }
            set { _PringButtonInvisible = value; }
        }

        private string _ExitButtonInvisible = "FALSE";
        public string ExitButtonInvisible
        {
            get { return _ExitButtonInvisible; }
            set { _ExitButtonInvisible = value; }
        }
        /// <summary>
        /// Node captured by ImportChildNodes; ParseXmlNode reads only this field.
        /// </summary>
        private XmlNode _Node;
        /// <summary>
        /// Holds the last parse problem, since later problems overwrite earlier ones; Check fails
        /// with this text whenever it is non-empty.
        /// </summary>
        private string ParseXmlError = "";
        /// <summary>
        /// 解析XML节点数据
        /// </summary>
        private bool ParseXmlNode()
        {
            // Reset first, so a successful re-parse clears an old error.
            ParseXmlError = "";

            try
            {
                XmlNode node = _Node;
                // OperationType is required: a missing attribute throws, lands in the outer catch
                // and fails the whole parse.
                OperationType = (EnumOperationType)Enum.Parse(typeof(EnumOperationType), node.Attributes["OperationType"].Value, true);
                // The optional button and font attributes are read inside their own try, so a
                // failure here is swallowed and parsing continues with the defaults.
                try
                {
                    if (node.Attributes["NextButtonInvisible"] != null)
                    {
                       _NextButtonInvisible = node.Attributes["NextButtonInvisible"].Value;
                    }
                    if (node.Attributes["PringButtonInvisible"] != null)
                    {
                        _PringButtonInvisible = node.Attributes["PringButtonInvisible"].Value;
                    }
                    if (node.Attributes["ExitButtonInvisible"] != null)
                    {
                        _ExitButtonInvisible = node.Attributes["ExitButtonInvisible"].Value;
                    }

                    // Only the size attribute for the current language is applied (th, zh-cn or
                    // en); other languages keep the default.
                    if (Resource.ModuleLoad.GetLanguage == "th")
                    {
                        if (node.Attributes["ThFontSize"] != null)
                        {
                            FontSize = node.Attributes["ThFontSize"].Value;
                        }
                    }
                    if (Resource.ModuleLoad.GetLanguage == "zh-cn")
                    {
                        if (node.Attributes["ChinaFontSize"] != null)
                        {
                            FontSize = node.Attributes["ChinaFontSize"].Value;
                        }
                    }
                    if (Resource.ModuleLoad.GetLanguage == "en")
                    {
                        if (node.Attributes["EnFontSize"] != null)
                        {
                            FontSize = node.Attributes["EnFontSize"].Value;
                        }
                    }
                }
                catch
                {
                    
                }

                // Earlier items are discarded. If an exception interrupts the loop, the list keeps
                // only the items parsed before it.
                _Operations = new List<MessageAndInput>();
                XmlNodeList childnodes = node.ChildNodes;
                foreach (XmlNode checknode in childnodes)
                {
                    // Comment nodes are skipped. Every other child name must parse,
                    // case-insensitively, to Message, NewLine or InputData; otherwise Enum.Parse
                    // throws and the parse fails.
                    if (checknode.Name == "#comment")
                    {
                        continue;
                    }
                    EnumMessageAndInputType messageAndInputType = (EnumMessageAndInputType)Enum.Parse(typeof(EnumMessageAndInputType), checknode.Name, true);
                    switch (messageAndInputType)
                    {
                        case EnumMessageAndInputType.Message:
                            {
                                UIMessage uimessage = new UIMessage();
                                // Style, PreBlank and Resource are effectively required: a missing
                                // Style fails Enum.Parse, and a missing PreBlank or Resource
                                // attribute throws on .Value.
                                uimessage.Style = (EnumMessageStyle)Enum.Parse(typeof(EnumMessageStyle), CommonBaseSentences.LoadAttributeValue(checknode, "Style"), true);
                                uimessage.PreBlank = checknode.Attributes["PreBlank"].Value;
                                if (uimessage.PreBlank.Length > 0)
                                {
                                    // A non-integer PreBlank is recorded as an error but parsing
                                    // goes on, so Check will later reject the step.
                                    if (DOPStep.IsInt32(uimessage.PreBlank) == false)
                                    {
                                        this.ParseXmlError = "<UIOperationSetp> PreBlank:" + uimessage.PreBlank + " is not int";
                                    }
                                }
                                uimessage.Resource = checknode.Attributes["Resource"].Value;



                                // A missing IsResource records an error and keeps true. A present
                                // but unparsable value such as "yes" becomes false, because
                                // bool.TryParse writes false on failure.
                                bool isResource = true;
                                if (checknode.Attributes["IsResource"] == null)
                                {
                                    this.ParseXmlError = "<UIOperationSetp> have not IsResource";
                                }
                                else
                                {
                                    bool.TryParse(CommonBaseSentences.LoadAttributeValue(checknode, "IsResource"), out isResource);
                                }
                                uimessage.IsResource = isResource;
                                Operations.Add(uimessage);
                            }
                            break;
                        case EnumMessageAndInputType.NewLine:
                            {
                                UINewLine messageNewLine = new UINewLine();

                                Operations.Add(messageNewLine);

                            }
                            break;
                        case EnumMessageAndInputType.InputData:
                            {
                                UIInputData messageInputData = new UIInputData();

                                //1. 解析出来映射到哪个DOP上的DOP-Reference
                                messageInputData.DOPRef = checknode.Attributes["DOP-Ref"].Value;
                                // The DOP is resolved now and may be null; Check resolves it again
                                // by DOPRef and fails if it is still missing.
                                messageInputData.DOPStepRef = this.FindDop(messageInputData.DOPRef);

                                //2.映在哪个资源的提示上
                                messageInputData.TipResource = CommonBaseSentences.LoadAttributeValue(checknode, "TipResource");
                                //3.交互的类型
                                messageInputData.InputType = (EnumInputType)Enum.Parse(typeof(EnumInputType), checknode.Attributes["InputType"].Value.ToString(), true);
                                //获取子节点的内容
                                if (checknode.ChildNodes != null)
                                {
                                    // Each child of InputData may carry DefaultValue_Resource, and
                                    // each of its own children must have a Resource attribute that
                                    // becomes one entry of Values. For example, two grandchildren
                                    // with Resource A and B give Values [A, B].
                                    foreach (XmlNode InputValuesNode in checknode.ChildNodes)
                                    {
                                        if (InputValuesNode.Name == "#comment")
                                        {
                                            continue;
                                        }
                                        if (InputValuesNode.Attributes["DefaultValue_Resource"] != null)
                                        {
                                            messageInputData.DefaultValue_Resource = InputValuesNode.Attributes["DefaultValue_Resource"].Value;
                                        }

                                        foreach (XmlNode resourseName in InputValuesNode.ChildNodes)
                                        {
                                            if (resourseName.Name == "#comment")
                                            {
                                                continue;
                                            }
                                            messageInputData.Values.Add(resourseName.Attributes["Resource"].Value);
                                        }

                                    }
                                }
                                Operations.Add(messageInputData);
                            }
                            break;
                        default:
                            break;
                    }

                }




            }
            catch (Exception e)
            {
                // Any exception replaces the error text with a generic one and logs only the stack
                // trace through the root step.
                this.ParseXmlError = "<UIOperationSetp> xml file bad";
                this.RootStep.ReportLog(e.StackTrace,false );
                return false;
            }

            return true;

        }

        /// <summary>
        /// Asks a published handler to show FrmUIOperation for this step, passing the form's
        /// assembly and type names plus the step itself. The reply is unboxed as DialogResult, so
        /// the handler must return one.
        /// </summary>
        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            DialogResult retVale = (DialogResult)(Commons.Mediator.Publish("SYRINEX_ECUFUNCTION/ShowStepDialog", new object[] { typeof(FrmUIOperation).Assembly.FullName, typeof(FrmUIOperation).FullName, this }));
            if (retVale == DialogResult.OK)
            {
                NextStep = FindNextStep();
                return true;
            }
            else
            {
                // Any result other than OK, such as Cancel, stops the flow with a null NextStep.
                NextStep = null;
                return false;
            }
        }
        /// <summary>
        /// Parse errors from ImportChildNodes surface here first. Each InputData and Message item
        /// is then validated against the DOPs and the root step's resources, stopping at the first
        /// failure; NewLine items need nothing. The base check runs only if every item passes.
        /// </summary>
        public override bool Check(ExcuteControl excuteControl,  ref Step nextstep, ref string ErrorMessage)
        {

            if (ParseXmlError.Length > 0)
            {
                ErrorMessage = this.ParseXmlError;
                return false;
            }

            foreach (MessageAndInput masg in _Operations)
            {
                switch (masg.MessageAndInputType)
                {
                    case EnumMessageAndInputType.InputData:
                        UIInputData inputdata = masg as UIInputData;

                        if (FindDop(inputdata.DOPRef) == null)
                        {

                            ErrorMessage = "<UIOperation> Can't find Dop:" + inputdata.DOPRef;
                            return false;

                        }

                        // An empty TipResource is allowed; a non-empty one must exist among the
                        // root step's resources.
                        if (inputdata.TipResource.Length > 0)
                        {
                            if (this.RootStep.HasResourceString(inputdata.TipResource) == false)
                            {

                                ErrorMessage = "<UIOperation> Can't find Resource:" + inputdata.TipResource;
                                return false;

                            }
                        }


                        foreach (string value in inputdata.Values)
                        {
                            if (this.RootStep.HasResourceString(value) == false)
                            {
                                ErrorMessage = "<UIOperation> Can't find Resources:" + value;
                                return false;
                            }

                        }
                        break;
                    case EnumMessageAndInputType.Message:

                        UIMessage messageItem = masg as UIMessage;
                        if (messageItem.IsResource)
                        {
                            // Uses the same exact key match as HasResourceString, done directly on
                            // the root step's resource list.
                            if (RootStep.AllResourses .Where(p => p.Key == messageItem.Resource).FirstOrDefault() == null)
                            {
                                ErrorMessage = "<UIOperation> Can't Find Resource:" + messageItem.Resource;
                                return false;
                            }
                        }
                        else
                        {
                            DOPStep dopItem = this.FindDop(messageItem.Resource);
                            if (dopItem == null)
                            {
                                ErrorMessage = "<ShowMessageStep> Can't Find Dop Resource:" + messageItem.Resource;
                                return false;
                            }
                        }
                        break;

                }

            }

            return base.Check(excuteControl, ref  nextstep, ref  ErrorMessage);
        }

        /// <summary>
        /// Does not call the base import. The parse result is ignored here, and any error is
        /// reported later by Check.
        /// </summary>
        public override void ImportChildNodes(XmlNode node)
        {

            _Node = node;
            ParseXmlNode();
        }

        #endregion

        /// <summary>
        /// Produces display text for a message: resource keys go through the root step, DOP names
        /// give the DOP's value, and a missing DOP gives Text plus a marker.
        /// </summary>
        internal string GetResourceString(UIMessage messageItem)
        {
            if (messageItem.IsResource)
            {
                return this.RootStep.GetResourceString(messageItem.Resource);
            }
            else
            {
                DOPStep dp = FindDop(messageItem.Resource);
                if (dp != null)
                {

                    // A List<string> value is joined with semicolons, so [A, B, C] gives "A;B;C";
                    // any other value uses ToString, so Value must not be null.
                    if (dp.Value.GetType() == typeof(System.Collections.Generic.List<string>))
                    {
                        string ret = "";
                        System.Collections.Generic.List<string> values = dp.Value as System.Collections.Generic.List<string>;
                        for (int i = 0; i < values.Count; i++)
                        {
                            if (i > 0)
                            {
                                ret += ";";

                            }
                            ret += values[i];

                        }
                        return ret;
                    }
                    else
                    {
                        return dp.Value.ToString();
                    }

                }
                else
                {
                    // Text equals Resource unless it was set separately, so this shows the DOP
                    // name that was not found.
                    return messageItem.Text + " No defined Data";
                }
            }

        }
    }
}
