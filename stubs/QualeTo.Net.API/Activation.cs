// Stand-in for the native activation client QualeTo.Net.API. The real client asks a licence
// server; no licence server can be had here, so every call is answered as refused: iACTIResult
// and iErrorCode are set to Refused and nothing else is filled.
namespace QualeTo.Net.API
{
    public struct ACTIActivationInfo
    {
        public int iACTIResult;
        public int iErrorCode;
        public byte ucActivateState;
        public uint ulComputerID;
        public uint ulRandomNumber;
        public string strClientCode;
        public string strActivateCode;
        public string strDeactivateCode;
        public string strProductVersionID;
        public string strTimeSpan;
    }

    public struct TALRIRIXManualActiInfo
    {
        public int iACTIResult;
        public string strClientCode;
        public string strProductVersionID;
        public uint ulCompluterID;
        public uint ulRandomNumber;
    }

    public struct ACTIActiProfil
    {
        public string strBase;
        public string strOption;
    }

    public unsafe struct ACTIActiProfilArray
    {
        public ACTIActiProfil* __ptr;
        public int __size;
    }

    public struct ACTIActivationProfilList
    {
        public int iACTIResult;
        public int iErrorCode;
        public string strClientCode;
        public ACTIActiProfilArray arrayProfils;
    }

    public static class Activation
    {
        /// <summary>The code every call returns: the licence server refused (it is not reachable).</summary>
        public const int Refused = 1;

        public static void ACTICheckLocal(string strClient, string strPassword, string strProductVID, string ulComputerID, ref ACTIActivationInfo result)
        {
            result.iACTIResult = result.iErrorCode = Refused;
        }

        public static void ACTIGetManualActiInfo(string strClient, string strPassword, string strProductVID, string strProfileOption, ref TALRIRIXManualActiInfo result)
        {
            result.iACTIResult = Refused;
        }

        public static void ACTIGetOnlineProfil(string strClient, string strPassword, string strProductVID, ref ACTIActivationProfilList result)
        {
            result.iACTIResult = result.iErrorCode = Refused;
        }

        public static void ACTIAutoActivate(string strClient, string strPassword, string strProductVID, int indexProfile, ref ACTIActivationInfo result)
        {
            result.iACTIResult = result.iErrorCode = Refused;
        }

        public static void ACTIManualActivate(string strClient, string strPassword, string strProductVID, string strProfileOption, uint ulComputerID, uint ulRandomNumber, string strActiCode, ref ACTIActivationInfo result)
        {
            result.iACTIResult = result.iErrorCode = Refused;
        }

        public static void ACTIDeactiAuto(string strClient, string strPassword, string strProductVID, ref ACTIActivationInfo result)
        {
            result.iACTIResult = result.iErrorCode = Refused;
        }

        public static void ACTIDeactiManual(string strClient, string strPassword, string strProductVID, ref ACTIActivationInfo result)
        {
            result.iACTIResult = result.iErrorCode = Refused;
        }
    }
}
