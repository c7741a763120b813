/*
 * Holds one message definition read from a DBC BO_ line, together with its signal list. The same
 * object also carries decoded state: parsing writes signal values and the active multiplexor value
 * into it, and packing reads them back.
 */
using System.Collections.Generic;

namespace VDS.dbcHandler
{
    public class BO_struct
    {
        /// <summary>
        /// Active multiplexor value. parseCANmessages sets it from the frame and packCANmessages
        /// reads it to choose branches; it is 0 until then.
        /// </summary>
        public int Multiplexor = 0;

        public BO_struct(string mmessage_id, string mtransmitter, string mtransmitter_char_string, string mmessage_name,
                        int mmessage_size,
                        bool mmultiplexed_indicator, List<SG_struct> mSignals)
        {
            message_id = mmessage_id;

            transmitter = mtransmitter;

            transmitter_char_string = mtransmitter_char_string;

            message_name = mmessage_name;

            message_size = mmessage_size;

            multiplexed_indicator = mmultiplexed_indicator;

            Signals = mSignals;
        }


        public readonly string message_id;  //message ID

        public readonly string transmitter;//发送者

        public readonly string transmitter_char_string;//发送者注释

        public readonly string message_name;   //message名称

        public readonly int message_size;   //message长度

        public readonly bool multiplexed_indicator;//是否为复用信号

        public readonly List<SG_struct> Signals;

    }
}
