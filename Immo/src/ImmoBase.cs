using GALBERA;
using System;
using System.Collections.Generic;
using static VDS.Utils.VDSCore;

namespace Immo
{
    /// <summary>
    /// Default IImmo. Each sync routine reports GALBERA_CAN_CAN_NO_IMMO_FUNC until a vehicle class
    /// overrides it. Subclasses fill the routine error tables used by GetRoutineError.
    /// </summary>
    internal class ImmoBase : IImmo
    {
        protected Dictionary<int, string> routineErrorCodeForBCM = new Dictionary<int, string>();
        protected Dictionary<int, string> routineErrorCodeForEMS = new Dictionary<int, string>();

        protected const string PROG_VEH = "Prog_Veh";

        /// <summary>
        /// VDSCore's middleware, for the vehicle classes that import both VDS.Utils (which holds the
        /// MiddleWare class) and VDSCore's members.
        /// </summary>
        protected static VDS.Utils.MiddleWare MiddleWare { get { return VDS.Utils.VDSCore.MiddleWare; } }

        public virtual int SyncRoutineBNEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_NO_IMMO_FUNC;
            return result.galberaResult;
        }

        public virtual int SyncRoutineBNEO(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_NO_IMMO_FUNC;
            return result.galberaResult;
        }

        public virtual int SyncRoutineBOEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_NO_IMMO_FUNC;
            return result.galberaResult;
        }

        public bool Initialize(string vehicle)
        {
            Vehicle = vehicle;
            return true;
        }

        public string Vehicle
        {
            set;
            get;
        }

        /// <summary>
        /// Reads the routine status from the last two hex characters of the response and looks it
        /// up in the BCM or EMS table. For example "71037008" + "00" parses to 0. The result is the
        /// parsed code only when the table holds it; otherwise it is
        /// GALBERA_CAN_CAN_SAVE_ENCRYPT_KEY_RE_EXT.
        /// </summary>
        protected virtual int GetRoutineError(string strReq, string strRes, out string strMsg, EcuType type = EcuType.BCM)
        {
            // A response shorter than its request cannot carry a status byte, so it is rejected
            // before Substring can throw. strRes must not be null.
            if (strRes.Length < strReq.Length)
            {
                strMsg = "response length is not correct:" + strRes;
                return (int)GALBERAErrorCode.GALBERA_CAN_CAN_UNKNOWN_WSCALL;
            }
            try
            {
                string errorCodeHex = strRes.Substring(strRes.Length - 2, 2);
                var dicErrors = routineErrorCodeForBCM;
                if (type == EcuType.EMS)
                {
                    dicErrors = routineErrorCodeForEMS;
                }

                // Non-hex characters make this throw FormatException, which the catch below maps
                // to "Invalid routine error code".
                int errCode = Convert.ToInt32(errorCodeHex, 16);
                if (dicErrors.ContainsKey(errCode))
                {
                    strMsg = dicErrors[errCode];
                    return errCode;
                }
                else
                {
                    strMsg = "No such routine error code";
                    return (int)GALBERAErrorCode.GALBERA_CAN_CAN_SAVE_ENCRYPT_KEY_RE_EXT;
                }
            }
            catch (Exception)
            {
                strMsg = "Invalid routine error code";
                return (int)GALBERAErrorCode.GALBERA_CAN_CAN_SAVE_ENCRYPT_KEY_RE_EXT;
            }
        }

        protected enum EcuType
        {
            BCM,
            EMS,
        }
    }
}
