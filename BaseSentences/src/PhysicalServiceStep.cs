/*
 * Specialises the service step for physical requests: the constructor marks the request type as
 * physical and import clears the pin numbers, while execution and checking go straight to the base
 * class.
 */
using System.Xml;
using SYRINEX.Commons;

namespace BaseSentences
{
    public class PhysicalServiceStep : ServiceStep
    {
        public PhysicalServiceStep(string keyword, string xmlNodeName)
            : base(keyword, xmlNodeName)
        {
            m_RequestType = ServiceType.Physical;
        }

        public override void ImportChildNodes(System.Xml.XmlNode node)
        {
            base.ImportChildNodes(node);

            // Runs after the base import, so any pin numbers it read from the node are discarded.
            PinNumbers = "";
        }

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="excuteControl"></param>
        /// <param name="NextStep"></param>
        /// <returns></returns>
        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            return base.Excute(excuteControl, ref NextStep);
        }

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
    }
}
