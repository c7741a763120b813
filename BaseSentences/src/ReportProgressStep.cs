/*
 * A process step that reports a progress value to the root step. The value is read once from the
 * node's Value attribute at import time. Executing the step passes it to RootStep.ReportProgress
 * and moves on, never failing.
 */
using System.Xml;
using System.Windows.Forms;
using SYRINEX.Resource.PC;
using SYRINEX.UserControlBase.PC;
using SYRINEX.Commons;
using SYRINEX.ProcessConfiguration.PC;
using SIPS.ProcessConfiguration;
using Microsoft.CSharp;

namespace BaseSentences
{
    /// <summary>
    /// 显示进度类
    /// </summary>
    public class ReportProgressStep : Step
    {
        private XmlNode _Node;

        public int Value
        {
            set { _Value = value; }
            get { return _Value; }
        }

        private int _Value = 0;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="keyWord"></param>
        /// <param name="xmlNodeName"></param>
        public ReportProgressStep(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        { 
        }

        #region 根据xml文件进行解析
        /// <summary>
        /// 根据xml文件进行解析
        /// </summary>
        /// <returns></returns>
        private bool ParseXmlNode()
        {
            XmlNode node = _Node;

            // The node must carry a Value attribute, since Attributes["Value"] is read without a
            // check; DOPStep.ConvertToInt turns its text into the integer.
            Value = DOPStep.ConvertToInt(node.Attributes["Value"].Value);
            return true;
        } 
        #endregion

        public ReportProgressStep()
        {
        }

        #region 执行
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="excuteControl"></param>
        /// <param name="NextStep"></param>
        /// <returns></returns>
        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            // The unchecked cast keeps the bit pattern: 50 stays 50, while -1 would become
            // 4294967295.
            RootStep.ReportProgress(unchecked((uint)Value));

            NextStep = FindNextStep();

            // Always true, so this step can never halt a run in ExcuteControl.StartExcute.
            return true;
        } 
        #endregion

       /// <summary>
       /// 导入文件到root根节点
       /// </summary>
       /// <param name="node"></param>
        public override void ImportChildNodes(XmlNode node)
        {
            // The node is stored and parsed at once, and only the Value attribute is taken from
            // it.
            _Node = node;
            ParseXmlNode();
        }

        #region 检测
        /// <summary>
        /// 检测
        /// </summary>
        /// <param name="excuteControl"></param>
        /// <param name="nextstep"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {
            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
        } 
        #endregion
    }
}
