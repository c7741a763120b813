/*
 * Defines the ZP11EU controller classes around one base, EMS_1002_ECM_11010900PG. That base
 * selects key algorithm 3, reads the NCR reference from identifier F1A2 and fetches the odometer
 * from the instrument cluster. The body controller and instrument cluster classes derive from it
 * and change the key algorithm. The body controller also checks the response code in the
 * transfer-exit reply and makes both final checks return true.
 */
using System;
namespace Reprogramming.ZP11EU
{
	class BCM_1002_BCM_10020258_PG1002 : EMS_1002_ECM_11010900PG
	{
		public BCM_1002_BCM_10020258_PG1002()
		{
			KeyAlgorithm(9);
			m_ipkName = "IPK_11010800";
			m_Request37 = "37";
		}

		/// <summary>
		/// Ends a block transfer with 37. Success needs a clean raw transport result, a reply
		/// starting with 77 and a second byte of 00; a bare 77 counts as 00. For 7701, the code 01
		/// goes to FormatTransExitErrorCode and false is returned.
		/// </summary>
		public override bool SendTransExit(int elapsedFrs, long checkSum)
		{

			int iResultTmp;
			int ret;

			string Request37 = "37";

			GALBERAHexaResult shr = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, Request37, false);
			ret = shr.galberaResult;
			VDS.Utils.CheckResponse.CheckResponseCompletely(ref ret, out iResultTmp, 2, Request37, shr.hexaString);


			// Branches on the raw transport result, while iResultTmp carries the readable code.
			if (shr.galberaResult != 0)
			{
				if (shr.hexaString.Length == 0)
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
					m_Status.error_code =  iResultTmp;
					m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
					EndChangeStatus();
					FormatTransExitErrorCode(shr.hexaString);
					return false;
				}
			}
			else
			{
				if (!shr.hexaString.StartsWith("77"))
				{
					BeginChangeStatus();
					m_Status.error_code = 2;
					m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
					EndChangeStatus();
					FormatTransExitErrorCode(shr.hexaString);
					return false;
				}
				else
				{
					string strCode = shr.hexaString.Length >= 4 ? shr.hexaString.Substring(2, 2) : "00";
					if (!strCode.StartsWith("00"))
					{
						BeginChangeStatus();
						m_Status.error_code = 1;
						m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
						EndChangeStatus();
						FormatTransExitErrorCode(strCode);
						return false;
					}

				}

			}

			return true;
		}
		protected override bool Checka_Programming_Integrity()
		{
			return true;
		}
		protected override bool Check_Programming_Dependency()
		{
			return true;
		}
	}

	class EMS_1002_ECM_11010900PG : NewDownload
	{
		public EMS_1002_ECM_11010900PG()
		{
			m_ipkName = "IPK_11010800";
			KeyAlgorithm(3);
		}

		/// <summary>
		/// The value read is stored in m_strNCFRef, and it needs at least 10 digits after 62F1A2 or
		/// Substring throws.
		/// </summary>
		protected override bool GetNCRRefNumber()
		{
			m_strNCFRef = "FFFFFFFFFF";
			string Request = "22F1A2";
			GALBERAHexaResult shr = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, Request, false);
			if (shr.galberaResult == 0 && shr.hexaString.StartsWith("62F1A2"))
			{
				m_strNCFRef = shr.hexaString.Substring(6);
				m_strNCFRef = m_strNCFRef.Substring(0, 10);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads the odometer from the instrument cluster. It closes the current vehicle, opens
		/// Vehicle and runs 22B101 inside a transaction on m_ipkFamily and m_ipkName. It then
		/// reopens PROG_VEH so the requests that follow go to the programming vehicle.
		/// m_strODOValue keeps at most 6 characters after 62B101 and stays FFFFFF otherwise. The
		/// result is true whenever the read's transport succeeded, even if the reply had another
		/// prefix.
		/// </summary>
		protected override bool GetODO(string psRQ, string pspResponse)
		{
			bool pbResult = false;
			m_strODOValue = "FFFFFF";

			VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
			VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);

			GALBERAHexaResult shr = new GALBERAHexaResult { galberaResult = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(m_ipkFamily, m_ipkName).galberaResult };
			if (shr.galberaResult == 0)
			{

				shr = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(m_ipkFamily, m_ipkName, "22B101", false);
				if (shr.galberaResult == 0)
				{
					if (shr.hexaString.StartsWith("62B101"))
					{
						m_strODOValue = shr.hexaString.Substring(6);
						if (m_strODOValue.Length>6)
						{
							m_strODOValue = m_strODOValue.Substring(0, 6);
						}
					}
					pbResult = true;
				}
				else
				{
					pbResult = false;
				}
				// The transaction is ended only on the path where it was opened.
				VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(m_ipkFamily, m_ipkName);

			}
			VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
			VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
			return pbResult;
		}
	}

	class EMS_1002_EMS_30000034_PG1002 : EMS_1002_ECM_11010900PG
	{
		public EMS_1002_EMS_30000034_PG1002()
		{
		}
	}

	class IPK_1002_IPK_10022322_PG1002 : EMS_1002_ECM_11010900PG
	{
		public IPK_1002_IPK_10022322_PG1002()
		{
			KeyAlgorithm(66);
		}
	}
}
