/*
 * Talks to a fault-case REST service through HttpWebRequest. Each public method builds a relative
 * path, gets a request from DRHelper, may write a JSON body made by DataContractJsonSerializer,
 * and reads back a JSON object, an image or a file. The constructor must finish first: it resolves
 * an LDI id for the context's vehicle type and stores it on the shared ContextManager, and
 * GetCorrectiveActions later puts that id in its query. Every method catches only WebException. It
 * logs the exception and rethrows it when no HTTP reply exists; otherwise it wraps the status code
 * and reply body in a plain Exception, except that a 404 gives null or nothing for the image and
 * PDF downloads.
 */
using Honeywell.Common;
using Honeywell.DataContract;
using VdsRequest = VDSEmulator.DRConnector.VdsRequest;
using VdsResponse = VDSEmulator.DRConnector.VdsResponse;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows.Forms;

namespace Honeywell.Services
{
    /// <summary>
    /// Keeps no per-call state; each method creates a fresh HttpWebRequest, so the only state
    /// shared between calls is the ContextManager.
    /// </summary>
    public class DRService
    {
        /// <summary>
        /// Passed to DRHelper and written by the constructor (LDIId), so any other holder of the
        /// same ContextManager sees the resolved id.
        /// </summary>
        private ContextManager _contextManager;
        /// <summary>
        /// Builds every request in this class except the PDF download, which goes to an absolute
        /// URL instead.
        /// </summary>
        private DRHelper _drHelper;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Makes a network call. GetLDIIdByVehicleType must return a positive id, or construction
        /// fails, so a DRService never exists without LDIId set. A WebException from that call also
        /// propagates out of the constructor.
        /// </summary>
        public DRService(ContextManager contextManager)
        {
            _contextManager = contextManager;
            _drHelper = new DRHelper(_contextManager);

            // _drHelper must already exist here, because GetLDIIdByVehicleType uses it to create
            // its request.
            var ldiId = GetLDIIdByVehicleType(new VehicleTypeRequest() { Name = contextManager.VehicleType });
            // Zero or negative covers the -1 result (no templates, or only deprecated ones) and
            // also a template whose LdiInfo is itself not positive.
            if (ldiId <= 0) throw new Exception($"Cannot find ldi id for: {contextManager.VehicleType}");

            _contextManager.LDIId = ldiId;
        }

        /// <summary>
        /// Builds a query on admin/faults and deserializes the reply into a FaultConditionList. The
        /// flags all, closed and repeat go out as 1 or -1, not true or false. Each optional filter
        /// is appended only when it is given, and -1 means "not set" for the two ids.
        /// </summary>
        public FaultConditionList GetFaultConditionList(int page = 0, int pageSize = 10,
           bool all = true, bool closed = false, bool repeat = false,
           DateTime? startDate = null, DateTime? endDate = null, string faultCaseStatus = null,
           long correctiveActionId = -1, long initialSymptomId = -1, string VIN = null, string clientName = "galbera",
           int? screenHeight = null)
        {
            // Example: all=true, closed=false, repeat=false gives all=1&closed=-1&repeat=-1.
            var faultCaseStatusAll = all ? "1" : "-1";
            var faultCaseStatusClosed = closed ? "1" : "-1";
            var faultCaseStatusRepeat = repeat ? "1" : "-1";
            // Only the date part is sent. .Date sets the time to midnight before
            // Helper.DateTimeToUnixTimeStamp converts it, so any two times on the same day give
            // the same value.
            var strStartDate = startDate.HasValue ? $"&startDate=" + Helper.DateTimeToUnixTimeStamp(startDate.Value.Date).ToString() : "";
            var strEndDate = endDate.HasValue ? $"&endDate=" + Helper.DateTimeToUnixTimeStamp(endDate.Value.Date).ToString() : "";
            // faultCaseStatus and VIN are inserted without URL encoding, so they must already be
            // valid query text; a space or & in them would change the query.
            var strStateNames = string.IsNullOrEmpty(faultCaseStatus) ? "" : "&stateNames=" + faultCaseStatus;
            // Only -1 means "no filter"; any other id, including 0, is sent.
            var strCorrectiveActionIds = correctiveActionId == -1 ? "" : "&correctiveActionId=" + correctiveActionId.ToString();
            var strPrimarySymptomIds = initialSymptomId == -1 ? "" : "&primarySymptomIds=" + initialSymptomId.ToString();
            var strVIN = string.IsNullOrEmpty(VIN) ? "" : "&vin=" + VIN;
            // hardcode for 4:3 aspect ratio screen resolution (1024x768)
            if ((screenHeight ?? Screen.PrimaryScreen.Bounds.Height) == 768) pageSize = 8;
            // clientName defaults to "galbera" and is always present in the query. The optional
            // filters follow, each already prefixed with '&' or empty.
            var strUrl = $"admin/faults?page={page}&pageSize={pageSize}&all={faultCaseStatusAll}&closed={faultCaseStatusClosed}&repeat={faultCaseStatusRepeat}&clientName={clientName}{strStartDate}{strEndDate}{strStateNames}{strCorrectiveActionIds}{strPrimarySymptomIds}{strVIN}";
            // CreateRequest receives only the relative path; joining it to a base address and any
            // headers are left to DRHelper.
            HttpWebRequest request = _drHelper.CreateRequest(strUrl, "GET", "application/json");
            try
            {
                // GetResponse throws WebException for error HTTP statuses as well as for transport
                // failures, so the catch below handles both.
                Stream objStream = ((HttpWebResponse)request.GetResponse()).GetResponseStream();
                using (StreamReader objReader = new StreamReader(objStream))
                {
                    // The serializer reads objStream directly. The StreamReader is there so that
                    // disposing it at the end of the using block also closes the response stream.
                    return (FaultConditionList)
                    new DataContractJsonSerializer(typeof(FaultConditionList)).ReadObject(objStream);
                }
            }
            catch (WebException ex)
            {
                // The exception is logged before the decision to rethrow or wrap, so every failure
                // is logged here once.
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                // ex.Response is null when no HTTP reply arrived, for example on DNS failure or
                // timeout. The WebException then goes to the caller as it is, in every catch block
                // below too.
                if (ex.Response == null) throw;
                // When a reply exists, its body and numeric status go into a new plain Exception.
                // The WebException is not set as InnerException, so callers that catch
                // WebException will not see these errors.
                string body = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                int status = (int)((HttpWebResponse)ex.Response).StatusCode;
                throw new Exception($"Error GetFaultConditionList:{status} - {body}");
            }
        }

        /// <summary>
        /// Turns vehicle metadata and a list of codes into a VdsRequest and posts it. Every code
        /// becomes a CODE/PRESENT symptom. The primary symptom is primaryVariable when it has
        /// non-whitespace text, otherwise the first code in the list.
        /// </summary>
        public VdsResponse CreateFaultCondition(string vin, string bodyType, string engineModel, string engineType, string model, string modelYear, string vehicleMake,
            long odo, string ecuName, string ecuHdNum, string serviceCenter, List<string> variableCodes, string primaryVariable = "")
        {
            var primary = new VdsRequest.VdsSymptom() { VariableIdentifier = "CODE", VariableValue = "PRESENT" };
            if (string.IsNullOrWhiteSpace(primaryVariable))
            {
                // First() throws InvalidOperationException when variableCodes is empty and
                // primaryVariable is blank, and ArgumentNullException when the list is null.
                primary.IdentifierValue = variableCodes.First();
            }
            else
            {
                // primaryVariable is used as given; it does not have to appear in variableCodes,
                // and the list is not changed.
                primary.IdentifierValue = primaryVariable;
            }

            List<VdsRequest.VdsSymptom> variables = new List<VdsRequest.VdsSymptom>();
            // Duplicate codes are kept, so the same code can appear more than once in VdsSymptoms.
            foreach (var variableCode in variableCodes)
            {
                variables.Add(
                    new VdsRequest.VdsSymptom()
                    {
                        VariableIdentifier = "CODE",
                        VariableValue = "PRESENT",
                        IdentifierValue = variableCode
                    }
                );
            }

            // Mileage takes odo cast to int. In C#'s default unchecked context, a value above
            // int.MaxValue (2,147,483,647) wraps to a negative number instead of failing.
            var assetMeta = new VdsRequest.AssetMetadataModel()
            {
                Vin = vin,
                BodyType = bodyType,
                EngineModel = engineModel,
                EngineType = engineType,
                Model = model,
                ModelYear = modelYear,
                VehicleMaker = vehicleMake,
                Mileage = (int)odo,
                ElectronicControlSystem = ecuName,
                ControlPartNo = ecuHdNum
            };

            var request = new VdsRequest()
            {
                ServiceCenterName = serviceCenter,
                PrimarySymptom = primary,
                VdsSymptoms = variables,
                AssetMetadata = assetMeta
            };

            // All network work and error handling happen in PostSymptoms.
            return PostSymptoms(request);
        }

        /// <summary>
        /// Posts the serialized request to galbera/vsr/ and reads back a VdsResponse. The body is
        /// written and the request stream closed before GetResponse is called.
        /// </summary>
        private VdsResponse PostSymptoms(VdsRequest request)
        {
            string path = $"galbera/vsr/";
            // CreateRequest is given GET, and the method is then set to POST. This must happen
            // before GetRequestStream, because HttpWebRequest refuses a body for a GET and does
            // not allow Method to change once the request has started.
            HttpWebRequest requestPost = _drHelper.CreateRequest(path, "GET", "application/json");
            requestPost.Method = "POST";

            // Failures while opening or writing the body, such as a connection error in
            // GetRequestStream, occur outside the try below, so they are neither logged nor
            // wrapped.
            using (var streamWriter = new StreamWriter(requestPost.GetRequestStream()))
            {
                string json;
                var serializer = new DataContractJsonSerializer(typeof(VdsRequest));
                using (var ms = new MemoryStream())
                {
                    // The JSON is built fully in memory as a UTF-8 string before anything goes to
                    // the request stream.
                    serializer.WriteObject(ms, request);
                    json = Encoding.UTF8.GetString(ms.ToArray());
                }
                streamWriter.Write(json);
                streamWriter.Flush();
                // Flush and Close finish the body inside the block; the using disposal that
                // follows is harmless on an already closed writer.
                streamWriter.Close();
            }

            try
            {
                Stream objStream = ((HttpWebResponse)requestPost.GetResponse()).GetResponseStream();
                using (StreamReader objReader = new StreamReader(objStream))
                {
                    return (VdsResponse)new DataContractJsonSerializer(typeof(VdsResponse)).ReadObject(objStream);
                }
            }
            catch (WebException ex)
            {
                // Uses the same error handling as GetFaultConditionList: log, rethrow when there
                // is no reply, otherwise wrap the status and body.
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                if (ex.Response == null) throw;
                string body = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                int status = (int)((HttpWebResponse)ex.Response).StatusCode;
                throw new Exception($"Error in posting symptom request: Status Code:{status} - Detail: {body}");
            }
        }

        /// <summary>
        /// Fetches one fault case as a FaultConditionModel.FaultCondition. The query flags are
        /// fixed, and a caller cannot change them.
        /// </summary>
        public FaultConditionModel.FaultCondition GetFaultConditionDetail(int fcId)
        {
            string path = $"faults/{fcId}?allCas=1&allTests=1&displayObservations=false";
            HttpWebRequest request = _drHelper.CreateRequest(path, "GET", "application/json");
            try
            {
                Stream objStream = ((HttpWebResponse)request.GetResponse()).GetResponseStream();
                using (StreamReader objReader = new StreamReader(objStream))
                {
                    return (FaultConditionModel.FaultCondition)
                    new DataContractJsonSerializer(typeof(FaultConditionModel.FaultCondition)).ReadObject(objStream);
                }
            }
            catch (WebException ex)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                // There is no 404 case here, so a missing fault case ends as an Exception carrying
                // status 404 and the reply body.
                if (ex.Response == null) throw;
                string body = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                int status = (int)((HttpWebResponse)ex.Response).StatusCode;
                throw new Exception($"Error GetFaultConditionList:{status} - {body}");
            }
        }
         
        /// <summary>
        /// Loads the whole dtcs list in one call, with no paging or filter, into a list of
        /// FaultConditionModel.Symptom.
        /// </summary>
        public List<FaultConditionModel.Symptom> GetSymptoms()
        {
            string path = $"dtcs";
            HttpWebRequest request = _drHelper.CreateRequest(path, "GET", "application/json");
            try
            {
                Stream objStream = ((HttpWebResponse)request.GetResponse()).GetResponseStream();
                using (StreamReader objReader = new StreamReader(objStream))
                {
                    return (List<FaultConditionModel.Symptom>)
                    new DataContractJsonSerializer(typeof(List<FaultConditionModel.Symptom>)).ReadObject(objStream);
                }
            }
            catch (WebException ex)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                if (ex.Response == null) throw;
                string body = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                int status = (int)((HttpWebResponse)ex.Response).StatusCode;
                throw new Exception($"Error GetSymptoms:{status} - {body}");
            }
        }

        /// <summary>
        /// Depends on the LDIId set by the constructor. caLike is sent with an empty value.
        /// </summary>
        public List<FaultConditionModel.CorrectiveAction> GetCorrectiveActions()
        {
            string path = $"caLike?Selected-LDI={_contextManager.LDIId}&caLike=";
            HttpWebRequest request = _drHelper.CreateRequest(path, "GET", "application/json");
            try
            {
                Stream objStream = ((HttpWebResponse)request.GetResponse()).GetResponseStream();
                using (StreamReader objReader = new StreamReader(objStream))
                {
                    return (List<FaultConditionModel.CorrectiveAction>)
                    new DataContractJsonSerializer(typeof(List<FaultConditionModel.CorrectiveAction>)).ReadObject(objStream);
                }
            }
            catch (WebException ex)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                if (ex.Response == null) throw;
                string body = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                int status = (int)((HttpWebResponse)ex.Response).StatusCode;
                throw new Exception($"Error GetCorrectiveActions:{status} - {body}");
            }
        }

        /// <summary>
        /// Downloads a document by id and decodes it as a System.Drawing Image. A 404 returns null,
        /// so callers must handle a null image.
        /// </summary>
        public Image GetTechnicalImage(long docId)
        {
            string path = $"docs/{docId}";
            HttpWebRequest request = _drHelper.CreateRequest(path, "GET", "application/json");
            try
            {
                byte[] data;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (BinaryReader reader = new BinaryReader(response.GetResponseStream()))
                    {
                        using (MemoryStream mStream = new MemoryStream())
                        {
                            // ReadBytes returns up to 1024 bytes and returns an empty array only
                            // at end of stream, so the loop copies the whole body in 1 KB chunks.
                            // Example: a 2,500-byte body is read as 1024, 1024 and 452 bytes, and
                            // then 0 ends the loop.
                            byte[] total = reader.ReadBytes(1024);

                            while (total.Length != 0)
                            {
                                mStream.Write(total, 0, total.Length);
                                total = reader.ReadBytes(1024);
                            }
                            
                            // The buffered bytes are copied into an array of exact size;
                            // MemoryStream.Read returns all remaining bytes in one call.
                            data = new byte[mStream.Length];
                            mStream.Position = 0;
                            mStream.Read(data, 0, data.Length);
                        }
                    }
                }

                // Image.FromStream throws ArgumentException when the bytes are not a supported
                // image format. That exception is not a WebException, so it reaches the caller
                // unwrapped. The MemoryStream is not disposed, because GDI+ needs the stream kept
                // open for as long as the Image is used.
                return Image.FromStream(new MemoryStream(data));
            }
            catch (WebException ex)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                if (ex.Response == null) throw;
                string body = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                int status = (int)((HttpWebResponse)ex.Response).StatusCode;
                // A 404 means "no image" and gives null; every other status is wrapped in an
                // Exception.
                if (status == 404) return null;
                else throw new Exception($"Error GetTechnicalImage:{status} - {body}");
            }
        }

        /// <summary>
        /// Saves the file at an absolute URL to targetPath. A null or empty url does nothing. A 404
        /// also returns quietly without creating a file, because File.Create runs only after
        /// GetResponse succeeds.
        /// </summary>
        public void GetTechPubPdf(string url, string targetPath)
        {
            if(string.IsNullOrEmpty(url)) return;

            // Uses WebRequest.Create directly instead of DRHelper, so nothing DRHelper sets on its
            // requests applies here.
            HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
            request.ContentType = "application/pdf";
            request.Method = "GET";
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        // File.Create overwrites any existing file at targetPath. IO errors here,
                        // such as a bad path or no access, are not WebExceptions and reach the
                        // caller unlogged.
                        using (var fileStream = File.Create(targetPath))
                        {
                            // If the response stream is null, the null check leaves an empty file
                            // behind.
                            stream?.CopyTo(fileStream);
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                if (ex.Response == null) throw;
                string body = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                int status = (int)((HttpWebResponse)ex.Response).StatusCode;
                if (status == 404) return;
                throw new Exception($"Error GetTechPubPdf:{status} - {body}");
            }
        }

        /// <summary>
        /// Deserializes the reply straight from the response stream into a list of
        /// FaultConditionClosedOption.
        /// </summary>
        public List<FaultConditionClosedOption> GetClosedOptions()
        {
            string path = $"closed-options";
            HttpWebRequest request = _drHelper.CreateRequest(path, "GET", "application/json");
            try
            {
                Stream objStream = ((HttpWebResponse)request.GetResponse()).GetResponseStream();
                return (List<FaultConditionClosedOption>)new DataContractJsonSerializer(typeof(List<FaultConditionClosedOption>)).ReadObject(objStream);
            }
            catch (WebException ex)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                if (ex.Response == null) throw;
                string body = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                int status = (int)((HttpWebResponse)ex.Response).StatusCode;
                throw new Exception($"Error GetClosedOptions:{status} - {body}");
            }
        }

        /// <summary>
        /// Sends closeRequest as JSON in a PUT to faults/{fcId}/state/closed. The reply body is
        /// read and discarded, so success shows only as a return without an exception.
        /// </summary>
        public void DoFaultConditionClose(int fcId, CloseRequest closeRequest)
        {
            string path = $"faults/{fcId}/state/closed";
            HttpWebRequest requestPost = _drHelper.CreateRequest(path, "GET", "application/json");
            requestPost.Method = "PUT";

            using (var streamWriter = new StreamWriter(requestPost.GetRequestStream()))
            {
                string json;
                var serializer = new DataContractJsonSerializer(typeof(CloseRequest));
                using (var ms = new MemoryStream())
                {
                    serializer.WriteObject(ms, closeRequest);
                    json = Encoding.UTF8.GetString(ms.ToArray());
                }
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            try
            {
                using (StreamReader resStream = new StreamReader(((HttpWebResponse)requestPost.GetResponse()).GetResponseStream()))
                {
                    // The whole reply is consumed before the reader and its underlying stream are
                    // disposed.
                    resStream.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                if (ex.Response == null) throw;
                string body = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                int status = (int)((HttpWebResponse)ex.Response).StatusCode;
                throw new Exception($"Error DoCloseTransition:{status} - {body}");
            }
        }
        /// <summary>
        /// Follows the same PUT pattern as DoFaultConditionClose, with a CloseRequestFixed body.
        /// caId is nullable, and a null id interpolates as empty text: fcId 12 with a null caId
        /// gives faults/12/cas//fixed.
        /// </summary>
        public void DoCorrectiveActionFixed(int fcId, long? caId, CloseRequestFixed closeRequest)
        {
            string path = $"faults/{fcId}/cas/{caId}/fixed";
            HttpWebRequest requestPost = _drHelper.CreateRequest(path, "GET", "application/json");
            requestPost.Method = "PUT";

            using (var streamWriter = new StreamWriter(requestPost.GetRequestStream()))
            {
                string json;
                var serializer = new DataContractJsonSerializer(typeof(CloseRequestFixed));
                using (var ms = new MemoryStream())
                {
                    serializer.WriteObject(ms, closeRequest);
                    json = Encoding.UTF8.GetString(ms.ToArray());
                }
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            try
            {
                using (StreamReader resStream = new StreamReader(((HttpWebResponse)requestPost.GetResponse()).GetResponseStream()))
                {
                    resStream.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                if (ex.Response == null) throw;
                string body = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                int status = (int)((HttpWebResponse)ex.Response).StatusCode;
                throw new Exception($"Error DoCloseTransition:{status} - {body}");
            }
        }
        /// <summary>
        /// Sets a corrective action's value using a ValueUpdate&lt;string&gt; body. The same null
        /// rule applies: fcId 12 with a null caId gives faults/12/cas/ with a trailing slash.
        /// </summary>
        public void DoCorrectiveActionPerformed(long fcId, long? caId, string value)
        {
            string path = $"faults/{fcId}/cas/{caId}";
            HttpWebRequest requestPut = _drHelper.CreateRequest(path, "GET", "application/json");
            requestPut.Method = "PUT";
            var requestData = new ValueUpdate<string> { Value = value };

            using (var streamWriter = new StreamWriter(requestPut.GetRequestStream()))
            {
                string json;
                var serializer = new DataContractJsonSerializer(typeof(ValueUpdate<string>));
                using (var ms = new MemoryStream())
                {
                    serializer.WriteObject(ms, requestData);
                    json = Encoding.UTF8.GetString(ms.ToArray());
                }
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            try
            {
                using (StreamReader resStream = new StreamReader(((HttpWebResponse)requestPut.GetResponse()).GetResponseStream()))
                {
                    resStream.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                if (ex.Response == null) throw;
                string body = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                int status = (int)((HttpWebResponse)ex.Response).StatusCode;
                throw new Exception($"Error DoCloseTransition:{status} - {body}");
            }
        }

        /// <summary>
        /// Sets a test's value on a fault case. The body is a ValueUpdate&lt;long&gt;, so the value
        /// goes out as a JSON number, not a string.
        /// </summary>
        public void DoFaultConditionTestUpdate(long fcId, long testId, long value)
        {
            string path = $"faults/{fcId}/tests/{testId}";
            HttpWebRequest requestPut = _drHelper.CreateRequest(path, "GET", "application/json");
            requestPut.Method = "PUT";
            var requestData = new ValueUpdate<long> { Value = value };

            using (var streamWriter = new StreamWriter(requestPut.GetRequestStream()))
            {
                string json;
                var serializer = new DataContractJsonSerializer(typeof(ValueUpdate<long>));
                using (var ms = new MemoryStream())
                {
                    serializer.WriteObject(ms, requestData);
                    json = Encoding.UTF8.GetString(ms.ToArray());
                }
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            try
            {
                using (StreamReader resStream = new StreamReader(((HttpWebResponse)requestPut.GetResponse()).GetResponseStream()))
                {
                    resStream.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                if (ex.Response == null) throw;
                string body = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                int status = (int)((HttpWebResponse)ex.Response).StatusCode;
                throw new Exception($"Error DoCloseTransition:{status} - {body}");
            }
        }

        /// <summary>
        /// Applies a state transition to a fault case. The enum's integer value goes into the path,
        /// so the numbers in FCSMTransition must match what the server expects. The reason travels
        /// in a TransitionRequest body.
        /// </summary>
        public void DoTransition(int fcId, FCSMTransition transition, string reason)
        {
            string path = $"faults/{fcId}/doTransition/{(int)transition}";
            HttpWebRequest requestPut = _drHelper.CreateRequest(path, "GET", "application/json");
            requestPut.Method = "PUT";

            using (var streamWriter = new StreamWriter(requestPut.GetRequestStream()))
            {
                string json;
                var transitionRequest = new TransitionRequest { Reason = reason };
                var serializer = new DataContractJsonSerializer(typeof(TransitionRequest));
                using (var ms = new MemoryStream())
                {
                    serializer.WriteObject(ms, transitionRequest);
                    json = Encoding.UTF8.GetString(ms.ToArray());
                }
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            try
            {
                using (StreamReader resStream = new StreamReader(((HttpWebResponse)requestPut.GetResponse()).GetResponseStream()))
                {
                    resStream.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                if (ex.Response == null) throw;
                string body = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                int status = (int)((HttpWebResponse)ex.Response).StatusCode;
                throw new Exception($"Error DoTransition:{status} - {body}");
            }
        }

        /// <summary>
        /// Posts the vehicle type filter for the first page of up to 100 asset templates and picks
        /// one LdiInfo. Templates beyond those 100 are never considered.
        /// </summary>
        public int GetLDIIdByVehicleType(VehicleTypeRequest request)
        {
            string path = $"assetTemplates/filtered?page=0&pageSize=100";
            HttpWebRequest requestPost = _drHelper.CreateRequest(path, "GET", "application/json");
            requestPost.Method = "POST";

            using (var streamWriter = new StreamWriter(requestPost.GetRequestStream()))
            {
                string json;
                var serializer = new DataContractJsonSerializer(typeof(VehicleTypeRequest));
                using (var ms = new MemoryStream())
                {
                    serializer.WriteObject(ms, request);
                    json = Encoding.UTF8.GetString(ms.ToArray());
                }
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            try
            {
                Stream objStream = ((HttpWebResponse)requestPost.GetResponse()).GetResponseStream();
                using (StreamReader objReader = new StreamReader(objStream))
                {
                    var result = (VehicleTypeResponse)
                      new DataContractJsonSerializer(typeof(VehicleTypeResponse)).ReadObject(objStream);
                    // An empty result and a list containing only deprecated entries both give -1,
                    // which the constructor turns into an exception.
                    if (result.Content.Count <= 0) return -1;
                    // Among the non-deprecated entries, the highest Id wins. Example: Id 3 (not
                    // deprecated), Id 7 (deprecated) and Id 5 (not deprecated) give the LdiInfo of
                    // Id 5.
                    var nodes = result.Content.OrderByDescending(vt => vt.Id).Where(vt => vt.IsLdiDeprecated == false);
                    var firstNode = nodes.FirstOrDefault();
                    if (firstNode == null) return -1;
                    return firstNode.LdiInfo;
                }
            }
            catch (WebException ex)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                if (ex.Response == null) throw;
                string body = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                int status = (int)((HttpWebResponse)ex.Response).StatusCode;
                throw new Exception($"Error in posting symptom request: Status Code:{status} - Detail: {body}");
            }
        }
    }
}
