/*
 * Serves a fixed list of package files over HTTP to a client that first asks for the list with a
 * POST. The constructor configures a static HttpListener, shared by every instance, with the local
 * IP and port from MPUPPFControl. Start spawns a background thread that starts the listener and
 * posts one asynchronous accept. Each accepted request is handled in the callback, which then
 * posts the next accept, so requests run one after another. A POST stamps a task id onto every
 * MPUFileInfo and returns JSON naming each module and its URL. Later GETs stream the matching file
 * and set its Process to 100.
 */
namespace VDS.Pages.MPU
{
    using SYRINEX.Commons;
    using EventBus;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Threading;

    public class HttpServerClass
    {
        /// <summary>
        /// Static, so all instances share one listener, its prefixes and its listening state.
        /// </summary>
        private static HttpListener listener = new HttpListener();
        private readonly List<MPUFileInfo> PackgInfolist;
        /// <summary>
        /// Set by the first POST and never cleared by this class; GETs are dropped until it is
        /// true.
        /// </summary>
        private bool ReceivedPostFlag;
        /// <summary>
        /// Per-instance guard checked on the server thread, so one instance does not call
        /// listener.Start twice.
        /// </summary>
        private volatile bool _isStarted;

        /// <summary>
        /// The list is kept by reference, so the TaskId and Process values written here are visible
        /// to whoever owns it.
        /// </summary>
        public HttpServerClass(List<MPUFileInfo> infolist)
        {
            this.PackgInfolist = infolist;
            this.Init();
        }

        private void Init()
        {
            // Binds the port of the setting on the local host IP. On Windows, HttpListener needs administrator
            // rights or a URL reservation for this.
            string prefix = string.Format("http://{0}:{1}/", MPUPPFControl.LocalHostIP.ToString(), MPUPPFControl.HttpPort);
            listener.AuthenticationSchemes = AuthenticationSchemes.Anonymous;
            // The prefix collection belongs to the shared listener, so a second instance would
            // otherwise add the same prefix again.
            if (!listener.Prefixes.Contains(prefix))
            {
                listener.Prefixes.Add(prefix);
            }
        }

        public void Start()
        {
            // Skips spawning a thread when the shared listener is already running.
            if (!listener.IsListening)
            {
                new Thread(StartServer) { IsBackground = true }.Start();
            }
        }

        private void StartServer()
        {
            try
            {
                string prefix = string.Format("http://{0}:{1}/", MPUPPFControl.LocalHostIP.ToString(),
                    MPUPPFControl.HttpPort);
                if (this._isStarted)
                {
                    return;
                }
                // If this throws, for example because the prefix cannot be bound, the outer catch
                // logs the message and _isStarted stays false, so a later Start can try again.
                listener.Start();
                this._isStarted = true;
                CommonEvent.WriteLog(0, "SIPS MPU flash Server Start.......", LogKind.Message,
                    MPUPPFControl.ECUName);
                CommonEvent.WriteLog(0, "listen address:", LogKind.Message, MPUPPFControl.ECUName);
                CommonEvent.WriteLog(0, "accept client access in......" + prefix, LogKind.Message,
                    MPUPPFControl.ECUName);
                if (HttpServerClass.listener.IsListening)
                {
                    try
                    {
                        CommonEvent.WriteLog(0, "accept client access in......" + prefix, LogKind.Message,
                            MPUPPFControl.ECUName);
                        CommonEvent.WriteLog(0, "get client request", LogKind.Message, MPUPPFControl.ECUName);
                        // Only one accept is posted here; GetContextCallBack keeps the chain going
                        // by posting the next one after each request.
                        HttpServerClass.listener.BeginGetContext(GetContextCallBack, HttpServerClass.listener);
                    }
                    catch
                    {
                        CommonEvent.WriteLog(0, "server stop listener...", LogKind.Error, MPUPPFControl.ECUName);
                    }
                }
            }
            catch (Exception exception)
            {
                CommonEvent.WriteLog(0, exception.Message + "\r\n......", LogKind.Error, MPUPPFControl.ECUName);
            }
        }

        private void GetContextCallBack(IAsyncResult ar)
        {
            try
            {
                // Takes back the same listener object that was passed as state to BeginGetContext.
                HttpServerClass.listener = ar.AsyncState as HttpListener;
                // Throws once the listener is stopped or closed; the catch logs it and no further
                // accept is posted, which ends the chain.
                HttpListenerContext ctx = HttpServerClass.listener.EndGetContext(ar);
                // Runs synchronously on the callback thread, so the next request is not accepted
                // until this one is fully answered, including a whole file download.
                this.TaskProc(ctx);
                HttpServerClass.listener.BeginGetContext(GetContextCallBack, HttpServerClass.listener);
            }
            catch (Exception exception)
            {
                CommonEvent.WriteLog(0, exception.Message + "\r\n......", LogKind.Error, MPUPPFControl.ECUName);
            }
        }

        private void TaskProc(object ctx)
        {
            try
            {
                HttpListenerContext context = ctx as HttpListenerContext;
                if (ctx == null)
                {
                    CommonEvent.WriteLog(0, "request type error" + context.Request.Url, LogKind.Error,
                        MPUPPFControl.ECUName);
                }
                if (context.Request.HttpMethod == "POST")
                {
                    CommonEvent.WriteLog(0, "access client post request url, is " + context.Request.Url,
                        LogKind.Message, MPUPPFControl.ECUName);
                    this.ReceivedPostFlag = true;
                    string body = new StreamReader(context.Request.InputStream, System.Text.Encoding.UTF8).ReadToEnd();
                    // The last two characters of the body are read as a hex task id: a body ending
                    // in "1A" gives 26, and two hex digits give 0 to 255. A body shorter than two
                    // characters, or one ending in non-hex text, throws; the catch then logs a
                    // failure and no JSON is written.
                    int taskId = Convert.ToInt16(body.Substring(body.Length - 2, 2), 0x10);
                    context.Response.KeepAlive = true;
                    context.Response.StatusCode = 200;
                    context.Response.ContentType = "application/json";
                    context.Response.StatusDescription = "success";
                    StreamWriter writer = new StreamWriter(context.Response.OutputStream);
                    if (taskId >= 0)
                    {
                        new List<string>();
                        string json = string.Empty;
                        List<JObjectModule> modules = new List<JObjectModule>();
                        // Every file gets the same task id. ModuleID is the file extension with
                        // its dots trimmed, so "update.bin" becomes "bin".
                        foreach (MPUFileInfo info in this.PackgInfolist)
                        {
                            info.TaskId = taskId;
                            JObjectModule module = new JObjectModule
                            {
                                ModuleID = Path.GetExtension(info.Filename).Trim(new char[] { '.' }),
                                URL = info.URL
                            };
                            modules.Add(module);
                        }
                        // The reply is an indented JSON array of objects with ModuleID and URL
                        // keys.
                        json = JsonConvert.SerializeObject(modules, Formatting.Indented);
                        writer.Write(json);
                        writer.Flush();
                        writer.Close();
                        context.Response.Close();
                        CommonEvent.WriteLog(0, "post data send success", LogKind.Message,
                            MPUPPFControl.ECUName);
                    }
                }
                else if (context.Request.HttpMethod == "GET")
                {
                    // Until a POST has been handled, GET requests return here without anything
                    // being written.
                    if (!this.ReceivedPostFlag)
                    {
                        return;
                    }
                    Stream outputStream = context.Response.OutputStream;
                    CommonEvent.WriteLog(0, "access client get request url, is " + context.Request.RawUrl,
                        LogKind.Message, MPUPPFControl.ECUName);
                    // Strips the leading slash from the raw URL, so "/update.bin" is looked up as
                    // "update.bin"; a query string stays part of the name and stops it matching.
                    string fileName = context.Request.RawUrl.Substring(1, context.Request.RawUrl.Length - 1);
                    foreach (MPUFileInfo package in this.PackgInfolist)
                    {
                        // Names are compared exactly and case-sensitively; with no match the
                        // response is closed with no body.
                        if (fileName == package.Filename)
                        {
                            // 0x3200000 bytes is 50 MiB. Each Read fills at most that much, and
                            // each chunk is written and flushed before the next.
                            int bufferSize = 0x3200000;
                            byte[] buffer = new byte[bufferSize];
                            int bytesRead = 0;
                            int offset = 0;
                            // FileMode.Open throws when the file is missing, and the outer catch
                            // logs the failure.
                            FileStream fileStream = new FileStream(package.FilePath, FileMode.Open);
                            // The length and status must be set before the first write, because the
                            // headers go out with them.
                            context.Response.ContentLength64 = fileStream.Length;
                            context.Response.KeepAlive = true;
                            context.Response.StatusCode = 200;
                            context.Response.StatusDescription = "do well";
                            while ((bytesRead = fileStream.Read(buffer, offset, bufferSize)) > 0)
                            {
                                outputStream.Write(buffer, 0, bytesRead);
                                outputStream.Flush();
                            }
                            fileStream.Close();
                            package.Process = 100;
                            CommonEvent.WriteLog(0, package.FilePath + "mpu file send success", LogKind.Message,
                                MPUPPFControl.ECUName);
                        }
                    }
                    outputStream.Flush();
                    outputStream.Close();
                    context.Response.Close();
                }
            }
            catch (Exception exception)
            {
                CommonEvent.WriteLog(0, "send mpu file failed, error is:", LogKind.Message,
                    MPUPPFControl.ECUName);
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Reads the whole string as a JSON array into List&lt;T&gt;. A JSON null gives null, and
        /// malformed text throws a JsonException.
        /// </summary>
        public List<T> DeserializeJsonToList<T>(string json) where T : class
        {
            JsonSerializer serializer = new JsonSerializer();
            StringReader textReader = new StringReader(json);
            return serializer.Deserialize(new JsonTextReader(textReader), typeof(List<T>)) as List<T>;
        }

        /// <summary>
        /// Shape of each element in the POST reply; the property names become the JSON keys.
        /// </summary>
        private class JObjectModule
        {
            public string ModuleID { get; set; }

            public string URL { get; set; }
        }
    }
}
