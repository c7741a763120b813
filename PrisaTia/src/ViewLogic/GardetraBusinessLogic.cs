using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using DevExpress.XtraSplashScreen;
using Newtonsoft.Json;
using PrisaTia.BindingData;
using PrisaTia.Common;
using PrisaTia.Entitys.VDS_ZNZD_01;

namespace PrisaTia.ViewLogic
{
    /// <summary>
    /// The calls to the guided repair service (GardetraServiceUrl in PrisaTia.config) and the
    /// rules that turn its answers into the choices shown on each row.
    /// </summary>
    public class GardetraBusinessLogic
    {
        /// <summary>The states a corrective action can be reported in, by status code.</summary>
        public static readonly Dictionary<string, string> CaStatuses = new Dictionary<string, string>
        {
            { "0", "未执行" },
            { "1", "已执行，已修复" },
            { "2", "已执行，未修复" }
        };

        /// <summary>
        /// Posts the data as JSON to the service's action and reads the reply as T. A failed call
        /// sets MainFauliListBindingData.isInterfaceErr, tells the user and gives default(T).
        /// </summary>
        public T GetResponseData<T>(string action, object data, SplashScreenManager splashScreenManager = null)
        {
            splashScreenManager?.ShowWaitForm();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(AppConfig.getConfig("GardetraServiceUrl") + action);
                request.Method = "POST";
                request.ContentType = "application/json";
                byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data));
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
                string reply;
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    reply = reader.ReadToEnd();
                }
                MainFauliListBindingData.isInterfaceErr = false;
                return JsonConvert.DeserializeObject<T>(reply);
            }
            catch (WebException ex)
            {
                MainFauliListBindingData.isInterfaceErr = true;
                splashScreenManager?.CloseWaitForm();
                splashScreenManager = null;
                CommonFactory.msgBox.showMsg(action + ": " + ex.Message);
                return default(T);
            }
            finally
            {
                splashScreenManager?.CloseWaitForm();
            }
        }

        /// <summary>
        /// The text of a corrective action status; an unknown status gives itself.
        /// </summary>
        public string FindDescriptionByStatus(string caStatus)
        {
            return CaStatuses.TryGetValue(caStatus, out string description) ? description : caStatus;
        }

        /// <summary>
        /// The result chosen for the test of this GUID (the symptom whose trStatus is "1"), or null.
        /// </summary>
        public string FindTcDescription(List<tcOperation> tcOperations, string guid)
        {
            tcOperation tc = tcOperations?.FirstOrDefault(t => t.GUID == guid);
            return tc?.perfectSymptoms?.FirstOrDefault(s => s.trStatus == "1")?.trDescription;
        }

        /// <summary>
        /// A copy of the table holding its first count rows.
        /// </summary>
        public DataTable DtSelectTop(int count, DataTable table)
        {
            DataTable top = table.Clone();
            foreach (DataRow row in table.Rows.Cast<DataRow>().Take(count))
            {
                top.ImportRow(row);
            }
            return top;
        }

        /// <summary>
        /// The choices of each row, by GUID: the corrective action states for a corrective action,
        /// the results of its test for a test.
        /// </summary>
        public void SetComboxListValue(List<caOperation> caOperations, List<tcOperation> tcOperations, string hdrUrl)
        {
            GardetraMainPageBindingData.comboxListValue.Clear();
            foreach (caOperation ca in caOperations ?? new List<caOperation>())
            {
                GardetraMainPageBindingData.comboxListValue[ca.GUID] = CaStatuses
                    .Select(s => new operation { GUID = ca.GUID, key = ca.caKey, value = s.Key, description = s.Value }).ToList();
            }
            foreach (tcOperation tc in tcOperations ?? new List<tcOperation>())
            {
                if (!GardetraMainPageBindingData.comboxListValue.ContainsKey(tc.GUID))
                {
                    GardetraMainPageBindingData.comboxListValue[tc.GUID] = (tc.perfectSymptoms ?? new List<perfectSymptoms>())
                        .Select(s => new operation { GUID = tc.GUID, key = s.trKey, value = s.trStatus, description = s.trDescription }).ToList();
                }
            }
        }
    }
}
