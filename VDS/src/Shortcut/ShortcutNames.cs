// Names the shortcut routines give to the middleware's result types and codes.
global using GALBERAResultStruct = global::GALBERAResult;
global using SAICECUBeginTransactionResult = global::GALBERAResult;
global using GALBERA_RESULT = VDS.Utils.GALBERAErrorCode;
global using definitionGalberaResult = VDS.Utils.EMiddlewareReturn;

namespace VDS.Shortcut
{
    /// <summary>Vehicle models and ECU names the routines compare against.</summary>
    public static class GalberaConstant
    {
        public const string ECM_11015000 = "ECM_11015000";
        public const string EMS_11016000 = "EMS_11016000";
        public const string MODEL_AP11 = "AP11";
        public const string MODEL_AP12 = "AP12";
        public const string MODEL_IS12_18T = "IS12_18T";
    }
}
