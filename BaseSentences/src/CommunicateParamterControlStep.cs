/*
 * A process step that, when run, asks the root process step to set one communication parameter to
 * a given value. Its three strings come from the ECU, Parameter and Value attributes of its XML
 * node. Executing it passes only the parameter name and value on, and its result decides whether
 * the process keeps running.
 */
using System.Xml;
using SYRINEX.Resource.PC;
using SYRINEX.Commons;
using SYRINEX.UserControlBase.PC;
using System.Windows.Forms;
using SYRINEX.ProcessConfiguration.PC;
using SIPS.ProcessConfiguration;
using Microsoft.CSharp;


namespace BaseSentences
{
    public class CommunicateParamterControlStep : Step
    {

        #region 属性

        /// <summary>
        /// ECU名字
        /// </summary>
        public string ECUName
        {
            get { return _ECUName; }
            set { _ECUName = value; }
        }

        /// <summary>
        /// 参数名字
        /// </summary>
        public string ParameterName
        {
            get { return _ParameterName; }
            set { _ParameterName = value; }
        }

        /// <summary>
        /// 参数值
        /// </summary>
        public string ParameterValue
        {
            get { return _ParameterValue; }
            set { _ParameterValue = value; }
        } 

        #endregion

        #region 字段
        private string _ECUName = string.Empty;

        private string _ParameterName = string.Empty;

        private string _ParameterValue = string.Empty;
        #endregion

        #region 导入xml
        /// <summary>
        /// 通过解析XMLNode导入
        /// </summary>
        /// <param name="node"></param>
        public override void ImportChildNodes(XmlNode node)
        {
            // Each attribute is read into its backing field before the base import runs, so these
            // values are already set when the base class processes the node.
            _ECUName = CommonBaseSentences.LoadAttributeValue(node, "ECU");

            _ParameterName = CommonBaseSentences.LoadAttributeValue(node, "Parameter");
            _ParameterValue = CommonBaseSentences.LoadAttributeValue(node, "Value");

            base.ImportChildNodes(node);
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="keyWord"></param>
        /// <param name="xmlNodeName"></param>
        public CommunicateParamterControlStep(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        { 
        }

        #region 执行
        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            // A false result from the root makes this step return false, which ends the run in
            // ExcuteControl.StartExcute after the saved parameters are restored; the next step is
            // still looked up either way.
            bool result = this.RootStep.SetCommunicateParameter(this.ParameterName, this.ParameterValue);
            
            NextStep = FindNextStep();
            return result;
        } 
        #endregion

        #region 检查
        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {
            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
        } 
        #endregion

    
    }
}
