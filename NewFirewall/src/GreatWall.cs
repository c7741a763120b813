/*
 * Wraps a native certificate and key library that is loaded at run time. The constructor loads two
 * libraries from the current directory into static handles and fills the static error table. The
 * static methods then look up exports in the second handle by name, bind each one to a delegate
 * type and call it. Most of them turn a zero return into a successful Result and any other code
 * into a failed Result whose text comes from the error table. MakeCertFileFun makes the
 * international (0) and national (1) certificate files and joins their hex text;
 * HexStringToCerFile splits such text back into halves and imports each half. An instance must be
 * created first, so that the handles and error messages exist.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;

namespace NewFirewall
{
    public class GreatWall
    {
        /// <summary>
        /// Kernel32 imports used to load the libraries at run time and to resolve their exports by
        /// name.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        private static extern IntPtr LoadLibrary(string path);
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        private static extern IntPtr GetProcAddress(IntPtr lib, string funcName);
        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        private static extern bool FreeLibrary(IntPtr lib);
        /// <summary>
        /// Both paths are built from the working directory at type initialisation, so they depend
        /// on the directory the process was started in.
        /// </summary>
        static string path1 = System.Environment.CurrentDirectory + "\\USK200C_GM.dll";
        static string path2 = System.Environment.CurrentDirectory + "\\magcert.dll";
        /// <summary>
        /// Set by MakeCertFileoneparam to the working directory plus the cached device ID plus
        /// ".bin", so that a stale file can be deleted before a new one is made.
        /// </summary>
        static string BInFilePath = string.Empty;
        /// <summary>
        /// Filled by the constructor and released in FreeLibrary1.
        /// </summary>
        static IntPtr hLib1 = new IntPtr();
        /// <summary>
        /// Every GetProcAddress call in this class uses this handle; it stays zero until a
        /// constructor has run.
        /// </summary>
        static IntPtr hLib2 = new IntPtr();
        /// <summary>
        /// Hex text of the last international certificate file read by MakeCertFileFun. Because it
        /// is static and only assigned when that step succeeds, a failed step leaves the previous
        /// value in place.
        /// </summary>
        public static string gj = string.Empty;
        /// <summary>
        /// Hex text of the last national certificate file read by MakeCertFileFun; it keeps its
        /// previous value when that step fails.
        /// </summary>
        public static string gm = string.Empty;

        public GreatWall()
        {
            // InitErrorData uses Dictionary.Add, which throws on a duplicate key, so the shared
            // table is cleared before it is refilled when a second instance is created.
            errorData.Clear();
            // Each LoadLibrary call adds a load reference to the module, so each constructed
            // instance is matched by one FreeLibrary1 call.
            hLib1 = LoadLibrary(path1);
            hLib2 = LoadLibrary(path2);
            this.InitErrorData();
        }

        /// <summary>
        /// Releases both modules but leaves the static handles unchanged, so no wrapper should run
        /// afterwards until a new instance loads them again.
        /// </summary>
        public void FreeLibrary1()
        {
            FreeLibrary(hLib1);
            FreeLibrary(hLib2);
        }

        /// <summary>
        /// Values for the native encrypt/decrypt mode argument.
        /// </summary>
        public enum CalcMode : int
        {
            ENC = 0,
            DEC = 1
        }

        //  设备类型
        private const byte DevType = 1; //只能是1

        //  环境类型
        private const byte EnvType = 1; //只能是1

        /// <summary>
        /// 获取cpu的序列号
        /// </summary>
        /// <returns></returns>
        public static string GetCPUSerialNumber()
        {
            // Returns the trimmed ProcessorId of the first processor that WMI reports. Any
            // exception, including a missing property, gives an empty string, and so does an empty
            // result set.
            try
            {
                string cpuId = "";
                ManagementObjectSearcher querytor = new ManagementObjectSearcher("Select * From Win32_Processor");
                foreach (ManagementObject mo in querytor.Get())
                {
                    cpuId = ((ManagementObject)mo)["ProcessorId"].ToString().Trim();
                    // Only the first instance is used, so on a multi-processor machine the ID is
                    // whichever processor WMI returns first.
                    break;
                }
                return cpuId;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 获取硬盘序列号
        /// </summary>
        /// <returns></returns>
        public static string GetPhysicalMedia()
        {
            // Unlike GetCPUSerialNumber this method has no try block, so WMI failures and a null
            // SerialNumber value throw to the caller. It returns null when there is no physical
            // media instance.
            ManagementClass managementClassObj = new ManagementClass("Win32_PhysicalMedia");
            ManagementObjectCollection managementObjectSearcherObj = managementClassObj.GetInstances();

            String serialNumber = null;

            foreach (ManagementObject managementObj in managementObjectSearcherObj)
            {
                serialNumber = managementObj.Properties["SerialNumber"].Value.ToString();
                break;
            }
            return serialNumber;
        }

        /// <summary>
        /// 获取设备ID
        /// </summary>
        /// <returns></returns>
        public static byte[] GetCurrentDevID()
        {
            // Returned as is if anything below throws.
            byte[] devIDHex = new byte[16];
            try
            {
                string cpuId = GetCPUSerialNumber();
                // The ID is forced to exactly 16 characters: a longer one keeps its last 16, and a
                // shorter one is left-padded with 'F'. For example "ABC123" becomes
                // "FFFFFFFFFFABC123".
                if (cpuId.Length > 16)
                {
                    cpuId = cpuId.Substring(cpuId.Length - 16, 16);
                }
                if (cpuId.Length < 16)
                {
                    cpuId = cpuId.PadLeft(16, 'F');
                }
                devIDHex = ToBytesFromHexString(cpuId);

                return devIDHex;
            }
            catch
            {
                return devIDHex;
            }
        }

        /// <summary>
        /// Applies the same 16-character normalisation as GetCurrentDevID but returns the text. On
        /// an exception it returns whatever value had been assigned at that point.
        /// </summary>
        public static string GetCurrentDevID1()
        {
            string devIDHex ="";
            try
            {
                devIDHex = GetCPUSerialNumber();
                if (devIDHex.Length > 16)
                {
                    devIDHex = devIDHex.Substring(devIDHex.Length - 16, 16);
                }
                if (devIDHex.Length < 16)
                {
                    devIDHex = devIDHex.PadLeft(16, 'F');
                }
                return devIDHex;
            }
            catch
            {
                return devIDHex;
            }
        }

        // 用于存放CPU ID
        public static string CpuId = "";

        /// <summary>
        /// 获取设备ID
        /// </summary>
        /// <returns></returns>
        //返回cpu的格式是16进制，此处不需要进行转换，可直接用字符串生成二进制文件
        public static string GetDevID(int alg)
        {
            // Once MakeCertFileoneparam has stored an ID in CpuId, that ID is returned for every
            // later call, whatever alg is passed, and the library is not called again.
            if (!string.IsNullOrEmpty(CpuId) && CpuId.Length > 0)
            {
                return CpuId;
            }

            string temp = "";
            try
            {
                string FilePath = System.Environment.CurrentDirectory + "\\CertM.ini";//配置目录位置

                //初始化环境
                IntPtr intPtr1 = GetProcAddress(hLib2, "InitEnv");
                // A missing InitEnv export gives an empty string rather than an error.
                if (intPtr1 == IntPtr.Zero)
                {
                    return temp;
                }
                T_InitEnv InitEnv = Marshal.GetDelegateForFunctionPointer(intPtr1, typeof(T_InitEnv)) as T_InitEnv;
                byte[] DevID = new byte[16];
                // InitEnv fills the 16-byte DevID buffer; the password, device type and
                // environment type are fixed values.
                int res = InitEnv(DevType, "000001", alg, EnvType, DevID, FilePath);
                if (res != 0)
                {
                    return temp;
                }

                // All 16 bytes are decoded, so any zero bytes left by the library remain in the
                // string as '\0' characters.
                temp = Encoding.ASCII.GetString(DevID);
                return temp;//制造证书之前获得Devid
            }
            catch
            {
                return temp;
            }
        }

        /// <summary>
        /// 十六进制字符串转html字符串数组
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        public static byte[] ToBytesFromHexString(string hexString)
        {
            // Spaces are removed first. Each remaining character is then parsed on its own as a
            // base-16 digit, giving one array element per character; for example "A 1" gives {10,
            // 1}. Any non-hex character throws FormatException.
            hexString = hexString.Replace(" ", "");
            byte[] html = new byte[hexString.Length / 1];
            for (int i = 0; i < hexString.Length / 1; i++)
            {
                short a = Convert.ToInt16(hexString.Substring(i * 1, 1), 16);
                html[i] = (byte)a;
            }
            return html;
        }

        public static byte[] ToBytesFromHexString1(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString += "";
            // Pairs of hex digits become one byte each; for example "0A1F" gives {0x0A, 0x1F}.
            // Because Length / 2 rounds down, an odd final digit is ignored, so "ABC" gives
            // {0xAB}.
            byte[] bytes = new byte[hexString.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return bytes;
        }
        /// <summary>
        /// 通过证书原文生成国密国际各1份证书文件并导入到证书管理库，导入时，设备必须已插好
        /// </summary>
        /// <param name="contect"></param>
        public static void HexStringToCerFile(string contect)
        {
            try
            {
                // The first half is the national certificate and the second half is the
                // international one, matching the gm + gj order built by MakeCertFileFun. With an
                // odd length, the second half gets the extra character.
                string GM = contect.Substring(0, contect.Length / 2);
                string GJ = contect.Substring(contect.Length / 2);

                byte[] bufferGJ = ToBytesFromHexString1(GJ);
                byte[] bufferGM = ToBytesFromHexString1(GM);

                // Both files go to the temp folder with a timestamped name; the prefixes differ,
                // so the two names never collide.
                string stringGJPath = Path.Combine(Path.GetTempPath(), string.Format("{0}{1:yyyyMMddhhmmss}{2}", "Certgj", DateTime.Now, ".ict")); ;
                string stringGMPath = Path.Combine(Path.GetTempPath(), string.Format("{0}{1:yyyyMMddhhmmss}{2}", "Certgm", DateTime.Now, ".ict")); ;

                //创建此路径的文件流
                var sgj = new FileStream(stringGJPath, FileMode.Create, FileAccess.Write);
                var sgm = new FileStream(stringGMPath, FileMode.Create, FileAccess.Write);
                sgj.Write(bufferGJ, 0, bufferGJ.Length);    //将字节数组写入到文件中
                sgm.Write(bufferGM, 0, bufferGM.Length);    //将字节数组写入到文件中
                // The streams are closed before importCert so that the data is flushed and the
                // native library can open the files.
                sgj.Close();//调用FileStream.Close()关闭流，此处非常重要
                sgm.Close();//调用FileStream.Close()关闭流，此处非常重要

                // Each import is preceded by InitEnv for the same algorithm: 0 with the
                // international root file, then 1 with the national root file. The Results of
                // these calls are not checked, and the empty catch swallows exceptions, so the
                // caller gets no failure signal.
                GreatWall.initialCertificate(0);
                string dirGJ = System.Environment.CurrentDirectory + "\\GJ_root.rct";
                GreatWall.importCert(dirGJ, stringGJPath);

                GreatWall.initialCertificate(1);
                string dirGM = System.Environment.CurrentDirectory + "\\GM_root.rct";
                GreatWall.importCert(dirGM, stringGMPath);
            }
            catch (Exception)
            {
            }
        }


        #region dll中调用

        /// <summary>
        /// Delegate shapes for the library exports. The byte arrays are buffers that the native
        /// side reads or fills, and the ref ints carry output lengths.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int T_InitEnv(int DevType, string strPassword, int Alg, int EnvType, byte[] DevID, string FilePath);
        delegate int T_MakeCertFile(int Alg, byte[] EndDate, byte ToolTypes, byte ToolName, byte ToolPermissions, byte Reserved, byte dttype);
        delegate int T_ImportCert(string RootCertname, string Certname);
        delegate int T_DevKeyEnc(int Alg, int nDatalen, byte[] Data, byte[] OutData, ref Int32 nOutLen);
        delegate int T_DevKeyDec(int Alg, int nDatalen, byte[] Data, byte[] OutData, ref Int32 nOutLen);
        delegate int T_SymmCalc(int Alg, byte[] Data, int nDataLen, byte[] Key, int KeyLen, int CalcMode, int Padding, byte[] nOutData, ref Int32 OutLen);
        delegate int T_AnalyCert(int Alg, byte[] CertID, byte[] DevID, byte[] Pubkey, byte[] Signature, byte[] EndDate, ref byte ToolTypes, ref byte ToolName, ref byte ToolPermissions, ref byte Reserved);
        delegate int T_ReadCert(int Alg, ref int CertLen, byte[] CertInfo);
        delegate int T_VerifyCert(int CertLen, byte[] Cert);
        delegate int T_SetPwd();
        delegate int T_ChangePwd(string OldPassword, string NewPassword);
        delegate int T_DeleteCert(int Alg);
        delegate int T_CheckCertState();

        #endregion

        #region 证书初始化（国际、国密 ）

        /// <summary>
        /// 初始化证书管理库 
        /// </summary>
        /// <param name="Alg"> 0 国际算法 1国密算法 </param>
        /// <returns></returns>
        public static Result initialCertificate(int Alg)
        {
            // Runs InitEnv for the chosen algorithm and discards the returned device ID. A
            // non-zero code is mapped through ErrorInfo; for example 2000 gives the "library not
            // initialised" message.
            string FilePath = Environment.CurrentDirectory + "\\CertM.ini"; // 配置文件   
            IntPtr intPtr1 = GetProcAddress(hLib2, "InitEnv");
            if (intPtr1 == IntPtr.Zero)
            {
                return new Result(false, "Load magcert.dll Failed");
            }
            T_InitEnv InitEnv = Marshal.GetDelegateForFunctionPointer(intPtr1, typeof(T_InitEnv)) as T_InitEnv;
            int iRet = 0;
            byte[] DevID = new byte[16];
            iRet = InitEnv(DevType, "000001", Alg, EnvType, DevID, FilePath);
            if (iRet != 0)
            {
                return ErrorInfo(iRet);
            }
            return new Result(true, "initial success");

        }

        #endregion

        #region 制造加密卡证书文件

        /// <summary>
        /// 制造加密卡证书文件
        /// </summary>
        /// <param name="Alg"> 0 国际算法 1国密算法 </param>
        /// <param name="ToolTypes"></param>
        /// <param name="ToolName"></param>
        /// <param name="ToolPermissions"></param>
        /// <param name="Reserved"></param>
        /// <returns></returns>
        public static Result makeCertFile(int Alg, byte ToolTypes = 2, byte ToolName = 32, byte ToolPermissions = 2, byte Reserved = 16)
        {
            try
            {
                // Each of the three bytes prints as two decimal digits in hex, in year-month-day
                // order; analyCert parses the same layout.
                byte[] EndDate = new byte[3] { 0x99, 0x12, 0x31 };
                IntPtr intPtr = GetProcAddress(hLib2, "MakeCertFile");
                T_MakeCertFile MakeCertFile = Marshal.GetDelegateForFunctionPointer(intPtr, typeof(T_MakeCertFile)) as T_MakeCertFile;
                // The last argument is the card type value; the trailing comment lists 16 and 128
                // as the choices.
                int res = MakeCertFile(Alg, EndDate, ToolTypes, ToolName, ToolPermissions, Reserved, 16);// 16 或者 128
                if (res == 0)
                {
                    return new Result(true, "MakeCertFile success");
                }
                return ErrorInfo(res);
            }
            catch (Exception exp)
            {
                return new Result(false, "MakeCertFile failed Exception: " + exp.ToString());
            }
        }

        /// <summary>
        /// Gets the device ID (cached after the first call) and deletes any old .bin file for it.
        /// It then makes the certificate file for alg and re-runs InitEnv for the same alg. Only
        /// makeCertFile's outcome decides the return value.
        /// </summary>
        public static bool MakeCertFileoneparam(int alg)
        {
            string devid = GetDevID(alg);
            // Storing the ID here makes later GetDevID calls return it for both algorithms; an
            // empty result leaves the cache unset.
            CpuId = devid;
            BInFilePath = Environment.CurrentDirectory + CpuId + ".bin";
            if (File.Exists(BInFilePath))
            {
                File.Delete(BInFilePath);
            }
            Result res = GreatWall.makeCertFile(alg, 2, 32, 2, 16);//根据制造加密卡文件,16 或者 128 //这一步的算法应该是用于与GM_CPUID.bin和GJ_CPUID.bin连接使用才能下载证书
            GreatWall.initialCertificate(alg);
            return res.isSuccess;
        }


        #endregion

        #region  16进制格式的文件流，获取16进制格式的类容。


        /// <summary>
        /// Reads the whole file and writes each byte as two uppercase hex digits; for example the
        /// bytes {0x0A, 0xFF} give "0AFF". A missing file gives an empty string.
        /// </summary>
        public static string FileStreamBytetoHexstring(string filepath)
        {
            string str = string.Empty;
            if (File.Exists(filepath))
            {
                //创建一个文件流
                FileStream fse = new FileStream(filepath, FileMode.Open, FileAccess.Read);

                //得到字节长度
                int fseLength = (int)fse.Length;

                //创建一个字节数据
                byte[] bytes = new byte[fse.Length];

                //将流读入到字节数组中
                fse.Read(bytes, 0, fseLength);

                for (int i = 0; i < fseLength; i++)
                {
                    str += bytes[i].ToString("X2");
                }
                fse.Close();
            }
            return str;
        }

        /// <summary>
        /// Same hex format for an in-memory buffer; analyCert uses it to turn the three date bytes
        /// into "yyMMdd" text.
        /// </summary>
        public static string FileStreamBytetoHexstring(byte[] buffer)
        {
            string str = string.Empty;

            for (int i = 0; i < buffer.Length; i++)
            {
                str += buffer[i].ToString("X2");
            }
            return str;
        }

        /// <summary>
        /// The international file is made and read first, then InitEnv is run for the national
        /// algorithm and the national file is made and read. False is returned only when that
        /// InitEnv fails, and then gjgm stays empty. A failed make step just leaves gj or gm
        /// holding its previous value.
        /// </summary>
        public static bool MakeCertFileFun(out string gjgm)
        {
            gjgm = string.Empty;
            if (MakeCertFileoneparam(0))
            {
                // The library writes the file named from the cached device ID, so the read depends
                // on MakeCertFileoneparam having set CpuId.
                string gjPath = Path.Combine(Environment.CurrentDirectory, CpuId + "_Gj.bin");
                gj = FileStreamBytetoHexstring(gjPath);
                // The file is deleted after it is read, so a later run cannot pick up a stale
                // certificate file.
                if (File.Exists(gjPath))
                {
                    File.Delete(gjPath);
                }
            }

            if (!GreatWall.initialCertificate(1).isSuccess) { return false; }

            if (MakeCertFileoneparam(1))
            {
                string gmPath = Path.Combine(Environment.CurrentDirectory, CpuId + "_Gm.bin");
                gm = FileStreamBytetoHexstring(gmPath);
                if (File.Exists(gmPath))
                {
                    File.Delete(gmPath);
                }
            }
            // National text comes first, which is the order HexStringToCerFile expects when it
            // splits the string in half.
            gjgm = gm + gj;
            return true;
        }
        #endregion

        #region 安装证书 

        /// <summary>
        /// 安装证书 
        /// </summary>
        /// <param name="ict">用于安装的证书文件</param>
        /// <param name="crt">申请的国密/国际算法证书</param>
        /// <returns></returns>
        public static Result importCert(string ict, string crt)   //证书导入
        {
            // HexStringToCerFile passes the .rct root certificate first and the .ict certificate
            // file second.
            try
            {
                IntPtr intPtr = GetProcAddress(hLib2, "ImportCert");
                T_ImportCert ImportCert = Marshal.GetDelegateForFunctionPointer(intPtr, typeof(T_ImportCert)) as T_ImportCert;
                int res = ImportCert(ict, crt);
                if (res == 0)
                {
                    return new Result(true, "ImportCert success");
                }
                return ErrorInfo(res);
            }
            catch (Exception exp)
            {
                return new Result(false, "ImportCert failed Exception: " + exp.ToString());
            }
        }
        #endregion

        #region 验证证书

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dayNumber"> 返回证书剩余天数 </param>
        /// <returns> 错误码 和操作结果内容 </returns> 
        public static Result analyCert(out int dayNumber)
        {
            // Starts at 0, so any exception before the date calculation leaves dayNumber at 0.
            dayNumber = 0;
            try
            {
                IntPtr AnalyCert1 = GetProcAddress(hLib2, "AnalyCert");
                T_AnalyCert AnalyCert = Marshal.GetDelegateForFunctionPointer(AnalyCert1, typeof(T_AnalyCert)) as T_AnalyCert;
                byte[] CertID = new byte[16];
                byte[] EndDate = new byte[3] { 0x99, 0x12, 0x31 };
                byte[] DevID = new byte[4];
                byte[] Pubkey = new byte[64];
                byte[] Signature = new byte[64];
                byte TooLTypes = 0x00;
                byte Reserved = 0x00;
                byte ToolName = 0x00;
                byte ToolPermissions = 0x00;

                int res = AnalyCert(0, DevID, CertID, Pubkey, Signature, EndDate, ref TooLTypes, ref ToolName, ref ToolPermissions, ref Reserved);
                // The date bytes left in EndDate after the call are printed as hex and parsed as
                // yyMMdd. This runs even when res is non-zero, and a parse failure lands in the
                // catch block.
                DateTime timeCert = DateTime.ParseExact(FileStreamBytetoHexstring(EndDate), "yyMMdd", CultureInfo.CurrentCulture);
                DateTime timeNow = DateTime.Now;
                System.TimeSpan diffValue = timeCert.Subtract(timeNow);
                // TimeSpan.Days truncates, so adding 1 counts the current partial day. For
                // example, an end date at midnight tomorrow seen at 10:00 is 0 days and 14 hours,
                // which gives dayNumber 1.
                dayNumber = diffValue.Days + 1;
                if (res == 0)
                {
                    return new Result(true, "AnalyCert success");
                }
                return ErrorInfo(res);
            }
            catch (Exception exp)
            {
                return new Result(false, "AnalyCert failed Exception: " + exp.ToString());
            }
        }

        #endregion

        #region 证书读取

        /// <summary>
        /// 读取证书文件信息
        /// </summary>
        /// <param name="Alg"> 0 国际算法 1国密算法 </param>
        /// <param name="CertLen"> 可以传出证书长度 </param>
        /// <param name="endResult">证书文件信息</param>
        /// <returns></returns>
        public static Result certificateReading(int Alg, ref int CertLen, ref byte[] endResult)//证书读取
        {
            try
            {
                IntPtr intPtr = GetProcAddress(hLib2, "ReadCert");
                T_ReadCert ReadCert = Marshal.GetDelegateForFunctionPointer(intPtr, typeof(T_ReadCert)) as T_ReadCert;
                // The native call fills a fixed 200-byte buffer and reports the real length
                // through CertLen.
                byte[] CertInfo = new byte[200];
                int res = ReadCert(Alg, ref CertLen, CertInfo);
                endResult = new byte[CertLen];
                // The first CertLen bytes are copied into a correctly sized array; when CertLen
                // reaches the 200-byte buffer size, the buffer itself is handed back instead. The
                // output is filled even when res is non-zero.
                if (CertInfo.Length <= CertLen)
                {
                    endResult = CertInfo;
                }
                for (int content = 0; content < CertLen; content++)
                {
                    endResult[content] = CertInfo[content];
                }
                if (res == 0)
                {
                    return new Result(true, "certificateReading success");
                }
                return ErrorInfo(res);
            }
            catch (Exception exp)
            {
                return new Result(false, "certificateReading failed Exception: " + exp.ToString());
            }
        }


        #endregion



        #region 公钥加密

        /// <summary>
        /// 公钥加密
        /// </summary>
        /// <param name="toEnc_data">原数据</param>
        /// <param name="outlen_enc">输出长度</param>
        /// <param name="enced_outdata">输出数据</param>
        /// <returns></returns>
        public static Result publicKeyEncryption(byte[] toEnc_data, ref int outlen_enc, out byte[] enced_outdata)//公钥加密
        {
            // The output buffer is 256 bytes and the length is reset before the call. The
            // algorithm argument is always 0.
            enced_outdata = new byte[256];
            outlen_enc = 0;
            try
            {
                IntPtr intPtr = GetProcAddress(hLib2, "DevKeyEnc");                                              //设备公钥
                T_DevKeyEnc DevKeyEnc = Marshal.GetDelegateForFunctionPointer(intPtr, typeof(T_DevKeyEnc)) as T_DevKeyEnc;
                int res = DevKeyEnc(0, toEnc_data.Length, toEnc_data, enced_outdata, ref outlen_enc);
                if (res == 0)
                {
                    return new Result(true, "publicKeyEncryption success");
                }
                return ErrorInfo(res);
            }
            catch (Exception exp)
            {
                return new Result(false, "publicKeyEncryption failed Exception: " + exp.ToString());
            }
        }

        #endregion

        #region 私钥解密

        /// <summary>
        /// 私钥解密
        /// </summary>
        /// <param name="Alg">0 国际算法 1国密算法</param>
        /// <param name="enced_data">加密数据</param>
        /// <param name="outlen_dec">输出数据长度</param>
        /// <param name="dec_outdata">输出数据</param>
        /// <returns></returns>
        public static Result privateKeyDecryption(int Alg, byte[] enced_data, ref int outlen_dec, out byte[] dec_outdata)
        {
            // outlen_dec is passed through unchanged, so its value on entry reaches the native
            // call.
            dec_outdata = new byte[256];
            try
            {
                IntPtr intPtr = GetProcAddress(hLib2, "DevKeyDec");//设备私钥
                T_DevKeyDec DevKeyDec = Marshal.GetDelegateForFunctionPointer(intPtr, typeof(T_DevKeyDec)) as T_DevKeyDec;
                // enced_data  必须是112/192
                int cur_len = enced_data.Length;
                int res = DevKeyDec(Alg, cur_len, enced_data, dec_outdata, ref outlen_dec);
                if (res == 0)
                {
                    return new Result(true, "privateKeyDecryption success");
                }
                return ErrorInfo(res);
            }
            catch (Exception exp)
            {
                return new Result(false, "privateKeyDecryption failed Exception: " + exp.ToString());
            }
        }

        /// <summary>
        /// 返回]对称密码密钥密文解密
        /// </summary>
        /// <param name="alg">国密/国际</param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] GetDevKeyDec(int alg, byte[] data)
        {
            try
            {
                byte[] pdata;
                int calclen = 0;
                // The input is fitted to the length the decryptor needs: 112 bytes for alg 1 and
                // 192 for alg 0. Any other alg gives a zero-length buffer.
                if (alg == 1)
                {
                    calclen = 112;
                }
                if (alg == 0)
                {
                    calclen = 192;
                }
                pdata = new byte[calclen];

                int index = 0;
                // Longer input is cut and shorter input is zero-filled at the end. For example,
                // 100 bytes with alg 1 give those 100 bytes followed by 12 zeros.
                foreach (var item in data)
                {
                    if (index >= calclen)
                    {
                        break;
                    }
                    pdata[index] = item;
                    index++;
                }

                byte[] tempResult = new byte[1024];
                int outlendec = 0;
                //产品密钥密文解密
                privateKeyDecryption(alg, pdata, ref outlendec, out tempResult);

                byte[] endResult = new byte[outlendec];
                for (int content = 0; content < outlendec; content++)
                {
                    endResult[content] = tempResult[content];
                }
                return endResult;
            }
            catch (Exception)
            {
                // Rethrows the original exception unchanged.
                throw;
            }
        }
        #endregion

        #region 对称密钥加解密

        /// <summary>
        /// 对称密钥加解密
        /// </summary>
        /// <param name="KeyLen"> 对称密钥的长度</param>
        /// <param name="key"> 对称密钥</param>
        /// <param name="mCalcMode">  0加密1解密</param>
        /// <param name="outlen"> 输出数据长度 </param>
        /// <param name="tempResultData">  输出数据内容 </param>
        /// <returns></returns>
        public static Result SymmetricKeyEncryptionAndDecryption(int Alg, int KeyLen, byte[] key, CalcMode mCalcMode, ref int outlen, out byte[] tempResultData)
        {
            tempResultData = new byte[1024];
            try
            {
                byte[] CertInfo = new byte[1024];
                int CertLen = 0;
                byte[] endResult1 = new byte[200];
                // The key material is bytes 5 through 32 (28 bytes) of the certificate read for
                // Alg. A certificate shorter than 33 bytes throws an index error here, which the
                // catch turns into a failed Result.
                certificateReading(Alg, ref CertLen, ref endResult1);
                byte[] GMCertID = new byte[28];
                int countx = 0;
                for (int i = 5; i < 33; i++)
                {
                    GMCertID[countx] = endResult1[i];
                    countx++;
                }
                IntPtr intPtr = GetProcAddress(hLib2, "SymmCalc");//设备对称密钥加解密
                T_SymmCalc SymmCalc = Marshal.GetDelegateForFunctionPointer(intPtr, typeof(T_SymmCalc)) as T_SymmCalc;
                int res = SymmCalc(Alg, GMCertID, GMCertID.Length, key, KeyLen, 0, 0, CertInfo, ref outlen);
                tempResultData = new byte[outlen];
                // Output is copied as in certificateReading: the first outlen bytes go into a new
                // array, or the 1024-byte buffer itself is returned when outlen reaches its size.
                if (CertInfo.Length <= outlen)
                {
                    tempResultData = CertInfo;
                }
                for (int content = 0; content < outlen; content++)
                {
                    tempResultData[content] = CertInfo[content];
                }
                if (res == 0)
                {
                    return new Result(true, "SymmetricKeyEncryptionAndDecryption success");
                }
                return ErrorInfo(res);
            }
            catch (Exception exp)
            {
                return new Result(false, "SymmetricKeyEncryptionAndDecryption failed Exception: " + exp.ToString());
            }
        }

        #endregion

        #region 重构部分
        public Result setAlg(string response)
        {
            return null;
        }

        public Result getCertRequsetPath()
        {
            return null;
        }

        public Result importCertName(string GM_GJCRT, string CertName)
        {
            return null;
        }

        public Result getS2(string S1)
        {
            return null;
        }

        /// <summary>
        /// Fills the shared table with library codes 1000 to 1017, 2000, 2001 and 2018, plus a run
        /// of 50 consecutive codes from 167772161 upward.
        /// </summary>
        void InitErrorData()
        {
            errorData.Add(1000, "输入参数超出设计范围");
            errorData.Add(1001, "打开或创建证书申请文件失败");
            errorData.Add(1002, "打开或创建本地配置文件失败");
            errorData.Add(1003, "格式化设备失败");
            errorData.Add(1004, "写入文件错误");
            errorData.Add(1005, "PIN码错误");
            errorData.Add(1006, "读文件错误证书不存在");
            errorData.Add(1007, "打开用户证书文件失败");
            errorData.Add(1008, "解析身份证书失败");
            errorData.Add(1009, "验证身份证书失败");
            errorData.Add(1010, "身份证书算法与身份证书不匹配");
            errorData.Add(1011, "ECC签名失败");
            errorData.Add(1012, "SM2签名失败");
            errorData.Add(1013, "ECC加解密失败");
            errorData.Add(1014, "SM2加解密失败");
            errorData.Add(1015, "SM4加解密失败");
            errorData.Add(1016, "AES加解密失败");
            errorData.Add(1017, "对称密钥长度不正确");

            errorData.Add(2018, "证书已过期");

            errorData.Add(2000, "证书管理库未初始化");
            errorData.Add(2001, "是与设备不匹配");

            errorData.Add(167772161, "失败");
            errorData.Add(167772162, "异常错误");
            errorData.Add(167772163, "不支持的服务");
            errorData.Add(167772164, "文件操作错误");
            errorData.Add(167772165, "无效得句柄");
            errorData.Add(167772166, "无效得参数");
            errorData.Add(167772167, "读文件错误");
            errorData.Add(167772168, "写文件错误");
            errorData.Add(167772169, "名称长度错误");
            errorData.Add(167772170, "密钥用途错误");
            errorData.Add(167772171, "模的长度错误");
            errorData.Add(167772172, "未初始化");
            errorData.Add(167772173, "对象错误");
            errorData.Add(167772174, "内存错误");
            errorData.Add(167772175, "超时");
            errorData.Add(167772176, "输入数据长度错误");
            errorData.Add(167772177, "输入数据错误");
            errorData.Add(167772178, "生成随机数错误");
            errorData.Add(167772179, "HASH对象错误");
            errorData.Add(167772180, "HASH运算错误");
            errorData.Add(167772181, "产生RSA密钥错误");
            errorData.Add(167772182, "RSA密钥模长错误");
            errorData.Add(167772183, "CSP服务导入公钥错误");
            errorData.Add(167772184, "RSA加密错误");
            errorData.Add(167772185, "RSA解密错误");
            errorData.Add(167772186, "HASH值不相等");
            errorData.Add(167772187, "密钥未发现");
            errorData.Add(167772188, "证书未发现");
            errorData.Add(167772189, "对象未导出");
            errorData.Add(167772190, "解密时做补丁错误");
            errorData.Add(167772191, "MAC长度错误");
            errorData.Add(167772192, "缓冲区不足");
            errorData.Add(167772193, "密钥类型错误");
            errorData.Add(167772194, "无事件错误");
            errorData.Add(167772195, "设备已移除");
            errorData.Add(167772196, "PIN不正确");
            errorData.Add(167772197, "PIN被锁死");
            errorData.Add(167772198, "PIN无效");
            errorData.Add(167772199, "PIN长度错误");
            errorData.Add(167772200, "用户已经登陆");
            errorData.Add(167772201, "没有初始化用户口令");
            errorData.Add(167772202, "PIN'类型错误");
            errorData.Add(167772203, "应用名称无效");
            errorData.Add(167772204, "应用已经存在");
            errorData.Add(167772205, "用户没有登录");
            errorData.Add(167772206, "应用不存在");
            errorData.Add(167772207, "文件已经存在");
            errorData.Add(167772208, "空间不足");
            errorData.Add(167772209, "文件不存在");
            errorData.Add(167772210, "已经达到最大管理容器数");
        }

        /// <summary>
        /// Static and shared by all instances; it is empty until an instance has been constructed.
        /// </summary>
        static Dictionary<int, string> errorData = new Dictionary<int, string>();

        /// <summary>
        /// A known code gives its message and an unknown one gives its decimal value; for example
        /// 42 gives "... failed : 42". The prefix is the same for every caller, so the text alone
        /// does not show which wrapper failed.
        /// </summary>
        static Result ErrorInfo(int resNumber)
        {
            if (errorData.ContainsKey(resNumber))
            {
                return new Result(false, "SymmetricKeyEncryptionAndDecryption failed : " + errorData[resNumber]);
            }
            else
            {
                return new Result(false, "SymmetricKeyEncryptionAndDecryption failed : " + resNumber);
            }
        }
        #endregion

    }
}
