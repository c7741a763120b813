namespace VDS.Utils
{
    /// <summary>The IP21 MCE names its engine unit ECM: the replacement texts say ECM there instead of EMS.</summary>
    public class IP21MCEECUNameChangeHelper
    {
        public static string ChangingReplaceECUNameEMS2ECM(string vehicle, string strOldName)
        {
            return vehicle == "IP21MCE" ? strOldName.Replace("EMS", "ECM") : strOldName;
        }
    }
}
