/*
 * Wraps named web service calls used for ECU diagnostics. Each static method builds an anonymous
 * parameter object, sends it through WebConn.GetResponse, and deserializes the JSON reply into ECU
 * job functions, job maps, IOC configuration, vehicle data or download file lists. Login and ping
 * checks pick a service name from ApplicationConfig.VdsBrand and treat two fixed error messages as
 * failure. Most methods rethrow exceptions, while the login and ping checks return false and
 * getSAICA5A6 returns null. The static WorkShopName is shared state read by getSAICA5A6, and the
 * numbered ECUFunction methods all delegate to getECUJobFunctions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Windows.Forms;
using BaseConfig;
using WELDEMEX;
using System.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GALBERA.VDS.Web;
using VDS3.Common;
using NewWebLog;
using WebConnection.Entity;

namespace WebConnection
{
	public class ECUJobWeb : ApplicationConfig
	{

		/// <summary>
		/// The wor kshop name.
		/// 工位名称
		/// </summary>
		/// <value>The name of the wor kshop.</value>
		public static string WorkShopName { get; set; }

		public class LoginInfo
		{
			/// <summary>
			/// Gets or sets the session.
			/// </summary>
			/// <value>The session.</value>
			public string session { get; set; }
		}

		#region Service
		/// <summary>
		/// 获取ECU对应JOB函数的描述，主要是DataType和DataValue
		/// </summary>
		/// <param name="VehicleName">车型</param>
		/// <param name="ECUName">ECU名称</param>
		/// <param name="JobName">JOB名称</param>
		/// <returns></returns>
		public static List<ECUFunction> getECUJobFunctions(string VehicleName, string ECUName, string JobName)
		{
			object item = new { VehicleName = VehicleName, ECUName = ECUName, JobName = JobName };
			string jobDescription = string.Empty;
			try
			{
				string result = WebConn.GetResponse("GetECUJobFunctions", item);

				List<ECUFunction> functions = new List<ECUFunction>();

				functions = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ECUFunction>>(result);

				// Copies each response's separately serialized sub raw data into its raw data
				// object, for the KO and OK responses independently. When a sub list is present,
				// the matching raw data object must be non-null, otherwise the
				// NullReferenceException is rethrown to the caller.
				foreach (var function in functions)
				{
					if (function.m_ResponseKOSubRawData != null)
					{
						function.m_ResponseKORawData.subRawData = function.m_ResponseKOSubRawData;
					}
					if (function.m_ResponseOKSubRawData != null)
					{
						function.m_ResponseOKRawData.subRawData = function.m_ResponseOKSubRawData;
					}
				}

				return functions;
			}
			catch (Exception ex)
			{

				throw ex;
			}

		}
		public static IOCConfig GetIOCConfigfromIOCParameter(string Vehicle, string ECUName, string IOCParameter, DataValue.ServiceRole Active)
		{
			// Property names carry a get prefix, and Active is the DataValue.ServiceRole chosen by
			// the caller, such as ACTUATE, STOP or BOTH.
			var para = new { getVehicle = Vehicle, getECUName = ECUName, getIOCParameter = IOCParameter, getActive = Active };
			try
			{
				string result = WebConn.GetResponse("GetIOCConfigfromIOCParameter", para);
				return JsonConvert.DeserializeObject<IOCConfig>(result);

			}
			catch (Exception ex)
			{

				throw ex;
			}
		}

		/// <summary>
		/// 获取ECU对应integer对应的job功能（job目录+共享库目录）以及functionMap映射
		/// </summary>
		/// <param name="VehicleName">车型</param> 
		/// <param name="ECUName">ECU名称</param>
		/// <returns></returns>
		public static List<JobID> ECUJobMap(string VehicleName, string ECUName)
		{
			//para是用来给web传参的对象
			var para = new { VehicleName = VehicleName, ECUName = ECUName };
			string result = "";
			try
			{
				result = WebConn.GetResponse("ECUJobMap", para);
				List<JobID> ECUSMs = new List<JobID>();
				// A null or empty reply returns an empty list instead of passing an empty string
				// to the deserializer.
				if (result != null && result!="")
				{
					ECUSMs = JsonConvert.DeserializeObject<List<JobID>>(result);
				}
	
				return ECUSMs;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// valid for ECU support CAN Bus or not in CDC
		/// </summary>
		/// <returns></returns>
		public static Dictionary<string, bool> EcuIsCanBus(string VehicleName, string ECUName)
		{
			//para是用来给web传参的对象
			var para = new { VehicleName = VehicleName, ECUName = ECUName };
			try
			{
				string result = WebConn.GetResponse("EcuIsCanBus", para);
				// Maps each key in the reply to a flag. A reply that is not a JSON object of
				// booleans throws, and the exception is rethrown.
				return JsonConvert.DeserializeObject<Dictionary<string, bool>>(result);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public static System.Data.DataTable GetVehicleRTD(string VehicleName)
		{
			//para是用来给web传参的对象
			var para = new { VehicleName = VehicleName };
			try
			{
				string result = WebConn.GetResponse("GetVehicleRTD", para);
				// Newtonsoft.Json builds the DataTable from a JSON array of row objects, taking
				// the columns from the property names.
				return JsonConvert.DeserializeObject<System.Data.DataTable>(result);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

        public static bool getGALBERALogin()
        {
            string result = string.Empty;
            bool loginOk = false;
            try
            {
                // CDC and CDCENCRYPT brands use the CDC-specific login service, and every other
                // brand uses the default one.
                if(ApplicationConfig.VdsBrand == "CDC" || ApplicationConfig.VdsBrand == "CDCENCRYPT")
                {
                    result = WebConn.GetResponse("getGALBERALoginRequestCDC");
                }
                else
                {
                    result = WebConn.GetResponse("getGALBERALoginRequest");
                }

                // Success is inferred only from the absence of the two fixed connection error
                // messages, so any other reply counts as logged in. A null reply throws on Equals,
                // and the catch then returns false.
                if (result.Equals("服务器连接出现异常，请检查网络") || result.Equals("服务器连接出现问题，请重新登录"))
                {
                    loginOk = false;
                }
                else
                {
                    loginOk = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return loginOk;
            }
            return loginOk;
        }

        public static bool getSAICPINGREQ()
        {
			LogForvehicleIdentify log = new LogForvehicleIdentify();
			log.actionName = "authorization";
			log.subfunction = "heartbeat";
			// Starts as Failed and becomes Success only when the ping reply is not one of the two
			// error messages.
			log.result = "Failed";
			// Read outside the try, so a missing VdsMode app setting makes Trim throw and the
			// exception reaches the caller instead of producing false.
			log.vdsModel = ConfigurationManager.AppSettings["VdsMode"].Trim().ToUpper();
			log.session = Jobs.SessionID;
			// The timestamp is the local time minus one hour, with millisecond precision.
			log.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.fff");
			bool pingOk = false;
            try
            {
                string result = string.Empty;
                if (ApplicationConfig.VdsBrand == "CDC" || ApplicationConfig.VdsBrand == "CDCENCRYPT")
                {
                    result = WebConn.GetResponse("getGALBERAPingCDC");
                }
                else
                {
                    result = WebConn.GetResponse("getGALBERAPing");
                }

				if (result != "服务器连接出现异常，请检查网络" && result != "服务器连接出现问题，请重新登录")
                {
					log.result = "Success";
					pingOk = true;
                }
						// The queued entry carries dateTime, actionName, subfunction, vdsModel and
						// session, and result is not serialized. An entry is added whether or not
						// the ping succeeded.
						var logHex = new
						{
							dateTime = log.dateTime,
							actionName = log.actionName,
							subfunction = log.subfunction,
							vdsModel = log.vdsModel,
							session = log.session
						};
						LogProcessing.LogForAuthorizationList.Add(JsonConvert.SerializeObject(logHex));
					
            }
            catch (Exception ms)
            {
                return pingOk;
            }
            return pingOk;
        }

		public static List<EcuJobWeb_FileUrl_Entity> getGALBERAFileURL(string VIN, string Familyname, string Ecuname, string hardware, string Channel, string Vci)
		{
			try
			{
				string Session = Jobs.SessionID;
				string VARIANT = "ECU Base Mode Part Number";
				string PART_NUMBER = "DData";
				string[] EcuNamelog = Ecuname.Split('_');

				if (EcuNamelog.Length == 2)
				{
					Ecuname = EcuNamelog[0];
				}
				else if (EcuNamelog.Length == 3)
				{
					Ecuname = EcuNamelog[1];
				}
				// The service receives Familyname under the Ecuname field, so an empty Familyname
				// is what makes the Ecuname check below return null.
				Ecuname = Familyname;
				// Returns null without calling the service when the VIN, the session from
				// Jobs.SessionID, the family name, hardware, channel or VCI is null or empty.
				if(string.IsNullOrEmpty(VIN) || string.IsNullOrEmpty(Session) || string.IsNullOrEmpty(PART_NUMBER) || string.IsNullOrEmpty(Ecuname) || string.IsNullOrEmpty(VARIANT)
					||string.IsNullOrEmpty(hardware) || string.IsNullOrEmpty(Channel) || string.IsNullOrEmpty(Vci))
                {
					return null;
                }
				// The language sent comes from DBInstance.country, not from a parameter.
				string language = DBInstancenamespace.DBInstance.country;
				var para = new { VIN = VIN, Session = Session, PART_NUMBER = PART_NUMBER, Ecuname = Ecuname, VARIANT = VARIANT, Hardware = hardware,Channel= Channel, Vci= Vci, Language = language };
				return JsonConvert.DeserializeObject<List<EcuJobWeb_FileUrl_Entity>>(WebConn.GetResponse("GetDiagFile", para));

			}
			catch (Exception ex)
			{
				// The exception is written to the log file before it is rethrown.
				LogToFile.WriteLogTxt(ex, "");
				throw ex;
			}
		}

		public static List<object> getGALBERAFeatureInfo(string VIN, string Language)
		{
			var para = new { VIN = VIN, Language = Language };
			try
			{
				// The reply is parsed to an untyped object, which is a JObject for a JSON object,
				// and returned as the only element of a new list.
				var reply = JsonConvert.DeserializeObject<object>(WebConn.GetResponse("GetVehicleInfo", para));
				return new List<object>() { reply };
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public static string getSAICA5A6(string VehicleName, string Vin, string Session, string Language)
		{
			var para = new { VehicleName = VehicleName, WorkShopName = WorkShopName, Vin = Vin, Session = Session, Language = Language };
			// Outside VDS3 mode no request is made and null is returned.
			if (ApplicationConfig.VDSMode == "VDS3")
			{
				try
				{
					System.Reflection.MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
					// Example: a reply {"type":"X"} parses to a JObject, its First is the type
					// property, that property's First is the value X, and "X" is returned. The key
					// holds only the namespace, vehicle name and method name, so a cached reply is
					// reused across different Vin, Session and Language values. The TimeSpan
					// passed is thirty minutes, and any failure, including a reply without a first
					// property, falls to the empty catch and null.
					return ((Newtonsoft.Json.Linq.JValue)((Newtonsoft.Json.Linq.JToken)JsonConvert.DeserializeObject<object>(CacheHelper.GetCacheItem<string>(methodBase.ReflectedType.Namespace + VehicleName + methodBase.Name, () => WebConn.GetResponse("GetVehicleType", para), new TimeSpan(0, 30, 0)))).First.First).Value.ToString();
				}
				catch (Exception)
				{
				}
			}
            return null;
		}
		#endregion

		#region ECUFunction
		/// <summary>
		/// Each numbered wrapper in this region forwards its arguments unchanged to
		/// getECUJobFunctions, so the suffix does not alter the request, the result or the
		/// exceptions.
		/// </summary>
		public static List<ECUFunction> ECUFunction_1051(string VehicleName, string ECUName, string JobName)
		{
			return getECUJobFunctions(VehicleName, ECUName, JobName);
		}

		public static List<ECUFunction> ECUFunction_1001(string VehicleName, string ECUName, string JobName)
		{
			return getECUJobFunctions(VehicleName, ECUName, JobName);
		}

		public static List<ECUFunction> ECUFunction_1002(string VehicleName, string ECUName, string JobName)
		{
			return getECUJobFunctions(VehicleName, ECUName, JobName);
		}

		public static List<ECUFunction> ECUFunction_32(string VehicleName, string ECUName, string JobName)
		{
			return getECUJobFunctions(VehicleName, ECUName, JobName);
		}

		public static List<ECUFunction> ECUFunction_67(string VehicleName, string ECUName, string JobName)
		{
			return getECUJobFunctions(VehicleName, ECUName, JobName);
		}

		public static List<ECUFunction> ECUFunction_2005(string VehicleName, string ECUName, string JobName)
		{
			return getECUJobFunctions(VehicleName, ECUName, JobName);
		}

		public static List<ECUFunction> ECUFunction_2006(string VehicleName, string ECUName, string JobName)
		{
			return getECUJobFunctions(VehicleName, ECUName, JobName);
		}

		public static List<ECUFunction> ECUFunction_3333(string VehicleName, string ECUName, string JobName)
		{
			return getECUJobFunctions(VehicleName, ECUName, JobName);
		}

		public static List<ECUFunction> ECUFunction_1010(string VehicleName, string ECUName, string JobName)
		{
			return getECUJobFunctions(VehicleName, ECUName, JobName);
		}

		public static List<ECUFunction> ECUFunction_3336(string VehicleName, string ECUName, string JobName)
		{
			return getECUJobFunctions(VehicleName, ECUName, JobName);
		}

		public static List<ECUFunction> ECUFunction_1052(string VehicleName, string ECUName, string JobName)
		{
			return getECUJobFunctions(VehicleName, ECUName, JobName);
		}

		public static List<ECUFunction> ECUFunction_8001(string VehicleName, string ECUName, string JobName)
		{
			return getECUJobFunctions(VehicleName, ECUName, JobName);
		}

		public static List<ECUFunction> ECUFunction_1056(string VehicleName, string ECUName, string JobName)
		{
			return getECUJobFunctions(VehicleName, ECUName, JobName);
		}

		public static List<ECUFunction> ECUFunction_145(string VehicleName, string ECUName, string JobName)
		{
			return getECUJobFunctions(VehicleName, ECUName, JobName);
		}

		public static List<ECUFunction> ECUFunction_142(string VehicleName, string ECUName, string JobName)
		{
			return getECUJobFunctions(VehicleName, ECUName, JobName);
		}
		#endregion
	}

}
