/*
 * Drives a loaded test process. LoadXml finds the process file and parses it into a ProcessStep
 * tree held in RootStep. StartExcute then walks that tree, with each step's Excute handing back
 * the step that follows until none is left, and StartCheck walks the same chain through each
 * step's Check instead. ECU parameters are read before a run, replaced by each ECU's special
 * values, and written back at the end or on any failure, all through Mediator events.
 * ExecuteStatus is the shared switch: Wait polls it between steps, and Stop sets it to End to halt
 * the loop.
 */
using System;
using System.Collections.Generic;
using SYRINEX.Resource.PC;
using System.Threading;
using System.IO;
using System.Xml;
using SYRINEX.UserControlBase.PC;
using System.Windows.Forms;
using SYRINEX.ProcessConfiguration.PC;
using SIPS.ProcessConfiguration;
using SYRINEX.Commons;

namespace BaseSentences
{
    public class ExcuteControl
    {

        #region 字段

        /// <summary>
        /// Starts as Prepare; StartExcute sets Executing before its first Wait, and End is the only
        /// other value that makes Wait return.
        /// </summary>
        private ProcessStatus m_ExecuteStatus = ProcessStatus.Prepare;
         
        #endregion
        #region 属性
        public ProcessStatus ExecuteStatus
        {
            get { return m_ExecuteStatus; }
            set { m_ExecuteStatus = value; }
        }

        public ProcessStep RootStep;

        public Step CurrentStep;

        public Step LastStep;
        #endregion

        /// <summary>
        /// 设置流程前后参数
        /// </summary>
        /// <param name="Resume"></param>
        public void SetParameters(bool Resume)
        { 
            // Resume false publishes each ECU's SpecialParameters, and true publishes the
            // CurrentParameters saved by GetParameters. Either way, each ECU's entries are copied
            // into a fresh dictionary keyed by ECU name, and Dictionary.Add throws if two ECUs
            // share a name.
            Dictionary<string, string> allpara = new Dictionary<string, string>();
            Dictionary<string, Dictionary<string, string>> ecupara = new Dictionary<string, Dictionary<string, string>>();
                               
            foreach (ECU item in RootStep.ProcessECUs)
            {
                string ECUName = item.ECUName;

                Dictionary<string, string> newParameters = new Dictionary<string, string>();

                if (!Resume)
                {
                    allpara = item.SpecialParameters;
                }
                else
                {
                    allpara = item.CurrentParameters;
                }

                foreach (string key in allpara.Keys)
                {
                    string newkey = key;
                    string newvalue = allpara[key];

                    newParameters.Add(newkey, newvalue);
                }
                ecupara.Add(ECUName, newParameters);      
            }

            Mediator.Publish(EventStrings.SYRINEX_DataDefine_ModifyECUParameter, ecupara);

        }

        /// <summary>
        /// 获取流程前后参数
        /// </summary>
        public void GetParameters()
        { 
            // Asks for the current values of every name in each ECU's SpecialParameters, so only
            // those keys are read back.
            Dictionary<string, List<string>> ecuParaNames = new Dictionary<string, List<string>>();

            foreach (ECU item in RootStep.ProcessECUs)
            {
                string ECUName = item.ECUName;

                List<string> paraNames = new List<string>();


                foreach (string key in item.SpecialParameters.Keys)
                {
                    paraNames.Add(key);
                }
                ecuParaNames.Add(ECUName, paraNames);
            }

            //调用共通方法中的函数 通过事件传值的方式
            Dictionary<string, Dictionary<string, string>> ecuparas = Mediator.Publish(EventStrings.SYRINEX_DataDefine_GetECUParameter, ecuParaNames) as Dictionary<string, Dictionary<string, string>>;

            foreach (ECU item in RootStep.ProcessECUs)
            {
                // The reply is matched to ECUs by name; an ECU absent from the reply keeps
                // whatever CurrentParameters it already had.
                foreach (string key in ecuparas.Keys)
                {
                    string ecuname = key;

                    if (item.ECUName == ecuname)
                    {
                        item.CurrentParameters = ecuparas[ecuname];
                        break;
                    }
                }
                       
            }          
        }


        #region 流程开始
        /// <summary>
        /// 流程启动方法
        /// </summary>
        /// <param name="ecuName">被选中的ECU</param>
        /// <returns>流程启动是否正常</returns>
        public bool StartExcute(string ecuName)
        {
            //为RootStep设当前ECU为被选中的 ECU下的流程
            SetProcessECU(ecuName);

            //开始推流程
            CurrentStep = RootStep;

            ExecuteStatus = ProcessStatus.Executing;

            LastStep = null;

            //获取流程前参数
            GetParameters();

            // GetParameters must run first so the pre-run values are saved in CurrentParameters
            // before the special values overwrite them; every exit path below then restores them
            // with SetParameters(true).
            SetParameters(false);

            while (null != CurrentStep)
            {
                //调用暂停等待方法
                Wait();
                // A stop restores the saved parameters before returning; a step that fails also
                // restores them before returning.
                if (ExecuteStatus == ProcessStatus.End)
                {
                    SetParameters(true);
                    return false;
                }

                Step nextStep = null;

                //执行子步骤
                if (false == CurrentStep.Excute(this, ref nextStep))
                {
                    SetParameters(true);
                    return false;
                }

                // EndSubProcess steps are never recorded as LastStep, so it keeps pointing at the
                // last ordinary step.
                if (false == (CurrentStep is EndSubProcess))
                {
                    LastStep = CurrentStep;
                }

                // A null next step from Excute ends the loop, and the run counts as a normal
                // finish.
                CurrentStep = nextStep;
            }

            //获取流程后参数
            SetParameters(true);

            return true;
        }
        #endregion

        #region 流程校验
        /// <summary>
        /// 开始流程校验
        /// </summary>
        /// <param name="ErrorMessage">返回错误信息</param>
        /// <returns></returns>
        public bool StartCheck(ref string ErrorMessage)
        {
            //开始推流程
            CurrentStep = RootStep;

            LastStep = null;
            //将错误信息初始化
            ErrorMessage = string.Empty;
            //开始推流程 并判断流程是否正常执行
            while (null != CurrentStep)
            {
                Step nextStep = null;

                // 执行, true=继续走后面的step, false=终止返回错误
                if ((CurrentStep as EndSubProcess) == null)
                {
                    if (false == CurrentStep.Check(this, ref nextStep, ref ErrorMessage))
                    {
                        return false;
                    }
                    LastStep = CurrentStep;
                    CurrentStep = nextStep;
                }
                else
                    break;
            }
            return true;
        } 
        #endregion

        #region 等待方法
        /// <summary>
        /// 等待方法
        /// </summary>
        public void Wait()
        {
            // Polls every 50 ms; any status other than Executing or End, such as Prepare, keeps
            // the caller blocked here.
            while (ExecuteStatus != ProcessStatus.Executing)
            {
                if (ExecuteStatus == ProcessStatus.End)
                {
                    return;
                }
                Thread.Sleep(50);
            }

        }
        #endregion





        #region  设置ECU
        /// <summary>
        /// 设置ECU
        /// </summary>
        /// <param name="ecuName">当前选择的ECU名称</param>
        public void SetProcessECU(string ecuName)
        {
            if (RootStep != null)
            {
                RootStep.SetProcessECUName(ecuName);
            }
        } 
        #endregion

        /// <summary>
        /// 加载xml
        /// </summary>
        /// <param name="allFiles">从解压获得的文件列表中找到的 .xml  结尾的 文件名集合</param>
        ///<param name="processName">无用了</param>
        /// <returns></returns>
        public bool LoadXml(List<string> allFiles, string processName)
        {
            string filePath = "";
            // Only the first file with a .A4 or .PCF extension is used; if none matches, no file
            // is found and the method returns false without loading anything.
            foreach (string file in allFiles)
            {       
                if (IsProcessFile(file))
                {
                    filePath = file;
                    break;
                }
            }


            if (!File.Exists(filePath))
            {
                return false;
            }

            //初始化模块
            ConfingModule.ModelConfig.InitialModule();

            XmlDocument doc = new XmlDocument();
            doc.Load(filePath);

            // The root element must be named GALBERA:Process or Process; any other document clears
            // RootStep and reports failure.
            if (doc.DocumentElement.Name == "GALBERA:Process" || doc.DocumentElement.Name == "Process")
            {

                string directoryName = Path.GetDirectoryName(Path.GetFullPath(filePath));

                //rootStep_为 流程
                RootStep = new ProcessStep("", "");

                //将文件集合传给流程
                RootStep.SetFiles(allFiles);


                // The whole file list is handed to the new root before its child nodes are
                // imported.
                RootStep.ImportChildNodes(doc.DocumentElement);
            }
            else
            {
                RootStep = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 判断文件是否为流程类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsProcessFile(string value)
        {
            FileInfo fi = new FileInfo(value);
            // The extension test ignores case: report.pcf gives .PCF and matches.
            if (fi.Extension.ToUpper().Equals(".A4") || fi.Extension.ToUpper().Equals(".PCF"))
            {
                return true;
            }
            return false;
        }

        #region 停止
        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            // End is set before the current step is told to stop, so the StartExcute loop or a
            // blocked Wait sees it and returns false after restoring parameters.
            ExecuteStatus = ProcessStatus.End;
            if (CurrentStep != null)
            {
                CurrentStep.Stop();
            }
        } 
        #endregion

    }
}
