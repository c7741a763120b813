/*
 * Holds one signal definition read from an SG_ line, with its comment and value table looked up by
 * message id and signal name. Definition fields are readonly and set once by the constructor;
 * value is the mutable part that decoding writes and encoding reads.
 */
using System.Collections.Generic;


namespace VDS.dbcHandler
{
    public class SG_struct
    {


        public SG_struct(string msignal_name, string msignal_name_char_string, int mmultiplex_value, int mstart_bit, int msignal_size, int mbyte_order, char mvalue_type, double mfactor, double moffset, double mminimum, double mmaximum, string munit, string mreceiver,  Dictionary<int, string> mvalueTable)
        {

            signal_name = msignal_name;

            signal_name_char_string = msignal_name_char_string;

            multiplex_value = mmultiplex_value;

            unit = munit;

            start_bit = mstart_bit;

            signal_size = msignal_size;

            value_type = mvalue_type;

            factor = mfactor;

            offset = moffset;

            maximum = mmaximum;

            minimum = mminimum;

            receiver = mreceiver;

            byte_order = mbyte_order;

            valueTable = mvalueTable;



        }



        public string UUID;

        /// <summary>
        /// Raw decimal string written by parseCANmessages, or null for an inactive multiplex
        /// branch. packCANmessages parses it back as a number.
        /// </summary>
        public string value;

        public readonly string signal_name;  //signal名称

        public readonly string signal_name_char_string;  //signal注释

        /// <summary>
        /// 13 for a plain signal, 15 for the multiplexor, otherwise the branch digit 0 to 9.
        /// </summary>
        public readonly int multiplex_value;//复用器为的相应值

        public readonly int start_bit;//起始比特
        public readonly int signal_size;//信号size

        public readonly int byte_order;//0：intel格式，1：Motorola格式

        public readonly char value_type;

        public readonly double factor;//因子
        public readonly double offset;//偏移

        public readonly double minimum;//原始最小值
        public readonly double maximum;//原始最大值

        public readonly string unit;//unit
        public readonly string receiver;

        /// <summary>
        /// Value-to-description map from the VAL_ line, or null when there is none.
        /// </summary>
        public readonly Dictionary<int, string> valueTable;

    }
}
