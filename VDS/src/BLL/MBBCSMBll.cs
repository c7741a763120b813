/*
 * Drives a CAN monitor device on two named buses to read and write signals defined by two DBC
 * files, and resolves display labels from an XML dictionary. loadDBC builds the shared CanSignal
 * list and the message templates that SendSignals uses when no frame arrives. Reads and writes
 * group signals by message ID, request one frame per message through readMsg, decode or encode it,
 * and move values between frames and CanSignal objects. The static flags IsOpenDevice, IsReading
 * and IsSending are shared across all methods, and deviceObject serializes frame reads with the
 * locked send paths. Simulation mode skips hardware.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using VDS.dbcHandler;
using VDS.Forms;
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace VDS.BLL
{
    /// <summary>
    /// MBB CSM接口
    /// </summary>
    public class MBBCSMBll
    {
        /// <summary>
        /// 连接设备并循环读取信号，定时发送信号
        /// </summary>
        private static bool IsReading = false;
        /// <summary>
        /// Set by StartSendSignals and by sendMsg, cleared by StopSendSignals; StopReadSignals
        /// closes the device only while this is false.
        /// </summary>
        private static bool IsSending = false;
        /// <summary>
        /// Becomes true when a lazy-open path succeeds, and CloseDevice resets it. ResetRTC and
        /// ReadCsmRTC open directly without setting it, but their closing CloseDevice still clears
        /// it.
        /// </summary>
        private static bool IsOpenDevice = false;

        /// <summary>
        /// Set before the files are read, so the DBC files are parsed at most once and later calls
        /// get the same list back.
        /// </summary>
        private static bool haveLoadDbc = false;
        /// <summary>
        /// Message templates from both DBC files in load order. SendSignals looks one up by
        /// message_id when no live frame arrives, so loadDBC must have run before sending.
        /// </summary>
        private static List<BO_struct> bo_structDatas = new List<BO_struct>();

        /// <summary>
        /// Every loaded signal wrapped as a CanSignal; the same list instance is returned on every
        /// loadDBC call.
        /// </summary>
        private static List<CanSignal> canSignails = new List<CanSignal>();

        /// <summary>
        /// Device to open. When empty, OpenDevice asks through the VDIChoose dialog and keeps the
        /// answer, and StartReadSignals refuses to start.
        /// </summary>
        public static string DeviceName = string.Empty;

        /// <summary>
        /// 加载dbc定义
        /// </summary>
        /// <returns></returns>
        public static List<CanSignal> loadDBC()
        {
            if (haveLoadDbc) return canSignails;
            haveLoadDbc = true;
            //1-加载Internal DBC
            List<BO_struct> network_message_1 = dbcHandler.loadDBC(Application.StartupPath + "\\Data\\NetMessage\\csm_internal_v36_aftersale.dbc");
            // Messages are cloned with BO_structClone, so the signals and templates hold their own
            // objects rather than the handler's.
            List<BO_struct> network_message1 = new List<BO_struct>();
            foreach (BO_struct bo in network_message_1)
            {
                BO_struct newBO = MBBCSMUtils.BO_structClone(bo);
                network_message1.Add(newBO);
            }
            // The CanSignal constructor looks up signal, unit and value-table labels, so the XML
            // dictionary gets loaded here.
            foreach (BO_struct bo_struct in network_message1)
            {
                foreach (SG_struct signal in bo_struct.Signals)
                {
                    canSignails.Add(new CanSignal(bo_struct, signal));
                }
                bo_structDatas.Add(bo_struct);
            }
            // The second DBC file is appended the same way. An ID present in both files yields two
            // templates, and the first file's template is found first.
            List<BO_struct> network_message_2 = dbcHandler.loadDBC(Application.StartupPath +
                "\\Data\\NetMessage\\DBC_IP24_MBB_Internal_aftersale.dbc");
            network_message1 = new List<BO_struct>();
            foreach (BO_struct bo in network_message_2)
            {
                BO_struct newBO = MBBCSMUtils.BO_structClone(bo);
                network_message1.Add(newBO);
            }
            foreach (BO_struct bo_struct in network_message1)
            {
                foreach (SG_struct signal in bo_struct.Signals)
                {
                    canSignails.Add(new CanSignal(bo_struct, signal));
                }
                bo_structDatas.Add(bo_struct);
            }
            return canSignails;
        }
        /// <summary>
        /// 打开设备
        /// </summary>
        /// <returns></returns>
        public static bool OpenDevice()
        {
            // Simulation reports success without opening anything.
            if (IsSimulation())
            {
                return true;
            }
            // The chooser appears only when no name is known. An empty choice returns false and
            // leaves DeviceName empty, so the next call asks again.
            if (string.IsNullOrEmpty(DeviceName))
            {
                VDIChoose vDIChoose = new VDIChoose();
                vDIChoose.ShowDialog();
                if (!string.IsNullOrEmpty(VDIChoose.VDIName))
                {
                    DeviceName = VDIChoose.VDIName;
                }
                else
                {
                    return false;
                }
            }

            // The vehicle connection and any open device are closed before the monitor device, the
            // sub-net bus and the main bus are opened in that order. The first failure returns
            // false.
            VDSCore.MiddleWare.CloseVehicleForCanMonitor();

            TELDAREL.Wrapper.TeldarelWrapper.Instance.CloseDevice(true);
            if (!TELDAREL.Wrapper.TeldarelWrapper.Instance.OpenCanMonitorDevice(DeviceName))
            {
                return false;
            }
            if (!TELDAREL.Wrapper.TeldarelWrapper.Instance.OpenCanMonitor(BUSNAMESubNet, null))
            {
                return false;
            }
            if (!TELDAREL.Wrapper.TeldarelWrapper.Instance.OpenCanMonitor(BUSNAMEMain, null))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="canSignals"></param>
        /// <returns></returns>
        public static bool ReadSignals(List<CanSignal> canSignals)
        {
            // Counts messages that returned a frame. A count above zero refreshes
            // lastReadValueTime, which SendControlSignal checks before its periodic frame.
            int count = 0;
            try
            {
                IsReading = true;
                // Opens lazily and returns false before clearing any readValue if the open fails.
                if (!IsOpenDevice)
                {
                    IsOpenDevice = OpenDevice();
                }
                if (!IsOpenDevice)
                {
                    return false;
                }

                // Groups signals by message_id so each message is read once: three signals of
                // message A and one of message B make two readMsg calls. Clearing readValue first
                // leaves unanswered messages' signals as an empty string.
                Dictionary<string, List<CanSignal>> msgList = new Dictionary<string, List<CanSignal>>();
                foreach (CanSignal signail in canSignals)
                {
                    signail.readValue = "";
                    List<CanSignal> messageSignals = new List<CanSignal>();
                    if (msgList.ContainsKey(signail.message.message_id))
                    {
                        messageSignals = msgList[signail.message.message_id];
                    }
                    else
                    {
                        msgList.Add(signail.message.message_id, messageSignals);
                    }
                    messageSignals.Add(signail);
                }
                foreach (KeyValuePair<string, List<CanSignal>> msg in msgList)
                {
                    // Requests one frame for this ID; an empty string means none arrived.
                    string Msg = readMsg(msg.Key, 1);
                    List<CanSignal> signals = msg.Value;
                    if (!string.IsNullOrEmpty(Msg))
                    {
                        count++;
                        List<BO_struct> bo_structs = parseCANmessage(Msg);
                        // Only a single decoded message is used. Signals are matched by message_id
                        // + CR LF + signal_name, which must stay identical to the UUID the
                        // CanSignal constructor builds.
                        if (bo_structs != null && bo_structs.Count == 1)
                        {
                            BO_struct bo_Struct = bo_structs[0];
                            foreach (SG_struct sg_signal in bo_Struct.Signals)
                            {
                                string UUID = bo_Struct.message_id + "\r\n" + sg_signal.signal_name;
                                CanSignal signail =
                                    signals.Where(p => p.UUID == UUID)
                                        .FirstOrDefault();
                                if (signail != null)
                                {
                                    signail.readTime = DateTime.Now;
                                    if (sg_signal.value != null)
                                    {
                                        // The physical value is raw × factor + offset: raw 100
                                        // with factor 0.5 and offset -40 gives 10. A value-table
                                        // label replaces the number when the raw text is a key of
                                        // the table.
                                        double v = Convert.ToDouble(sg_signal.value);
                                        v = v * sg_signal.factor + sg_signal.offset;
                                        signail.readValue = v.ToString();
                                        if (signail.valueTable != null && signail.valueTable.Keys.Contains(sg_signal.value))
                                        {
                                            signail.readValue = signail.valueTable[sg_signal.value];
                                        }
                                    }
                                    else
                                    {
                                        // A question mark marks a decoded signal without a value,
                                        // as opposed to the empty string left for a message that
                                        // was not received.
                                        signail.readValue = "?";
                                    }
                                }
                            }
                        }
                    }
                }
                if (count > 0)
                {
                    lastReadValueTime = DateTime.Now;
                }
                // True means the bus was queried, not that values arrived; exceptions are logged
                // and return false.
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="canSignals"></param>
        /// <returns></returns>
        public static bool SendSignals(List<CanSignal> canSignals)
        {
            // Holds deviceObject for the whole batch. readMsg re-enters the same lock, which a
            // Monitor permits on the owning thread.
            lock (deviceObject)
            {
                try
                {
                    if (!IsOpenDevice)
                    {
                        IsOpenDevice = OpenDevice();
                    }
                    // Signals are grouped by message ID, and haveSended and sendError are cleared
                    // first, so pollers see the batch as pending.
                    Dictionary<string, List<CanSignal>> msgList = new Dictionary<string, List<CanSignal>>();
                    foreach (CanSignal signail in canSignals)
                    {
                        signail.haveSended = false;
                        signail.sendError = false;
                        List<CanSignal> messageSignals = new List<CanSignal>();
                        if (msgList.ContainsKey(signail.message.message_id))
                        {
                            messageSignals = msgList[signail.message.message_id];
                        }
                        else
                        {
                            msgList.Add(signail.message.message_id, messageSignals);
                        }
                        messageSignals.Add(signail);
                    }
                    foreach (KeyValuePair<string, List<CanSignal>> msg in msgList)
                    {
                        bool haveError = false;
                        List<CanSignal> signals = msg.Value;
                        foreach (CanSignal signal in msg.Value)
                            signal.haveSended = false;
                        // A received frame supplies the message layout. Without one, the loadDBC
                        // template for this ID stands in.
                        string Msg = readMsg(msg.Key, 1);
                        List<BO_struct> bo_structs = null;
                        if (string.IsNullOrEmpty(Msg))
                        {
                            BO_struct bo_structTemp = bo_structDatas.Where(p => p.message_id == msg.Key).FirstOrDefault();
                            bo_structs = new List<BO_struct>();
                            bo_structs.Add(bo_structTemp);
                        }
                        else
                        {
                            bo_structs = parseCANmessage(Msg);
                        }
                        if (bo_structs != null && bo_structs.Count == 1)
                        {
                            BO_struct bo_Struct = bo_structs[0];
                            if (bo_Struct.Signals != null)
                            {
                                foreach (SG_struct sg_signal in bo_Struct.Signals)
                                {
                                    string UUID = bo_Struct.message_id + "\r\n" + sg_signal.signal_name;
                                    CanSignal signail =
                                        signals.Where(p => p.UUID == UUID)
                                            .FirstOrDefault();
                                    if (signail != null)
                                    {
                                        // Signals with a value table send sendValue unchanged as
                                        // the raw value. Others are encoded as (value - offset) /
                                        // factor, so 10 with offset -40 and factor 0.5 gives 100.
                                        if (signail.valueTableLen > 0)
                                        {
                                            sg_signal.value = signail.sendValue;
                                        }
                                        else
                                        {
                                            double v = Convert.ToDouble(signail.sendValue);
                                            v = (v - sg_signal.offset) / sg_signal.factor;
                                            // Rounding to 9 decimals first absorbs floating-point
                                            // noise: 0.3 / 0.1 is 2.9999999999999996, which
                                            // becomes 3 instead of 2. A real fraction is still cut
                                            // off, so 12.7 is sent as 12.
                                            int i = (int)Math.Round(v, 9);
                                            sg_signal.value = i.ToString();
                                        }
                                    }
                                    else
                                    {
                                        // Unrequested signals of the message are written at their
                                        // DBC minimum, encoded the same way; minimum 0 with offset
                                        // -40 and factor 0.5 gives 80.
                                        double v = sg_signal.minimum;
                                        v = (v - sg_signal.offset) / sg_signal.factor;
                                        int i = (int)Math.Round(v, 9);
                                        sg_signal.value = i.ToString();
                                    }
                                }
                                List<string> Msgs = packCANmessages(bo_structs);
                                // A frame is sent only when packing yields exactly one string;
                                // otherwise haveError is set.
                                if (Msgs != null && Msgs.Count == 1)
                                {
                                    string message = Msgs[0];
                                    // sendMsg returns false in simulation, so there each correctly
                                    // packed message ends with sendError set.
                                    haveError = !sendMsg(bo_Struct.transmitter, bo_Struct.message_id, message);
                                }
                                else
                                {
                                    haveError = true;
                                }
                            }
                        }
                        else
                        {
                            haveError = true;
                        }
                        // Every signal of the message gets the same outcome and is marked sent
                        // either way.
                        foreach (CanSignal signal in msg.Value)
                        {
                            signal.haveSended = true;
                            signal.sendError = haveError;
                        }
                    }
                    // Per-message success is in each signal's sendError; true only means the batch
                    // ran.
                    return true;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    Log.Append(ex.ToString());
                    return false;
                }
            }
        }

        public static string ControlSignalMsg = "0000008A0000000000000000";
        static Random rdm = new Random();
        static Random rdmSend = new Random();
        /// <summary>
        /// Bus names given to the device wrapper. Signal traffic and RTC frames use the sub-net
        /// bus, control frames use the main bus, and the periodic frame in SendControlSignal goes
        /// to both.
        /// </summary>
        private static string BUSNAMESubNet = "PowertrainCAN";
        private static string BUSNAMEMain = "TertiaryCan";
        /// <summary>
        /// Lock shared by readMsg, SendSignals and SendControlSignal.
        /// </summary>
        private static object deviceObject = new object();
        /// <summary>
        /// Starts at class initialization and is refreshed by successful reads and by each periodic
        /// send.
        /// </summary>
        static DateTime lastReadValueTime = DateTime.Now;
        /// <summary>
        /// 发送8A
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool Send8ASignal(string msg)
        {
            // Takes no lock and ignores the open result, so only an exception returns false; in
            // simulation the frame is echoed to the console.
            try
            {
                if (!IsOpenDevice)
                {
                    IsOpenDevice = OpenDevice();
                }

                TELDAREL.Wrapper.TeldarelWrapper.Instance.Send(BUSNAMEMain, new List<string>() { msg });
                if (IsSimulation())
                {
                    Console.WriteLine(msg);
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
                return false;
            }
        }


        /// <summary>
        /// 发送补充能量控制
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool SendControlSignal(string msg)
        {
            // Holds deviceObject so control traffic does not interleave with reads or send
            // batches. A failed open returns false before any send.
            lock (deviceObject)
            {
                try
                {
                    if (!IsOpenDevice)
                    {
                        IsOpenDevice = OpenDevice();
                    }
                    if (!IsOpenDevice)
                    {
                        return false;
                    }
                    TELDAREL.Wrapper.TeldarelWrapper.Instance.Send(BUSNAMEMain, new List<string>() { msg });
                    if (IsSimulation())
                    {
                        Console.WriteLine(msg);
                    }
                    //每3秒，发送一次
                    if ((DateTime.Now - lastReadValueTime).TotalSeconds > 3)
                    {
                        // The fixed frame goes to both buses only when more than 3 s have passed
                        // since lastReadValueTime, and the timestamp is reset first. It is sent 4
                        // s after a read but not 2 s after. Successful reads keep deferring it.
                        System.Threading.Thread.Sleep(10);
                        lastReadValueTime = DateTime.Now;
                        TELDAREL.Wrapper.TeldarelWrapper.Instance.Send(BUSNAMEMain,new List<string>() { "000007DF0211810000000000" });
                        TELDAREL.Wrapper.TeldarelWrapper.Instance.Send(BUSNAMESubNet, new List<string>() { "000007DF0211810000000000" });
                        Console.WriteLine("\tTx:" + "000007DF0211810000000000" + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    Log.Append(ex.ToString());
                    return false;
                }
            }
        }


        /// <summary>
        /// 复位CSM RTC时钟
        /// </summary>
        /// <returns></returns>
        public static bool ResetRTC()
        {
            // Opens directly on each call. The finally block also runs when the open fails, so
            // cleanup and the vehicle reconnection happen on every path.
            try
            {
                if (!OpenDevice())
                {
                    return false;
                }
                //初始化时钟
                for (int index = 0; index < 10; index++)
                {
                    //发送id0x51，设定时间 
                    byte[] setRTCData = new byte[8];
                    // The clock is re-read on every pass, so each of the ten frames, 200 ms apart,
                    // carries the current second.
                    DateTime timeNow = DateTime.Now;
                    // The year is kept as its offset from 2000, and DayOfWeek plus one gives
                    // Sunday 1 through Saturday 7.
                    setRTCData[1] = (byte)(timeNow.Year - 2000); //年
                    setRTCData[2] = (byte)((int)timeNow.DayOfWeek + 1); //日期
                    setRTCData[3] = (byte)(timeNow.Month); //月
                    setRTCData[4] = (byte)(timeNow.Day); //天
                    setRTCData[5] = (byte)(timeNow.Hour); //小时
                    setRTCData[6] = (byte)(timeNow.Minute); //分钟
                    setRTCData[7] = (byte)(timeNow.Second); //秒
                    // Byte 0 is the sum of bytes 1 to 7 plus 123, wrapping modulo 256. Bytes 20,
                    // 6, 3, 15, 10, 20, 30 sum to 104, giving 227, written E3. A sum of 200 wraps
                    // to 67.
                    setRTCData[0] = 0x00;
                    for (int t = 1; t <= 7; t++)
                        setRTCData[0] += setRTCData[t];
                    setRTCData[0] += 123;
                    // The frame text is 00000051 followed by the eight bytes as two uppercase hex
                    // digits each, 24 characters long.
                    string setRTCMsg = "51".PadLeft(8, '0');
                    for (int i = 0; i < setRTCData.Length; i++)
                    {
                        setRTCMsg += setRTCData[i].ToString("X2").PadLeft(2, '0');
                    }
                    TELDAREL.Wrapper.TeldarelWrapper.Instance.Send(BUSNAMESubNet, new List<string>() { setRTCMsg });
                    System.Threading.Thread.Sleep(200);
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
                return false;
            }
            finally
            {
                // Closes the monitor device, then restores the vehicle connection with 700 ms
                // pauses on both sides. With the ten 200 ms sends, a successful call takes about
                // 3.4 s.
                CloseDevice();
                System.Threading.Thread.Sleep(700);
                VDSCore.MiddleWare.CloseCanMonitorDeviceOpenVehicle();
                System.Threading.Thread.Sleep(700);
            }
        }



        /// <summary>
        /// Never prompts: without DeviceName it returns false. Otherwise it opens lazily and
        /// returns true whatever the open result.
        /// </summary>
        public static bool StartReadSignals()
        {
            if (string.IsNullOrEmpty(DeviceName))
            {
                return false;
            }
            if (!IsOpenDevice)
            {
                IsOpenDevice = OpenDevice();
            }
            IsReading = true;
            return true;
        }

        /// <summary>
        /// Closes only when no sending is active, so the device stays open until both activities
        /// have stopped.
        /// </summary>
        public static void StopReadSignals()
        {
            IsReading = false;
            if (!IsSending)
            {
                CloseDevice();
            }
        }

        public static bool StartSendSignals()
        {
            if (!IsOpenDevice)
            {
                IsOpenDevice = OpenDevice();
            }
            IsSending = true;
            return true;
        }

        /// <summary>
        /// IsReading is checked before IsSending is cleared, so either stopping order closes the
        /// device once, on the second call.
        /// </summary>
        public static void StopSendSignals()
        {
            if (!IsReading)
            {
                CloseDevice();
            }
            IsSending = false;
        }


        /// <summary>
        /// 读取CSM的RTC
        /// </summary>
        /// <returns></returns>
        public static bool ReadCsmRTC(ref int rtc_month, ref int rtc_day, ref int rtc_hour, ref int rtc_min, ref int rtc_sec, ref DateTime readDateTime)
        {
            // Makes one read attempt for frame ID 00000092, because count starts at 1. Only
            // signals within their DBC range update the ref values, and the others keep the
            // caller's values. readDateTime is the attempt time. The method returns true even
            // without a frame, and the device is closed afterwards.
            try
            {
                if (!OpenDevice())
                {
                    return false;
                }
                int count = 1;
                while (count > 0)
                {
                    //基于有效帧数限制
                    count--;
                    string Msg = readMsg("00000092", 1);
                    readDateTime = DateTime.Now;
                    if (!string.IsNullOrEmpty(Msg))
                    {
                        List<BO_struct> bo_structs = parseCANmessage(Msg);
                        if (bo_structs != null && bo_structs.Count == 1)
                        {
                            BO_struct bo_Struct = bo_structs[0];
                            foreach (SG_struct sg_signal in bo_Struct.Signals)
                            {

                                // raw × factor + offset is checked against the DBC minimum and
                                // maximum, and the int cast drops the fraction.
                                double v = Convert.ToDouble(sg_signal.value);
                                v = v * sg_signal.factor + sg_signal.offset;
                                if (v < sg_signal.minimum || v > sg_signal.maximum)
                                {
                                    continue;
                                }
                                switch (sg_signal.signal_name)
                                {
                                    case "csm_rtc_month":
                                        rtc_month = (int)v;
                                        break;
                                    case "csm_rtc_day_of_month":
                                        rtc_day = (int)v;
                                        break;
                                    case "csm_rtc_hour":
                                        rtc_hour = (int)v;
                                        break;
                                    case "csm_rtc_min":
                                        rtc_min = (int)v;
                                        break;
                                    case "csm_rtc_sec":
                                        rtc_sec = (int)v;
                                        break;
                                    default:
                                        break;
                                }
                            }

                            break;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
                return false;
            }
            finally
            {
                CloseDevice();
            }
        }

        /// <summary>
        /// 判断是否为仿真模型
        /// </summary>
        /// <returns></returns>
        public static bool IsSimulation()
        {
            // A missing setting means simulation. Otherwise only the text true, in any case,
            // enables it, and anything else, including an empty value, selects hardware.
            string isSimulation = ConfigurationManager.AppSettings["simulation"];
            if (isSimulation == null)
            {
                return true;
            }
            if (isSimulation.ToLower() == "true")
            {
                return true;
            }
            return false;
        }

        static XmlDocument docNetMessageDic = null;
        /// <summary>
        /// Loads the dictionary from the start-up folder on first use and caches it for every label
        /// lookup.
        /// </summary>
        private static XmlDocument GetNetMessageDicDoc()
        {
            if (docNetMessageDic == null)
            {
                docNetMessageDic = new XmlDocument();
                docNetMessageDic.Load(Application.StartupPath + "\\Data\\NetMessage\\netMessageDic.xml");
            }
            return docNetMessageDic;
        }
        /// <summary>
        /// 找单位对应的标签
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static string GetUnitLabel(string unit)
        {
            // Returns the matching Units item's Lable, or an empty string on no match or an
            // exception.
            string result = "";
            try
            {
                XmlNode xnUnitItems = GetNetMessageDicDoc().SelectSingleNode("/*/Units");
                if (xnUnitItems != null)
                {
                    XmlNode xnUnitItem = xnUnitItems.SelectSingleNode("Item[@Unit = '" + unit + "']");
                    if (xnUnitItem != null)
                    {
                        return xnUnitItem.Attributes["Lable"].Value;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// 找报文描述
        /// </summary>
        /// <param name="CanID"></param>
        /// <returns></returns>
        public static string GetMessageLabel(string CanID)
        {
            // Only the last three characters are matched, so 00000092 is looked up as 092.
            if (CanID.Length > 3)
            {
                CanID = CanID.Substring(CanID.Length - 3);
            }
            string result = "";
            try
            {
                XmlNode xnUnitItems = GetNetMessageDicDoc().SelectSingleNode("/*/Messages");
                if (xnUnitItems != null)
                {
                    XmlNode xnUnitItem = xnUnitItems.SelectSingleNode("Item[@CanID='" + CanID + "']");
                    if (xnUnitItem != null)
                    {
                        return xnUnitItem.Attributes["Lable"].Value;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// 根据CanID和信号名称，找信号对应的标签
        /// </summary>
        /// <param name="CanID"></param>
        /// <param name="signalName"></param>
        /// <returns></returns>
        public static string GetSignalLabel(string CanID, string signalName)
        {
            // Starts with the trimmed ID plus any message label. An item for this ID and signal
            // wins, then an item with an empty CanID as a generic match, and otherwise the plain
            // signal name.
            if (CanID.Length > 3)
            {
                CanID = CanID.Substring(CanID.Length - 3);
            }
            string canLable = CanID;
            string canMessageLable = GetMessageLabel(CanID);
            if (!string.IsNullOrEmpty(canMessageLable))
            {
                canLable += " " + canMessageLable;
            }
            string result = canLable + " " + signalName;
            try
            {

                XmlNode xnSignalItems = GetNetMessageDicDoc().SelectSingleNode("/*/Signals");
                if (xnSignalItems != null)
                {
                    XmlNode xnSignalItem = xnSignalItems.SelectSingleNode("Item[@CanID='" +CanID + "' and @SignalName = '" + signalName + "']");
                    if (xnSignalItem != null)
                    {
                        return canLable + " " + xnSignalItem.Attributes["Lable"].Value;
                    }
                    xnSignalItem = xnSignalItems.SelectSingleNode("Item[@CanID='' and @SignalName = '" + signalName + "']");
                    if (xnSignalItem != null)
                    {
                        return canLable + " " + xnSignalItem.Attributes["Lable"].Value;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// 获得，挂载表的值来通过映射字典来得到对应挂载表的标签
        /// </summary>
        /// <param name="CanID"></param>
        /// <param name="signalName"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetValueTableLabel(string CanID, string signalName, string key)
        {
            // Returns the Lable of the ValueTables item with this Key. Without a match, or after
            // an exception, the key itself is returned, so there is always text to display.
            string result = key;
            try
            {
                XmlNode xnValueTableItems = GetNetMessageDicDoc().SelectSingleNode("/*/ValueTables");
                if (xnValueTableItems != null)
                {
                    XmlNode xnValueTableItem = xnValueTableItems.SelectSingleNode("Item[@Key = '" + key + "']");
                    if (xnValueTableItem != null)
                    {
                        return xnValueTableItem.Attributes["Lable"].Value;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
            }
            return result;
        }



        /// <summary>
        /// Returns the first frame received for canID on the sub-net bus, or an empty string when
        /// nothing arrives or receiving throws. count is handed to Receive unchanged.
        /// </summary>
        public static string readMsg(string canID, int count)
        {
            lock (deviceObject)
            {
                try
                {
                    // Simulation pads the ID with the pair 02 up to 24 characters: 00000092 gets
                    // eight 02 pairs.
                    if (IsSimulation())
                    {
                        string msgTemp = canID;
                        while (msgTemp.Length < "00000092FFFFFFFFFFFFFFFF".Length)
                        {
                            msgTemp += "02";
                        }
                        return msgTemp;
                    }

                    List<string> frames = new List<string>();
                    frames.Add(canID);
                    List<string> datas = TELDAREL.Wrapper.TeldarelWrapper.Instance.Receive(BUSNAMESubNet, count, frames);

                    if (datas != null && datas.Count() > 0)
                    {
                        Console.WriteLine("Rx:" + datas[0] + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        return datas[0];
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    Log.Append(ex.ToString());
                }
            }
            return "";
        }
        /// <summary>
        /// 关闭设备
        /// </summary>
        /// <returns></returns>
        public static bool CloseDevice()
        {
            // Closes both buses, then the device. IsOpenDevice is cleared only when all three
            // calls complete, and true is returned regardless.
            try
            {
                TELDAREL.Wrapper.TeldarelWrapper.Instance.CloseCanMonitor(BUSNAMESubNet);
                TELDAREL.Wrapper.TeldarelWrapper.Instance.CloseCanMonitor(BUSNAMEMain);
                TELDAREL.Wrapper.TeldarelWrapper.Instance.CloseCanMonitorDevice();
                IsOpenDevice = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// 清空缓冲区
        /// </summary>
        /// <returns></returns>
        public static bool ClearBuffer()
        {
            try
            {
                // False in simulation. Otherwise it opens lazily and clears only the sub-net bus
                // buffer.
                if (IsSimulation())
                {
                    return false;
                }
                if (!IsOpenDevice)
                {
                    IsOpenDevice = OpenDevice();
                }
                return TELDAREL.Wrapper.TeldarelWrapper.Instance.ClearBuffer(BUSNAMESubNet);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Sends the frame on the sub-net bus and returns the wrapper's result, or false in
        /// simulation. It sets IsSending, which keeps StopReadSignals from closing the device.
        /// </summary>
        public static bool sendMsg(string ecu, string canID, string Msg)
        {
            try
            {
                if (IsSimulation())
                {
                    return false;
                }
                IsSending = true;
                if (!IsOpenDevice)
                {
                    IsOpenDevice = OpenDevice();
                }
                List<string> message = new List<string>();
                message.Add(Msg);
                return TELDAREL.Wrapper.TeldarelWrapper.Instance.Send(BUSNAMESubNet, message);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Shared DBC handler behind loadDBC, parsing and packing.
        /// </summary>
        private static SAICdbcHandler dbcHandler = new SAICdbcHandler();


        /// <summary>
        /// Returns an empty list instead of null on failure, so callers only need the count check.
        /// </summary>
        public static List<BO_struct> parseCANmessage(string canmessage)
        {
            try
            {
                return parseCANmessages(new List<string>() { canmessage });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
            }
            return new List<BO_struct>();
        }

        /// <summary>
        /// Every decoded message is cloned, so callers write values into their own objects.
        /// </summary>
        public static List<BO_struct> parseCANmessages(List<string> CANmessages)
        {
            try
            {
                List<BO_struct> bo_structCollection = dbcHandler.parseCANmessages(CANmessages);
                List<BO_struct> result = new List<BO_struct>();
                if (bo_structCollection != null)
                {
                    foreach (BO_struct bo in bo_structCollection)
                    {
                        result.Add(MBBCSMUtils.BO_structClone(bo));
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
            }
            return new List<BO_struct>();
        }

        /// <summary>
        /// Returns the packed frame strings, or an empty list if packing throws. SendSignals needs
        /// exactly one string per message.
        /// </summary>
        public static List<string> packCANmessages(List<BO_struct> bo_structs)
        {
            try
            {
                return dbcHandler.packCANmessages(bo_structs);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Log.Append(ex.ToString());
            }
            return new List<string>();
        }
    }
}
