/*
 * Binds the MG709 engine and gearbox names to the BP11 and IP22 implementations, with changes in
 * each. The engine class points the instrument cluster lookup at IPK_11026900. It also replaces
 * the integrity check with routines 3103 and 3105, run in that order. The gearbox class writes
 * identifiers F110, F120 and F190 after programming and checks only the transport result of each
 * write, not the reply text.
 */
using System;
using Reprogramming.ZP11;
namespace Reprogramming.MG709
{
	class ECM_1085_EMS_11018400 : BP11.ECM_1085_EMS_11018400
	{
		public ECM_1085_EMS_11018400()
		{
			m_ipkName = "IPK_11026900";
			m_ipkFamily = "IPK";
		}

		/// <summary>
		/// Returns true only when 3103 replies with 7103 and 3105 then replies with text starting
		/// with 71. For each request, an empty reply after a failed transport gets code 1 and a
		/// link message. Any other failure stores the readable code and passes the raw reply to
		/// FormatTransExitErrorCode.
		/// </summary>
		protected override bool Checka_Programming_Integrity()
		{
			int resultOfTmp;
			int resultOfReadable = -1;
			string checkCommand = "3103";
			GALBERAHexaResult shr = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, checkCommand, false);
			resultOfTmp = shr.galberaResult;
			VDS.Utils.CheckResponse.CheckResponseCompletely(ref resultOfTmp, out resultOfReadable, 11, checkCommand, shr.hexaString);
			if (resultOfTmp != 0)
			{
				if (shr.hexaString.Length == 0)
				{
					BeginChangeStatus();
					m_Status.error_code = 1;
					m_Status.description = "Check Programming Integrity failed.";
					m_Status.cause = "Network problem or SAICMW not started.";
					EndChangeStatus();
					return false;
				}
				else
				{
					BeginChangeStatus();
					m_Status.error_code = resultOfReadable;
					EndChangeStatus();
					FormatTransExitErrorCode(shr.hexaString);
					return false;
				}

			}
			else
			{
				// The first routine needs its full echo 7103, while 3105 below only needs 71.
				if (!shr.hexaString.StartsWith("7103"))
				{
					BeginChangeStatus();
					m_Status.error_code = resultOfReadable;
					EndChangeStatus();
					FormatTransExitErrorCode(shr.hexaString);
					return false;
				}
			}
			checkCommand = "3105";
			shr = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, checkCommand, false);
			resultOfTmp = shr.galberaResult;
			VDS.Utils.CheckResponse.CheckResponseCompletely(ref resultOfTmp, out resultOfReadable, 11, checkCommand, shr.hexaString);
			if (resultOfTmp != 0)
			{
				if (shr.hexaString.Length == 0)
				{
					BeginChangeStatus();
					m_Status.error_code = 1;
					m_Status.description = "Check Programming Integrity2 failed.";
					m_Status.cause = "Network problem or SAICMW not started.";
					EndChangeStatus();
					return false;
				}
				else
				{
					BeginChangeStatus();
					m_Status.error_code = resultOfReadable;
					EndChangeStatus();
					FormatTransExitErrorCode(shr.hexaString);
					return false;
				}
			}
			else
			{
				if (!shr.hexaString.StartsWith("71"))
				{
					BeginChangeStatus();
					m_Status.error_code = resultOfReadable;
					EndChangeStatus();
					FormatTransExitErrorCode(shr.hexaString);
					return false;
				}
			}
			return true;
		}
	}
	class TCU_1002_TCU_11000200_PG1002 : IP22.TCU_1002_TCU_11001500
	{
		/// <summary>
		/// Writes three identifiers and returns false at the first transport failure, judged by the
		/// result after CheckResponseCompletely; the reply text is not checked.
		/// </summary>
		protected override bool _PostWriteReprData()
		{
			GetNCRRefNumber();
			int resultOfTmp;
			int resultOfReadable;
			// A fixed 01 follows the part number before the cut to 18 characters, so part number
			// 12345678 gives FFFFFFFF1234567801.
			string desRepairNo = string.Format("FFFFFFFFFFFF{0}{1:D2}", Conf.strPartNumber, 1);
			desRepairNo = desRepairNo.Substring(desRepairNo.Length - 18);
			string strRepairDate = "FFFFFFFFFFFF" + m_strNCFRef;
			strRepairDate = strRepairDate.Substring(strRepairDate.Length - 18);
			string strDTCNumber = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
			string nCrNumber = "FFFFFFFFFFFFFF";
			string cmdCUSTReprogReq = "2EF110" + desRepairNo + strDTCNumber;
			GALBERAHexaResult shrResult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmdCUSTReprogReq, false);
			resultOfTmp = shrResult.galberaResult;
			// The default code is -1 when the transport reported 0, otherwise the transport code.
			VDS.Utils.CheckResponse.CheckResponseCompletely(ref resultOfTmp, out resultOfReadable, ((resultOfTmp == 0) ? -1 : resultOfTmp), cmdCUSTReprogReq, shrResult.hexaString);
			if (resultOfTmp != 0)
			{
				_ChangeStatus(resultOfReadable, 0, "2EF110 failed", "");
				return false;
			}
			cmdCUSTReprogReq = "2EF120" + strRepairDate + nCrNumber;
			shrResult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmdCUSTReprogReq, false);
			resultOfTmp = shrResult.galberaResult;
			VDS.Utils.CheckResponse.CheckResponseCompletely(ref resultOfTmp, out resultOfReadable, ((resultOfTmp == 0) ? -1 : resultOfTmp), cmdCUSTReprogReq, shrResult.hexaString);
			if (resultOfTmp != 0)
			{
				_ChangeStatus(resultOfReadable, 0, "2EF120 failed", "");
				return false;
			}
			// F190 gets the repair number, followed by the same fields that F120 carries.
			cmdCUSTReprogReq = "2EF190" + desRepairNo + strRepairDate + nCrNumber;
			shrResult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmdCUSTReprogReq, false);
			resultOfTmp = shrResult.galberaResult;
			VDS.Utils.CheckResponse.CheckResponseCompletely(ref resultOfTmp, out resultOfReadable, ((resultOfTmp == 0) ? -1 : resultOfTmp), cmdCUSTReprogReq, shrResult.hexaString);
			if (resultOfTmp != 0)
			{
				_ChangeStatus(resultOfReadable, 0, "2EF190 failed", "");
				return false;
			}
			return true;
		}
	}
}
