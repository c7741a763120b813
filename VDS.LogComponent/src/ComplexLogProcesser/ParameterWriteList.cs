namespace VDS.LogComponent.ComplexLogProcesser
{
    /// <summary>
    /// 缓存拼接数据
    /// </summary>
    internal class ParameterWriteList
    {
        private static ParameterWriteList instance;

        public static ParameterWriteList Instance()
        {
            if (instance == null)
            {
                instance = new ParameterWriteList();
            }
            return instance;
        }

        private ParameterWriteList()
        {
        }
    }
}
