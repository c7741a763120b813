/*
 * Declares two structs with only private fields: a name paired with header text, and an ECUInfo
 * paired with a RawMessage.
 */
namespace VDS.Utils
{
    public struct ECUInfo
    {
        private string ECUName;
        private string MessageHead;
    }

    public struct ECURawData
    {
        private ECUInfo ECU_Information;
        private RawMessage ECU_RawMessage;
    }
}
