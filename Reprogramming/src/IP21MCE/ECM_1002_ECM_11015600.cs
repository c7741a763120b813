/*
 * Configures a NewDownload variant with a fixed IPK name, an IPK family and a key algorithm
 * number. It replaces the post-write step with writes of identifiers F187, F110 and F121, built
 * from the part number, VCI serial, odometer text and NCF reference.
 */
using System;
using VDS.Utils;
using VDS.Utils.DataStruct;

namespace Reprogramming.IP21MCE
{
    class ECM_1002_ECM_11015600 : NewDownload
    {
        public ECM_1002_ECM_11015600()
        {
            m_ipkName = "IPK_11015600";
            m_ipkFamily = "IPK_1002";
            m_keyAlgorithm = 3;
        }

        protected override Boolean _PostWriteReprData()
        {
            // Neither read nor any write is checked, so the method returns true whatever the ECU
            // answers.
            System.Threading.Thread.Sleep(500);
            GetNCRRefNumber();
            GetVCISerialNumber();
            String mNCFRef = "FFFFFFFFFFFF" + m_strNCFRef;
            mNCFRef = mNCFRef.Substring(mNCFRef.Length - 10);
            String mSerialNo = String.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            mSerialNo = mSerialNo.Substring(mSerialNo.Length - 12);
            String mODO = "FFFFFFFFFFFF" + m_strODOValue;
            mODO = mODO.Substring(mODO.Length - 6);
            String _data_10APN = "FFFF";
            String partNumber;
            partNumber = "FFFFFFFFFF" + this.Conf.strPartNumber;
            // Keeps the last ten characters after F-padding: part number 12345678 becomes
            // FF12345678.
            partNumber = partNumber.Substring(partNumber.Length - 10);
            String cmd = String.Format("2EF187{0}", partNumber);
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
            cmd = String.Format("2EF110{0}{1}{2}{3}", partNumber, mSerialNo, mODO, _data_10APN);
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
            cmd = String.Format("2EF121{0}{1}{2}{3}", mNCFRef, mSerialNo, mODO, _data_10APN);
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
            return true;
        }
    }
}
