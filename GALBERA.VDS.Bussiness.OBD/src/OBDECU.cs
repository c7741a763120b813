/*
 * Holds one ECU's OBD state and drives the Mode 01 and Mode 02 helpers, which write their results
 * straight into its lists. A caller runs the Mode 01 supported-PID chain first, since only its PID
 * 0x00 reply sets IsSupportOBD, and then the Mode 02 chain. When the Mode 02 chain ends, the PIDs
 * defined in the shared XML configuration are matched against the ECU's Mode 02 list to fill
 * SupportPIDParameters and SoftwareAndECUSupportPIDs. Those lists then drive the freeze-frame read
 * requests, and replies are decoded back into the matching parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALBERA.VDS.Bussiness.OBD
{
    public class OBDECU
    {
        internal bool _IsSupportOBD = false;
        public bool IsSupportOBD { get { return _IsSupportOBD; } set { _IsSupportOBD = value; } }
        /// <summary>
        /// This is static, so the configuration is read once, by the first OBDECU built in the
        /// process, and every later instance shares it.
        /// </summary>
        private static bool _IsInitial = false;

        private string _DTC = string.Empty;
        public string DTC { get { return _DTC; } set { _DTC = value; } }
        internal List<PIDParameter> _SupportPIDParameters = new List<PIDParameter>();
        public List<PIDParameter> SupportPIDParameters { get { return _SupportPIDParameters; } }

        private List<uint> _Mode2_ECUSupportPIDs = new List<uint>();
        public List<uint> Mode_ECUSupportPIDs { get { return _Mode2_ECUSupportPIDs; } }
        private List<uint> _Mode1_ECUSupportPIDs = new List<uint>();
        public List<uint> Mode1_ECUSupportPIDs { get { return _Mode1_ECUSupportPIDs; } }
        private List<uint> _SoftwareAndECUSupportPIDs = new List<uint>();
        internal List<uint> SoftwareAndECUSupportPIDs { get { return _SoftwareAndECUSupportPIDs; } }
        /// <summary>
        /// The path is resolved against the Windows Forms startup folder of the running executable.
        /// </summary>
        private static string _ConfigurationFilePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "OBDConfiguration.xml");
        /// <summary>
        /// These are the configured PID templates. They reach SupportPIDParameters only as copies.
        /// </summary>
        private static List<PIDParameter> _VDSSupportPIDParameters = new List<PIDParameter>();
       


        public OBDECU()
        {
            if (_IsInitial == false)
            {
                InitialConfiguration();
                _IsInitial = true;
            }
        }

        public List<byte> Mode01_GetSupportPIDRequestData(bool isFirstRequest, List<byte> lastResponseData, ResponseStatus status)
        {
            Mode01 CreateOBD = new Mode01();
            List<byte> requestData = CreateOBD.GetSupportPIDRequestData(isFirstRequest, lastResponseData, status, this);
            return requestData;
        }
        /// <summary>
        /// Get Support PID Request Data
        /// </summary>
        /// <param name="isFirstRequest">Is the First Request, if first time you request, set this parameter to true</param>
        /// <param name="lastResponseData">If request succes, the result will stored in this list</param>
        /// <param name="status">For Mode Parameter: Status: Positive = 1,Negative = 2,NoResponse = 3,</param>
        public List<byte> Mode02_GetSupportPIDRequestData(bool isFirstRequest, List<byte> lastResponseData, ResponseStatus status)
        {
            // A non-empty Mode 02 list on a first request means the list is already set. Returning
            // null tells the caller no query is needed and leaves the matched lists as they are.
            if (isFirstRequest && _Mode2_ECUSupportPIDs.Count != 0)//This PIDs already been determined by the end user
            {
                return null;
            }
            Mode02 CreateOBD = new Mode02();
            List<byte> requestData = CreateOBD.GetSupportPIDRequestData(isFirstRequest, lastResponseData, status, this);
            // These lists are cleared so a fresh chain rebuilds them. The helper itself clears the
            // Mode 02 PID list on a first request.
            if (isFirstRequest)
            {
                _SoftwareAndECUSupportPIDs.Clear();
                _SupportPIDParameters.Clear();
            }
            // An empty request means the chain has ended or a reply was rejected, so the
            // configured PIDs are matched now. Nothing is matched unless the Mode 01 chain set
            // IsSupportOBD.
            if (requestData == null || requestData.Count == 0)
            {
                if (IsSupportOBD)
                {
                    foreach (PIDParameter item in _VDSSupportPIDParameters)
                    {
                        if (_Mode2_ECUSupportPIDs.Contains(item.PID))
                        {
                            // Each match is copied so decoded values stay per ECU and the shared
                            // templates never carry a current value.
                            _SupportPIDParameters.Add(item.Copy());
                            if (!_SoftwareAndECUSupportPIDs.Contains(item.PID))
                            {
                                _SoftwareAndECUSupportPIDs.Add(item.PID);
                            }
                        }
                    }
                }
            }
            return requestData;
        }

        public bool Mode02_AnalysisDTCData(List<byte> responseData, ResponseStatus status)
        {
            Mode02 CreateOBD = new Mode02();
            // DTC becomes null when the reply is not a valid, non-zero freeze-frame DTC, and false
            // is returned in that case.
            _DTC = CreateOBD.AnalysisDTCData(responseData, status);
            if (string.IsNullOrEmpty(DTC))
            {
                return false;
            }
            return true;
        }

        public void Mode02_SetPIDValue(List<byte> lastResponseData)
        {

            Mode02 mode02 = new Mode02();
            // Every matched parameter receives the same reply. Mode02.SetPIDValue ignores it
            // unless byte 1 equals that parameter's PID, so only the matching parameter updates.
            foreach (PIDParameter item in SupportPIDParameters)
            {
                mode02.SetPIDValue(lastResponseData, item);
            }
        }

        #region Dynamic Test
        public List<byte> Mode02_GetRequestDataForReadPID(PIDParameter pID)
        {
            List<byte> requestData = new List<byte>();
            // A null parameter gives an empty request instead of an exception.
            if (pID == null)
            {
                return requestData;
            }
            Mode02 mode02 = new Mode02();
            requestData = mode02.GetRequestDataForReadPID(pID);
            return requestData;
        }

        #endregion

        #region Read Freeze Message

        #region Read Freeze DTC
        public List<byte> Mode02_GetRequestDataForReadFreezeDTC()
        {
            Mode02 CreateMode02 = new Mode02();
            return CreateMode02.GetReadDTCRequestData();
        }
        #endregion

        public List<List<byte>> Mode02_GetReadFreezeMessages()
        {
            List<List<byte>> freezeMessages = new List<List<byte>>();
            Mode02 mode02 = new Mode02();
            // One three-byte request is built per PID here. The list stays empty until a Mode 02
            // supported-PID chain has ended with IsSupportOBD set.
            foreach (uint item in SoftwareAndECUSupportPIDs)
            {
                List<byte> freezeMessage = mode02.GetReadFreezeMessage(item);
                if (freezeMessage != null && freezeMessage.Count != 0)
                {
                    freezeMessages.Add(freezeMessage);
                }
            }
            return freezeMessages;
        }
        #endregion

        private static void InitialConfiguration()
        {
            // Any exception, such as malformed XML, ends loading quietly and keeps whatever
            // parameters were added before it.
            try
            {
                if (System.IO.File.Exists(_ConfigurationFilePath))
                {
                    System.Xml.XmlDocument records = new System.Xml.XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched.
                    records.XmlResolver = null;
                    records.Load(_ConfigurationFilePath);

                    System.Xml.XmlNode pidParameters = records.DocumentElement.SelectSingleNode("PIDParameters");
                    if (pidParameters == null)
                    {
                        return;
                    }
                    System.Xml.XmlNodeList elements = pidParameters.SelectNodes("PID");
                    if (elements == null)
                    {
                        return;
                    }
                    foreach (System.Xml.XmlNode node in elements)
                    {
                        PIDParameter pidParameter = new PIDParameter();
                        // Only PID elements that pass every check in LoadXml are kept; the others
                        // are skipped without notice.
                        if (pidParameter.LoadXml(node))
                        {
                            _VDSSupportPIDParameters.Add(pidParameter);
                        }
                    }
                }
            }
            catch
            {
            }
        }

    }
}
