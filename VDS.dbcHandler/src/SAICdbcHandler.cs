/*
 * Loads a DBC file into message and signal definitions, decodes hex CAN frames into raw signal
 * values, and encodes such values back into frames. loadDBC reads the file in four passes. Signal
 * comments, value tables and node comments go into keyed dictionaries first, because
 * handleBO_SG_NOT_FORMAT looks them up while it builds each message and registers it in
 * mBO_Dictionary. parseCANmessages finds definitions only through that dictionary, so loadDBC must
 * run first; packCANmessages works from the BO_struct objects it is given. unLoadAll empties all
 * four dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;

namespace VDS.dbcHandler
{

    public class SAICdbcHandler : dbcHandler
    {
        /// <summary>
        /// Multiplex codes stored in SG_struct.multiplex_value: 15 marks the multiplexor ("M") and
        /// 13 a plain signal. Branch signals ("m3") store their single digit 0 to 9, so these codes
        /// never clash with a branch.
        /// </summary>
        const int MULTIPLEXOR_FLAG = 15;//复用器标记
        const int NOTMULTIPLEX = 13;//非复用信号标记


        //保存Message的结构体的字典
        Dictionary<string, BO_struct> mBO_Dictionary = new Dictionary<string, BO_struct>();

        //保存MessageID+SignalName 与 SignalComment 的字典
        Dictionary<string, string> id_signalToSG_comment = new Dictionary<string, string>();

        //保存NodeName 与 NodeComment 的字典
        Dictionary<string, string> nodeName_charstring = new Dictionary<string, string>();

        //保存MessageID+SignalName 与 SignalEnum 的字典
        Dictionary<string, Dictionary<int, string>> id_signalToenum = new Dictionary<string, Dictionary<int, string>>();

        //加载指定DBC，如果结构体不存在则创建
        public List<BO_struct> loadDBC(string path)
        {

            #region 检查文件的存在性及后缀
            // Returns null, not an empty list, when the path is missing or the extension is not
            // .dbc in any letter case. An empty list instead means no BO_ line matched.
            if (!File.Exists(path))
            {
                return null;
            }
            if (!path.ToUpper().EndsWith(".DBC"))
            {
                return null;
            }
            #endregion
            List<BO_struct> messages = new List<BO_struct>();


            string linestring = "";
            #region 读取SG_的CM_
            // Each pass opens its own StreamReader and rereads the whole file. The order matters:
            // comments, value tables and node comments must exist before messages are built from
            // them.
            using (StreamReader spr = new StreamReader(path, System.Text.Encoding.Default))
            {
                while ((linestring = spr.ReadLine()) != null)
                {

                    if (linestring.Contains("CM_") && linestring.Contains("SG_"))
                    {
                        try
                        {
                            // Matches lines such as CM_ SG_ 256 Speed "text". The text is the
                            // non-greedy quoted part, so a comment whose closing quote is on a
                            // later line does not match and is skipped.
                            Regex regex = new Regex(@"(CM_)\s(SG_)\s(\d+)\s(\w+)\s""(.*?)""");

                            GroupCollection gc = regex.Match(linestring.Trim()).Groups;

                            if (gc.Count > 1)//匹配到 符合正则的 CM_ SG_ 行
                            {

                                // The decimal id becomes the 8-digit lowercase hex key used
                                // throughout this class: 256 gives "100", padded to "00000100", so
                                // signal Speed is keyed "00000100Speed".
                                string message_id = Convert.ToString(Convert.ToUInt32(gc[3].ToString()), 16).PadLeft(8, '0');
                                string signalName = gc[4].ToString();
                                string comment = gc[5].ToString();
                                // A duplicate key makes Add throw; the empty catch keeps the first
                                // comment and moves on. Entries from an earlier load remain until
                                // unLoadAll.
                                id_signalToSG_comment.Add(message_id + signalName, comment);


                            }
                        }
                        catch { }
                    }


                }
            }
            #endregion

            #region 读取VAL_的字典
            linestring = "";

            Regex match_enum = new Regex(@"(VAL_)\s(\d+)");

            using (StreamReader spr = new StreamReader(path, System.Text.Encoding.Default))
            {
                while ((linestring = spr.ReadLine()) != null)
                {

                    // Only lines with VAL_ followed by whitespace and a decimal id pass, so
                    // VAL_TABLE_ lines are not taken.
                    if (linestring.Contains("VAL_") && match_enum.Match(linestring.Trim()).Groups.Count > 1)
                    {
                        try
                        {

                            Dictionary<int, string> valueDescriptions = new Dictionary<int, string>();

                            string[] tokens = linestring.Split(new Char[] { ' ' });

                            string key = Convert.ToString(Convert.ToUInt32(tokens[1]), 16).PadLeft(8, '0') + tokens[2];

                            // Tokens come from single-space splitting. For VAL_ 256 Mode 0 "Off" 1
                            // "On" ; there are 8 tokens, so i runs 1 and 2 (below 8/2-1 = 3),
                            // giving 0 -> Off and 1 -> On. Substring drops the surrounding quotes.
                            for (int i = 1; i < tokens.Length / 2 - 1; i++)
                            {

                                valueDescriptions.Add(Convert.ToInt32(tokens[2 * i + 1]), tokens[2 * i + 2].Substring(1, tokens[2 * i + 2].Length - 2));
                            }


                            // A parse error or a duplicate key discards this line's table through
                            // the catch.
                            id_signalToenum.Add(key, valueDescriptions);



                        }
                        catch { }
                    }


                }
            }


            #endregion

            #region 读取节点名与其注释的对应关系
            linestring = "";
            // Node comments are keyed by node name. Message building uses the node name itself
            // when no comment is found.
            Regex regex_buComment = new Regex(@"(CM_)\s(BU_)\s(\w+)\s""(.*?)""");



            using (StreamReader spr = new StreamReader(path, System.Text.Encoding.Default))
            {
                while ((linestring = spr.ReadLine()) != null)
                {

                    if (linestring.Contains("CM_") && linestring.Contains("BU_"))
                    {
                        try
                        {
                            GroupCollection gc = regex_buComment.Match(linestring).Groups;

                            if (gc.Count > 1)//匹配到 符合正则的 CM_ BU_ 行
                            {

                                nodeName_charstring.Add(gc[3].ToString(), gc[4].ToString());
                            }
                        }
                        catch { }
                    }


                }
            }

            #endregion

            #region 读取.dbc 文件中的 BO_结构的报文


            linestring = "";
            // Matches lines such as BO_ 256 Engine: 8 ECU. handleBO_SG_NOT_FORMAT then consumes
            // the rest of this same reader from the first match, which is why the loop breaks
            // right after the call.
            Regex regex_boMsg = new Regex(@"(BO_)\s(\d+)\s(\w+):\s(\d+)\s(\w+)");

            using (StreamReader spr = new StreamReader(path, System.Text.Encoding.Default))
            {
                while ((linestring = spr.ReadLine()) != null)
                {

                    if (linestring.Contains("BO_") && regex_boMsg.Match(linestring.Trim()).Groups.Count > 1)//匹配到 符合正则的 BO_ 行
                    {
                        messages = handleBO_SG_NOT_FORMAT(linestring, spr);
                        break;
                    }



                }

            }
            #endregion

            return messages;

        }

        /// <summary>   
        ///  根据已加载的DBC字典解析CAN报文，得到各信号的原始值
        /// </summary>  
        /// <param name="CANmessages">CAN报文字符串列表（8位十六进制ID + 数据）</param>  
        /// <returns>解析后的BO_struct列表（解析失败时返回已解析的部分）</returns>  
        public List<BO_struct> parseCANmessages(List<string> CANmessages)
        {
            // 用来信号的结果
            List<BO_struct> BO_structs_SGs = new List<BO_struct>();
            // Any exception, such as a string shorter than 8 characters or non-hex data, ends the
            // whole loop. Only the frames before the failing one are returned.
            try
            {
                foreach (var CANmessage in CANmessages)
                {
                    // Each frame is 8 hex id digits followed by the data hex, e.g. "00000100" +
                    // "1122334455667788". The id must be lowercase to match the dictionary keys.
                    string message_id = CANmessage.Substring(0, 8);
                    string message_data = CANmessage.Substring(8, CANmessage.Length - 8);
                    string CANdata_binary = null;
                    // For an unknown id, target stays null and a null entry is still added below,
                    // so the result keeps one entry per input frame in input order. The first
                    // frame of an id is decoded into the stored definition itself, so a later call
                    // overwrites values in lists returned earlier.
                    if (mBO_Dictionary.TryGetValue(message_id, out BO_struct target))
                    {
                        // A second frame of the same id is decoded into a copy, so the earlier
                        // frame's entry keeps its own values.
                        if (BO_structs_SGs.Contains(target))
                            target = new BO_struct(target.message_id, target.transmitter, target.transmitter_char_string, target.message_name, target.message_size, target.multiplexed_indicator,
                                target.Signals.Select(s => new SG_struct(s.signal_name, s.signal_name_char_string, s.multiplex_value, s.start_bit, s.signal_size, s.byte_order, s.value_type, s.factor, s.offset, s.minimum, s.maximum, s.unit, s.receiver, s.valueTable)).ToList());
                        // The multiplexor is decoded before the other signals so the branch filter
                        // below can compare against it. Its bits are read as an unsigned number,
                        // e.g. 0011 gives Multiplexor 3. A copy made above is found by reference,
                        // since BO_struct keeps default equality.
                        if (target.multiplexed_indicator)
                        {
                            foreach (var SG in target.Signals)
                            {
                                if (SG.multiplex_value == MULTIPLEXOR_FLAG)
                                {
                                    long decValue = 0;
                                    if (SG.byte_order == 0)
                                    {
                                        CANdata_binary = intelFormatDataHandler.StringToBinary(message_data);

                                        decValue = Convert.ToInt64(intelFormatDataHandler.getSG_DataFromCANmessageData(SG.start_bit, SG.signal_size, CANdata_binary), 2);
                                    }
                                    else
                                    {
                                        CANdata_binary = motorolaFormatDataHandler.StringToBinary(message_data);

                                        decValue = Convert.ToInt64(motorolaFormatDataHandler.getSG_DataFromCANmessageData(SG.start_bit, SG.signal_size, CANdata_binary), 2);
                                    }
                                    SG.value = decValue.ToString();
                                    target.Multiplexor = (int)decValue;
                                }
                            }
                        }

                        // byteoff starts at 3, which matches neither byte order, so together with
                        // the null check it forces a conversion for the first signal. After that,
                        // the binary string is rebuilt only when the byte order changes between
                        // signals.
                        int byteoff = 3;
                        foreach (var SG in target.Signals)
                        {
                            // Branch signals are kept when multiplex_value equals Multiplexor, so
                            // "m0" matches a multiplexor value of 0; other branches get a null
                            // value.
                            if (target.multiplexed_indicator && SG.multiplex_value != (NOTMULTIPLEX) && SG.multiplex_value != MULTIPLEXOR_FLAG && SG.multiplex_value != target.Multiplexor)
                            {
                                // A null value marks an inactive branch, distinct from a decoded
                                // "0".
                                SG.value = null;
                                continue;
                            }
                            long decValue = 0;
                            if (SG.byte_order == 0)
                            {
                                if (SG.byte_order != byteoff || CANdata_binary == null)
                                {
                                    byteoff = SG.byte_order;
                                    CANdata_binary = intelFormatDataHandler.StringToBinary(message_data);
                                }

                                // Values are raw: the bits are read as an unsigned binary number,
                                // and factor, offset and value_type are not applied, so 1010 gives
                                // "10".
                                decValue = Convert.ToInt64(intelFormatDataHandler.getSG_DataFromCANmessageData(SG.start_bit, SG.signal_size, CANdata_binary), 2);
                            }
                            else
                            {
                                if (SG.byte_order != byteoff || CANdata_binary == null)
                                {
                                    byteoff = SG.byte_order;
                                    CANdata_binary = motorolaFormatDataHandler.StringToBinary(message_data);
                                }

                                decValue = Convert.ToInt64(motorolaFormatDataHandler.getSG_DataFromCANmessageData(SG.start_bit, SG.signal_size, CANdata_binary), 2);
                            }
                            SG.value = decValue.ToString();
                        }
                    }
                    BO_structs_SGs.Add(target);
                }
            }
            catch
            {
                // Parsing failed, return the already parsed signals
            }

            return BO_structs_SGs;
        }

        /// <summary>
        /// Builds one string per BO_struct: the 8-digit id followed by 16 hex digits, since every
        /// frame starts from 64 zero bits. Signals outside the active branch leave their bits at
        /// zero.
        /// </summary>
        public List<string> packCANmessages(List<BO_struct> BO_structs_SGs)
        {
            List<string> retCANmessages = new List<string>();
            // A null entry, such as one left by parseCANmessages for an unknown id, or a
            // non-numeric value throws and ends the loop. The strings built so far are returned.
            try
            {
                foreach (var BO_struct in BO_structs_SGs)
                {
                    //formatter message_id
                    string message_id = BO_struct.message_id.PadLeft(8, '0');
                    string CANdata_binary = "".PadRight(64, '0');
                    bool intelflag = false;
                    foreach (var SG in BO_struct.Signals)
                    {
                        // Uses the same branch selection as parsing.
                        if (!BO_struct.multiplexed_indicator || (SG.multiplex_value == NOTMULTIPLEX || SG.multiplex_value == MULTIPLEXOR_FLAG || SG.multiplex_value == BO_struct.Multiplexor))
                        {
                            // The value is parsed as a double and truncated toward zero, so "12.7"
                            // becomes 12 and is written as "1100". A null value converts to 0.
                            string src = Convert.ToString((Int64)Convert.ToDouble(SG.value), 2);
                            if (SG.byte_order == 0)
                            {
                                intelflag = true;
                                intelFormatDataHandler.setCANmessageDataFromSGData(SG.start_bit, SG.signal_size, src, ref CANdata_binary);
                            }
                            else
                            {
                                intelflag = false;
                                motorolaFormatDataHandler.setCANmessageDataFromSGData(SG.start_bit, SG.signal_size, src, ref CANdata_binary);
                            }
                        }
                    }

                    // intelflag holds the byte order of the last signal written, and that selects
                    // the converter for the whole frame.
                    if (intelflag)
                        CANdata_binary = intelFormatDataHandler.BinaryStringToCANmessage(CANdata_binary);
                    else
                        CANdata_binary = motorolaFormatDataHandler.BinaryStringToCANmessage(CANdata_binary);

                    retCANmessages.Add(message_id + CANdata_binary);
                }
            }
            catch
            {

            }
            return retCANmessages;
        }

        /// <summary>
        /// Only the dictionaries are cleared; lists returned earlier keep their objects. Without
        /// this, loading the same file again makes every registered id throw on Add, and those
        /// messages are left out of the result.
        /// </summary>
        public void unLoadAll()
        {
            this.mBO_Dictionary.Clear();
            this.id_signalToSG_comment.Clear();
            this.id_signalToenum.Clear();
            this.nodeName_charstring.Clear();
            System.GC.Collect();
        }


        /// <summary>
        /// Receives the first matching BO_ line and the reader positioned just after it. Builds
        /// messages until a line with neither BO_ nor SG_, or the end of file. Each message in the
        /// returned list is also registered in mBO_Dictionary.
        /// </summary>
        List<BO_struct> handleBO_SG_NOT_FORMAT(string linestring, StreamReader streamReader)
        {

            List<BO_struct> reg_BO_structs = new List<BO_struct>();
            StreamReader spr = streamReader;

            string currentLine = linestring;
            bool endOfMessages = false;
            Regex regex_boMsg = new Regex(@"(BO_)\s(\d+)\s(\w+):\s(\d+)\s(\w+)");
            // Groups of a trimmed line such as SG_ Speed m3 : 8|16@1+ (0.1,0) [0|6553.5] "km/h"
            // ECU,ABS are: 2 name, 3 multiplex tag, 4 start bit, 5 size, 6 byte order digit, 7
            // sign, 8 factor, 9 offset, 10 and 11 minimum and maximum, 12 unit, 13 receivers.
            Regex reg = new Regex(@"(SG_)\s(\w+)\s([mM]?\d?)\s*:\s(\d+)\|(\d+)@(\d+)([\+\-])\s\((-?\d+\.?\d*)\,(-?\d+\.?\d*)\)\s\[(-?\d+\.?\d*)\|(-?\d+\.?\d*)\]\s""(.*?)""\s*(\w+(,\w+)*)");
            // After a block ends on a BO_ message line, that line is reused without reading, so the
            // next message starts there; another line naming BO_ (CM_ BO_, BA_ "..." BO_) is passed.
            while (regex_boMsg.IsMatch(currentLine.Trim()) || (currentLine = spr.ReadLine()) != null)
            {
                BO_struct BO_struct = null;
                Boolean multi_ind = false;

                GroupCollection gc = regex_boMsg.Match(currentLine.Trim()).Groups;
                try
                {
                    if (gc.Count > 1)//匹配到 BO_ 行
                    {
                        // Uses the same hex id format as the comment and value-table keys, so the
                        // message_id + signal_name lookups below line up.
                        string message_id = Convert.ToString(Convert.ToUInt32(gc[2].ToString()), 16).PadLeft(8, '0');
                        string message_name = gc[3].ToString();
                        int message_sizeBYTE = Convert.ToInt16((gc[4].ToString()));
                        string nodeName = gc[5].ToString();
                        // Without a CM_ BU_ comment, the node name is used as the comment.
                        nodeName_charstring.TryGetValue(nodeName, out string node_char_string);
                        if (node_char_string == null)
                            node_char_string = nodeName;
                        List<SG_struct> SG_structs = new List<SG_struct>();

                        while ((currentLine = spr.ReadLine()) != null)
                        {
                            string signal_name;
                            int multiplexValue = NOTMULTIPLEX;
                            int start_bit, length_bit;
                            int byte_order;
                            char value_type;
                            double factor, offset, min_Value, max_Value;
                            string unit;
                            string receiver_Id;
                            string signalcomment;
                            Dictionary<int, string> enummap = null;
                            multiplexValue = NOTMULTIPLEX;
                            // Blank lines are skipped and do not end the message.
                            if (currentLine.Trim() == "") continue;

                            // Any line containing BO_ closes this message with the signals
                            // gathered so far, even if there are none.
                            if (currentLine.Contains("BO_"))
                            {
                                BO_struct = new BO_struct(message_id, nodeName, node_char_string, message_name, message_sizeBYTE, multi_ind, SG_structs);
                                break;
                            }

                            // The first line with neither BO_ nor SG_ (for example BA_ or CM_)
                            // ends the message and the whole scan through endOfMessages.
                            if (!currentLine.Contains("BO_") && !currentLine.Contains("SG_"))
                            {
                                endOfMessages = true;
                                BO_struct = new BO_struct(message_id, nodeName, node_char_string, message_name, message_sizeBYTE, multi_ind, SG_structs);
                                break;
                            }
                            // SG_ lines that the pattern does not match are dropped without error,
                            // and the message continues.
                            GroupCollection gcSignal = reg.Match(currentLine.Trim()).Groups;
                            //匹配到SG_正确的表达式
                            if (gcSignal.Count > 1)
                            {
                                {
                                    signal_name = gcSignal[2].ToString();
                                    string mutiflag = gcSignal[3].ToString();
                                    // An M tag marks this signal as the multiplexor and the
                                    // message as multiplexed; multi_ind carries that into the
                                    // BO_struct.
                                    if (mutiflag.Contains("M"))//本信号作为复用信号
                                    {
                                        multi_ind = true;
                                        multiplexValue = MULTIPLEXOR_FLAG;
                                    }
                                    else if (mutiflag.Contains("m"))
                                    {
                                        // m3 gives 3.
                                        multiplexValue = Convert.ToInt16((mutiflag.Substring(1, 1)));
                                    }
                                    start_bit = Convert.ToInt16(gcSignal[4].ToString());
                                    length_bit = Convert.ToInt16(gcSignal[5].ToString());
                                    // The digit after @ is stored as written. parseCANmessages
                                    // sends 0 to intelFormatDataHandler and any other value to
                                    // motorolaFormatDataHandler.
                                    byte_order = Convert.ToInt16(gcSignal[6].ToString());
                                    value_type = Convert.ToChar(gcSignal[7].ToString());
                                    factor = Convert.ToDouble(gcSignal[8].ToString());
                                    offset = Convert.ToDouble(gcSignal[9].ToString());
                                    min_Value = Convert.ToDouble(gcSignal[10].ToString());
                                    max_Value = Convert.ToDouble(gcSignal[11].ToString());
                                    unit = gcSignal[12].ToString();
                                    receiver_Id = gcSignal[13].ToString();
                                    string key = message_id + signal_name;




                                    // A missing comment falls back to the signal name, and a
                                    // missing value table leaves enummap null.
                                    if (id_signalToSG_comment.TryGetValue(key, out string value))
                                    {
                                        signalcomment = id_signalToSG_comment[key];

                                    }
                                    else
                                    {
                                        signalcomment = signal_name;
                                    }

                                    if (id_signalToenum.TryGetValue(key, out Dictionary<int, string> keys))
                                    {
                                        enummap = id_signalToenum[key];

                                    }
                                    SG_struct SG_struct = new SG_struct(signal_name, signalcomment, multiplexValue, start_bit, length_bit, byte_order, value_type, factor, offset, min_Value, max_Value, unit, receiver_Id, enummap);
                                    SG_structs.Add(SG_struct);

                                }

                            }
                        }//while_inner
                        // The end of the file also ends the last message.
                        if (currentLine == null)
                            BO_struct = new BO_struct(message_id, nodeName, node_char_string, message_name, message_sizeBYTE, multi_ind, SG_structs);

                    }//from_Match_outer

                    // BO_struct is null when the current line was not a BO_ line, and such lines
                    // are passed over. A duplicate id makes Add throw, so that message is also
                    // kept out of the returned list.
                    if (BO_struct != null)
                    {
                        mBO_Dictionary.Add(BO_struct.message_id, BO_struct);
                        reg_BO_structs.Add(BO_struct);
                    }


                    // A line with neither BO_ nor SG_, or the end of file, ends the whole scan.
                    // Otherwise the outer loop continues from currentLine.
                    if (endOfMessages || currentLine == null)
                    {
                        break;
                    }
                }
                catch
                {

                    // After an error, such as a malformed number in a BO_ or SG_ line, the message
                    // being built is lost and one line is read. The loop condition keeps that line
                    // only if it is a BO_ line; otherwise it reads another.
                    try
                    {
                        currentLine = spr.ReadLine();
                        if (currentLine != null)
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }

                    catch
                    {
                        break;
                    }
                }


            }//while_outer

            // Holds only the messages built and registered without error.
            return reg_BO_structs;


        }

    }
}
