using System.Collections.Generic;

namespace VDS.dbcHandler
{
    /// <summary>
    /// Contract for loading a DBC file, decoding frames into signal values, packing them back, and
    /// clearing loaded state.
    /// </summary>
    public interface dbcHandler
    {
        /// <summary>
        /// 将符合DBC格式的文件，加载至一个BO_struct结构体列表
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        List<BO_struct> loadDBC(string path);
      

        /// <summary>
        /// 对列表的每一个CAN报文 到 匹配的字典 来解析真实的物理值
        /// </summary>
        /// <param name="CANmessages"></param>
        /// <returns>返回解析信号后的信号列表</returns>
        List<BO_struct> parseCANmessages(List<string> CANmessages);
        /// <summary>
        /// 打包CAN信号为CAN报文
        /// </summary>
        /// <param name="BO_structs_SGs"></param>
        /// <returns>返回打包信号后的CAN报文，其中不完整的元素为空</returns>
        List<string> packCANmessages(List<BO_struct> BO_structs_SGs);

        /// <summary>
        /// 清空所有的结构体字典
        /// </summary>
        void unLoadAll();
    }

}
