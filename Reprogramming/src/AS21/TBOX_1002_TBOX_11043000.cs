/*
 * Reuses the whole IP2XM2 TBOX download sequence, changing only the key algorithm, the IPK name
 * and the ODO request/response pair.
 */
using GALBERA.DataTypes;
using VDS.Utils;

namespace Reprogramming.AS21
{
    class TBOX_1002_TBOX_11043000 : Reprogramming.IP2XM2.TBOX_1002_TBOX_11030000
	{
        public TBOX_1002_TBOX_11043000()
        {
            KeyAlgorithm(0x69);
            m_ipkName = "IPK_11001700";
            m_ipkFamily = "IPK";
            m_odoRequest = "22E101";
            m_odoResponse = "62E101";
        }

    }
}
