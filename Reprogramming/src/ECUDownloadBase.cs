/*
 * Supplies the single diagnostic steps of an ECU reprogramming session as overridable methods:
 * switching to the programming vehicle, reading identification values, sending download, transfer
 * and transfer-exit requests, running check routines, and writing identification records back.
 * Each step sends one hex request through VDSCore.MiddleWare, mostly to Conf.strFamily and
 * Conf.strVariant, and the download, transfer, routine and write steps pass the reply to
 * CheckResponse.CheckResponseCompletely before judging it. Failures are reported in one of two
 * ways: by setting m_Status inside BeginChangeStatus/EndChangeStatus and then calling a
 * Format*ErrorCode method, or through _ChangeStatus, which also ends the transaction and reopens
 * Vehicle. The m_str* fields carry values read by earlier steps into _PostWriteReprData.
 */
using System;
using VDS.Utils;

namespace Reprogramming
{
	class ECUDownloadBase : ReprogramBase
	{
		/// <summary>
		/// _PostWriteReprData writes this value as upper-case hex into the last 12 digits of the
		/// VCI field. For 22222222 that is 153158E, which is padded to FFFFF153158E.
		/// </summary>
		protected uint m_nVCISerialNumber = 22222222;

		/// <summary>
		/// Holds ten hex digits from GetCaliOrSoftNumber. It is reset to all F before each read, so
		/// a failed read leaves that value.
		/// </summary>
		protected string m_strSoftwareNumber = "FFFFFFFFFF";

		/// <summary>
		/// Holds six characters set by either GetODO overload. Both overloads reset it to FFFFFF
		/// first.
		/// </summary>
		protected string m_strODOValue = "FFFFFF";

		/// <summary>
		/// Holds ten hex digits from GetNCRRefNumber. It is reset to all F before each read.
		/// </summary>
		protected string m_strNCFRef = "FFFFFFFFFF";

		protected string m_strCaliPartNumber = "";

		protected int m_nBlockSize = 256;

		protected int m_nReserved;

		/// <summary>Status code of a failed middleware call, as GetODO's 161; DEFAULTRESPONSE is added when the ECU refused.</summary>
		protected const int SAICAPIREAD = 161;
		protected const int DEFAULTRESPONSE = 1;

		/// <summary>
		/// Reads 22F1A0 from the configured ECU. Success is judged on galbeRa after
		/// CheckResponseCompletely, which takes it by ref; -1 is passed in place of a zero
		/// middleware result. The value kept is the ten characters after the first six of the
		/// reply, so 62F1A01234567890AB gives 1234567890. On failure, _ChangeStatus records
		/// nEcuRet, and that call also ends the transaction and reopens Vehicle.
		/// </summary>
		protected virtual bool GetCaliOrSoftNumber()
		{
			m_strSoftwareNumber = "FFFFFFFFFF";
			string exp = "22F1A0";
			var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exp, false);
			int galbeRa = galberaHexaResult.galberaResult;
			CheckResponse.CheckResponseCompletely(ref galbeRa, out int nEcuRet, (galbeRa != 0) ? galbeRa : -1, exp, galberaHexaResult.hexaString);

			if (galbeRa == 0 && galberaHexaResult.hexaString.Length > 6)
			{
				m_strSoftwareNumber = galberaHexaResult.hexaString.Substring(6);
				m_strSoftwareNumber = m_strSoftwareNumber.Substring(0, 10);

				return true;
			}

			_ChangeStatus(nEcuRet, 0, "GetCaliOrSoftNumber failed", "");

			return false;
		}

		/// <summary>
		/// Follows the same steps as GetCaliOrSoftNumber, but with 22F1A2, and fills m_strNCFRef.
		/// </summary>
		protected virtual bool GetNCRRefNumber()
		{
			m_strNCFRef = "FFFFFFFFFF";
			string exp = "22F1A2";
			var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exp, false);
			int galbeRa = galberaHexaResult.galberaResult;
			CheckResponse.CheckResponseCompletely(ref galbeRa, out int nEcuRet, (galbeRa != 0) ? galbeRa : -1, exp, galberaHexaResult.hexaString);

			if (galbeRa == 0 && galberaHexaResult.hexaString.Length > 6)
			{
				m_strNCFRef = galberaHexaResult.hexaString.Substring(6);
				m_strNCFRef = m_strNCFRef.Substring(0, 10);

				return true;
			}

			_ChangeStatus(nEcuRet, 0, "GetNCRRefNumber failed", "");

			return false;
		}

		/// <summary>
		/// Leaves m_nVCISerialNumber unchanged and reports success. A false return would stop
		/// _PostWriteReprData before anything is written.
		/// </summary>
		protected virtual bool GetVCISerialNumber()
		{
			return true;
		}

		/// <summary>
		/// Runs first in PrelogFunc, while the original vehicle is still open. Returning false ends
		/// PrelogFunc before the vehicle switch.
		/// </summary>
		protected virtual bool PreWriteReprData()
		{
			return true;
		}

		protected virtual void PreviewSentData()
		{
		}

		protected void _PreviewSentData(int blockSZ)
		{
		}

		/// <summary>
		/// Runs in PrelogFunc after the switch to PROG_VEH and before the transaction is begun.
		/// Returning false ends PrelogFunc.
		/// </summary>
		protected virtual bool _PrelogFunc()
		{
			return true;
		}

		/// <summary>
		/// The order matters: PreWriteReprData runs first, then the current vehicle is closed and
		/// PROG_VEH opened, then _PrelogFunc runs, and finally a transaction is begun on the
		/// configured ECU for the steps that follow. EpilogFunc switches back to Vehicle.
		/// </summary>
		protected virtual bool PrelogFunc()
		{
			if (PreWriteReprData() == false)
			{
				return false;
			}

			VDSCore.MiddleWare.GALBERACloseVehicle();

			if (VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)
			{
				// _ChangeStatus closes and reopens Vehicle, so a failed switch still ends on the
				// original vehicle.
				_ChangeStatus(-1, 0, "switch vehicle failed", "");

				return false;
			}

			if (_PrelogFunc() == false)
			{
				return false;
			}

			VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
			return true;
		}

		/// <summary>
		/// Reads with psRQ from the fixed IPK / IPK_Prog ECU inside its own transaction and keeps
		/// the six characters after the first six of the reply. pwsRet is SAICAPIREAD only when the
		/// transaction cannot begin. A failed read, or a reply of six characters or fewer, returns
		/// false with pwsRet 0. Status is never changed here.
		/// </summary>
		protected virtual bool GetODO(string psRQ, out int pwsRet)
		{
			bool odoRead = false;
			int errorCode = 0;
			m_strODOValue = "FFFFFF";

			var galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction("IPK", "IPK_Prog");

			if (galberaResult.galberaResult == 0)
			{
				var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa("IPK", "IPK_Prog", psRQ, false);

				if (galberaHexaResult.galberaResult == 0 && galberaHexaResult.hexaString.Length > 6)
				{
					odoRead = true;
					m_strODOValue = galberaHexaResult.hexaString.Substring(6);
					m_strODOValue = m_strODOValue.Substring(0, 6);
				}
				else
				{
					odoRead = false;
				}

				VDSCore.MiddleWare.SAICECUEndTransaction("IPK", "IPK_Prog");
			}
			else
			{
				odoRead = false;
				errorCode = SAICAPIREAD;
			}

			pwsRet = errorCode;
			return odoRead;
		}

		/// <summary>
		/// Unlike the other overload, the result only shows whether the transaction began and the
		/// request went through. A reply not starting with pResponse still returns true but leaves
		/// FFFFFF. On a match the rest of the reply is kept and cut to six characters if longer:
		/// pResponse A1B2C3 and reply A1B2C3001234FF give 001234. A shorter rest is kept whole.
		/// </summary>
		protected virtual bool GetODO(string family, string ecu, string psRQ, string pResponse)
		{
			bool ret = false;
			m_strODOValue = "FFFFFF";

			if (VDSCore.MiddleWare.SAICECUBeginTransaction(family, ecu).galberaResult == 0)
			{
				var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecu, psRQ, false);

				if (galberaHexaResult.galberaResult == 0)
				{
					if (galberaHexaResult.hexaString.Length >= pResponse.Length && galberaHexaResult.hexaString.Substring(0, pResponse.Length) == pResponse)
					{
						m_strODOValue = galberaHexaResult.hexaString.Substring(pResponse.Length);

						if (m_strODOValue.Length >= 6)
						{
							m_strODOValue = m_strODOValue.Substring(0, 6);
						}
					}

					ret = true;
				}
				else
				{
					ret = false;
				}

				VDSCore.MiddleWare.SAICECUEndTransaction(family, ecu);
			}
			else
			{
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// Begins a transaction on the configured ECU and sends 1101 as a functional request. It
		/// returns true whatever the middleware reports and leaves the transaction open.
		/// </summary>
		protected virtual bool ResetECU()
		{
			VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
			VDSCore.MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1101");

			return true;
		}

		/// <summary>
		/// Sends 1082 functionally to GEN_7DF_CANHS614 fifty times, 30 ms apart, so the calling
		/// thread is held for at least 1.5 s. It returns true whatever the replies are.
		/// </summary>
		protected virtual bool SetGlobalSlientMode2()
		{
			VDSCore.MiddleWare.SAICECUBeginTransaction("GEN_7DF", "GEN_7DF_CANHS614");

			for (int i = 0; i < 50; i++)
			{
				VDSCore.MiddleWare.GALBERAHexaFunctional("GEN_7DF", "GEN_7DF_CANHS614", "1082");
				System.Threading.Thread.Sleep(30);
			}

			VDSCore.MiddleWare.SAICECUEndTransaction("GEN_7DF", "GEN_7DF_CANHS614");

			return true;
		}

		/// <summary>
		/// All four Format methods share this pattern. They take the current Status, whose
		/// error_code and propotion the caller has just set, and replace description and cause
		/// based on the first two characters of strRes. They then store the result through
		/// _ChangeStatus, which also ends the transaction and reopens Vehicle. Because only the
		/// start of strRes is compared, it must begin with the two-digit code; any other start,
		/// including an empty string, gives the unknown entry. Here 35 gives InvalidKey and 36
		/// gives ExceededNumberOfAttempts.
		/// </summary>
		protected void FormatRequestKeyErrorCode(string strRes)
		{
			var downLoadStatusOutput = Status;

			if (strRes.StartsWith("22"))
			{
				downLoadStatusOutput.description = "conditionsNotCorrect";
				downLoadStatusOutput.cause = "The conditions are not correct for the request to be performed.";
			}
			else if (strRes.StartsWith("24"))
			{
				downLoadStatusOutput.description = "requestSequenceError";
				downLoadStatusOutput.cause = "The requested operation is NOT in the correct order for some grouped diagnostic services";
			}
			else if (strRes.StartsWith("35"))
			{
				downLoadStatusOutput.description = "InvalidKey";
				downLoadStatusOutput.cause = "The key calculated and returned by the tester is not correct.";
			}
			else if (strRes.StartsWith("36"))
			{
				downLoadStatusOutput.description = "ExceededNumberOfAttempts";
				downLoadStatusOutput.cause = "The maximium number of allowed Security Access attempts has been exceeded";
			}
			else if (strRes.StartsWith("37"))
			{
				downLoadStatusOutput.description = "RequiredTimeDelayNotExpired";
				downLoadStatusOutput.cause = "A delay timer has not elapsed";
			}
			else
			{
				downLoadStatusOutput.description = "Unknown send-key request error";
				downLoadStatusOutput.cause = "Unknown send-key request cause.";
			}

			_ChangeStatus(downLoadStatusOutput.error_code, downLoadStatusOutput.propotion, downLoadStatusOutput.description, downLoadStatusOutput.cause);
		}

		/// <summary>
		/// Recognises only 22 and 24. It is used by the transfer exit and by both routine checks.
		/// </summary>
		protected void FormatTransExitErrorCode(string strRes)
		{
			var downLoadStatusOutput = Status;

			if (strRes.StartsWith("22"))
			{
				downLoadStatusOutput.description = "conditionsNotCorrect";
				downLoadStatusOutput.cause = "The conditions are not correct for the request to be performed.";
			}
			else if (strRes.StartsWith("24"))
			{
				downLoadStatusOutput.description = "requestSequenceError";
				downLoadStatusOutput.cause = "The TransferData service has not been preceded by a valid RequestDownload service.";
			}
			else
			{
				downLoadStatusOutput.description = "Unknown transferring exit error";
				downLoadStatusOutput.cause = "Unknown transferring exit cause.";
			}

			_ChangeStatus(downLoadStatusOutput.error_code, downLoadStatusOutput.propotion, downLoadStatusOutput.description, downLoadStatusOutput.cause);
		}

		/// <summary>
		/// Adds 31, 71, 72 and 73 to the two codes of the exit mapping. It is used by
		/// SendTransferData.
		/// </summary>
		protected void FormatTransferErrorCode(string strRes)
		{
			var downLoadStatusOutput = Status;

			if (strRes.StartsWith("22"))
			{
				downLoadStatusOutput.description = "conditionsNotCorrect";
				downLoadStatusOutput.cause = "The conditions are not correct for the request to be performed.";
			}
			else if (strRes.StartsWith("24"))
			{
				downLoadStatusOutput.description = "requestSequenceError";
				downLoadStatusOutput.cause = "The TransferData service has not been preceded by a valid RequestDownload service.";
			}
			else if (strRes.StartsWith("31"))
			{
				downLoadStatusOutput.description = "requestOutOfRange";
				downLoadStatusOutput.cause = "A request parameter is not supported by the ECU, or is not within the limits defined.";
			}
			else if (strRes.StartsWith("71"))
			{
				downLoadStatusOutput.description = "transferDataSuspended";
				downLoadStatusOutput.cause = "The data transfer shall be aborted due to a fault.";
			}
			else if (strRes.StartsWith("72"))
			{
				downLoadStatusOutput.description = "GeneralProgrammingFailure";
				downLoadStatusOutput.cause = "A general programming failure that cannot be covered by other code has occurred";
			}
			else if (strRes.StartsWith("73"))
			{
				downLoadStatusOutput.description = "wrongBlockSequenceCounter";
				downLoadStatusOutput.cause = "An unexpected blockSequenceCounter was specified in the request.";
			}
			else
			{
				downLoadStatusOutput.description = "Unknown transferring error";
				downLoadStatusOutput.cause = "Unknown transferring cause.";
			}

			_ChangeStatus(downLoadStatusOutput.error_code, downLoadStatusOutput.propotion, downLoadStatusOutput.description, downLoadStatusOutput.cause);
		}

		/// <summary>
		/// Maps 22, 24, 31, 33 and 70, and is used by both download requests.
		/// </summary>
		protected void FormatDownloadErrorCode(string strRes)
		{
			var downLoadStatusOutput = Status;

			if (strRes.StartsWith("22"))
			{
				downLoadStatusOutput.description = "conditionsNotCorrect";
				downLoadStatusOutput.cause = "The conditions are not correct for the request to be performed.";
			}
			else if (strRes.StartsWith("24"))
			{
				downLoadStatusOutput.description = "requestSequenceError";
				downLoadStatusOutput.cause = "Not erase the memory first";
			}
			else if (strRes.StartsWith("31"))
			{
				downLoadStatusOutput.description = "requestOutOfRange";
				downLoadStatusOutput.cause = "A request parameter is not supported by the ECU, or is not within the limits defined.";
			}
			else if (strRes.StartsWith("33"))
			{
				downLoadStatusOutput.description = "securityAccessDenied";
				downLoadStatusOutput.cause = "The requested identifier is secured, and the necessary securityAccess has not been performed";
			}
			else if (strRes.StartsWith("70"))
			{
				downLoadStatusOutput.description = "uploadDownloadNotAccepted";
				downLoadStatusOutput.cause = "The requested download cannot be performed because the threshold is reach for reprogramming attempts. See details in section 4.4";
			}
			else
			{
				downLoadStatusOutput.description = "Unknown download service request error";
				downLoadStatusOutput.cause = "Unknown download service request cause.";
			}

			_ChangeStatus(downLoadStatusOutput.error_code, downLoadStatusOutput.propotion, downLoadStatusOutput.description, downLoadStatusOutput.cause);
		}

		/// <summary>
		/// Sends 3101DFFF and passes only when the middleware result is zero and the reply starts
		/// with 7101DFFF00, so 7101DFFF01 fails. The raw middleware result decides, not the value
		/// CheckResponseCompletely may rewrite. With no reply at all, error_code 1 and a fixed text
		/// are stored. Otherwise error_code is set to nEcuRet first, and FormatTransExitErrorCode
		/// then adds the text from the reply.
		/// </summary>
		protected virtual bool Checka_Programming_Integrity()
		{
			string exp = "3101DFFF";
			var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exp, false);

			int galberaResult = galberaHexaResult.galberaResult;
			CheckResponse.CheckResponseCompletely(ref galberaResult, out int nEcuRet, 2, exp, galberaHexaResult.hexaString);

			if (galberaHexaResult.galberaResult != 0)
			{
				if (galberaHexaResult.hexaString.Length == 0)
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
					m_Status.error_code = nEcuRet;
					EndChangeStatus();
					FormatTransExitErrorCode(galberaHexaResult.hexaString);
					return false;
				}
			}

			if (!galberaHexaResult.hexaString.StartsWith("7101DFFF00"))
			{
				BeginChangeStatus();
				m_Status.error_code = nEcuRet;
				EndChangeStatus();
				FormatTransExitErrorCode(galberaHexaResult.hexaString);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Has the same three outcomes as Checka_Programming_Integrity, but for 3101FF01 and the
		/// reply prefix 7101FF0100.
		/// </summary>
		protected virtual bool Check_Programming_Dependency()
		{
			string exp = "3101FF01";
			var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exp, false);

			int galberaResult = galberaHexaResult.galberaResult;
			CheckResponse.CheckResponseCompletely(ref galberaResult, out int nEcuRet, 2, exp, galberaHexaResult.hexaString);

			if (galberaHexaResult.galberaResult != 0)
			{
				if (galberaHexaResult.hexaString.Length == 0)
				{
					BeginChangeStatus();
					m_Status.error_code = 1;
					m_Status.description = "Check Programming Dependency failed.";
					m_Status.cause = "Network problem or SAICMW not started.";
					EndChangeStatus();
					return false;
				}
				else
				{
					BeginChangeStatus();
					m_Status.error_code = nEcuRet;
					EndChangeStatus();
					FormatTransExitErrorCode(galberaHexaResult.hexaString);
					return false;
				}
			}

			if (!galberaHexaResult.hexaString.StartsWith("7101FF0100"))
			{
				BeginChangeStatus();
				m_Status.error_code = nEcuRet;
				EndChangeStatus();
				FormatTransExitErrorCode(galberaHexaResult.hexaString);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sends 37 to close the transfer. Every failure stores the proportion 100 * (elapsedFrs +
		/// 1) / TotalFirmwareLength, so 999 of 2000 gives 50. The reply must start with 77 and the
		/// next two digits must be 00: 7700 passes, while 7712 sets error_code 1 with the text
		/// looked up from 12. Success leaves Status untouched.
		/// </summary>
		public virtual bool SendTransExit(int elapsedFrs, long checkSum)
		{	
			string request = "37";
			var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);

			int galberaResult = galberaHexaResult.galberaResult;
			CheckResponse.CheckResponseCompletely(ref galberaResult, out int nEcuRet, 2, request, galberaHexaResult.hexaString);

			if (galberaHexaResult.galberaResult != 0)
			{
				if (galberaHexaResult.hexaString.Length == 0)
				{
					BeginChangeStatus();
					m_Status.error_code = 1;
					m_Status.description = "Transfer data confirm failed.";
					m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
					m_Status.cause = "Network problem or SAICMW not started.";
					EndChangeStatus();
					return false;
				}
				else
				{
					BeginChangeStatus();
					m_Status.error_code = nEcuRet;
					m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
					EndChangeStatus();
					FormatTransExitErrorCode(galberaHexaResult.hexaString);
					return false;
				}
			}

			if (!galberaHexaResult.hexaString.StartsWith("77"))
			{
				BeginChangeStatus();
				// A reply that does not start with 77 gets error_code 2 here rather than nEcuRet.
				m_Status.error_code = 2;
				m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
				EndChangeStatus();
				FormatTransExitErrorCode(galberaHexaResult.hexaString);
				return false;
			}

			// Takes the two digits right after the positive reply code. A reply of exactly "77"
			// carries no status and is taken as "00", as NewDownload.SendTransExit takes it.
			string nServiceId = galberaHexaResult.hexaString.PadRight(4, '0').Substring(2, 2);

			if (!nServiceId.StartsWith("00"))
			{
				BeginChangeStatus();
				m_Status.error_code = 1;
				m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
				EndChangeStatus();
				FormatTransExitErrorCode(nServiceId);
				return false;
			}
			return true;
		}

		/// <summary>
		/// tranData is the whole request in hex. The expected reply is 76 plus its third and fourth
		/// characters, so 3601AABB expects exactly 7601, and any longer reply fails. Unlike in the
		/// routine checks, the value after CheckResponseCompletely decides. With no reply, the
		/// proportion is reset to 0.
		/// </summary>
		protected virtual bool SendTransferData(string tranData, int elapsedFrs)
		{
			string expectedReply = ("76" + tranData.Substring(2, 2)).ToUpper();
			string exp = tranData;

			var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exp, false);

			int galberaResult = galberaHexaResult.galberaResult;
			CheckResponse.CheckResponseCompletely(ref galberaResult, out int nEcuRet, 2, exp, galberaHexaResult.hexaString);

			if (galberaResult != 0 || galberaHexaResult.hexaString != expectedReply)
			{
				if (galberaHexaResult.hexaString.Length == 0)
				{
					BeginChangeStatus();
					m_Status.error_code = 1;
					m_Status.description = "Transfer data failed.";
					m_Status.propotion = 0;
					m_Status.cause = "Network problem or SAICMW not started.";
					EndChangeStatus();
					return false;
				}
				else
				{
					BeginChangeStatus();
					m_Status.error_code = nEcuRet;
					m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
					EndChangeStatus();
					FormatTransferErrorCode(galberaHexaResult.hexaString);
					return false;
				}
			}

			// Treats elapsedFrs as the bytes already sent and adds this block's length in bytes,
			// less the two leading request bytes. For example, 256 data bytes behind 3601 make 516
			// characters, or 258 bytes, so elapsedFrs 0 reports 256/total with a proportion of 100
			// * 256 / TotalFirmwareLength.
			string nServiceId = $"Transferring data on {elapsedFrs + tranData.Length / 2 - 2}/{TotalFirmwareLength}";
			BeginChangeStatus();
			m_Status.error_code = 0;
			m_Status.description = nServiceId;
			m_Status.cause = "";
			m_Status.propotion = (int)(100f * (elapsedFrs + tranData.Length / 2 - 2) / TotalFirmwareLength);
			EndChangeStatus();

			return true;
		}

		/// <summary>
		/// Builds 340044 plus the address and size as eight hex digits each. Short values are
		/// zero-padded and longer ones keep their first eight characters, so 8000 and 1F400 give
		/// 340044000080000001F400. Every failure returns 0, so 0 means no download. Otherwise the
		/// reply must start with 74, and everything from its fifth character on is read as one hex
		/// number, so 74200102 gives 258. A reply that cannot be parsed also returns 0.
		/// </summary>
		protected virtual int SendDownloadRequest(string memad, string memsz)
		{
			string exp = string.Format("340044{0}{1}", memad.PadLeft(8, '0').Substring(0, 8), memsz.PadLeft(8, '0').Substring(0, 8)).ToUpper();

			var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exp, false);

			int galberaResult = galberaHexaResult.galberaResult;
			CheckResponse.CheckResponseCompletely(ref galberaResult, out int nEcuRet, 2, exp, galberaHexaResult.hexaString);

			if (galberaHexaResult.galberaResult != 0)
			{
				if (galberaHexaResult.hexaString.Length == 0)
				{
					BeginChangeStatus();
					m_Status.error_code = 1;
					m_Status.description = "Download service request failed";
					m_Status.propotion = 0;
					m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
					EndChangeStatus();
					return 0;
				}
				else
				{
					BeginChangeStatus();
					// A rejecting reply sets error_code 2 here, whereas SendDownloadRequestVDS
					// uses nEcuRet.
					m_Status.error_code = 2;
					m_Status.propotion = 0;
					EndChangeStatus();
					FormatDownloadErrorCode(galberaHexaResult.hexaString);
					return 0;
				}
			}

			if (!galberaHexaResult.hexaString.StartsWith("74"))
			{
				BeginChangeStatus();
				m_Status.error_code = 2;
				m_Status.propotion = 0;
				EndChangeStatus();
				FormatDownloadErrorCode(galberaHexaResult.hexaString);
				return 0;
			}

			try
			{
				Convert.ToInt32(galberaHexaResult.hexaString.Substring(2, 1), 16);

				return Convert.ToInt32(galberaHexaResult.hexaString.Substring(4), 16);
			}
			catch (Exception)
			{
				return 0;
			}
		}

		/// <summary>
		/// Sends the same request as SendDownloadRequest but pads without truncating, so a value
		/// longer than eight digits is sent whole.
		/// </summary>
		protected virtual int SendDownloadRequestVDS(string memad, string memsz)
		{
			string exp =
					"340044" +
					memad.PadLeft(8, '0') +
					memsz.PadLeft(8, '0');
			exp = exp.ToUpper();
			var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exp, false);

			int galberaResult = galberaHexaResult.galberaResult;
			CheckResponse.CheckResponseCompletely(ref galberaResult, out int nEcuRet, 2, exp, galberaHexaResult.hexaString);

			if (galberaResult != 0)
			{
				if (galberaHexaResult.hexaString.Length == 0)
				{
					BeginChangeStatus();
					m_Status.error_code = 1;
					m_Status.description = "Download service request failed. ";
					m_Status.propotion = 0;
					m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
					EndChangeStatus();
					return 0;
				}
				else
				{
					BeginChangeStatus();
					m_Status.error_code = nEcuRet;
					m_Status.propotion = 0;
					EndChangeStatus();
					FormatDownloadErrorCode(galberaHexaResult.hexaString);
					return 0;
				}
			}

			if (!galberaHexaResult.hexaString.StartsWith("74"))
			{
				BeginChangeStatus();
				m_Status.error_code = 2;
				m_Status.propotion = 0;
				EndChangeStatus();
				FormatDownloadErrorCode(galberaHexaResult.hexaString);
				return 0;
			}

			int byteOfLen = 0;
			int blockSize = 0;

			// The third character of the reply gives how many length bytes follow from the fifth
			// character on. That many byte pairs are read when more digits remain; otherwise the
			// rest of the reply is read. So 742004001234 gives 0400, which is 1024, and 74200400
			// also gives 1024. A reply of five characters or fewer, a third character of 0 or not
			// hex, or a block size of zero gives status 116 and returns 0.
			if (galberaHexaResult.hexaString.Length > 5)
			{
				if (galberaHexaResult.hexaString[2] >= '0' && galberaHexaResult.hexaString[2] <= '9')
				{
					byteOfLen = Convert.ToInt32(galberaHexaResult.hexaString[2]) - '0';
				}
				else if (galberaHexaResult.hexaString[2] >= 'a' && galberaHexaResult.hexaString[2] <= 'f')
				{
					byteOfLen = Convert.ToInt32(galberaHexaResult.hexaString[2]) - 'a' + 10;
				}
				else if (galberaHexaResult.hexaString[2] >= 'A' && galberaHexaResult.hexaString[2] <= 'F')
				{
					byteOfLen = Convert.ToInt32(galberaHexaResult.hexaString[2]) - 'A' + 10;
				}

				if (galberaHexaResult.hexaString.Length - 4 > byteOfLen * 2)
				{
					blockSize = Convert.ToInt32(galberaHexaResult.hexaString.Substring(4, byteOfLen * 2), 16);
				}
				else
				{
					blockSize = Convert.ToInt32(galberaHexaResult.hexaString.Substring(4), 16);
				}
			}

			if (byteOfLen <= 0 || blockSize <= 0)
			{
				_ChangeStatus(116, 0, "Download service request failed.", "Network problem or SAICMW not started.");
				return 0;
			}

			return blockSize;
		}

		/// <summary>
		/// Closes the current vehicle and reopens Vehicle from Initialize, undoing the switch in
		/// PrelogFunc. It returns false if that open fails, without touching Status.
		/// </summary>
		public virtual bool EpilogFunc()
		{
			VDSCore.MiddleWare.GALBERACloseVehicle();

			if (VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1).galberaResult == 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Reads the software number, waits one second, then reads the NCF reference and the VCI
		/// serial, stopping at the first false; the two reads report their own failures. The values
		/// then go into two writes: F110 with the software number and F121 with the NCF reference,
		/// each followed by the same VCI serial, odometer and FFFF.
		/// </summary>
		protected virtual bool _PostWriteReprData()
		{
			if (GetCaliOrSoftNumber() == false)
			{
				return false;
			}

			System.Threading.Thread.Sleep(1000);

			if (GetNCRRefNumber() == false)
			{
				return false;
			}

			if (GetVCISerialNumber() == false)
			{
				return false;
			}

			// Each field is F-padded on the left and cut to its last digits: 10 for the two
			// numbers, 12 for the serial and 6 for the odometer. So ODO 1234 becomes FF1234, a
			// longer value keeps its tail, and each request is always 38 characters.
			string strSoftwareNumber = "FFFFFFFFFFFF" + m_strSoftwareNumber;
			strSoftwareNumber = strSoftwareNumber.Substring(strSoftwareNumber.Length - 10);

			string strNCFRef = "FFFFFFFFFFFF" + m_strNCFRef;
			strNCFRef = strNCFRef.Substring(strNCFRef.Length - 10);

			string strVciSerial = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
			strVciSerial = strVciSerial.Substring(strVciSerial.Length - 12);

			string strOdoValue = "FFFFFFFFFFFF" + m_strODOValue;
			strOdoValue = strOdoValue.Substring(strOdoValue.Length - 6);

			string exp = string.Format("2EF110{0}{1}{2}FFFF", strSoftwareNumber, strVciSerial, strOdoValue);

			var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exp, false);
			int galberaResult = galberaHexaResult.galberaResult;
			CheckResponse.CheckResponseCompletely(ref galberaResult, out int nEcuRet, (galberaResult != 0) ? galberaResult : -1, exp, galberaHexaResult.hexaString);

			// A failed first write stops here, before F121 is sent.
			if (galberaResult != 0)
			{
				_ChangeStatus(nEcuRet, 0, "2EF110 failed", "");

				return false;
			}

			exp = string.Format("2EF121{0}{1}{2}FFFF", strNCFRef, strVciSerial, strOdoValue);

			galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exp, false);
			galberaResult = galberaHexaResult.galberaResult;
			CheckResponse.CheckResponseCompletely(ref galberaResult, out nEcuRet, (galberaResult != 0) ? galberaResult : -1, exp, galberaHexaResult.hexaString);

			if (galberaResult != 0)
			{
				_ChangeStatus(nEcuRet, 0, "2EF121 failed", "");

				return false;
			}

			return true;
		}

		protected virtual void _ReverseSegments()
		{			
		}

		protected virtual void SetSKConf()
		{
		}

		protected virtual void _SetWritingSKConf()
		{
		}

		/// <summary>
		/// Sends 3B87 plus Conf.strPartNumber. The reply is not examined and Status is not changed.
		/// </summary>
		protected virtual void SetKLinePartNumber()
		{
			string exp;

			string strPartNumber = Conf.strPartNumber;
			exp = "3B87" + strPartNumber;
			VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exp, false);

		}

		/// <summary>
		/// Works like SetKLinePartNumber but sends 2EF187.
		/// </summary>
		protected virtual void SetPartNumber()
		{
			string exp = "2EF187" + Conf.strPartNumber;
			VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exp, false);
		}
	}
}
