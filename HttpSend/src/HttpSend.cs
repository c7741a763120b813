/*
 * A Windows Forms tool that sends HTTP GET and POST requests to addresses loaded from app settings
 * when the form loads. Each call is timed, and a row with type, start, end, elapsed time and
 * response text is appended to the grid. The same text is passed to Log.LogWeb. The form also
 * reads OS version, bitness, CPU clock and physical memory through Environment, WMI and a kernel32
 * call and shows them in text boxes. The Put button gathers the same data into a JSON log entity
 * and hands it to Log.PUTHttp. The static PostHttp, HttpPostII and HttpPostDataII helpers send
 * POSTs on their own and never touch the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Management;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using System.Net.Security;
using SystemInfo = HttpSend.HttpSend;

namespace HttpSend
{
    /// <summary>
    /// HttpSend 的摘要说明。
    /// </summary>
    public class HttpSend : System.Windows.Forms.Form
    {
        /// <summary>
        /// These are "major.minor" strings compared against the running OS in GetOSystem. Because
        /// they are const, they can serve directly as switch case labels there.
        /// </summary>
        const string Windows2000 = "5.0";
        const string WindowsXP = "5.1";
        const string Windows2003 = "5.2";
        const string Windows2008 = "6.0";
        const string Windows7 = "6.1";
        const string Windows8OrWindows81 = "6.2";
        const string Windows10 = "10.0";

        private int curRow;//当前插入数据表的行数

        private System.Windows.Forms.Button btnGet;
        private System.Windows.Forms.TextBox txtGetUrl;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblURL;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label lblCPUFrequency;
        private System.Windows.Forms.Label lblFreeSpaceOfDisk;
        private System.Windows.Forms.Label lblTotalPhysicalMemory;
        private System.Windows.Forms.TextBox txtCPUFrequency;
        private System.Windows.Forms.TextBox txtFreeSpaceOfDisk;
        private System.Windows.Forms.TextBox txtTotalPhysicalMemory;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPostUrl;
        private System.Windows.Forms.TextBox txtPostPar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPost;
        private System.Windows.Forms.Button btnSysInfo;
        private System.Windows.Forms.Label lblSysVersion;
        private System.Windows.Forms.TextBox txtSysVersion;
        private System.Windows.Forms.Label lblBit;
        private System.Windows.Forms.TextBox txtBit;
        private System.Windows.Forms.Button btnClear;


        /// <summary>
        /// HttpPost and HttpGet write cells by index. The order these columns are added in
        /// InitializeComponent (style, startTime, endTime, executeTime, value) is what maps them to
        /// Cells[0] through Cells[4], so reordering the columns changes what each cell shows.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn style;
        private System.Windows.Forms.DataGridViewTextBoxColumn startTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn endTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn executeTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn value;
        private System.Windows.Forms.Label lblSysInfo;
        private System.Windows.Forms.Button btnPut;
        private System.Windows.Forms.Label lblVin;
        private System.Windows.Forms.TextBox txtVin;

        /// <summary>
        /// InitializeComponent also attaches the Load handler, which is what copies the configured
        /// URLs and body into the text boxes.
        /// </summary>
        public HttpSend()
        {
            //
            // Windows 窗体设计器支持所必需的
            // 
            InitializeComponent();
        }
        /// <summary>
        /// get请求
        /// </summary>
        private void btnGet_Click(object sender, System.EventArgs e)
        {
            // The trimmed text is passed to HttpGet unchanged; the grid row and log entry are
            // produced inside HttpGet, and its returned string is not used here.
            StringBuilder sb = new StringBuilder();
            string url = string.Empty;
            url = txtGetUrl.Text;
            url = url.Trim();
            sb.Append(url);
            HttpGet(sb.ToString());
        }
        /// <summary>
        /// 使用post发送请求，获取返回结果
        /// </summary>
        private void HttpPost()
        {
            // Both fields are trimmed, so leading or trailing blanks typed around the address or
            // the body are never sent.
            string postUrl = txtPostUrl.Text.Trim();
            string postBody = txtPostPar.Text.Trim();
            // The start time is taken before the request is created, so the elapsed time covers
            // connecting, writing the body and reading the whole response.
            DateTime datetime = DateTime.Now;
            // The millisecond count is appended straight after the seconds with no separator, so
            // 10:15:30 and 45 ms gives "…10:15:3045".
            string startTime = datetime.ToString() + datetime.Millisecond.ToString();
            // WebRequest.Create throws for an empty or malformed address. This happens before the
            // try block, so that exception leaves the click handler and no grid row is added.
            HttpWebRequest request = ((HttpWebRequest)WebRequest.Create(postUrl));
            System.Text.Encoding encoding = System.Text.Encoding.UTF8;
            string param = postBody;
            // ContentLength below is taken from this byte array, so the header and the bytes
            // written always agree in length.
            byte[] bs = encoding.GetBytes(param);
            string responseContent = string.Empty;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = bs.Length;
            // Any failure while writing or reading is caught, and its full text becomes the
            // response shown in the grid and sent to the log, so a failed call still adds a row.
            try
            {
                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                    reqStream.Close();
                }
                using (HttpWebResponse response = ((HttpWebResponse)request.GetResponse()))
                {
                    using (StreamReader sr = new StreamReader(response.GetResponseStream(), encoding))
                    {
                        // The body is always decoded as UTF-8 here, whatever charset the response
                        // declares. HttpGet handles ISO-8859-1 separately.
                        responseContent = sr.ReadToEnd().ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.ToString());
                responseContent = exp.ToString();
                request.Abort();
            }
            DateTime curTime = DateTime.Now;
            string endTime = curTime.ToString() + curTime.Millisecond.ToString();
            // Subtracting the two DateTime values gives a TimeSpan. Its default text form is used,
            // so a call of 1.25 s is shown as "00:00:01.2500000".
            string executeTime = (curTime - datetime).ToString();
            TimeSpan ts = new TimeSpan(datetime.Ticks);
            TimeSpan tse = new TimeSpan(curTime.Ticks);
            ts.Subtract(tse).Duration();
            dataGridView1.Rows.Add();
            // The grid has AllowUserToAddRows turned off, so there is no placeholder new row and
            // the row just added is always the last one, at Count - 1.
            int rowindex = dataGridView1.Rows.Count - 1;
            dataGridView1.Rows[rowindex].Cells[0].Value = "Post";
            dataGridView1.Rows[rowindex].Cells[1].Value = startTime.ToString();
            dataGridView1.Rows[rowindex].Cells[2].Value = endTime.ToString();
            dataGridView1.Rows[rowindex].Cells[3].Value = executeTime;
            dataGridView1.Rows[rowindex].Cells[4].Value = responseContent.ToString();
            // The log entry gets the same text as the grid's value column, including the exception
            // text when the call failed.
            Log.LogWeb(new NewNLogWebEntity { FuntypeAndInfo = responseContent.ToString() });
        }

        /// <summary>
        /// 使用post发送请求，获取返回结果
        /// </summary>
        /// <param name="url">请求地址url</param>
        /// <param name="body">请求主体</param>
        /// <param name="contentType">请求主体类型 application/x-www-form-urlencoded，json</param>
        /// <returns>请求的返回结果</returns>
        public static string PostHttp(string url, string body, string contentType = "application/x-www-form-urlencoded")
        {
            // Any failure is only written to the console. The method then returns the empty string
            // it started with, so callers cannot tell a failed call from an empty response body.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            string responseContent = "";
            request.ContentType = contentType;
            request.Method = "POST";
            request.Headers.Add("Content-Encoding", "UTF-8");
            // 1000 * 60 * 3 = 180000 ms.
            request.Timeout = 1000 * 60 * 3;//3 min 

            // Both header values come from app settings. A missing key yields a null value for the
            // header.
            request.Headers.Add("AccessKey", ConfigurationManager.AppSettings["PostApiAccessKey"]);
            request.Headers.Add("ApiAccessToken", ConfigurationManager.AppSettings["PostApiAccessToken"]);

            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.1; Trident/4.0; .NET CLR 2.0.50727; .NET4.0C; .NET4.0E; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";

            // The ServicePointManager settings below are process-wide, so they also apply to every
            // other request this program makes after this call.
            try
            {
                //证书验证
                ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
                // This raises the number of concurrent connections allowed per host to 500 for
                // service points created after this point.
                ServicePointManager.DefaultConnectionLimit = 500;
                // The callback is only installed for addresses beginning with "https:". Once set,
                // it stays in place for later requests too.
                if (url.StartsWith("https:"))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                // The body is sent as UTF-8 regardless of the contentType argument.
                byte[] data = Encoding.UTF8.GetBytes(body);
                Stream s = request.GetRequestStream();
                s.Write(data, 0, data.Length);
                // HttpWebRequest.GetResponse throws a WebException for error statuses such as 404
                // or 500, so those also land in the catch block and produce an empty result.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // No encoding is given, so the reader uses UTF-8 and switches only if the body
                // starts with a byte order mark.
                StreamReader reader = new StreamReader(response.GetResponseStream());
                responseContent = reader.ReadToEnd();
                response.Close();
                reader.Close();
                request.Abort();
                response.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                request.Abort();
            }
            return responseContent;
        }
        /// <summary>
        /// 验证证书
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // This accepts a certificate only when there are no policy errors. A name mismatch or
            // an untrusted chain rejects the connection, and the request then fails inside
            // PostHttp's try block.
            return errors == SslPolicyErrors.None; //仅接受有效证书
        }

        /// <summary>
        /// 使用get发送请求，获取请求结果
        /// </summary>
        /// <param name="Url"></param>
        /// <returns></returns>
        private string HttpGet(string Url)
        {
            // This stays empty when the request fails, so an empty string is returned in that
            // case.
            string responseContent = string.Empty;
            try
            {
                DateTime datetime = DateTime.Now;
                string startTime = datetime.ToString() + datetime.Millisecond.ToString();
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
                request.Method = "GET";
                request.ContentType = "text/html;charset=UTF-8";
                // The Accept-Encoding header asks for gzip, and AutomaticDecompression unpacks a
                // gzip body before it reaches the reader below, so ReadToEnd sees plain text.
                request.Accept = "application/json;charset=ISO-8859-1";
                request.Headers.Add("Accept-Encoding", "gzip");
                request.AutomaticDecompression = DecompressionMethods.GZip;
                request.Headers.Add("Content-Encoding", "UTF-8");
                request.KeepAlive = true;
                // An error status raises a WebException here. That is shown in a message box and
                // no grid row or log entry is written for the call.
                HttpWebResponse myResponse = (HttpWebResponse)request.GetResponse();
                Stream streamReceive = myResponse.GetResponseStream();
                StreamReader sr = new StreamReader(streamReceive, System.Text.Encoding.UTF8);
                // The body is first read as UTF-8. The branch below may then rework this text, so
                // the value put in the grid is the final one.
                responseContent = sr.ReadToEnd();


                // Only a response that declares the ISO-8859-1 charset is re-decoded; all other
                // responses keep the UTF-8 reading above.
                if (myResponse.CharacterSet == "ISO-8859-1")
                {
                    // The converter takes the characters back to bytes, reads those bytes as
                    // GB2312 and turns them into text in the system default code page.
                    responseContent = ConvertISO88591ToEncoding(responseContent, System.Text.Encoding.Default);

                }
                sr.Close();
                streamReceive.Close();
                DateTime curTime = DateTime.Now;
                string endTime = curTime.ToString() + curTime.Millisecond.ToString();
                string executeTime = (curTime - datetime).ToString();
                TimeSpan ts = new TimeSpan(datetime.Ticks);
                TimeSpan tse = new TimeSpan(curTime.Ticks);
                ts.Subtract(tse).Duration();
                dataGridView1.Rows.Add();
                int rowindex = dataGridView1.Rows.Count - 1;
                dataGridView1.Rows[rowindex].Cells[0].Value = "Get";
                dataGridView1.Rows[rowindex].Cells[1].Value = startTime.ToString();
                dataGridView1.Rows[rowindex].Cells[2].Value = endTime.ToString();
                dataGridView1.Rows[rowindex].Cells[3].Value = executeTime;
                dataGridView1.Rows[rowindex].Cells[4].Value = responseContent;
                // This runs only after the row is filled, so a logged entry always has a matching
                // grid row.
                Log.LogWeb(new NewNLogWebEntity { FuntypeAndInfo = responseContent });
            }
            catch (WebException exp)
            {
                MessageBox.Show(exp.ToString());
            }
            catch (Exception)
            {
            }
            return responseContent;
        }

        //原来的post
        internal static string HttpPostII(string Url, string postDataStr)
        {
            // A new container is made on every call, so no cookies carry over between calls. It
            // only gathers cookies set by this one response.
            CookieContainer cookie = new CookieContainer();

            HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(Url);

            myRequest.Method = "POST";
            myRequest.ContentType = "application/x-www-form-urlencoded";
            // The length is counted in UTF-8 bytes. The writer uses UTF8Encoding(false), which
            // writes no byte order mark, so the bytes written match this header exactly.
            myRequest.ContentLength = Encoding.UTF8.GetByteCount(postDataStr);
            myRequest.CookieContainer = cookie;
            StreamWriter requestWriter = new StreamWriter(myRequest.GetRequestStream(), new UTF8Encoding(false));
            requestWriter.Write(postDataStr);
            requestWriter.Close();

            HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse();
            // This copies the cookies the container holds for the final response address onto the
            // response object. Those cookies are not returned to the caller.
            myResponse.Cookies = cookie.GetCookies(myResponse.ResponseUri);


            Stream newStream = myResponse.GetResponseStream();
            StreamReader Reader = new StreamReader(newStream,
                                                   Encoding.GetEncoding("utf-8"));
            // There is no try block in this method, so a network error or error status propagates
            // to the caller as a WebException.
            string result = Reader.ReadToEnd();
            Reader.Close();
            newStream.Close();

            return result;

        }

        //获取网站内容，并按照编码转换内容
        public string HttpPostDataII(string url, string param)
        {
            // KeepAlive is false, so the connection is closed after this single request.
            // AllowAutoRedirect lets a redirect be followed before the body is read.
            string strResult = string.Empty;
            byte[] bs = Encoding.UTF8.GetBytes(param);
            HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
            Encoding encoding = Encoding.UTF8;
            req.Method = "POST";
            req.KeepAlive = false;
            req.AllowAutoRedirect = true;
            req.ContentType = "application/x-www-form-urlencoded";
            req.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR  3.0.04506.648; .NET CLR 3.5.21022; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
            req.ContentLength = bs.Length;
            Stream reqStream = req.GetRequestStream();
            reqStream.Write(bs, 0, bs.Length);
            reqStream.Close();
            // The response is read as UTF-8 whatever it declares. As in HttpPostII, failures are
            // not caught here and reach the caller.
            StreamReader sr = new StreamReader((req.GetResponse() as HttpWebResponse).GetResponseStream(), Encoding.GetEncoding("UTF-8"));
            strResult = sr.ReadToEnd();
            sr.Close();
            return strResult;

        }
        /// <summary>
        /// 用于获取结果的ConvertISO88591ToEncoding
        /// </summary>
        /// <param name="srcString"></param>
        /// <param name="dstEncode"></param>
        /// <returns></returns>
        private static string ConvertISO88591ToEncoding(string srcString, Encoding dstEncode)
        {
            // ISO-8859-1 maps each character in the 0 to 255 range to one byte of the same value.
            // For example, 'é' (U+00E9) becomes the byte 0xE9. That is how the string is turned
            // back into bytes below.
            Encoding iso_88591 = Encoding.GetEncoding("ISO-8859-1");
            Encoding gb2312 = Encoding.GetEncoding("GB2312");
            byte[] gb_2312_c_bytes = iso_88591.GetBytes(srcString);
            // Encoding.Convert reads the bytes as GB2312 and re-encodes the same characters in
            // dstEncode, so the bytes can then be decoded with dstEncode.
            byte[] gb2312Bytes = Encoding.Convert(gb2312, dstEncode, gb_2312_c_bytes);
            // The character count is taken first so the array is sized exactly before GetChars
            // fills it from index 0.
            char[] gb2312Chars = new char[dstEncode.GetCharCount(gb2312Bytes, 0, gb2312Bytes.Length)];
            dstEncode.GetChars(gb2312Bytes, 0, gb2312Bytes.Length, gb2312Chars, 0);
            return new string(gb2312Chars);
        }
        /// <summary>
        /// Set dwLength to the struct size before each call. The function checks that field, and
        /// the struct is left unfilled when it does not match.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]//返回0表示失败，非0为成功
        static extern bool GlobalMemoryStatusEx(ref MEMORYSTATUSEX lpSysMemStatus);

        /// <summary>
        /// The field order and types must match the native MEMORYSTATUSEX layout, because the
        /// struct is filled in place by the native call.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        struct MEMORYSTATUSEX
        {
            public uint dwLength;//结构长度
            public uint dwMemoryLoad;//当前内存利用率
            /// <summary>
            /// This value is in bytes. GetTotalPhysicalMemory divides it by 1024 twice to report
            /// megabytes.
            /// </summary>
            public ulong ullTotalPhys;//总的物理内存量
            public ulong ullAvailPhys;//可用物理内存量
            public ulong ullTotalPageFile;//总交换文件大小
            public ulong ullAvailPageFile;//可用交换文件大小
            public ulong ullTotalVirtual;//总虚拟内存大小
            public ulong ullAvailVirtual;//可用虚拟内存大小
            public ulong ullAvailExtendedVirtual;//保留 这个值始终为0
        }
        /// <summary>
        /// 窗口加载时
        /// </summary>
        private void HttpSend_Load(object sender, System.EventArgs e)
        {
            // A missing key gives null. Assigning null to a TextBox's Text shows an empty box, so
            // only PostPar, handled below, can stop the form from loading.
            string postUrl = System.Configuration.ConfigurationManager.AppSettings["PostUrl"];
            string postpar = System.Configuration.ConfigurationManager.AppSettings["PostPar"];
            // The config stores parameter separators as "//", and they are turned back into "&"
            // here, so "a=1//b=2" becomes "a=1&b=2". If the PostPar key is missing, the setting is
            // null and this line throws, so the form's Load handler fails.
            postpar = postpar.Replace(@"//", "&");
            string getUrl = System.Configuration.ConfigurationManager.AppSettings["GetUrl"];


            txtPostUrl.Text = postUrl;
            txtPostPar.Text = postpar;
            txtGetUrl.Text = getUrl;
        }
        /// <summary>
        /// 获取CPU主频
        /// </summary>
        public static float GetCPUFrequency()
        {
            try
            {
                // The query can return one object per processor, but the loop returns on the first
                // one, so only the first processor's speed is reported.
                ManagementObjectSearcher vManagementObjectSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");

                foreach (ManagementBaseObject vManagementBaseObject in vManagementObjectSearcher.Get())
                {
                    ManagementObject vManagementObject = (ManagementObject)vManagementBaseObject;
                    // MaxClockSpeed is in MHz. For example, 3401 drops its last digit to become
                    // 3400, and dividing by 1000 gives 3.4 GHz.
                    int vTempInt = Convert.ToInt32(vManagementObject["MaxClockSpeed"].ToString());
                    // The modulo is applied before the division, while the value is still an
                    // integer, so the trimming is exact.
                    float vTemp = (vTempInt - vTempInt % 10) / 1000f;
                    return vTemp;
                }
                // This is reached only when the query returns no processors. A WMI error also ends
                // in 0 through the catch, so 0 means the value could not be read.
                return 0;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// 获取剩余空间
        /// </summary>
        public static float GetFreeSpaceOfDisk()
        {
            try
            {
                //当前根节点路径
                string vRootPath = System.IO.Path.GetPathRoot(Environment.CurrentDirectory);
                // Substring(0, 2) turns a root such as "C:\" into the WMI device id "C:". A root
                // shorter than two characters throws, which the catch turns into 0.
                ManagementObject vManagementObject = new ManagementObject(String.Format("win32_logicaldisk.deviceid=\"{0}\"",
                                                     vRootPath.Substring(0, 2)));
                // Get loads the disk's properties. An unknown device id throws, and the catch then
                // returns 0.
                vManagementObject.Get();
                // Bytes are divided by 1024 three times to give GB. For example, 53687091200 bytes
                // gives 50.
                float vTempFloat = (float)(Convert.ToInt64(vManagementObject["FreeSpace"].ToString()) / 1024.0) / 1024f / 1024f;
                return vTempFloat;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// 获得物理内存
        /// </summary>
        public static ulong GetTotalPhysicalMemory()
        {
            try
            {
                // If GlobalMemoryStatusEx fails, its false result is not checked. The struct keeps
                // its zero values, so the method returns 0 MB.
                MEMORYSTATUSEX vMemory = new MEMORYSTATUSEX();
                // Marshal.SizeOf gives 64 for this layout: two 4-byte fields plus seven 8-byte
                // fields.
                vMemory.dwLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(vMemory);
                GlobalMemoryStatusEx(ref vMemory);
                // Integer division truncates. For example, 17179869184 bytes / 1024 / 1024 = 16384
                // MB, and any remainder below 1 MB is dropped.
                return vMemory.ullTotalPhys / 1024 / 1024;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }
        /// <summary>
        /// 使用post发送请求，获取结果
        /// </summary>
        private void btnPost_Click(object sender, System.EventArgs e)
        {
            // HttpPost does all its work on the UI thread, so the form stops responding until the
            // response arrives or the request fails.
            HttpPost();
        }
        /// <summary>
        /// 获取系统信息
        /// </summary>
        private void btnSysInfo_Click(object sender, System.EventArgs e)
        {
            // DoEvents lets the "getting system info" label paint before the blocking queries run,
            // and lets it disappear again afterwards.
            this.lblSysInfo.Visible = true;
            System.Windows.Forms.Application.DoEvents();

            // These calls run on the UI thread in this order. The WMI query for the CPU speed can
            // be slow, which is why the label was painted first.
            this.txtSysVersion.Text = SystemInfo.GetOSystem();
            this.txtBit.Text = SystemInfo.GetBit();
            // The float is shown with its default text form, so 3.4 appears as "3.4 GHZ". A failed
            // WMI read shows "0 GHZ".
            this.txtCPUFrequency.Text = SystemInfo.GetCPUFrequency().ToString() + " GHZ";
            this.txtTotalPhysicalMemory.Text = SystemInfo.GetTotalPhysicalMemory().ToString() + " MB";
            this.lblSysInfo.Visible = false;
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// 操作系统是否是64位
        /// </summary>
        /// <returns></returns>
        private static string GetBit()
        {
            // This reflects the operating system's bitness, not whether this process runs as
            // 64-bit.
            if (Environment.Is64BitOperatingSystem == true)
                return "64";
            else
                return "32";
        }
        /// <summary>
        /// 设置操作系统
        /// </summary>
        /// <param name="oSystemName"></param>
        public void setOSystemName(string oSystemName)
        {
            // This overwrites the text box directly. The next click on the system info button
            // replaces it again with GetOSystem's result.
            this.txtSysVersion.Text = oSystemName;
        }
        /// <summary>
        /// 获取操作系统
        /// </summary>
        /// <returns></returns>
        public static string GetOSystem()
        {

            // Only major.minor is compared. Any pair not among the constants, such as 6.3, falls
            // to "Unknown Windows".
            string systemVersion = Environment.OSVersion.Version.Major.ToString() + "." + Environment.OSVersion.Version.Minor.ToString();
            // For example, a machine reporting version 10.0 builds the string "10.0", which
            // matches Windows10 and returns "Windows10".
            switch (systemVersion)
            {
                case Windows10:
                    return "Windows10";
                case Windows7:
                    return "Windows7";
                case Windows8OrWindows81:
                    // Windows 8 and 8.1 share the 6.2 constant, so they cannot be told apart here.
                    return "Windows8.OrWindows8.1";
                case Windows2008:
                    return "Windows2008";
                case Windows2003:
                    return "Windows2003";
                case WindowsXP:
                    return "WindowsXP";
                case Windows2000:
                    return "Windows2000";
                default:
                    return "Unknown Windows";
            }
        }
        /// <summary>
        /// 清空操作
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            this.txtSysVersion.Text = "";
            this.txtBit.Text = "";
            this.txtCPUFrequency.Text = "";
            this.txtFreeSpaceOfDisk.Text = "";
            this.txtTotalPhysicalMemory.Text = "";
            // Clears every logged call as well as the system fields; the Vin and URL boxes are
            // left as they are.
            this.dataGridView1.Rows.Clear();
            // DoEvents lets the cleared boxes and empty grid repaint at once, before the handler
            // returns.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// 使用put发送日志信息
        /// </summary>
        private void btnPut_Click(object sender, System.EventArgs e)
        {
            string sysVersion = string.Empty;
            string bit = string.Empty;
            string cpuFrequency = string.Empty;
            string totalPhysicalMemory = string.Empty;
            string apiUrl = string.Empty;
            StringBuilder url = new StringBuilder();
            StringBuilder logInfo = new StringBuilder();
            string logLevel = string.Empty;
            // Every field starts as an empty string, so the serialized JSON always carries each
            // key, even when it has no value.
            NewNLogWebEntity newLog = new NewNLogWebEntity();
            newLog.SalerName = "";
            newLog.VinCode = "";
            newLog.SessionId = "";
            newLog.OrderID = "";
            newLog.FuntypeAndInfo = "";
            newLog.LogLevel = "";
            newLog.UserName = "";
            newLog.FuntypeAndInfo = "";

            #region 初始化Web日志服务器
            try
            {
                // The target comes from the LogServerURLDebug app setting. The system information
                // is gathered again on each click rather than read from the text boxes.
                string postlogUrl = System.Configuration.ConfigurationManager.AppSettings["LogServerURLDebug"];
                // StringBuilder.Append ignores a null string, so a missing LogServerURLDebug key
                // leaves the address empty. The empty address is still passed on to PUTHttp.
                url.Append(postlogUrl);
                sysVersion = SystemInfo.GetOSystem();
                bit = SystemInfo.GetBit();
                cpuFrequency = SystemInfo.GetCPUFrequency().ToString() + " GHZ";
                totalPhysicalMemory = SystemInfo.GetTotalPhysicalMemory().ToString() + " MB";
                // The parts are joined with no separator, giving text such as
                // "操作系统:Windows10bit:64CPU主频:3.4 GHZ内存:16384 MB".
                logInfo.Append("操作系统:" + sysVersion);
                logInfo.Append("bit:" + bit);
                logInfo.Append("CPU主频:" + cpuFrequency);
                logInfo.Append("内存:" + totalPhysicalMemory);
                newLog.FuntypeAndInfo = logInfo.ToString();
                // Only the serialized parameter is sent; the action value set here is not part of
                // the request body.
                WebConnEntity webconn = new WebConnEntity { action = "LogSend", parameter = JsonConvert.SerializeObject(newLog) };
                // The entity is serialized with Json.NET and sent with the "application/json"
                // content type. Anything PUTHttp throws is caught by the handlers below.
                Log.PUTHttp(url.ToString(), webconn.parameter.ToString(), "application/json");
            }
            catch (WebException wex)
            {
                // Failures are written only to the console, so the form shows nothing when the log
                // upload does not succeed.
                Console.WriteLine(wex.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            #endregion
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds only designer-created items. The controls themselves are released
            // through base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base call comes last, after the designer container is released, so the form's
            // own teardown runs once its components are gone.
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnGet = new System.Windows.Forms.Button();
            this.txtGetUrl = new System.Windows.Forms.TextBox();
            this.lblURL = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.lblCPUFrequency = new System.Windows.Forms.Label();
            this.lblFreeSpaceOfDisk = new System.Windows.Forms.Label();
            this.lblTotalPhysicalMemory = new System.Windows.Forms.Label();
            this.txtCPUFrequency = new System.Windows.Forms.TextBox();
            this.txtFreeSpaceOfDisk = new System.Windows.Forms.TextBox();
            this.txtTotalPhysicalMemory = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPostUrl = new System.Windows.Forms.TextBox();
            this.txtPostPar = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPost = new System.Windows.Forms.Button();
            this.btnSysInfo = new System.Windows.Forms.Button();
            this.lblSysVersion = new System.Windows.Forms.Label();
            this.txtSysVersion = new System.Windows.Forms.TextBox();
            this.lblBit = new System.Windows.Forms.Label();
            this.txtBit = new System.Windows.Forms.TextBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.style = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.executeTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblSysInfo = new System.Windows.Forms.Label();
            this.btnPut = new System.Windows.Forms.Button();
            this.lblVin = new System.Windows.Forms.Label();
            this.txtVin = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnGet
            // 
            this.btnGet.Location = new System.Drawing.Point(996, 87);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(64, 53);
            this.btnGet.TabIndex = 0;
            this.btnGet.Text = "Get";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // txtGetUrl
            // 
            this.txtGetUrl.Location = new System.Drawing.Point(95, 104);
            this.txtGetUrl.Name = "txtGetUrl";
            this.txtGetUrl.Size = new System.Drawing.Size(895, 21);
            this.txtGetUrl.TabIndex = 1;
            // 
            // lblURL
            // 
            this.lblURL.AutoSize = true;
            this.lblURL.Location = new System.Drawing.Point(36, 107);
            this.lblURL.Name = "lblURL";
            this.lblURL.Size = new System.Drawing.Size(47, 12);
            this.lblURL.TabIndex = 2;
            this.lblURL.Text = "GetURL:";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.style,
            this.startTime,
            this.endTime,
            this.executeTime,
            this.value});
            this.dataGridView1.Location = new System.Drawing.Point(38, 295);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(1022, 209);
            this.dataGridView1.TabIndex = 3;
            // 
            // style
            // 
            this.style.HeaderText = "类型";
            this.style.Name = "style";
            // 
            // startTime
            // 
            this.startTime.HeaderText = "开始时间";
            this.startTime.Name = "startTime";
            this.startTime.Width = 200;
            // 
            // endTime
            // 
            this.endTime.HeaderText = "结束时间";
            this.endTime.Name = "endTime";
            this.endTime.Width = 200;
            // 
            // executeTime
            // 
            this.executeTime.HeaderText = "执行时间";
            this.executeTime.Name = "executeTime";
            this.executeTime.Width = 200;
            // 
            // value
            // 
            this.value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.value.HeaderText = "值";
            this.value.Name = "value";
            // 
            // lblCPUFrequency
            // 
            this.lblCPUFrequency.AutoSize = true;
            this.lblCPUFrequency.Location = new System.Drawing.Point(36, 263);
            this.lblCPUFrequency.Name = "lblCPUFrequency";
            this.lblCPUFrequency.Size = new System.Drawing.Size(53, 12);
            this.lblCPUFrequency.TabIndex = 4;
            this.lblCPUFrequency.Text = "CPU主频:";
            // 
            // lblFreeSpaceOfDisk
            // 
            this.lblFreeSpaceOfDisk.AutoSize = true;
            this.lblFreeSpaceOfDisk.Location = new System.Drawing.Point(454, 263);
            this.lblFreeSpaceOfDisk.Name = "lblFreeSpaceOfDisk";
            this.lblFreeSpaceOfDisk.Size = new System.Drawing.Size(59, 12);
            this.lblFreeSpaceOfDisk.TabIndex = 5;
            this.lblFreeSpaceOfDisk.Text = "剩余空间:";
            this.lblFreeSpaceOfDisk.Visible = false;
            // 
            // lblTotalPhysicalMemory
            // 
            this.lblTotalPhysicalMemory.AutoSize = true;
            this.lblTotalPhysicalMemory.Location = new System.Drawing.Point(289, 263);
            this.lblTotalPhysicalMemory.Name = "lblTotalPhysicalMemory";
            this.lblTotalPhysicalMemory.Size = new System.Drawing.Size(35, 12);
            this.lblTotalPhysicalMemory.TabIndex = 6;
            this.lblTotalPhysicalMemory.Text = "内存:";
            // 
            // txtCPUFrequency
            // 
            this.txtCPUFrequency.Location = new System.Drawing.Point(101, 260);
            this.txtCPUFrequency.Name = "txtCPUFrequency";
            this.txtCPUFrequency.Size = new System.Drawing.Size(100, 21);
            this.txtCPUFrequency.TabIndex = 7;
            // 
            // txtFreeSpaceOfDisk
            // 
            this.txtFreeSpaceOfDisk.Location = new System.Drawing.Point(519, 260);
            this.txtFreeSpaceOfDisk.Name = "txtFreeSpaceOfDisk";
            this.txtFreeSpaceOfDisk.Size = new System.Drawing.Size(100, 21);
            this.txtFreeSpaceOfDisk.TabIndex = 8;
            this.txtFreeSpaceOfDisk.Visible = false;
            // 
            // txtTotalPhysicalMemory
            // 
            this.txtTotalPhysicalMemory.Location = new System.Drawing.Point(330, 260);
            this.txtTotalPhysicalMemory.Name = "txtTotalPhysicalMemory";
            this.txtTotalPhysicalMemory.Size = new System.Drawing.Size(100, 21);
            this.txtTotalPhysicalMemory.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "PostURL:";
            // 
            // txtPostUrl
            // 
            this.txtPostUrl.Location = new System.Drawing.Point(95, 17);
            this.txtPostUrl.Name = "txtPostUrl";
            this.txtPostUrl.Size = new System.Drawing.Size(895, 21);
            this.txtPostUrl.TabIndex = 11;
            // 
            // txtPostPar
            // 
            this.txtPostPar.Location = new System.Drawing.Point(95, 44);
            this.txtPostPar.Name = "txtPostPar";
            this.txtPostPar.Size = new System.Drawing.Size(895, 21);
            this.txtPostPar.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(36, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "PostPar:";
            // 
            // btnPost
            // 
            this.btnPost.Location = new System.Drawing.Point(996, 17);
            this.btnPost.Name = "btnPost";
            this.btnPost.Size = new System.Drawing.Size(64, 49);
            this.btnPost.TabIndex = 14;
            this.btnPost.Text = "Post";
            this.btnPost.UseVisualStyleBackColor = true;
            this.btnPost.Click += new System.EventHandler(this.btnPost_Click);
            // 
            // btnSysInfo
            // 
            this.btnSysInfo.Location = new System.Drawing.Point(38, 163);
            this.btnSysInfo.Name = "btnSysInfo";
            this.btnSysInfo.Size = new System.Drawing.Size(75, 40);
            this.btnSysInfo.TabIndex = 16;
            this.btnSysInfo.Text = "系统信息";
            this.btnSysInfo.UseVisualStyleBackColor = true;
            this.btnSysInfo.Click += new System.EventHandler(this.btnSysInfo_Click);
            // 
            // lblSysVersion
            // 
            this.lblSysVersion.AutoSize = true;
            this.lblSysVersion.Location = new System.Drawing.Point(36, 226);
            this.lblSysVersion.Name = "lblSysVersion";
            this.lblSysVersion.Size = new System.Drawing.Size(59, 12);
            this.lblSysVersion.TabIndex = 17;
            this.lblSysVersion.Text = "操作系统:";
            // 
            // txtSysVersion
            // 
            this.txtSysVersion.Location = new System.Drawing.Point(101, 223);
            this.txtSysVersion.Name = "txtSysVersion";
            this.txtSysVersion.Size = new System.Drawing.Size(100, 21);
            this.txtSysVersion.TabIndex = 18;
            // 
            // lblBit
            // 
            this.lblBit.AutoSize = true;
            this.lblBit.Location = new System.Drawing.Point(289, 228);
            this.lblBit.Name = "lblBit";
            this.lblBit.Size = new System.Drawing.Size(29, 12);
            this.lblBit.TabIndex = 19;
            this.lblBit.Text = "Bit:";
            // 
            // txtBit
            // 
            this.txtBit.Location = new System.Drawing.Point(330, 223);
            this.txtBit.Name = "txtBit";
            this.txtBit.Size = new System.Drawing.Size(100, 21);
            this.txtBit.TabIndex = 20;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(996, 228);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(64, 53);
            this.btnClear.TabIndex = 21;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lblSysInfo
            // 
            this.lblSysInfo.AutoSize = true;
            this.lblSysInfo.ForeColor = System.Drawing.Color.Blue;
            this.lblSysInfo.Location = new System.Drawing.Point(119, 177);
            this.lblSysInfo.Name = "lblSysInfo";
            this.lblSysInfo.Size = new System.Drawing.Size(137, 12);
            this.lblSysInfo.TabIndex = 22;
            this.lblSysInfo.Text = "正在获取系统信息......";
            this.lblSysInfo.Visible = false;
            // 
            // btnPut
            // 
            this.btnPut.Location = new System.Drawing.Point(996, 150);
            this.btnPut.Name = "btnPut";
            this.btnPut.Size = new System.Drawing.Size(64, 53);
            this.btnPut.TabIndex = 23;
            this.btnPut.Text = "Put";
            this.btnPut.UseVisualStyleBackColor = true;
            this.btnPut.Click += new System.EventHandler(this.btnPut_Click);
            // 
            // lblVin
            // 
            this.lblVin.AutoSize = true;
            this.lblVin.Location = new System.Drawing.Point(590, 170);
            this.lblVin.Name = "lblVin";
            this.lblVin.Size = new System.Drawing.Size(29, 12);
            this.lblVin.TabIndex = 24;
            this.lblVin.Text = "Vin:";
            // 
            // txtVin
            // 
            this.txtVin.Location = new System.Drawing.Point(626, 167);
            this.txtVin.Name = "txtVin";
            this.txtVin.Size = new System.Drawing.Size(364, 21);
            this.txtVin.TabIndex = 25;
            // 
            // HttpSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1072, 536);
            this.Controls.Add(this.txtVin);
            this.Controls.Add(this.lblVin);
            this.Controls.Add(this.btnPut);
            this.Controls.Add(this.lblSysInfo);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.txtBit);
            this.Controls.Add(this.lblBit);
            this.Controls.Add(this.txtSysVersion);
            this.Controls.Add(this.lblSysVersion);
            this.Controls.Add(this.btnSysInfo);
            this.Controls.Add(this.btnPost);
            this.Controls.Add(this.txtPostPar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPostUrl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtTotalPhysicalMemory);
            this.Controls.Add(this.txtFreeSpaceOfDisk);
            this.Controls.Add(this.txtCPUFrequency);
            this.Controls.Add(this.lblTotalPhysicalMemory);
            this.Controls.Add(this.lblFreeSpaceOfDisk);
            this.Controls.Add(this.lblCPUFrequency);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lblURL);
            this.Controls.Add(this.txtGetUrl);
            this.Controls.Add(this.btnGet);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HttpSend";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HttpSend";
            this.Load += new System.EventHandler(this.HttpSend_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
