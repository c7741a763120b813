/*
 * Holds one check step with its identifiers, diagnostic target, expected range, the repair results
 * it may end with, the chosen result id and two result texts. Every value is stored as given, with
 * no validation.
 */
namespace PrisaTia.Entitys.VDS_MXYM_01
{
    public class StepMessage
    {
        private string _checkStepId;
        /// <summary>
        /// 步骤id
        /// </summary>
        public string checkStepId
        {
            get { return _checkStepId; }
            set { _checkStepId = value; }
        }
        /// <summary>
        /// The type is held as text, so the codes listed below compare as strings like "2", not as
        /// ints.
        /// </summary>
        private string _checkType;
        /// <summary>
        /// 检测类型：1.显示测试及检查；2.读取数据流；3.维修结果确认;4 输出控制; 5.诊断信息； 6.程序编码
        /// </summary>
        public string checkType
        {
            get { return _checkType; }
            set { _checkType = value; }
        }
        private string _stepChnName;
        /// <summary>
        /// 步骤中文名称
        /// </summary>
        public string stepChnName
        {
            get { return _stepChnName; }
            set { _stepChnName = value; }
        }

        /// <summary>
        /// 存储内容
        /// </summary>
        private string _checkResult = string.Empty;
        /// <summary>
        /// 检测结果：存储出错获取结果
        /// </summary>
        public string checkResult
        {
            // The backing field is initialized to string.Empty, so an untouched step returns ""
            // here, while afterCheckResult returns null.
            get { return _checkResult; }
            set { _checkResult = value; }
        }
        private string _ecm;
        /// <summary>
        /// 诊断仪缩写
        /// </summary>
        public string ecm
        {
            get { return _ecm; }
            set { _ecm = value; }
        }
        private string _pid;
        /// <summary>
        /// 诊断元件标识
        /// </summary>
        public string pid
        {
            get { return _pid; }
            set { _pid = value; }
        }
        /// <summary>
        /// Kept as one string; nothing in this class splits it or checks it against checkResult.
        /// </summary>
        private string _resultsRange;
        /// <summary>
        /// 正常结果范围
        /// </summary>
        public string resultsRange
        {
            get { return _resultsRange; }
            set { _resultsRange = value; }
        }
        private string _operationType;
        public string operationType
        {
            get { return _operationType; }
            set { _operationType = value; }
        }
        /// <summary>
        /// Null until assigned. Its elements carry int ids while repairResultId below is a string,
        /// so finding the matching Conclusions entry needs a conversion, such as comparing
        /// repairResultId with id.ToString().
        /// </summary>
        private System.Collections.Generic.List<Conclusions> _repairedResults;
        public System.Collections.Generic.List<Conclusions> repairedResults
        {
            get { return _repairedResults; }
            set { _repairedResults = value; }
        }
        /// <summary>
        /// displayMember and valueMember are plain strings, and nothing in this class reads them.
        /// </summary>
        private string _displayMember;
        public string displayMember
        {
            get { return _displayMember; }
            set { _displayMember = value; }
        }
        private string _valueMember;
        public string valueMember
        {
            get { return _valueMember; }
            set { _valueMember = value; }
        }
        private string _repairResultId;
        public string repairResultId
        {
            get { return _repairResultId; }
            set { _repairResultId = value; }
        }
        /// <summary>
        /// 执行完后检测结果的存储位置
        /// </summary>
        private string _afterCheckResult;
        /// <summary>
        /// 20210418 添加，诊断计算执行完后检测结果的存储位置
        /// </summary>
        public string afterCheckResult
        {
            // Separate from checkResult and starts as null rather than empty, so code that reads
            // both must handle null here.
            get { return _afterCheckResult; }
            set { _afterCheckResult = value; }
        }
    }
}
