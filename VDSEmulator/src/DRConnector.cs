/*
 * Turns a vehicle's identity and a list of symptom codes into a link for the DR web front end.
 * GetDRUrl drives the whole flow: it runs two password grants against the token endpoint and swaps
 * the first grant's refresh token for an access token. It then posts the symptom request as JSON
 * to the DR API with that bearer token, and builds the link from the second grant's refresh token
 * and the asset id the API returns. The nested data-contract classes define the JSON on both sides
 * of these calls. Progress messages go to any handlers attached to OnLogging, and each HTTP
 * failure that carries a response becomes an Exception holding its status code and body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Web;

namespace VDSEmulator
{
    /// <summary>
    /// Holds no state besides the logging handlers, so each GetDRUrl call makes fresh requests and
    /// gets fresh tokens.
    /// </summary>
    public class DRConnector
    {
        /// <summary>
        /// Explicit accessors combine handlers into _onLogging and remove them from it, so several
        /// handlers can be attached and each is called in the order it was added.
        /// </summary>
        public event DRConnectorLoggingEventHandler OnLogging
        {
            add
            {
                this._onLogging += value;
            }
            remove
            {
                this._onLogging -= value;
            }
        }

        /// <summary>
        /// Null while no handler is attached; Log checks for that before invoking it.
        /// </summary>
        private DRConnectorLoggingEventHandler _onLogging;
        /// <summary>
        /// Every parameter except variableCodes and primaryVariable is passed through as text.
        /// variableCodes must hold at least one code. Returns the link built by ConstructDRUrl and
        /// lets exceptions from the token and post steps propagate to the caller.
        /// </summary>
        public string GetDRUrl(string tokenEndpoint, string clientId, string galberaKey, string userName, string drBaseUrl, string drApiBaseUrl,
            string vin, string bodyType, string engineModel, string engineType, string model, string modelYear, string vehicleMake,
            string serviceCenter, List<string> variableCodes, string primaryVariable = "")
        {

            // A null list fails here with NullReferenceException rather than this message. An
            // empty list stops the call before any network request.
            if (variableCodes.Count == 0)
            {
                throw new Exception("Variable codes are empty.");
            }

            // Create new tokens
            Log("Starting request token.");
            // Two separate grants give two refresh tokens. The first is spent getting the access
            // token, and the second travels in the returned link, so the link carries a token that
            // was not used here.
            TokenInfo token = GetToken(tokenEndpoint, clientId, galberaKey, userName);
            TokenInfo drToken = GetToken(tokenEndpoint, clientId, galberaKey, userName);
            Log("Token received.");

            // Get the refresh token
            var refreshToken = token.RefreshToken;

            // Retrieve access token from the refresh token
            var accessToken = GetTokenByRefreshToken(tokenEndpoint, clientId, refreshToken).AccessToken;

            // Get the DR refresh token
            var drRefreshToken = drToken.RefreshToken;

            // Construct request
            var primarySymptom = new VdsRequest.VdsSymptom()
            {
                VariableIdentifier = "CODE",
                VariableValue = "PRESENT",
            };
            // A blank or whitespace primaryVariable falls back to the first code: codes [P0300,
            // P0171] with "" give primary P0300. A given primaryVariable is used as is, even if
            // the list does not contain it.
            if (string.IsNullOrWhiteSpace(primaryVariable))
            {
                primarySymptom.IdentifierValue = variableCodes.First();
            }
            else
            {
                primarySymptom.IdentifierValue = primaryVariable;
            }

            var vdsSymptoms = new List<VdsRequest.VdsSymptom>();
            // Every code, the primary included, also goes into the symptom list, so a primary
            // taken from the list appears twice in the JSON. Duplicates in variableCodes are kept.
            foreach (var code in variableCodes)
            {
                var symptom = new VdsRequest.VdsSymptom()
                {
                    VariableIdentifier = "CODE",
                    VariableValue = "PRESENT",
                    IdentifierValue = code
                };
                vdsSymptoms.Add(symptom);
            }

            // Fleet, plate number, colour, mileage, control system and part number are left unset,
            // so they are sent as null, and mileage is sent as 0.
            var assetMetadata = new VdsRequest.AssetMetadataModel()
            {
                Vin = vin,
                BodyType = bodyType,
                EngineModel = engineModel,
                EngineType = engineType,
                Model = model,
                ModelYear = modelYear,
                VehicleMaker = vehicleMake,
            };

            // LdiName is not set here and is sent as null.
            var request = new VdsRequest()
            {
                ServiceCenterName = serviceCenter,
                PrimarySymptom = primarySymptom,
                VdsSymptoms = vdsSymptoms,
                AssetMetadata = assetMetadata
            };

            // Post the symptoms to get the url
            Log("Start requesting DR backend...");
            // accessToken comes from the refresh grant above, so this call must run after the
            // token steps.
            var response = PostSymptoms(drApiBaseUrl, accessToken, request);
            Log("Response retrieved.");

            // If the reply has no vsrAssetStatus object, VsrAssetStatus is null and this line
            // throws NullReferenceException.
            return ConstructDRUrl(drBaseUrl, drRefreshToken, response.VsrAssetStatus.AssetId, vin, serviceCenter);
        }

        /// <summary>
        /// Password grant asking for offline_access so a refresh token comes back. The password
        /// defaults to a fixed value and the extra galbera field carries the key.
        /// </summary>
        private TokenInfo GetToken(string tokenEndpoint, string clientId, string galberaKey, string userName, string password = "not_important")
        {
            Log("Starting request new token");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(tokenEndpoint);
            request.ContentType = "application/x-www-form-urlencoded";
            request.Method = "POST";

            // The body is form-encoded by hand, and HttpUtility.UrlEncode turns spaces into '+',
            // so user name "a b" is sent as username=a+b.
            var content = "grant_type=" + HttpUtility.UrlEncode("password");
            content += "&client_id=" + HttpUtility.UrlEncode(clientId);
            content += "&username=" + HttpUtility.UrlEncode(userName);
            content += "&password=" + HttpUtility.UrlEncode(password);
            content += "&scope=" + HttpUtility.UrlEncode("offline_access");
            content += "&galbera=" + HttpUtility.UrlEncode(galberaKey);

            byte[] bytes = Encoding.UTF8.GetBytes(content);

            // Prepairing the request
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength and the other headers must be set before GetRequestStream, because
            // they cannot change once the body is being written.
            request.ContentLength = bytes.Length;

            using (var requestStrream = request.GetRequestStream())
            {
                requestStrream.Write(bytes, 0, bytes.Length);
            }

            // Get the resposne
            try
            {
                // GetResponse throws WebException for 4xx and 5xx statuses, and the catch below
                // turns that into an Exception.
                var response = (HttpWebResponse)request.GetResponse();
                Stream dataStream = response.GetResponseStream();

                using (StreamReader reader = new StreamReader(dataStream))
                {
                    // The JSON is read straight from the response stream. Keys missing from the
                    // reply leave their properties null or 0.
                    return (TokenInfo)new DataContractJsonSerializer(typeof(TokenInfo)).ReadObject(dataStream);
                }
            }
            catch (WebException wex) // 400 for bad request , 401 for unauthorized
            {
                // A failure with no response, such as a DNS or connection error, goes to the caller
                // as its WebException.
                if (wex.Response == null) throw;
                // Get the error response
                var error = new StreamReader(wex.Response.GetResponseStream()).ReadToEnd();
                var status = (int)((HttpWebResponse)wex.Response).StatusCode;
                // The message joins status and body: a 401 with body {"error":"invalid_grant"}
                // gives "Error getting access token:401 - {"error":"invalid_grant"}".
                throw new Exception(string.Format("Error getting access token:{0} - {1}", status, error));
            }
        }

        /// <summary>
        /// Exchanges a refresh token for a new TokenInfo through the refresh_token grant, and
        /// GetDRUrl uses only its AccessToken. Request building and error handling match GetToken,
        /// with a different message prefix.
        /// </summary>
        private TokenInfo GetTokenByRefreshToken(string tokenEndpoint, string clientId, string refreshToken)
        {
            Log("Starting refreshing the token");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(tokenEndpoint);
            request.ContentType = "application/x-www-form-urlencoded";
            request.Method = "POST";

            var content = "grant_type=" + HttpUtility.UrlEncode("refresh_token");
            content += "&client_id=" + HttpUtility.UrlEncode(clientId);
            content += "&refresh_token=" + HttpUtility.UrlEncode(refreshToken);

            byte[] bytes = Encoding.UTF8.GetBytes(content);

            // Prepairing the request
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = bytes.Length;

            using (var requestStrream = request.GetRequestStream())
            {
                requestStrream.Write(bytes, 0, bytes.Length);
            }

            // Get the resposne
            try
            {
                var response = (HttpWebResponse)request.GetResponse();
                Stream dataStream = response.GetResponseStream();

                using (StreamReader reader = new StreamReader(dataStream))
                {
                    return (TokenInfo)new DataContractJsonSerializer(typeof(TokenInfo)).ReadObject(dataStream);
                }
            }
            catch (WebException wex) // 400 for bad request , 401 for unauthorized
            {
                // A failure without a response, such as a DNS or connection error, rethrows the
                // original WebException unchanged.
                if (wex.Response == null) throw;
                // Get the error response
                var error = new StreamReader(wex.Response.GetResponseStream()).ReadToEnd();
                var status = (int)((HttpWebResponse)wex.Response).StatusCode;
                throw new Exception(string.Format("Error refreshing token:{0} - {1}", status, error));
            }
        }

        private VdsResponse PostSymptoms(string drApiBaseUrl, string accessToken, VdsRequest request)
        {
            // The path is appended after a '/', so a base that ends in '/' gives a doubled slash:
            // "B/" becomes "B//galbera/vsr/".
            var uri = string.Format("{0}/galbera/vsr/", drApiBaseUrl);
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "POST";
            // The access token from the refresh grant authorizes this call as a bearer token.
            httpWebRequest.Headers.Add("Authorization", "Bearer " + accessToken);

            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                string requestBody;
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(VdsRequest));

                using (var stream = new MemoryStream())
                {
                    // The object is serialized to memory first, then decoded as UTF-8 text and
                    // written through the StreamWriter, which encodes it as UTF-8 again.
                    serializer.WriteObject(stream, request);
                    requestBody = Encoding.UTF8.GetString(stream.ToArray());
                }

                // Post symptom request
                streamWriter.Write(requestBody);
                streamWriter.Flush();
                // Closing the writer also closes the request stream, which finishes the body
                // before GetResponse.
                streamWriter.Close();
            }

            try
            {
                var response = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream dataStream = response.GetResponseStream();

                using (StreamReader reader = new StreamReader(dataStream))
                {
                    var serializer = new DataContractJsonSerializer(typeof(VdsResponse));
                    // Reads the reply into VdsResponse; GetDRUrl needs only VsrAssetStatus.AssetId
                    // from it.
                    return (VdsResponse)serializer.ReadObject(dataStream);
                }

            }
            catch (WebException wex) // 400 for bad request , 401 for unauthorized
            {
                if (wex.Response == null) throw;
                // Get the error response
                var error = new StreamReader(wex.Response.GetResponseStream()).ReadToEnd();
                var status = (int)((HttpWebResponse)wex.Response).StatusCode;
                // Status 400 with body "bad" gives "Error post symptom request:400 - bad".
                throw new Exception(string.Format("Error post symptom request:{0} - {1}", status, error));
            }
        }

        /// <summary>
        /// Builds the result link. The values are URL-encoded, so a token, VIN or centre name
        /// containing '&amp;', '#' or spaces cannot change the query.
        /// </summary>
        private string ConstructDRUrl(string drBaseUrl, string refreshToken, int assetId, string vin, string serviceCenter)
        {
            // Only drBaseUrl goes in unencoded, and it is followed directly by '?'. For example,
            // base "B", token "a b", asset 42, VIN "V1" and centre "North & Co" give
            // "B?rt=a+b&asset=42&vin=V1&sc=North+%26+Co".
            return string.Format("{0}?rt={1}&asset={2}&vin={3}&sc={4}",
                drBaseUrl, HttpUtility.UrlEncode(refreshToken), assetId, HttpUtility.UrlEncode(vin), HttpUtility.UrlEncode(serviceCenter));
        }


        /// <summary>
        /// Reply of the token endpoint. Only members marked DataMember are read, under the JSON
        /// names given.
        /// </summary>
        [DataContract]
        public class TokenInfo
        {
            [DataMember(Name = "access_token")]
            public string AccessToken { get; set; }
            [DataMember(Name = "token_type")]
            public string TokenType { get; set; }
            [DataMember(Name = "expires_in")]
            public int ExpiresIn { get; set; }
            [DataMember(Name = "refresh_token")]
            public string RefreshToken { get; set; }
            /// <summary>
            /// This property has no DataMember, so deserialization never sets it, and nothing here
            /// assigns it either; it stays DateTime.MinValue.
            /// </summary>
            public DateTime ExpireTime { get; set; }
        }

        /// <summary>
        /// JSON body posted to {drApiBaseUrl}/galbera/vsr/. Each member maps to the camelCase key
        /// given.
        /// </summary>
        [DataContract]
        public class VdsRequest
        {
            [DataMember(Name = "ldiName")]
            public string LdiName { get; set; }
            [DataMember(Name = "serviceCenterName")]
            public string ServiceCenterName { get; set; }
            [DataMember(Name = "assetMetadata")]
            public AssetMetadataModel AssetMetadata { get; set; }
            [DataMember(Name = "primarySymptom")]
            public VdsSymptom PrimarySymptom { get; set; }
            /// <summary>
            /// This is a field rather than a property, but it is still serialized because it is
            /// marked DataMember. GetDRUrl replaces the empty default list.
            /// </summary>
            [DataMember(Name = "vdsSymptoms")]
            public List<VdsSymptom> VdsSymptoms = new List<VdsSymptom>();

            /// <summary>
            /// One symptom. GetDRUrl fills it with variableIdentifier CODE, variableValue PRESENT
            /// and the code in identifierValue.
            /// </summary>
            [DataContract]
            public class VdsSymptom
            {
                [DataMember(Name = "identifierValue")]
                public string IdentifierValue { get; set; }
                [DataMember(Name = "variableIdentifier")]
                public string VariableIdentifier { get; set; }
                [DataMember(Name = "variableValue")]
                public string VariableValue { get; set; }
            }

            /// <summary>
            /// Vehicle description sent under assetMetadata. Every member except Mileage is a
            /// string.
            /// </summary>
            [DataContract]
            public class AssetMetadataModel
            {
                [DataMember(Name = "fleet")]
                public string Fleet { get; set; }
                [DataMember(Name = "vin")]
                public string Vin { get; set; }
                [DataMember(Name = "plateNumber")]
                public string PlateNumber { get; set; }
                [DataMember(Name = "bodyType")]
                public string BodyType { get; set; }
                [DataMember(Name = "bodyColor")]
                public string BodyColor { get; set; }
                [DataMember(Name = "engineModel")]
                public string EngineModel { get; set; }
                [DataMember(Name = "engineType")]
                public string EngineType { get; set; }
                [DataMember(Name = "model")]
                public string Model { get; set; }
                [DataMember(Name = "modelYear")]
                public string ModelYear { get; set; }
                [DataMember(Name = "vehicleMaker")]
                public string VehicleMaker { get; set; }
                /// <summary>
                /// Mileage is an int, so when it is unset it is sent as 0, not null.
                /// </summary>
                [DataMember(Name = "mileage")]
                public int Mileage { get; set; }
                [DataMember(Name = "electronicControlSystem")]
                public string ElectronicControlSystem { get; set; }
                [DataMember(Name = "controlPartNo")]
                public string ControlPartNo { get; set; }
            }
        }

        /// <summary>
        /// Reply of the symptom post.
        /// </summary>
        [DataContract]
        public class VdsResponse
        {
            [DataMember(Name = "vin")]
            public string Vin;
            [DataMember(Name = "vsrAssetStatus")]
            public VsrAssetStatusModel VsrAssetStatus { get; set; }
            /// <summary>
            /// The serializer creates the object without running field initializers, so a reply
            /// that lacks vsrFcStatuses leaves this null rather than empty.
            /// </summary>
            [DataMember(Name = "vsrFcStatuses")]
            public List<VsrFcStatus> VsrFcStatuses = new List<VsrFcStatus>();
            [DataMember(Name = "invalidSymptoms")]
            public List<string> InvalidSymptoms { get; set; }

            /// <summary>
            /// Carries assetId, the only value from the reply that GetDRUrl uses.
            /// </summary>
            [DataContract]
            public class VsrAssetStatusModel
            {
                [DataMember(Name = "assetAction")]
                public string AssetAction { get; set; }
                /// <summary>
                /// GetDRUrl puts this id into the link's asset parameter. A missing key reads as 0.
                /// </summary>
                [DataMember(Name = "assetId")]
                public int AssetId { get; set; }
            }

            [DataContract]
            public class VsrFcStatus
            {
                [DataMember(Name = "fcAction")]
                public string FcAction { get; set; }
                [DataMember(Name = "fcId")]
                public int FcId { get; set; }
            }
        }

        /// <summary>
        /// Calls every attached handler synchronously, with this connector as the source. When no
        /// handler is attached, the message is dropped.
        /// </summary>
        private void Log(string message)
        {
            if (_onLogging != null)
                _onLogging(this, message);
        }
    }
}
