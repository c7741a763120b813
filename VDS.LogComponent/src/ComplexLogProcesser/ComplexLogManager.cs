/*
 * Factory entry point that hands callers the shared ComplexLogProcesser instance through the
 * IComplexLogProcesser interface.
 */
namespace VDS.LogComponent.ComplexLogProcesser
{
    /// <summary>
    /// 复杂日志管理者
    /// </summary>
    public class ComplexLogManager
    {

        /// <summary>
        /// 实例化复杂日志对象
        /// </summary>
        /// <returns>实例化的复杂日志对象</returns>
        public static IComplexLogProcesser CreatComplexLogManager()
        {
            return ComplexLogProcesser.Instance();
        }
    }
}
