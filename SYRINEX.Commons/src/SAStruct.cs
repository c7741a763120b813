/*
 * Groups the fields of one security access attempt in a single mutable object; the seed and key
 * lists start empty, the level at 0x01 and the result false until some caller sets them.
 */
using System.Collections.Generic;

namespace SYRINEX.Commons
{
    public class SAStruct
    {
        //电控单元
        public string EcuName = "";
        //收到的种子数据
        public List<byte> Seedvalue = new List<byte>();
        //计算出来放回的KEY值
        public List<byte> keyValue = new List<byte>();
        //算法编号
        public uint AlgorithmNumber = 00000000;
        //解锁是否成功
        public bool CaculateResult = false;
        //安全访问等级
        public byte SeedLevel = 0x01;
        public string LevelString = "";
        //算法名称
        public string AlgorithmName = string.Empty;
    }
}
