/*
 * Drives a remote routine on an ECU through the shared middleware's hex request call and follows
 * it until it ends. RoutineRequest switches the session and unlocks access. It then packs the HTTP
 * server address, the port and the total package size from requestInfoList into an option record
 * and starts the routine. On a zero start status it sets MPUPPFControl.CircleSendFlag.
 * CircleSendAndReadData, entered through StartMonitor, polls every two seconds while that flag is
 * set. It decodes the transfer and upgrade status bytes, reports progress, and clears the flag on
 * success, failure or error. StopRequestdata sends the stop request and records its status.
 */
namespace VDS.Pages.MPU
{
    using SYRINEX.Commons;
    using EventBus;
    using MWStub;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading;
    using VDS.Utils;

    public class MPUSendDOIPData
    {
        /// <summary>
        /// Must be assigned before RoutineRequest, which sums the file sizes in it and takes the
        /// addresses from it; a null list throws there.
        /// </summary>
        public List<MPUFileInfo> requestInfoList;
        public Thread StatusThread;
        /// <summary>
        /// byte1 to byte5, byte7 and byte8 hold the fields decoded from the latest status reply.
        /// Each poll resets them to 0xFE before parsing, so 0xFE means the field was not found.
        /// </summary>
        public byte byte1;
        public byte byte2;
        /// <summary>
        /// Text forms of the decoded fields, joined into the message that is logged when polling
        /// ends in failure.
        /// </summary>
        public string byte1str = string.Empty;
        public string byte2str = string.Empty;
        public string byte3str = string.Empty;
        public string byte4str = string.Empty;
        public string byte5str = string.Empty;
        public string byte6str = string.Empty;
        public string byte7str = string.Empty;
        public string byte8str = string.Empty;
        public byte byte3;
        public byte byte4;
        public byte byte5;
        /// <summary>
        /// Ten bytes copied from the middle of each status reply. They are not reset between polls,
        /// so a reply without the header leaves the previous values.
        /// </summary>
        public byte[] byte6 = new byte[10];
        public byte byte7;
        public byte byte8;


        /// <summary>
        /// Set once a status reply has been accepted for parsing; nothing in this class clears it.
        /// </summary>
        public bool start;
        private MiddleWare middleWare;
        private int _AlgorithmNumber;

        /// <summary>
        /// Reads and writes the static MPUPPFControl.galberaMW, so every instance shares one
        /// middleware object.
        /// </summary>
        public GalberaMW galberaMW
        {
            get => MPUPPFControl.galberaMW;
            set => MPUPPFControl.galberaMW = value;
        }

        public int AlgorithmNumber
        {
            get => this._AlgorithmNumber;
            set => this._AlgorithmNumber = value;
        }

        /// <summary>
        /// Returns true only when every step succeeds: a session reply starting with 5003, a
        /// non-empty MPUPPFControl.ECUName, an unlock result of 0 on the first try or the one
        /// retry, a four-character RID and a start status of 0. Any failure returns false without
        /// undoing the earlier steps.
        /// </summary>
        public bool RoutineRequest(MPUPPFControl mpuPPFControl, string ecuName, string ecuname, string RID)
        {
            // The same algorithm number is passed to both unlock attempts below.
            this.AlgorithmNumber = 0x4e;
            List<byte> serviceData = new List<byte> {
                0x10,
                3
            };
            List<byte> list2 = new List<byte>();
            Response_Status code = Response_Status.GALBERA_WRONG_SESSION;
            Response_Status sessionStatus = code;
            sessionStatus = code;
            // Sends "1003" and counts only a reply beginning with "5003" as success; any other
            // reply returns false.
            if (this.galberaMW.GALBERAHexa(ecuName, ecuname, "1003", false).hexaString.StartsWith("5003"))
            {
                sessionStatus = Response_Status.GALBERA_SUCCESS;
            }
            if (sessionStatus != Response_Status.GALBERA_SUCCESS)
            {
                return false;
            }
            // Checked after the session switch, so a missing name still leaves the session
            // changed.
            if (string.IsNullOrEmpty(MPUPPFControl.ECUName))
            {
                CommonEvent.WriteLog(0, "no MPU flash ECU been found", LogKind.Error, "");
                return false;
            }
            bool unlocked = false;
            // A non-zero result waits 15 s (0x3A98 ms) and repeats the identical call once; a
            // second non-zero result returns false.
            if (this.galberaMW.GALBERASetSKVConf(ecuName, ecuname, "zhb", true, 0x2ecdb585u, 4, "2701", "2702", this.AlgorithmNumber).galberaResult != 0)
            {
                Thread.Sleep(0x3a98);
                if (this.galberaMW.GALBERASetSKVConf(ecuName, ecuname, "zhb", true, 0x2ecdb585u, 4, "2701", "2702", this.AlgorithmNumber).galberaResult == 0)
                {
                    unlocked = true;
                }
            }
            else
            {
                unlocked = true;
            }
            if (!unlocked)
            {
                return false;
            }
            StartRoutineControlOptionRecord record = new StartRoutineControlOptionRecord();
            byte[] packageSizeBytes = new byte[8];
            long totalPackageSize = 0L;
            int packageCount = 0;
            // Each entry overwrites the addresses and port, so the last entry decides them, while
            // the sizes are summed over all entries. An empty list sends size 0, count 0 and the
            // record's zero-filled default addresses.
            foreach (MPUFileInfo info in this.requestInfoList)
            {
                record.Http_Server_Mac_Address = info.ServerMac;
                record.Http_Server_Ip_Address = info.ServerIP;
                // IPAddress.Parse throws FormatException on bad text, and nothing here catches it.
                // An IPv6 address gives 16 bytes instead of 4, which lengthens the record.
                record.Target_Mpu_Ip_Address = System.Net.IPAddress.Parse(info.IPaddress).GetAddressBytes();
                // The port goes high byte first: 8080 (0x1F90) becomes 1F 90.
                byte[] portBytes = new byte[] { (byte) (info.Port >> 8), (byte) (info.Port & 0xff) };
                record.Http_Port = portBytes;
                totalPackageSize += info.oneFilePackageSize;
                packageCount++;
            }
            // Writes the 64-bit total big-endian: 16909060 (0x01020304) becomes 00 00 00 00 01 02
            // 03 04.
            packageSizeBytes[0] = (byte) (totalPackageSize >> 0x38);
            packageSizeBytes[1] = (byte) (totalPackageSize >> 0x30);
            packageSizeBytes[2] = (byte) (totalPackageSize >> 40);
            packageSizeBytes[3] = (byte) (totalPackageSize >> 0x20);
            packageSizeBytes[4] = (byte) (totalPackageSize >> 0x18);
            packageSizeBytes[5] = (byte) (totalPackageSize >> 0x10);
            packageSizeBytes[6] = (byte) (totalPackageSize >> 8);
            packageSizeBytes[7] = (byte) totalPackageSize;
            record.Package_Size = packageSizeBytes;
            // Only the low byte of the count is kept, so 256 files would be sent as 0.
            record.Package_Num = (byte) packageCount;
            record.Logical_DID = CommonEvent.StringToByteArray("F187");
            // Replaces the six-byte default array, so the length of the converted EndModuleNumber
            // decides how many bytes end the record.
            record.DID_Value = CommonEvent.StringToByteArray(MPUPPFControl.EndModuleNumber);
            // The request is laid out as the service id, sub-function 01, the two RID bytes, then
            // the option record.
            List<byte> item = new List<byte> {
                mpuPPFControl.ServiceID,
                1
            };
            // The RID must be exactly four characters: "1234" gives 0x12 and 0x34. TryParse sets 0
            // when a pair is not hex, and the request goes out with 0 in that place.
            if (RID.Length != 4)
            {
                return false;
            }
            byte ridHigh = 0;
            byte ridLow = 0;
            byte.TryParse(RID.Substring(0, 2), NumberStyles.HexNumber, null, out ridHigh);
            byte.TryParse(RID.Substring(2), NumberStyles.HexNumber, null, out ridLow);
            item.Add(ridHigh);
            item.Add(ridLow);
            List<byte> optionRecord = record.ToListByte();
            item.AddRange(optionRecord);
            List<byte> reply = new List<byte>();
            string hexString = string.Empty;
            // Each byte becomes two uppercase hex digits, so 0x0A then 0x1F give "0A1F", the same
            // text form as "1003" above.
            foreach (byte requestByte in item)
            {
                hexString = hexString + requestByte.ToString("X2");
            }
            // The reply hex is turned back into bytes so the status can be found by its position.
            byte[] sendarray = ToBytesFromHexString(this.galberaMW.GALBERAHexa(ecuName, ecuname, hexString, false).hexaString);
            reply.AddRange(sendarray);
            List<byte> replyCopy = new List<byte>();
            for (int i = 0; i < reply.Count; i++)
            {
                replyCopy.Add(reply[i]);
            }
            byte startStatus = (byte) StartRoutineStatus.OtherReason;
            // Finds the routine-control positive reply 71 01; the start status is the byte five
            // positions after 0x71. If no such reply is found the status stays OtherReason and the
            // start counts as failed.
            for (int j = 0; j < replyCopy.Count; j++)
            {
                if ((replyCopy[j] == 0x71) && (replyCopy[j + 1] == 1))
                {
                    startStatus = replyCopy[j + 5];
                    break;
                }
            }
            // Zero starts the polling. Setting CircleSendFlag is what lets CircleSendAndReadData
            // run, so StartMonitor has to come after a successful RoutineRequest.
            if (startStatus == 0)
            {
                MPUPPFControl.CircleSendFlag = true;
                CommonEvent.WriteLog(0, "start create http transfer.... ", LogKind.Message, MPUPPFControl.ECUName);
                return true;
            }
            // Maps the failure code to a name for the log. Codes 1 and 2 have their own names;
            // anything else, including 0xFF from a reply with no match, logs as OtherReason.
            string statusName = StartRoutineStatus.HttpCommunicationError.ToString();
            switch (startStatus)
            {
                case 1:
                    statusName = StartRoutineStatus.HttpCommunicationError.ToString();
                    break;

                case 2:
                    statusName = StartRoutineStatus.InsufficientStorageSpace.ToString();
                    break;

                default:
                    statusName = StartRoutineStatus.OtherReason.ToString();
                    break;
            }
            CommonEvent.WriteLog(0, "update failed：" + statusName, LogKind.Error, "");
            return false;
        }

        /// <summary>
        /// Blocks the calling thread until CircleSendAndReadData returns. That needs CircleSendFlag
        /// to be cleared by a final status, an error or StopRequestdata.
        /// </summary>
        public void StartMonitor(MPUPPFControl mPUPPFControl, string ecuName, string ecuname)
        {
            this.CircleSendAndReadData(mPUPPFControl, ecuName, ecuname);
        }

        /// <summary>
        /// Sends sub-function 02 to MPUPPFControl.ECUName and returns true only for stop status 0.
        /// Any exception, such as a reply too short for the status index, is logged and gives
        /// false.
        /// </summary>
        public bool StopRequestdata(MPUPPFControl mpuPPFControl, string ecuName, string RID)
        {
            try
            {
                List<byte> request = new List<byte> {
                    mpuPPFControl.ServiceID,
                    2
                };
                if (RID.Length != 4)
                {
                    return false;
                }
                byte ridHigh = 0;
                byte ridLow = 0;
                byte.TryParse(RID.Substring(0, 2), NumberStyles.HexNumber, null, out ridHigh);
                byte.TryParse(RID.Substring(2), NumberStyles.HexNumber, null, out ridLow);
                request.Add(ridHigh);
                request.Add(ridLow);
                List<byte> reply = new List<byte>();
                string hexString = string.Empty;
                foreach (byte requestByte in request)
                {
                    hexString = hexString + requestByte.ToString("X2");
                }
                byte[] sendarray = ToBytesFromHexString(
                    this.galberaMW.GALBERAHexa(MPUPPFControl.ECUName, MPUPPFControl.ECUName, hexString, false).hexaString);
                reply.AddRange(sendarray);
                List<byte> replyCopy = new List<byte>();
                for (int i = 0; i < reply.Count; i++)
                {
                    replyCopy.Add(reply[i]);
                }
                byte stopStatus = (byte) StopRoutineStatus.OtherReason;
                // The status is the byte six positions after 0x71 in the 71 02 reply. With no such
                // reply it stays OtherReason and the stop is treated as failed.
                for (int j = 0; j < replyCopy.Count; j++)
                {
                    if ((replyCopy[j] == 0x71) && (replyCopy[j + 1] == 2))
                    {
                        stopStatus = replyCopy[j + 6];
                        break;
                    }
                }
                // Every outcome stores its status in MPUPPFControl.StopStatus. Only 0 clears
                // CircleSendFlag, which ends the poll loop at its next check.
                string statusName = string.Empty;
                bool stopped = false;
                switch (stopStatus)
                {
                    case 0:
                        MPUPPFControl.CircleSendFlag = false;
                        statusName = StopRoutineStatus.Success.ToString();
                        CommonEvent.WriteLog(0, "stop success", LogKind.Message, MPUPPFControl.ECUName);
                        MPUPPFControl.StopStatus = 0;
                        stopped = true;
                        break;

                    case 1:
                        statusName = StopRoutineStatus.TaskIdNotExist.ToString();
                        CommonEvent.WriteLog(0, "stop failed, task id does not exist: ", LogKind.Message,
                            MPUPPFControl.ECUName);
                        MPUPPFControl.StopStatus = 1;
                        stopped = false;
                        break;

                    case 2:
                        statusName = StopRoutineStatus.CurrentProcessNotStoped.ToString();
                        CommonEvent.WriteLog(0, "can't stop: " + statusName, LogKind.Error, MPUPPFControl.ECUName);
                        MPUPPFControl.StopStatus = 2;
                        stopped = false;
                        break;

                    default:
                        statusName = StopRoutineStatus.OtherReason.ToString();
                        CommonEvent.WriteLog(0, "MPU stop failed", LogKind.Error, MPUPPFControl.ECUName);
                        MPUPPFControl.StopStatus = stopStatus;
                        stopped = false;
                        break;
                }
                return stopped;
            }
            catch
            {
                CommonEvent.WriteLog(0, "MPU stop error:", LogKind.Message, MPUPPFControl.ECUName);
                return false;
            }
        }

        /// <summary>
        /// Runs on the caller's thread until CircleSendFlag is false. It first polls with the
        /// routine-results request, sub-function 03. Once a reply does not start with "7103", it
        /// switches to reading identifier B9C0 with "22B9C0". Both replies carry the same fields in
        /// the same order after their header.
        /// </summary>
        public void CircleSendAndReadData(MPUPPFControl mpuPPF, string ecuName, string ecuname)
        {
            // Never set back to false within a call, so one unexpected reply moves every later
            // poll to the identifier read.
            bool readByDid = false;
            // Reads the RID from MPUPPFControl rather than from a parameter; any length other than
            // four characters returns before polling starts.
            if (MPUPPFControl.RID.Length != 4)
            {
                return;
            }
            byte ridHigh = 0;
            byte ridLow = 0;
            byte.TryParse(MPUPPFControl.RID.Substring(0, 2), NumberStyles.HexNumber, null, out ridHigh);
            byte.TryParse(MPUPPFControl.RID.Substring(2), NumberStyles.HexNumber, null, out ridLow);
            // A null control clears the flag so the loop below never runs, and sets the routine
            // status to -1.
            if (mpuPPF == null)
            {
                MPUPPFControl.CircleSendFlag = false;
                MPUPPFControl.RoutingProcessStatus = -1;
            }
            while (MPUPPFControl.CircleSendFlag)
            {
                // Waits 2 s (0x7D0 ms) between polls, then re-checks the flag, so a stop during
                // the wait sends no further request.
                Thread.Sleep(0x7d0);
                if (!MPUPPFControl.CircleSendFlag)
                {
                    return;
                }
                try
                {
                    if (!readByDid)
                    {
                        List<byte> request = new List<byte> {
                            mpuPPF.ServiceID,
                            3,
                            ridHigh,
                            ridLow
                        };
                        foreach (MPUFileInfo info in this.requestInfoList)
                        {
                            int taskId = info.TaskId;
                            break;
                        }
                        List<byte> reply = new List<byte>();
                        string hexString = string.Empty;
                        foreach (byte requestByte in request)
                        {
                            hexString = hexString + requestByte.ToString("X2");
                        }
                        // Calls the static middleware directly; this is the same object the
                        // galberaMW property returns.
                        string replyHex = MPUPPFControl.galberaMW.GALBERAHexa(ecuName, ecuname, hexString, false).hexaString;
                        byte[] sendarray = ToBytesFromHexString(replyHex);
                        reply.AddRange(sendarray);
                        // A reply that does not start with "7103" is not parsed; the next poll
                        // uses the identifier read instead.
                        if (!replyHex.StartsWith("7103"))
                        {
                            readByDid = true;
                        }
                        else
                        {
                            // Set only on the branch where the reply starts with 7103.
                            this.start = true;
                            List<byte> replyCopy = new List<byte>();
                            for (int i = 0; i < reply.Count; i++)
                            {
                                replyCopy.Add(reply[i]);
                            }
                            this.byte1 = 0xfe;
                            this.byte2 = 0xfe;
                            this.byte3 = 0xfe;
                            this.byte4 = 0xfe;
                            this.byte5 = 0xfe;
                            this.byte7 = 0xfe;
                            this.byte8 = 0xfe;
                            for (int j = 0; j < replyCopy.Count; j++)
                            {
                                // Matches 71 03 followed by this RID. The fields follow it: byte1
                                // to byte5 at offsets 4 to 8, ten bytes at 9 to 18 into byte6,
                                // byte7 at 19 and byte8 at 20.
                                if ((((replyCopy[j] == 0x71) && (replyCopy[j + 1] == 3)) && (replyCopy[j + 2] == ridHigh)) &&
                                    (replyCopy[j + 3] == ridLow))
                                {
                                    this.byte1 = replyCopy[j + 4];
                                    this.byte2 = replyCopy[j + 5];
                                    this.byte3 = replyCopy[j + 6];
                                    this.byte4 = replyCopy[j + 7];
                                    this.byte5 = replyCopy[j + 8];
                                    byte[] middleBytes = new byte[10];
                                    for (int k = 0; k < 10; k++)
                                    {
                                        middleBytes[k] = replyCopy[j + 9 + k];
                                    }
                                    Array.Copy(middleBytes, 0, this.byte6, 0, 10);
                                    this.byte7 = replyCopy[j + 0x13];
                                    this.byte8 = replyCopy[j + 20];
                                    break;
                                }
                            }
                            // 0xFF counts as 0 progress, and the reported value is the average of
                            // byte4 and byte7, truncated: 81 and 30 give 40.5 + 15 = 55.5,
                            // reported as 55; 0xFF and 60 give 30.
                            byte transmitProgress = this.byte4;
                            byte upgradeProgress = this.byte7;
                            if (this.byte4 == 0xff)
                            {
                                transmitProgress = 0;
                            }
                            if (this.byte7 == 0xff)
                            {
                                upgradeProgress = 0;
                            }
                            mpuPPF.ReportProgress((uint) ((transmitProgress * 0.5) + (upgradeProgress * 0.5)));
                            this.byte1str = this.byte1.ToString();
                            // byte2 carries the transfer status: 4 is a transmit error, and 0xFF
                            // is a default rather than a failure.
                            switch (this.byte2)
                            {
                                case 0:
                                    this.byte2str = "Sucess";
                                    break;

                                case 1:
                                    this.byte2str = "Running";
                                    break;

                                case 2:
                                    this.byte2str = "Task ID not exist";
                                    break;

                                case 3:
                                    this.byte2str = "Failed due to MPU updated master require";
                                    break;

                                case 4:
                                    this.byte2str = "Failed due to transmit error";
                                    break;

                                case 0xff:
                                    this.byte2str = " If action type value is 03, FF as default";
                                    break;

                                default:
                                    this.byte2str = "Failed due to  reason";
                                    break;
                            }
                            this.byte3str = this.byte3.ToString();
                            // A byte5 of 0 ends polling on its own, whatever byte2 holds.
                            switch (this.byte5)
                            {
                                case 0:
                                    this.byte5str = "Sucess";
                                    MPUPPFControl.CircleSendFlag = false;
                                    break;

                                case 1:
                                    this.byte5str = "Running";
                                    break;

                                case 2:
                                    this.byte5str = "Task ID not exist";
                                    break;

                                case 3:
                                    this.byte5str = "Failed due to MPU updated master require";
                                    break;

                                default:
                                    this.byte5str = "Failed due to other reason";
                                    break;
                            }
                            // Each of the ten bytes is appended in decimal followed by a space,
                            // added to whatever text byte6str already holds.
                            foreach (byte middleByte in this.byte6)
                            {
                                this.byte6str = this.byte6str + middleByte.ToString() + " ";
                            }
                            // The text forms print the raw decimal value, so 0xFF appears as 255%
                            // even though the progress report counts it as 0.
                            this.byte4str = "Tranmit Process " + this.byte4.ToString() + "%";
                            this.byte7str = "Upgrade Process " + this.byte7.ToString() + "%";
                            this.byte8str = "F187 update result " + this.byte8.ToString();
                            // This message is written to the log only when the failure branch
                            // below is taken.
                            string message = (((((((this.byte1str + " " + this.byte2str) + " " + this.byte3str) + " " +
                                                  this.byte4str) + " " + this.byte5str) + " " + this.byte6str) + " " +
                                                this.byte7str) + " ") + this.byte8str;
                            Console.WriteLine("byte2: " + this.byte2.ToString() + " byte5: " + this.byte5);
                            // Any byte2 or byte5 from 3 up to 0xFE is a failure: the message is
                            // logged, polling stops, MPU.failed is set and RoutingProcessStatus
                            // becomes -1. That range includes 0xFE, so a reply without the
                            // expected header also ends as a failure. Values 0 to 2 and 0xFF keep
                            // polling.
                            if (((this.byte2 > 2) && (this.byte2 != 0xff)) || ((this.byte5 > 2) && (this.byte5 != 0xff)))
                            {
                                CommonEvent.WriteLog(0, message, LogKind.Error, MPUPPFControl.ECUName);
                                MPUPPFControl.CircleSendFlag = false;
                                MPU.failed = true;
                                MPUPPFControl.RoutingProcessStatus = -1;
                            }
                            else if ((this.byte5 == 0) && (this.byte2 == 0))
                            {
                                // Both statuses at 0 end polling as a success, and MPU.failed is
                                // left as it was.
                                MPUPPFControl.CircleSendFlag = false;
                            }
                        }
                    }
                    else
                    {
                        List<byte> didReply = new List<byte>();
                        List<byte> didRequest = new List<byte> {
                            0x22,
                            0xb9,
                            0xc0
                        };
                        // Requests identifier B9C0 and expects its data under the reply header 62
                        // B9 C0.
                        string hexAsciiString = "22B9C0";
                        byte[] didReplyBytes = ToBytesFromHexString(this.galberaMW.GALBERAHexa(ecuName, ecuname, hexAsciiString, false).hexaString);
                        didReply.AddRange(didReplyBytes);
                        this.start = true;
                        this.byte1 = 0xfe;
                        this.byte2 = 0xfe;
                        this.byte3 = 0xfe;
                        this.byte4 = 0xfe;
                        this.byte5 = 0xfe;
                        this.byte7 = 0xfe;
                        this.byte8 = 0xfe;
                        for (int m = 0; m < didReply.Count; m++)
                        {
                            // The header here is three bytes, so each field sits one position
                            // earlier than in the routine reply: byte1 at 3, byte6 from 8 to 17,
                            // byte7 at 18 and byte8 at 19.
                            if (((didReply[m] == 0x62) && (didReply[m + 1] == 0xb9)) && (didReply[m + 2] == 0xc0))
                            {
                                this.byte1 = didReply[m + 3];
                                this.byte2 = didReply[m + 4];
                                this.byte3 = didReply[m + 5];
                                this.byte4 = didReply[m + 6];
                                this.byte5 = didReply[m + 7];
                                byte[] middleBytes = new byte[10];
                                for (int n = 0; n < 10; n++)
                                {
                                    middleBytes[n] = didReply[m + 8 + n];
                                }
                                Array.Copy(middleBytes, 0, this.byte6, 0, 10);
                                this.byte7 = didReply[m + 0x12];
                                this.byte8 = didReply[m + 0x13];
                                break;
                            }
                        }
                        // Same progress rule as the routine branch: 0xFF counts as 0, and the two
                        // values are averaged and truncated.
                        byte transmitProgress = this.byte4;
                        byte upgradeProgress = this.byte7;
                        if (this.byte4 == 0xff)
                        {
                            transmitProgress = 0;
                        }
                        if (this.byte7 == 0xff)
                        {
                            upgradeProgress = 0;
                        }
                        mpuPPF.ReportProgress((uint) ((transmitProgress * 0.5) + (upgradeProgress * 0.5)));
                        this.byte1str = this.byte1.ToString();
                        switch (this.byte2)
                        {
                            case 0:
                                this.byte2str = "Sucess";
                                break;

                            case 1:
                                this.byte2str = "Running";
                                break;

                            case 2:
                                this.byte2str = "Task ID not exist";
                                break;

                            case 3:
                                this.byte2str = "Failed due to MPU updated master require";
                                break;

                            case 4:
                                this.byte2str = "Failed due to transmit error";
                                break;

                            case 0xff:
                                this.byte2str = " If action type value is 03, FF as default";
                                break;

                            default:
                                this.byte2str = "Failed due to  reason";
                                break;
                        }
                        this.byte3str = this.byte3.ToString();
                        switch (this.byte5)
                        {
                            case 0:
                                this.byte5str = "Sucess";
                                MPUPPFControl.CircleSendFlag = false;
                                break;

                            case 1:
                                this.byte5str = "Running";
                                break;

                            case 2:
                                this.byte5str = "Task ID not exist";
                                break;

                            case 3:
                                this.byte5str = "Failed due to MPU updated master require";
                                break;

                            default:
                                this.byte5str = "Failed due to other reason";
                                break;
                        }
                        foreach (byte middleByte in this.byte6)
                        {
                            this.byte6str = this.byte6str + middleByte.ToString() + " ";
                        }
                        this.byte4str = "Tranmit Process " + this.byte4.ToString() + "%";
                        this.byte7str = "Upgrade Process " + this.byte7.ToString() + "%";
                        this.byte8str = "F187 update result " + this.byte8.ToString();
                        string message = (((((((this.byte1str + " " + this.byte2str) + " " + this.byte3str) + " " +
                                            this.byte4str) + " " + this.byte5str) + " " + this.byte6str) + " " +
                                          this.byte7str) + " ") + this.byte8str;
                        Console.WriteLine("byte2: " + this.byte2.ToString() + " byte5: " + this.byte5);
                        // Same end rule as the routine branch: codes from 3 to 0xFE fail, and both
                        // codes at 0 succeed.
                        if (((this.byte2 > 2) && (this.byte2 != 0xff)) || ((this.byte5 > 2) && (this.byte5 != 0xff)))
                        {
                            CommonEvent.WriteLog(0, message, LogKind.Error, MPUPPFControl.ECUName);
                            MPUPPFControl.CircleSendFlag = false;
                            MPU.failed = true;
                            MPUPPFControl.RoutingProcessStatus = -1;
                        }
                        else if ((this.byte5 == 0) && (this.byte2 == 0))
                        {
                            MPUPPFControl.CircleSendFlag = false;
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any exception, such as indexing past a short reply while matching the
                    // header, stops polling and sets MPU.failed; RoutingProcessStatus is left
                    // unchanged.
                    CommonEvent.WriteLog(0, "MPU " + exception.ToString(), LogKind.Error, MPUPPFControl.ECUName);
                    MPUPPFControl.CircleSendFlag = false;
                    MPU.failed = true;
                }
            }
        }

        /// <summary>
        /// Removes spaces, then converts the hex text two characters at a time: "71 03 0A" gives
        /// 0x71 0x03 0x0A. With an odd length the last character is dropped, because the length is
        /// halved with truncation. Non-hex pairs throw FormatException, and null input throws at
        /// Replace.
        /// </summary>
        public static byte[] ToBytesFromHexString(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
            {
                hexString = hexString ?? "";
            }
            byte[] buffer = new byte[hexString.Length / 2];
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 0x10);
            }
            return buffer;
        }

        /// <summary>
        /// Start status codes read from the 71 01 reply; OtherReason is the value kept when no
        /// reply matches.
        /// </summary>
        public enum StartRoutineStatus
        {
            Success = 0,
            HttpCommunicationError = 1,
            InsufficientStorageSpace = 2,
            OtherReason = 0xff
        }


        /// <summary>
        /// Stop status codes read from the 71 02 reply, each stored as-is in
        /// MPUPPFControl.StopStatus.
        /// </summary>
        public enum StopRoutineStatus
        {
            Success = 0,
            TaskIdNotExist = 1,
            CurrentProcessNotStoped = 2,
            OtherReason = 0xff
        }

        /// <summary>
        /// Uses the same numbering as the status texts chosen for byte2 and byte5 during polling.
        /// </summary>
        public enum Tansmit_result
        {
            Success = 0,
            Running = 1,
            TaskIdNotExist = 2,
            MpuUpdateMasterRequireFailed = 3,
            OtherReason = 0xff
        }

        public enum Update_result
        {
            Success = 0,
            Running = 1,
            TaskIdNotExist = 2,
            MpuUpdateMasterRequireFailed = 3,
            OtherReason = 0xff
        }

        /// <summary>
        /// Option record appended to the start request after the RID. RoutineRequest fills the
        /// addresses, port, size, count and DID fields, and leaves Activate_Type and LogRecord_type
        /// at 0.
        /// </summary>
        public class StartRoutineControlOptionRecord
        {
            public byte Activate_Type;
            public byte[] DID_Value = new byte[6];
            public byte DID_Length = 5;
            public byte[] Http_Port = new byte[2];
            public byte[] Http_Server_Ip_Address = new byte[4];
            public byte[] Http_Server_Mac_Address = new byte[6];
            public byte[] Logical_DID = new byte[2];
            public byte LogRecord_type;
            public byte Package_Num;
            public byte[] Package_Size = new byte[8];
            /// <summary>
            /// The two reserved bytes open the serialized record as FF FF.
            /// </summary>
            public byte Reserved = 0xff;
            public byte Reserved2 = 0xff;
            public byte[] Target_Mpu_Ip_Address = new byte[4];

            /// <summary>
            /// Joins the fields in a fixed order with no padding. With the default array sizes the
            /// record is 38 bytes: 2 reserved, 6 MAC, 4 and 4 for the two IPs, 2 port, 8 size, 3
            /// single bytes, 2 DID, 1 length and 6 value. Arrays of other lengths change the total
            /// and shift every later field.
            /// </summary>
            public List<byte> ToListByte()
            {
                List<byte> list = new List<byte> {
                    this.Reserved,
                    this.Reserved2
                };
                list.AddRange(this.Http_Server_Mac_Address);
                list.AddRange(this.Http_Server_Ip_Address);
                list.AddRange(this.Target_Mpu_Ip_Address);
                list.AddRange(this.Http_Port);
                list.AddRange(this.Package_Size);
                list.Add(this.Package_Num);
                list.Add(this.Activate_Type);
                list.Add(this.LogRecord_type);
                list.AddRange(this.Logical_DID);
                list.Add(this.DID_Length);
                list.AddRange(this.DID_Value);
                return list;
            }
        }
    }
}
