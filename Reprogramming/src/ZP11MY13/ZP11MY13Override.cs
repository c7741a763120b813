/*
 * Defines the ZP11MY13 classes. The engine class is configured for key algorithm 3 with its own
 * odometer and NCR request and response pairs. The instrument cluster class is inherited from
 * ZP11EU, and the gearbox class writes identifiers F187, F110 and F121 after programming.
 */
using System.Threading;

namespace Reprogramming.ZP11MY13
{
	class EMS_1002_EMS_30000034_PG1002 : NewDownload
	{
		public EMS_1002_EMS_30000034_PG1002()
		{
			KeyAlgorithm(3);
			m_ipkName = "IPK_Prog";
			m_odoRequest = "22B101";
			m_odoResponse = "62B101";
			m_NCRNumRequest = "22F1A2";
			m_NCRNumResponse = "62F1A2";
		}
	}

	class IPK_1002_IPK_10022322_PG1002 : ZP11EU.IPK_1002_IPK_10022322_PG1002
	{
		public IPK_1002_IPK_10022322_PG1002()
		{
		}
	}

	class TCU_1002_AMT_10022760_PG1002 : ZP11.TCU_1002_AMT_10022760_PG1002
	{
		public TCU_1002_AMT_10022760_PG1002()
		{
		}
		/// <summary>
		/// Sends the three writes without checking any reply and always returns true. After F
		/// padding, the part number and NCR reference are cut to 10 characters and the odometer to
		/// 6.
		/// </summary>
		protected override bool _PostWriteReprData()
		{
			System.Threading.Thread.Sleep(500);
			GetNCRRefNumber();
			GetVCISerialNumber();
			string desRepairNo = "FFFFFFFFFFFF" + m_strNCFRef;//NCR
			desRepairNo = desRepairNo.Substring(desRepairNo.Length - 10);
			string strRepairDate;//date

			// m_nVCISerialNumber is written as hex, without leading zeros, and then padded to 12 digits.
			strRepairDate = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
			strRepairDate = strRepairDate.Substring(strRepairDate.Length - 12);

			string desOdoValue = "FFFFFF" + this.m_strODOValue;//Odo
			desOdoValue = desOdoValue.Substring(desOdoValue.Length - 6);

			string desDTCNumber = "FFFF";//DTC
			string Partnumber = "FFFFFFFFFF" + Conf.strPartNumber;
			Partnumber = Partnumber.Substring(Partnumber.Length - 10);
			// F187 holds only the part number. F110 and F121 share the serial, odometer and FFFF
			// fields and differ only in their first field.
			string cmdSaveRollCount = string.Format("2EF187{0}", Partnumber);
			VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmdSaveRollCount, false);


			string cmdSaveRepairNum = string.Format("2EF110{0}{1}{2}{3}", Partnumber, strRepairDate, desOdoValue, desDTCNumber);
			VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmdSaveRepairNum, false);

			string cmdWriteSupplierNum = string.Format("2EF121{0}{1}{2}{3}", desRepairNo, strRepairDate, desOdoValue, desDTCNumber);
			VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmdWriteSupplierNum, false);

			return true;
		}
	}
}
