namespace VDS.LogComponent{
/*************************************************
类型名： ECUAddress
描  述： eUCaddr管理类
备  注： 未定义
*************************************************/
public class ECUAddress
{
    /// <summary>
    /// source属性
    /// </summary>
    /// <returns>source值</returns>
    public uint source { get; set; }

    /// <summary>
    /// target属性
    /// </summary>
    /// <returns>target值</returns>
    public uint target { get; set; }

    /// <summary>
    /// 构造函数无参数时，默认为0和0
    /// </summary>
    public ECUAddress()
    {
        source = 0;
        target = 0;
    }

    /// <summary>
    /// 构造函数带两个参数，均为uint
    /// </summary>
    /// <param name="source">初始化source值</param>
    /// <param name="target">初始化target值</param>
    public ECUAddress(uint source, uint target)
    {
        this.source = source;
        this.target = target;
    }

    /// <summary>
    /// 判断ECU对象之间是否相等,相等则返回ture,否则false
    /// </summary>
    /// <param name="e1">目标ECU对象</param>
    /// <param name="e2">目标ECU对象</param>
    public static bool operator ==(ECUAddress e1, ECUAddress e2)
    {
        // Comparing with null throws, since both sides are dereferenced without a null check.
        return ((e1.source == e2.source) && (e1.target == e2.target));
    }
    /// <summary>
    /// 判断ECU对象之间是否不相等,相等则返回false,否则ture
    /// </summary>
    /// <param name="e1">目标ECU对象</param>
    /// <param name="e2">目标ECU对象</param>
    public static bool operator !=(ECUAddress e1, ECUAddress e2)
    {
        return ((e1.source != e2.source) || (e1.target != e2.target));
    }
}
}
