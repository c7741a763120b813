/*
 * Binds the MG708 names of two controllers to existing implementations. The engine class inherits
 * BP11 unchanged, and the gearbox class keeps the IP22 flow but replaces the post-programming
 * write. That write reads the NCR reference and VCI serial number, then writes identifiers F110,
 * F120 and F190 in order, stopping at the first one that fails.
 */
using System;
using System.Threading;
using Reprogramming.BP11;
namespace Reprogramming.MG708
{
	class ECM_1085_EMS_11018400 : BP11.ECM_1085_EMS_11018400
	{
		public ECM_1085_EMS_11018400()
		{
		}
	}
	class TCU_1002_TCU_11000200_PG1002 : IP22.TCU_1002_TCU_11001500
	{
		public TCU_1002_TCU_11000200_PG1002()
		{
		}

		/// <summary>
		/// Returns true only when all three writes pass; each needs a clean transport result and a
		/// reply starting with 6E.
		/// </summary>
		protected override bool _PostWriteReprData()
		{
			System.Threading.Thread.Sleep(500);
			GetNCRRefNumber();
			GetVCISerialNumber();
			string desRepairNo = "FFFFFFFFFFFF" + Conf.strPartNumber;
			// Keeps the rightmost 18 characters after F padding, so part number 12345678 gives
			// FFFFFFFFFF12345678. A part number under 6 characters makes Substring throw.
			desRepairNo = desRepairNo.Substring(desRepairNo.Length - 18);

			string strRepairDate = "FFFFFFFFFFFF" + this.m_strNCFRef;
			strRepairDate = strRepairDate.Substring(strRepairDate.Length - 18);

			string strDTCNumber = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
			string nCrNumber = "FFFFFFFFFFFFFF";

			int resultOfTmp;
			int resultOfReadable;
			string cmdCUSTReprogReq = "2EF110" + desRepairNo + strDTCNumber;
			GALBERAHexaResult shrResult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmdCUSTReprogReq, false);
			resultOfTmp = shrResult.galberaResult;
			// Passes -1 when the transport reported 0, otherwise the transport code itself.
			VDS.Utils.CheckResponse.CheckResponseCompletely(ref resultOfTmp, out resultOfReadable, ((resultOfTmp == 0) ? -1 : resultOfTmp), cmdCUSTReprogReq, shrResult.hexaString);
			if (resultOfTmp != 0 || !shrResult.hexaString.StartsWith("6E"))
			{
				_ChangeStatus(resultOfReadable, 0, "2EF110 failed", "");
				return false;
			}
			cmdCUSTReprogReq = "2EF120" + strRepairDate + nCrNumber;
			shrResult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmdCUSTReprogReq, false);
			resultOfTmp = shrResult.galberaResult;
			VDS.Utils.CheckResponse.CheckResponseCompletely(ref resultOfTmp, out resultOfReadable, ((resultOfTmp == 0) ? -1 : resultOfTmp), cmdCUSTReprogReq, shrResult.hexaString);
			if (resultOfTmp != 0 || !shrResult.hexaString.StartsWith("6E"))
			{
				_ChangeStatus(resultOfReadable, 0, "2EF120 failed", "");
				return false;
			}
			// F190 gets the same payload as F120.
			cmdCUSTReprogReq = "2EF190" + strRepairDate + nCrNumber;
			shrResult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmdCUSTReprogReq, false);
			resultOfTmp = shrResult.galberaResult;
			VDS.Utils.CheckResponse.CheckResponseCompletely(ref resultOfTmp, out resultOfReadable, ((resultOfTmp == 0) ? -1 : resultOfTmp), cmdCUSTReprogReq, shrResult.hexaString);
			if (resultOfTmp != 0 || !shrResult.hexaString.StartsWith("6E"))
			{
				_ChangeStatus(resultOfReadable, 0, "2EF190 failed", "");
				return false;
			}


			return true;
		}
	}
}
