namespace VDS.Utils
{
    /// <summary>Result codes of the middleware calls (galberaResult).</summary>
    public enum MiddleWareErrorCode
    {
        GALBERA_ERRORCODE__GALBERA_RESULT_SUCCESS = 0,
        GALBERA_ERRORCODE__GALBERA_RESULT_vehicleNotOpen = 110,
        GALBERA_ERRORCODE__GALBERA_RESULT_parameterNotDefined = 112,
        /// <summary>The ECU did not answer.</summary>
        GALBERA_ERRORCODE__GALBERA_RESULT_noResponse = 118,
        /// <summary>The ECU answered with a negative or unexpected reply.</summary>
        GALBERA_ERRORCODE__GALBERA_RESULT_negativeResponse = 119,
        /// <summary>No transaction of the ECU is open.</summary>
        GALBERA_ERRORCODE__GALBERA_RESULT_noTransaction = 120,
        GALBERA_ERRORCODE__GALBERA_RESULT_cableIsNotConnected = MWStub.GalberaMW.CableIsNotConnected,
        /// <summary>The simulation script is missing or can't be read.</summary>
        GALBERA_ERRORCODE__GALBERA_RESULT_scriptError = 202
    }

    /// <summary>Result codes of the immobiliser and security-access steps.</summary>
    public enum GALBERAErrorCode
    {
        GALBERA_RESULT_OK = 0,
        EECU_RESULT_SUCCESS = 0,
        EECU_RESULT_VOLTAGEHOLE = 1,
        GALBERA_CAN_CAN_SEED_KEY_KEY = 0x1001,
        GALBERA_CAN_CAN_CHECK_KEY,
        GALBERA_CAN_CAN_CHECK_ENCRYPT_KEY,
        GALBERA_CAN_CAN_UNLOCK_ECU,
        GALBERA_CAN_CAN_REQ_MSG,
        GALBERA_CAN_CAN_SAVE_KEY,
        GALBERA_CAN_CAN_SAVE_ENCRYPT_KEY_RE_EXT,
        GALBERA_CAN_CAN_STD_WRITE,
        GALBERA_CAN_CAN_GET_CRITERION,
        GALBERA_CAN_CAN_NO_IMMO_FUNC,
        GALBERA_CAN_CAN_UNKNOWN_WSCALL,
        GALBERA_CAN_CAN_UNDEFINED,
        GALBERA_CAN_ARC_FOR_CHECK_ROUTINE_07,
        GALBERA_CAN_ARC_FOR_CHECK_ROUTINE_74P
    }

    public enum GALBERAResultCode
    {
        GALBERA_NO_ERROR = 0,
        GALBERA_NOT_SURE_ERROR = 1
    }

    /// <summary>Result codes compared with galberaResult (an int) as they are.</summary>
    public static class GALBERAReturnCode
    {
        public const int noError = 0;
    }

    public enum EMiddlewareReturn
    {
        GALBERA_RETURN_VALUE_SUCCESS = 0,
        GALBERA_SUCCESS = 0,
        GALBERA_RES_OK = 0,
        ERR_NONE = 0
    }
}
