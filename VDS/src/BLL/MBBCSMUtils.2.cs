using System;
using System.Collections.Generic;
using VDS.Ctrls;
using VDS.dbcHandler;

namespace VDS.BLL
{
    /// <summary>
    /// Deep copies of DBC definitions, so value changes on a copy leave the source unchanged.
    /// </summary>
    public class MBBCSMUtils
    {
        /// <summary>
        /// 克隆
        /// </summary>
        /// <param name="sourceBO_struct"></param>
        /// <returns></returns>
        public static BO_struct BO_structClone(BO_struct sourceBO_struct)
        {
            // Each signal gets a new object and its own value-table dictionary.
            List<SG_struct> Signals = new List<SG_struct>();
            foreach (SG_struct singalSourceSG_struct in sourceBO_struct.Signals)
            {
                Dictionary<int, string> valueTable = new Dictionary<int, string>();
                if (singalSourceSG_struct.valueTable != null)
                {
                    foreach (KeyValuePair<int, string> kvp in singalSourceSG_struct.valueTable)
                    {
                        valueTable.Add(kvp.Key, kvp.Value);
                    }
                }
                SG_struct sg_struct = new SG_struct(singalSourceSG_struct.signal_name,
                singalSourceSG_struct.signal_name_char_string,
                singalSourceSG_struct.multiplex_value,
                singalSourceSG_struct.start_bit,
                singalSourceSG_struct.signal_size,
                singalSourceSG_struct.byte_order,
                singalSourceSG_struct.value_type,
                singalSourceSG_struct.factor,
                singalSourceSG_struct.offset,
                singalSourceSG_struct.minimum,
                singalSourceSG_struct.maximum,
                singalSourceSG_struct.unit,
                singalSourceSG_struct.receiver,
                valueTable);
                // The current value is not a constructor argument, so it is copied separately.
                sg_struct.value = singalSourceSG_struct.value;
                Signals.Add(sg_struct);
            }

            BO_struct bo_struct = new BO_struct(
            sourceBO_struct.message_id,
            sourceBO_struct.transmitter,
            sourceBO_struct.transmitter_char_string,
            sourceBO_struct.message_name,
            sourceBO_struct.message_size,
            sourceBO_struct.multiplexed_indicator,
            Signals);
            return bo_struct;
        }
        /// <summary>
        /// 克隆
        /// </summary>
        /// <param name="sg_struct"></param>
        /// <returns></returns>
        public static SG_struct SG_structClone(SG_struct sg_struct)
        {
            // Same copy as in BO_structClone, for a single signal.
            Dictionary<int, string> valueTable = new Dictionary<int, string>();
            if (sg_struct.valueTable != null)
            {
                foreach (KeyValuePair<int, string> kvp in sg_struct.valueTable)
                {
                    valueTable.Add(kvp.Key, kvp.Value);
                }
            }

            SG_struct newSG_struct = new SG_struct(sg_struct.signal_name,
                sg_struct.signal_name_char_string,
                sg_struct.multiplex_value,
                sg_struct.start_bit,
                sg_struct.signal_size,
                sg_struct.byte_order,
                sg_struct.value_type,
                sg_struct.factor,
                sg_struct.offset,
                sg_struct.minimum,
                sg_struct.maximum,
                sg_struct.unit,
                sg_struct.receiver,
                valueTable);
            newSG_struct.value = sg_struct.value;
            return newSG_struct;
        }
    }

    /// <summary>
    /// One displayed signal: its message, labels, last read value and the value to send.
    /// </summary>
    public class CanSignal
    {
        public BO_struct message;
        public SG_struct signal;
        public TableItem itemAll;
        public TableItem itemDisplay;
        public TableItem itemInput;
        public string UnitLabel = "";
        public string signal_lable;
        public string readValue = "";
        public string sendValue = "";

        public DateTime readTime = DateTime.Now;
        public Dictionary<string, string> valueTable;
        public int valueTableLen;
        public bool haveSended;
        public bool sendError;
        public string UUID = "";
        public CanSignal(BO_struct message, SG_struct signail)
        {
            this.message = message;
            this.signal = signail;
            signal_lable = MBBCSMBll.GetSignalLabel(message.message_id, signail.signal_name);
            // Must match the key built in ReadSignals and SendSignals: message ID, CRLF, signal
            // name.
            UUID = message.message_id + "\r\n" + signail.signal_name;
            UnitLabel = MBBCSMBll.GetUnitLabel(signail.unit);
            valueTable = new Dictionary<string, string>();
            if ((signail.valueTable != null) && signail.valueTable.Count > 0)
            {
                foreach (KeyValuePair<int, string> kvp in signail.valueTable)
                {
                    if (!valueTable.ContainsKey(kvp.Value))
                    {
                        valueTableLen++;
                        // Keys are raw values as decimal text, matching ReadSignals' lookup by raw
                        // value.
                        valueTable.Add(kvp.Key.ToString(), MBBCSMBll.GetValueTableLabel(message.message_id, signail.signal_name, kvp.Value));
                    }
                }
                // For non-bool units, a table of exactly 2 or 4 entries is treated as numeric:
                // with valueTableLen 0, SendSignals converts sendValue through factor and offset.
                if (signail.unit.ToLower() != "bool")
                {
                    if ((valueTableLen == 2) || (valueTableLen == 4))
                    {
                        valueTableLen = 0;
                    }
                }

            }
        }
    }
}
