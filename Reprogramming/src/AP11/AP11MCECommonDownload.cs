/*
 * Fills base-class fields with the IPK family and name, and with the 22 read requests for odo and
 * NCR number data, each paired with its expected 62 positive reply.
 */
using Rush;

namespace Reprogramming.AP11
{
    class AP11MCECommonDownload : NewDownload
    {
        public AP11MCECommonDownload()
            : base()
        {
            m_ipkFamily = "IPK";
            m_ipkName = "IPK_Prog";
            m_odoRequest = "22E102";
            m_odoResponse = "62E102";
            m_NCRNumRequest = "22F1A2";
            m_NCRNumResponse = "62F1A2";
        }
    }
}
