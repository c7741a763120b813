namespace VDS.LogComponent{
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;

/*************************************************
Function:       ECUAddressMapping类
Description:    ECU地址映射
Others:         ECU地址映射是指通过EUC名字，查找到其source地址和target地址
*************************************************/
public class ECUAddressMapping
{
    /// <summary>
    /// Keys are family, "|", and ECU name, so a name containing "|" can collide with a different
    /// pair.
    /// </summary>
    private Dictionary<string, ECUAddress> m_mapECUID = new Dictionary<string, ECUAddress>();
    private static readonly string connectName = "|";

    /// <summary>
    /// Function:       ECUAddressMapping
    /// Description:    ECU地址映射类构造函数
    /// Calls:          LoadECUAddress方法
    /// Called By:      外部调用
    /// Table Accessed: m_mapECUID
    /// Table Updated:  无
    /// Input:          无
    /// Output:         无
    /// Return:         构造的一个ECUAddressMapping类型的类
    /// Others:         默认的路径xml文件是程序集所在目录下的ECUMapping.xml
    /// </summary>
    public ECUAddressMapping()
    {
        // Loads ECUMapping.xml beside the assembly; if loading fails the map stays empty and every
        // lookup returns -1.
        LoadECUAddress(Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "ECUMapping.xml"));
    }

    /// <summary>
    /// Function:       ECUAddressMapping
    /// Description:    ECU地址映射类构造函数
    /// Calls:          LoadECUAddress方法
    /// Called By:      外部调用
    /// Table Accessed: m_mapECUID
    /// Table Updated:  无
    /// Input:          path，类型指xml的路径
    /// Output:         无
    /// Return:         构造的一个ECUAddressMapping类型的类
    /// Others:         void
    /// </summary>
    public ECUAddressMapping(string path)
    {
        LoadECUAddress(path);
    }

    /// <summary>
    /// Function:       LoadECUAddress
    /// Description:    通过从xml文件中读取信息，使得成员变量m_mapECUID和从xml文件中解析读取的信息相对应
    /// Calls:          无
    /// Called By:      无
    /// Table Accessed: m_mapECUID
    /// Table Updated:  m_mapECUID
    /// Input:          path类型是string，包含了ECU地址的为空
    /// Output:         无
    /// Return:         成功，返回0
    ///                 文件路径为空，返回-1
    ///                 无法加载xml格式文件，返回-2
    ///                 无效的ECU节点，返回-3
    ///                 地址未找到，返回-5
    /// Others:         无
    /// </summary>
    public int LoadECUAddress(string path)
    {
        // A null path throws here instead of returning -1.
        if (path.Length == 0)
        {
            return -1;
        }

        XmlDocument doc = new XmlDocument();

        try
        {
            doc.Load(path);
        }
        catch (Exception)
        {
            return -2;
        }

        // The existing map is cleared only after the new file loads, so a failed load keeps the
        // old entries.
        m_mapECUID.Clear();
        XmlNodeList ecuList = doc.GetElementsByTagName("ECU");
        XmlNodeList addrList = doc.GetElementsByTagName("Address");

        if (ecuList == null || addrList == null)
        {
            return -3;
        }

        for (int nTmpEcu = 0; nTmpEcu < ecuList.Count; nTmpEcu++)
        {
            try
            {
                XmlNode nodeTmpEcu = ecuList[nTmpEcu];

                // An ECU or Address node missing a required attribute throws; the catch skips only
                // that ECU.
                string strFamily = nodeTmpEcu.Attributes["FamilyName"].Value;
                string strAddrName = nodeTmpEcu.Attributes["ECUName"].Value;
                string strAddrFindName = nodeTmpEcu.Attributes["AddressName"].Value;

                if (nodeTmpEcu.Name == "ECU")
                {
                    for (int nTmpAddr = 0; nTmpAddr < addrList.Count; nTmpAddr++)
                    {
                        XmlNode nodeTmpAddr = addrList[nTmpAddr];

                        string strName = nodeTmpAddr.Attributes["Name"].Value;
                        string strSource = nodeTmpAddr.Attributes["SourceID"].Value;
                        string strTarget = nodeTmpAddr.Attributes["TargetID"].Value;

                        if (nodeTmpAddr.Name == "Address" && strName == strAddrFindName)
                        {
                            string key = strFamily + connectName + strAddrName;
                            ECUAddress ecuAddr = new ECUAddress();
                            // IDs are parsed as decimal; a value such as "0x10" throws and that
                            // ECU is skipped.
                            ecuAddr.source = Convert.ToUInt32(strSource);
                            ecuAddr.target = Convert.ToUInt32(strTarget);
                            // A duplicate key throws, so the first entry is kept and later
                            // duplicates are skipped.
                            m_mapECUID.Add(key, ecuAddr);
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }
        if (m_mapECUID.Count > 0)
        {
            return 0;
        }
        else
        {
            return -5;
        }
    }

    /// <summary>
    /// Function:       GetECUAddress
    /// Description:    获取ECU地址
    /// Calls:          无
    /// Called By:      RawDataWriter.cs
    /// Table Accessed: m_mapECUID
    /// Table Updated:  无
    /// Data Input:     family表示ECU家族名，name表示ECU名
    /// Data Output:    addr是一个ECUAddress类型的量，包含了ECU地址
    /// Return:         正常结束为0
    ///                 m_mapECUID为为0，则返回-1
    ///                 数据库中查询不到请求数据，返回-2
    /// Others:         无
    /// </summary>
    public int GetECUAddress(string family, string name, out ECUAddress addr)
    {
        string key = family + connectName + name;

        // addr is always assigned, so on failure the caller still gets a 0/0 address.
        addr = new ECUAddress();

        if (m_mapECUID.Count == 0)
        {
            return -1;
        }

        if (!m_mapECUID.ContainsKey(key))
        {
            return -2;
        }

        addr = m_mapECUID[key];

        return 0;
    }

};//ECUAddressMapping类定义结束
}
