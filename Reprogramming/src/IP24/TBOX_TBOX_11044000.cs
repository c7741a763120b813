/*
 * Reuses the IP2XM2 TBOX class, passing 105 to KeyAlgorithm and setting its IPK family and name
 * and the 22B101/62B101 request pair.
 */
namespace Reprogramming.IP24
{
    class TBOX_TBOX_11044000 : IP2XM2.TBOX_1002_TBOX_11030000
    {
        public TBOX_TBOX_11044000()
        {
            KeyAlgorithm(105);

            m_ipkName = "IPK_11015600";
            m_ipkFamily = "IPK_1002";
            m_odoRequest = "22B101";
            m_odoResponse = "62B101";
        }
    }
}
