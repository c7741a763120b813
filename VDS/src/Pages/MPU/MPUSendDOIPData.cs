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

    /// <summary>
    /// Drives one update run over UDS. It opens the extended session, unlocks security and starts
    /// the update routine, then polls until the routine reports success or failure, or the loop is
    /// told to stop. Progress fields are instance state, so one instance tracks one run.
    /// </summary>
    public class MPUSendDOIPData
    {
        /// <summary>
        /// Each entry is one package served over HTTP; RoutineRequest sums their sizes into the
        /// start record.
        /// </summary>
        public List<MPUFileInfo> requestInfoList;
        public Thread StatusThread;
        public byte byte1;
        public byte byte2;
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
        /// Holds the 10 bytes that sit between the update status and the upgrade progress in each
        /// poll reply.
        /// </summary>
        public byte[] byte6 = new byte[10];
        public byte byte7;
        public byte byte8;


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
        /// Returns true only when the extended session opens, security unlocks and the start reply
        /// carries status 0. That path also sets CircleSendFlag so the poll loop will run.
        /// </summary>
        public bool RoutineRequest(MPUPPFControl mpuPPFControl, string ecuName, string ecuname, string RID)
        {
            this.AlgorithmNumber = 0x4e;
            List<byte> serviceData = new List<byte> {
                0x10,
                3
            };
            List<byte> list2 = new List<byte>();
            Response_Status code = Response_Status.GALBERA_WRONG_SESSION;
            Response_Status code2 = code;
            code2 = code;
            // 10 03 requests the extended diagnostic session; a positive reply echoes it as 50 03.
            if (this.galberaMW.GALBERAHexa(ecuName, ecuname, "1003", false).hexaString.StartsWith("5003"))
            {
                code2 = Response_Status.GALBERA_SUCCESS;
            }
            if (code2 != Response_Status.GALBERA_SUCCESS)
            {
                return false;
            }
            // This check comes after the session switch, so the session request goes out even when
            // no ECU name is set.
            if (string.IsNullOrEmpty(MPUPPFControl.ECUName))
            {
                CommonEvent.WriteLog((byte) 0, "no MPU flash ECU been found", LogKind.Error, "");
                return false;
            }
            bool flag = false;
            // Security access uses 27 01 for the seed and 27 02 for the key. A failure gets one
            // retry after a wait, and a second failure aborts the run.
            if (this.galberaMW.GALBERASetSKVConf(ecuName, ecuname, "zhb", true, 0x2ecdb585u, 4, "2701", "2702", this.AlgorithmNumber).galberaResult != 0)
            {
                // 15000 ms before the single retry.
                Thread.Sleep(0x3a98);
                if (this.galberaMW.GALBERASetSKVConf(ecuName, ecuname, "zhb", true, 0x2ecdb585u, 4, "2701", "2702", this.AlgorithmNumber).galberaResult == 0)
                {
                    flag = true;
                }
            }
            else
            {
                flag = true;
            }
            if (!flag)
            {
                return false;
            }
            StartRoutineControlOptionRecord record = new StartRoutineControlOptionRecord();
            byte[] buffer = new byte[8];
            long num = 0L;
            int num2 = 0;
            // Each pass overwrites the MAC, IP and port, so only the last entry's values reach the
            // record. Sizes and the count accumulate over all entries.
            foreach (MPUFileInfo info in this.requestInfoList)
            {
                record.Http_Server_Mac_Address = info.ServerMac;
                record.Http_Server_Ip_Address = info.ServerIP;
                // IPAddress.Parse throws FormatException on an invalid address, and nothing in
                // this method catches it.
                record.Target_Mpu_Ip_Address = System.Net.IPAddress.Parse(info.IPaddress).GetAddressBytes();
                // Port in big-endian order: 8080 (0x1F90) becomes 1F 90.
                byte[] buffer2 = new byte[] { (byte) (info.Port >> 8), (byte) (info.Port & 0xff) };
                record.Http_Port = buffer2;
                num += info.oneFilePackageSize;
                num2++;
            }
            // Total size as big-endian 64-bit: 0x12345678 bytes becomes 00 00 00 00 12 34 56 78.
            buffer[0] = (byte) (num >> 0x38);
            buffer[1] = (byte) (num >> 0x30);
            buffer[2] = (byte) (num >> 40);
            buffer[3] = (byte) (num >> 0x20);
            buffer[4] = (byte) (num >> 0x18);
            buffer[5] = (byte) (num >> 0x10);
            buffer[6] = (byte) (num >> 8);
            buffer[7] = (byte) num;
            record.Package_Size = buffer;
            // The count is cast to byte, so 256 entries would be sent as 0.
            record.Package_Num = (byte) num2;
            record.Logical_DID = CommonEvent.StringToByteArray("F187");
            record.DID_Value = CommonEvent.StringToByteArray(MPUPPFControl.EndModuleNumber);
            // Sub-function 01 starts the routine; the two RID bytes and the option record follow.
            List<byte> item = new List<byte> {
                mpuPPFControl.ServiceID,
                1
            };
            // RID must be exactly four hex characters, e.g. "0203" gives bytes 02 and 03. A
            // non-hex pair is not rejected, because TryParse leaves that byte 0.
            if (RID.Length != 4)
            {
                return false;
            }
            byte result = 0;
            byte num4 = 0;
            byte.TryParse(RID.Substring(0, 2), NumberStyles.HexNumber, null, out result);
            byte.TryParse(RID.Substring(2), NumberStyles.HexNumber, null, out num4);
            item.Add(result);
            item.Add(num4);
            List<byte> range = record.ToListByte();
            item.AddRange(range);
            List<byte> list4 = new List<byte>();
            string hexString = string.Empty;
            // The middleware takes the request as a hex string with two uppercase digits per byte.
            foreach (byte num5 in item)
            {
                hexString = hexString + num5.ToString("X2");
            }
            byte[] sendarray = ToBytesFromHexString(this.galberaMW.GALBERAHexa(ecuName, ecuname, hexString, false).hexaString);
            list4.AddRange(sendarray);
            List<byte> list5 = new List<byte>();
            for (int i = 0; i < list4.Count; i++)
            {
                list5.Add(list4[i]);
            }
            byte num7 = (byte) StartRoutineStatus.OtherReason;
            // Finds the routine-control positive reply 71 01; the start status is the byte five
            // positions after 0x71. If no such reply is found the status stays OtherReason and the
            // start counts as failed.
            for (int j = 0; j < list5.Count; j++)
            {
                if ((list5[j] == 0x71) && (list5[j + 1] == 1))
                {
                    num7 = list5[j + 5];
                    break;
                }
            }
            if (num7 == 0)
            {
                // Arms the poll loop in CircleSendAndReadData.
                MPUPPFControl.CircleSendFlag = true;
                CommonEvent.WriteLog((byte) 0, "start create http transfer.... ", LogKind.Message, MPUPPFControl.ECUName);
                return true;
            }
            string str3 = StartRoutineStatus.HttpCommunicationError.ToString();
            // Maps the start status to StartRoutineStatus names for the log; any value above 2 is
            // logged as OtherReason.
            switch (num7)
            {
                case 1:
                    str3 = StartRoutineStatus.HttpCommunicationError.ToString();
                    break;

                case 2:
                    str3 = StartRoutineStatus.InsufficientStorageSpace.ToString();
                    break;

                default:
                    str3 = StartRoutineStatus.OtherReason.ToString();
                    break;
            }
            CommonEvent.WriteLog((byte) 0, "update failed：" + str3, LogKind.Error, "");
            return false;
        }

        /// <summary>
        /// Blocks the calling thread until the poll loop ends.
        /// </summary>
        public void StartMonitor(MPUPPFControl mPUPPFControl, string ecuName, string ecuname)
        {
            this.CircleSendAndReadData(mPUPPFControl, ecuName, ecuname);
        }

        /// <summary>
        /// Sends routine stop (sub-function 02) to MPUPPFControl.ECUName. Returns true only for
        /// status 0, which also clears CircleSendFlag so the poll loop exits at its next check.
        /// StopStatus keeps the raw status.
        /// </summary>
        public bool StopRequestdata(MPUPPFControl mpuPPFControl, string ecuName, string RID)
        {
            try
            {
                List<byte> range = new List<byte> {
                    mpuPPFControl.ServiceID,
                    2
                };
                if (RID.Length != 4)
                {
                    return false;
                }
                byte result = 0;
                byte num2 = 0;
                byte.TryParse(RID.Substring(0, 2), NumberStyles.HexNumber, null, out result);
                byte.TryParse(RID.Substring(2), NumberStyles.HexNumber, null, out num2);
                range.Add(result);
                range.Add(num2);
                List<byte> list2 = new List<byte>();
                string hexString = string.Empty;
                foreach (byte num3 in range)
                {
                    hexString = hexString + num3.ToString("X2");
                }
                byte[] sendarray = ToBytesFromHexString(
                    this.galberaMW.GALBERAHexa(MPUPPFControl.ECUName, MPUPPFControl.ECUName, hexString, false).hexaString);
                list2.AddRange(sendarray);
                List<byte> list3 = new List<byte>();
                for (int i = 0; i < list2.Count; i++)
                {
                    list3.Add(list2[i]);
                }
                byte num5 = (byte) StopRoutineStatus.OtherReason;
                // The status is the byte six positions after 0x71 in the 71 02 reply. With no such
                // reply it stays OtherReason and the stop is treated as failed.
                for (int j = 0; j < list3.Count; j++)
                {
                    if ((list3[j] == 0x71) && (list3[j + 1] == 2))
                    {
                        num5 = list3[j + 6];
                        break;
                    }
                }
                string str2 = string.Empty;
                bool flag = false;
                switch (num5)
                {
                    case 0:
                        MPUPPFControl.CircleSendFlag = false;
                        str2 = StopRoutineStatus.Success.ToString();
                        CommonEvent.WriteLog((byte) 0, "stop success", LogKind.Message, MPUPPFControl.ECUName);
                        MPUPPFControl.StopStatus = 0;
                        flag = true;
                        break;

                    case 1:
                        str2 = StopRoutineStatus.TaskIdNotExist.ToString();
                        CommonEvent.WriteLog((byte) 0, "stop failed, task id does not exist: ", LogKind.Message,
                            MPUPPFControl.ECUName);
                        MPUPPFControl.StopStatus = 1;
                        flag = false;
                        break;

                    case 2:
                        str2 = StopRoutineStatus.CurrentProcessNotStoped.ToString();
                        CommonEvent.WriteLog((byte) 0, "can't stop: " + str2, LogKind.Error, MPUPPFControl.ECUName);
                        MPUPPFControl.StopStatus = 2;
                        flag = false;
                        break;

                    default:
                        str2 = StopRoutineStatus.OtherReason.ToString();
                        CommonEvent.WriteLog((byte) 0, "MPU stop failed", LogKind.Error, MPUPPFControl.ECUName);
                        MPUPPFControl.StopStatus = num5;
                        flag = false;
                        break;
                }
                return flag;
            }
            catch
            {
                // Any exception, including a reply too short to hold the status byte, returns
                // false and leaves StopStatus unchanged.
                CommonEvent.WriteLog((byte) 0, "MPU stop error:", LogKind.Message, MPUPPFControl.ECUName);
                return false;
            }
        }

        /// <summary>
        /// Polls while CircleSendFlag is set, one request every 2 seconds. It first asks for
        /// routine results (sub-function 03). Once a reply does not start with 7103, all later
        /// polls read DID B9C0 with service 22. Both replies carry the same 17-byte payload, which
        /// starts one byte further into the routine reply.
        /// </summary>
        public void CircleSendAndReadData(MPUPPFControl mpuPPF, string ecuName, string ecuname)
        {
            bool flag = false;
            // With an RID that is not four characters the loop never runs and CircleSendFlag is
            // left as it was.
            if (MPUPPFControl.RID.Length != 4)
            {
                return;
            }
            byte result = 0;
            byte num2 = 0;
            byte.TryParse(MPUPPFControl.RID.Substring(0, 2), NumberStyles.HexNumber, null, out result);
            byte.TryParse(MPUPPFControl.RID.Substring(2), NumberStyles.HexNumber, null, out num2);
            // A null control clears the flag so the loop is skipped, and RoutingProcessStatus -1
            // marks the run as failed.
            if (mpuPPF == null)
            {
                MPUPPFControl.CircleSendFlag = false;
                MPUPPFControl.RoutingProcessStatus = -1;
            }
            while (MPUPPFControl.CircleSendFlag)
            {
                // Waits 2000 ms, then rechecks the flag so a stop during the wait sends no further
                // request.
                Thread.Sleep(0x7d0);
                if (!MPUPPFControl.CircleSendFlag)
                {
                    return;
                }
                try
                {
                    if (!flag)
                    {
                        List<byte> range = new List<byte> {
                            mpuPPF.ServiceID,
                            3,
                            result,
                            num2
                        };
                        foreach (MPUFileInfo info in this.requestInfoList)
                        {
                            int taskId = info.TaskId;
                            break;
                        }
                        List<byte> list2 = new List<byte>();
                        string hexString = string.Empty;
                        foreach (byte num3 in range)
                        {
                            hexString = hexString + num3.ToString("X2");
                        }
                        string str3 = MPUPPFControl.galberaMW.GALBERAHexa(ecuName, ecuname, hexString, false).hexaString;
                        byte[] sendarray = ToBytesFromHexString(str3);
                        list2.AddRange(sendarray);
                        // The reply that triggers the switch is not parsed; only later polls use
                        // the DID read.
                        if (!str3.StartsWith("7103"))
                        {
                            flag = true;
                        }
                        else
                        {
                            this.start = true;
                            List<byte> list3 = new List<byte>();
                            for (int i = 0; i < list2.Count; i++)
                            {
                                list3.Add(list2[i]);
                            }
                            // 0xFE marks a field as not received. If the header is not found the
                            // fields stay 0xFE, which the check at the end treats as failure.
                            this.byte1 = 0xfe;
                            this.byte2 = 0xfe;
                            this.byte3 = 0xfe;
                            this.byte4 = 0xfe;
                            this.byte5 = 0xfe;
                            this.byte7 = 0xfe;
                            this.byte8 = 0xfe;
                            for (int j = 0; j < list3.Count; j++)
                            {
                                // Payload after 71 03 RID is, in order: byte1, byte2 (transmit
                                // status), byte3, byte4 (transmit %), byte5 (update status), 10
                                // bytes into byte6, byte7 (upgrade %), byte8.
                                if ((((list3[j] == 0x71) && (list3[j + 1] == 3)) && (list3[j + 2] == result)) &&
                                    (list3[j + 3] == num2))
                                {
                                    this.byte1 = list3[j + 4];
                                    this.byte2 = list3[j + 5];
                                    this.byte3 = list3[j + 6];
                                    this.byte4 = list3[j + 7];
                                    this.byte5 = list3[j + 8];
                                    byte[] buffer3 = new byte[10];
                                    for (int k = 0; k < 10; k++)
                                    {
                                        buffer3[k] = list3[j + 9 + k];
                                    }
                                    Array.Copy(buffer3, 0, this.byte6, 0, 10);
                                    this.byte7 = list3[j + 0x13];
                                    this.byte8 = list3[j + 20];
                                    break;
                                }
                            }
                            // 0xFF in a progress byte means no value yet and counts as 0.
                            byte num6 = this.byte4;
                            byte num7 = this.byte7;
                            if (this.byte4 == 0xff)
                            {
                                num6 = 0;
                            }
                            if (this.byte7 == 0xff)
                            {
                                num7 = 0;
                            }
                            // Progress is the mean of transmit and upgrade, truncated. 80 and 40
                            // give 60, 80 and 41 give 60, and 100 with 0xFF gives 50.
                            mpuPPF.ReportProgress((uint) ((num6 * 0.5) + (num7 * 0.5)));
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
                            // Update status 0 ends polling here even if the transmit status is not
                            // 0.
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
                            foreach (byte num8 in this.byte6)
                            {
                                this.byte6str = this.byte6str + num8.ToString() + " ";
                            }
                            this.byte4str = "Tranmit Process " + this.byte4.ToString() + "%";
                            this.byte7str = "Upgrade Process " + this.byte7.ToString() + "%";
                            this.byte8str = "F187 update result " + this.byte8.ToString();
                            string message = (((((((this.byte1str + " " + this.byte2str) + " " + this.byte3str) + " " +
                                                  this.byte4str) + " " + this.byte5str) + " " + this.byte6str) + " " +
                                                this.byte7str) + " ") + this.byte8str;
                            Console.WriteLine("byte2: " + this.byte2.ToString() + " byte5: " + this.byte5);
                            // A transmit or update status from 3 to 0xFE is a failure, which stops
                            // polling and sets MPU.failed and RoutingProcessStatus -1. 0xFF is
                            // treated as still pending.
                            if (((this.byte2 > 2) && (this.byte2 != 0xff)) || ((this.byte5 > 2) && (this.byte5 != 0xff)))
                            {
                                CommonEvent.WriteLog((byte) 0, message, LogKind.Error, MPUPPFControl.ECUName);
                                MPUPPFControl.CircleSendFlag = false;
                                MPU.failed = true;
                                MPUPPFControl.RoutingProcessStatus = -1;
                            }
                            else if ((this.byte5 == 0) && (this.byte2 == 0))
                            {
                                // Both statuses at 0 also stop polling, without marking failure.
                                MPUPPFControl.CircleSendFlag = false;
                            }
                        }
                    }
                    else
                    {
                        List<byte> list4 = new List<byte>();
                        List<byte> list5 = new List<byte> {
                            0x22,
                            0xb9,
                            0xc0
                        };
                        // 22 B9 C0 reads DID B9C0; a positive reply starts with 62 B9 C0.
                        string hexAsciiString = "22B9C0";
                        byte[] buffer4 = ToBytesFromHexString(this.galberaMW.GALBERAHexa(ecuName, ecuname, hexAsciiString, false).hexaString);
                        list4.AddRange(buffer4);
                        this.start = true;
                        this.byte1 = 0xfe;
                        this.byte2 = 0xfe;
                        this.byte3 = 0xfe;
                        this.byte4 = 0xfe;
                        this.byte5 = 0xfe;
                        this.byte7 = 0xfe;
                        this.byte8 = 0xfe;
                        for (int m = 0; m < list4.Count; m++)
                        {
                            // The payload layout matches the routine reply but starts right after
                            // the DID, so every offset is one lower.
                            if (((list4[m] == 0x62) && (list4[m + 1] == 0xb9)) && (list4[m + 2] == 0xc0))
                            {
                                this.byte1 = list4[m + 3];
                                this.byte2 = list4[m + 4];
                                this.byte3 = list4[m + 5];
                                this.byte4 = list4[m + 6];
                                this.byte5 = list4[m + 7];
                                byte[] buffer5 = new byte[10];
                                for (int n = 0; n < 10; n++)
                                {
                                    buffer5[n] = list4[m + 8 + n];
                                }
                                Array.Copy(buffer5, 0, this.byte6, 0, 10);
                                this.byte7 = list4[m + 0x12];
                                this.byte8 = list4[m + 0x13];
                                break;
                            }
                        }
                        byte num10 = this.byte4;
                        byte num11 = this.byte7;
                        if (this.byte4 == 0xff)
                        {
                            num10 = 0;
                        }
                        if (this.byte7 == 0xff)
                        {
                            num11 = 0;
                        }
                        mpuPPF.ReportProgress((uint) ((num10 * 0.5) + (num11 * 0.5)));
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
                        foreach (byte num12 in this.byte6)
                        {
                            this.byte6str = this.byte6str + num12.ToString() + " ";
                        }
                        this.byte4str = "Tranmit Process " + this.byte4.ToString() + "%";
                        this.byte7str = "Upgrade Process " + this.byte7.ToString() + "%";
                        this.byte8str = "F187 update result " + this.byte8.ToString();
                        string str7 = (((((((this.byte1str + " " + this.byte2str) + " " + this.byte3str) + " " +
                                            this.byte4str) + " " + this.byte5str) + " " + this.byte6str) + " " +
                                          this.byte7str) + " ") + this.byte8str;
                        Console.WriteLine("byte2: " + this.byte2.ToString() + " byte5: " + this.byte5);
                        if (((this.byte2 > 2) && (this.byte2 != 0xff)) || ((this.byte5 > 2) && (this.byte5 != 0xff)))
                        {
                            CommonEvent.WriteLog((byte) 0, str7, LogKind.Error, MPUPPFControl.ECUName);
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
                    // Any exception, such as a reply shorter than the offsets read above, stops
                    // polling and sets MPU.failed. RoutingProcessStatus is left unchanged.
                    CommonEvent.WriteLog((byte) 0, "MPU " + exception.ToString(), LogKind.Error, MPUPPFControl.ECUName);
                    MPUPPFControl.CircleSendFlag = false;
                    MPU.failed = true;
                }
            }
        }

        /// <summary>
        /// Spaces are removed first, so "71 03" and "7103" give the same bytes. With an odd length
        /// the last digit is dropped, since the length is halved by integer division. A non-hex
        /// pair throws FormatException.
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
                // Base 16 accepts upper and lower case digits.
                buffer[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 0x10);
            }
            return buffer;
        }

        /// <summary>
        /// Status byte of the start reply 71 01.
        /// </summary>
        public enum StartRoutineStatus
        {
            Success = 0,
            HttpCommunicationError = 1,
            InsufficientStorageSpace = 2,
            OtherReason = 0xff
        }


        /// <summary>
        /// Status byte of the stop reply 71 02.
        /// </summary>
        public enum StopRoutineStatus
        {
            Success = 0,
            TaskIdNotExist = 1,
            CurrentProcessNotStoped = 2,
            OtherReason = 0xff
        }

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
        /// Option record for the routine start. ToListByte sets the wire order, so field order in
        /// the class does not matter.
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
            public byte Reserved = 0xff;
            public byte Reserved2 = 0xff;
            public byte[] Target_Mpu_Ip_Address = new byte[4];

            /// <summary>
            /// Wire order: two 0xFF reserved bytes, server MAC (6), server IP (4), target IP (4),
            /// port (2), total size (8), count, activate type, log record type, logical DID (2),
            /// DID length, DID value. Arrays are sent at their current length, so replacing one
            /// changes the record length.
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
