/*
 * Plain data holders for describing received values: byte placement with a mask, a factor, offset
 * and unit, a type description, and a named value with its IOC service role. They hold no logic,
 * and other code fills and reads the public fields.
 */
using System;

namespace WELDEMEX
{
    public class BytesInfo
    {
        public int BytePosition;
        public int ByteSize;
        public Byte[] Mask;
    }

    public class DataConvert
    {
        public double Factor;
        public double Offset;
        public string Unit;     
    }

    public class DataType
    {
        public string DataTypeName; //数据类型名称 
        public string ParaDataType; //接收到的数据类型 8_BIT_UNSIGNED, 16_BIT_SIGNED等
        public string ParaDataEncode;


        enum ValueOrProcess
        {
            Value,  //TP_VALUE_FROM_MULTIPLE_VARIANTS
            Process //FROM_PROCESSING_FUNCTION
        }

    }

    public class DataValue
    {
        public string Name;
        //Value有可能是Hex
        //Lev表的参数可能用于Request及Response处理
        public string Value;
        //缩入的码可能会错误，如果不缩入，就不处理
        public string DTCCodeGroup;

        //STOP AND BOTH SEPARATELY! 
        //ACTUATE,STOP OR BOTH
        public string IOCName;
        public ServiceRole IOCServiceRole; //ACTUATE STOP BOTH

        /// <summary>
        /// Passed as the Active argument of ECUJobWeb.GetIOCConfigfromIOCParameter and sent to the
        /// web service with the other parameters.
        /// </summary>
        public enum ServiceRole
        {
            ACTUATE,
            STOP,
            BOTH,
            ClientContext,
            ClientCopy,
            Default
        }
    }
}
