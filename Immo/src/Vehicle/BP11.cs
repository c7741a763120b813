/*
 * Runs three immobilizer synchronization sequences between a body controller (BCM, called GIM in
 * the messages) and an engine controller (EMS) through the MiddleWare diagnostic layer. Each
 * routine first opens a transaction on the BCM and then on the EMS. It unlocks the controller it
 * is about to address with GALBERASetSKVConf, then sends a fixed series of hex request strings
 * with GALBERAHexa, checking each reply through CheckResponse.CheckResponseCompletely. The first
 * failing step sets result.message and returns a code, and the finally block closes both
 * transactions. Each switch back to a controller after the other one was addressed is preceded by
 * a fresh GALBERASetSKVConf call, so step order must be kept when editing.
 */
using System;
using System.Threading;
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace Immo.Vehicle
{
	/// <summary>
	/// BP11 overrides the three sync routines of ImmoBase and fills the inherited BCM
	/// routine-status table in its constructor.
	/// </summary>
	internal class BP11 : ImmoBase
	{
		/// <summary>
		/// Fills the inherited routineErrorCodeForBCM table, keyed by numeric routine status. Key 0
		/// maps to a success text, and keys 1–4, 11–13 and 21–22 map to message identifier strings.
		/// SyncRoutineBNEO asks GetRoutineError for a BCM decode after its final request.
		/// </summary>
		public BP11()
		{
			routineErrorCodeForBCM.Add(0, "Routine successfully completed");
			routineErrorCodeForBCM.Add(1, "1948");
			routineErrorCodeForBCM.Add(2, "1949");
			routineErrorCodeForBCM.Add(3, "1950");
			routineErrorCodeForBCM.Add(4, "1951");
			routineErrorCodeForBCM.Add(11, "1952");
			routineErrorCodeForBCM.Add(12, "1953");
			routineErrorCodeForBCM.Add(13, "1954");
			routineErrorCodeForBCM.Add(21, "1955");
			routineErrorCodeForBCM.Add(22, "1956");
		}

		/// <summary>
		/// Sequence whose messages describe writing the PIN to the BCM, generating and storing a
		/// cipher key there, and locking it. The EMS then gets its PIN and learns the key from the
		/// BCM, and finally the BCM teaches the key to the EMS. It returns 0 on success. A failing
		/// unlock returns its galberaResult, a failing request returns the responseErrorCode from
		/// CheckResponseCompletely, and an exception returns 1.
		/// </summary>
		public override int SyncRoutineBNEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
		{
			//Start BCM transaction
			result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);

			// If the BCM transaction cannot be opened, nothing else is sent. The nonzero code from
			// SAICECUBeginTransaction falls through to the final return unchanged.
			if (result.galberaResult == 0)
			{
				//Start EMS transaction
				result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);

				// On EMS open failure the try/finally below is never entered, so only the BCM
				// transaction is closed, in the else branch.
				if (result.galberaResult == 0)
				{
					try
					{
						// Unlocks the BCM. The literal name and numeric constant are identical on
						// every unlock in this class, while seed length, seed and key commands and
						// algorithm number come from the per-ECU SAConf, converted with
						// Convert.ToInt32.
						result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 785233285u, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
						if (result.galberaResult != 0)
						{
							result.message = "GIM: seed-key failed";
							// Returning here still runs finally, so both transactions are closed.
							return result.galberaResult;
						}

						// The PIN text is appended as-is after 3B10, so PINTar must already be hex
						// text for the request to be well formed.
						string strDIDWriteRequest = "3B10" + immoConf.BCM.PINTar;
						int responseErrorCode;
						GALBERAHexaResult hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						int galberaApiResult = hexaResult.galberaResult;
						// CheckResponseCompletely may rewrite galberaApiResult and sets
						// responseErrorCode from the reply. This BCM block passes 0x0A2 as its
						// code argument.
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						// Replies 7F3B78 and 7F3B22 do not stop the sequence: they are negative
						// responses to service 3B (response pending, conditions not correct in the
						// standard diagnostic numbering). The routine then carries on as if the
						// write had worked.
						if (galberaApiResult != 0 && hexaResult.hexaString != "7F3B78" && hexaResult.hexaString != "7F3B22")
						{
							result.message = "GIM: writing PIN failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						// Read-back request. No negative replies are tolerated here, so any
						// failure reported by the check ends the routine.
						strDIDWriteRequest = "2110";
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0)
						{
							result.message = "GIM: writing 2110 failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						// Appends 16 characters from ImmoHelper.GetImmoRandString under 3B54, the
						// step the failure text calls generating the cipher key. A new value is
						// drawn on every run, so a retried sync writes a different value.
						strDIDWriteRequest = "3B54" + ImmoHelper.GetImmoRandString(16);
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0 && hexaResult.hexaString != "7F3B78" && hexaResult.hexaString != "7F3B22")
						{
							result.message = "GIM: generate cipher key failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						// Read-back of the value written by the 3B54 request, with no tolerated
						// negative replies.
						strDIDWriteRequest = "2154";
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0)
						{
							result.message = "GIM: writing 2154 failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						// Starts routine 03 with the PIN, and 3303 then requests its result. Only
						// CheckResponseCompletely judges that result; its status byte is not
						// inspected here.
						strDIDWriteRequest = "3103" + immoConf.BCM.PINTar;
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0)
						{
							result.message = "GIM: writing PIN 3103 failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						strDIDWriteRequest = "3303";
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0)
						{
							result.message = "GIM: writing 3303 failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						// Lock step: starts routine 08 with the PIN. Negative replies 7F3178 and
						// 7F3122 to service 31 are tolerated in the same way as for the writes.
						strDIDWriteRequest = "3108" + immoConf.BCM.PINTar;
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0 && hexaResult.hexaString != "7F3178" && hexaResult.hexaString != "7F3122")
						{
							result.message = "GIM: lock failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						// Fetches the lock routine's result. Any failure reported by the check
						// ends the sequence.
						strDIDWriteRequest = "3308";
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0)
						{
							result.message = "GIM: routin result getting failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}



						// Switches to the EMS. It is unlocked with its own SAConf before any EMS
						// request, since the earlier unlock addressed the BCM only.
						result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 785233285u, Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand, immoConf.EMS.SAConf.strKeyCommand, Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
						if (result.galberaResult != 0)
						{
							result.message = "EMS: seed-key failed";
							return result.galberaResult;
						}

						// Writes the EMS PIN under 3BA7, with the same tolerated negative replies
						// as the BCM PIN write.
						strDIDWriteRequest = "3BA7" + immoConf.EMS.PINTar;
						hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0 && hexaResult.hexaString != "7F3B78" && hexaResult.hexaString != "7F3B22")
						{
							result.message = "EMS: write PIN failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						// 3109 carries no PIN, yet its failure reuses the "write PIN failed" text.
						// The two EMS steps can then only be told apart by responseErrorCode.
						strDIDWriteRequest = "3109";
						hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0)
						{
							result.message = "EMS: write PIN failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						// The EMS runs routine 06 with its PIN, described as learning the cipher
						// key from the BCM. This needs the BCM key steps above to have completed
						// first.
						strDIDWriteRequest = "3106" + immoConf.EMS.PINTar;
						hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0 && hexaResult.hexaString != "7F3178" && hexaResult.hexaString != "7F3122")
						{
							result.message = "EMS: learn cipher key from GIM failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}



						// Back to the BCM. It is unlocked again before the teach step because the
						// EMS was addressed in between.
						result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 785233285u, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
						if (result.galberaResult != 0)
						{
							result.message = "GIM: seed-key failed";
							return result.galberaResult;
						}

						strDIDWriteRequest = "3107" + immoConf.BCM.PINTar;
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						// From this step on the check code passed is 0x0A1 rather than 0x0A2.
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A1, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0 && hexaResult.hexaString != "7F3178" && hexaResult.hexaString != "7F3122")
						{
							result.message = "GIM: teach cipher key to EMS failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						// Result request for the teach routine. This is the last request, so
						// passing it leaves result holding the 0 from the unlock just above.
						strDIDWriteRequest = "3307";
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A1, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0)
						{
							result.message = "GIM: request routine results to GIM failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}
					}
					catch (Exception)
					{
						// Any exception is reduced to code 1 with a generic message, whether it
						// comes from the middleware calls or from Convert.ToInt32 on SAConf
						// values. Exception detail is not kept.
						result.message = "General Error";
						result.galberaResult = 1;
						return result.galberaResult;
					}
					finally
					{
						// Closes the EMS first and then the BCM, the reverse of opening. This runs
						// after every return inside try, success included.
						MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
						MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
					}
				}
				else
				{
					// Only the BCM was opened on this path, so only it is closed.
					MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
				}
			}

			// On success this is 0 from the last GALBERASetSKVConf, because later steps write
			// galberaApiResult and leave result untouched unless they fail.
			return result.galberaResult;
		}

		/// <summary>
		/// Shorter sequence: the BCM gets its PIN and runs routine 06, described as learning the
		/// key, and the EMS runs routine 07 to teach it. After a one-second pause and a 1081
		/// request, the BCM is unlocked again, locked with routine 08, and its 3308 result is
		/// checked and decoded. Unlike BNEN, success here also requires status 00 in that reply and
		/// a zero from GetRoutineError.
		/// </summary>
		public override int SyncRoutineBNEO(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
		{
			int responseErrorCode;
			string strDIDWriteRequest;
			GALBERAHexaResult hexaResult;
			
			result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);//Start BCM transaction
			if (result.galberaResult == 0)
			{
				result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);//Start EMS transaction
				if (result.galberaResult == 0)
				{
					try
					{
						// The same BCM unlock as in the other routines. Its failure returns before
						// any request is sent.
						result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 785233285u, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
						if (result.galberaResult != 0)
						{
							result.message = "GIM: seed-key failed";
							return result.galberaResult;
						}

						strDIDWriteRequest = "3B10" + immoConf.BCM.PINTar;
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						int galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0 && hexaResult.hexaString != "7F3B78" && hexaResult.hexaString != "7F3B22")
						{
							result.message = "GIM: writing PIN failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						// Each step in this method passes its own check code: 0x025, 0x028, 0x030
						// and 0x031 in order.
						strDIDWriteRequest = "3106" + immoConf.BCM.PINTar;
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x025, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0 && hexaResult.hexaString != "7F3178" && hexaResult.hexaString != "7F3122")
						{
							result.message = "GIM: learn cipher key failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}



						// The EMS must be unlocked before its teach request, since the previous
						// unlock addressed the BCM.
						result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 785233285u, Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand, immoConf.EMS.SAConf.strKeyCommand, Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
						if (result.galberaResult != 0)
						{
							result.message = "EMS: seed-key failed";
							return result.galberaResult;
						}

						// The EMS runs routine 07 with its PIN, which the failure text calls
						// teaching the cipher key to the BCM.
						strDIDWriteRequest = "3107" + immoConf.EMS.PINTar;
						hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x028, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0 && hexaResult.hexaString != "7F3178" && hexaResult.hexaString != "7F3122")
						{
							result.message = "EMS: teach cipher key to GIM failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						// Blocks the calling thread for one second before the next BCM request.
						Thread.Sleep(TimeSpan.FromSeconds(1.0));
						
						strDIDWriteRequest = "1081";
						// The reply to 1081 is never checked. hexaResult is replaced by the next
						// request, so a failure here surfaces only through later steps.
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						
						//send seed-key
						result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 785233285u, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
						if (result.galberaResult != 0)
						{
							result.message = "GIM: seed-key failed";
							return result.galberaResult;
						}

						// The BCM lock step runs only after the fresh unlock above.
						strDIDWriteRequest = "3108" + immoConf.BCM.PINTar;
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x030, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0 && hexaResult.hexaString != "7F3178" && hexaResult.hexaString != "7F3122")
						{
							result.message = "lock GIM failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						//routine results
						strDIDWriteRequest = "3308";
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x031, strDIDWriteRequest, hexaResult.hexaString);
						// Also fails when hex characters 4–5 of the reply are not 00; for example,
						// 730800 passes and 730801 fails. Short-circuit evaluation skips Substring
						// when the check already failed. A successful reply shorter than six
						// characters makes Substring throw, which lands in the catch with code 1.
						if (galberaApiResult != 0 || hexaResult.hexaString.Substring(4, 2) != "00")
						{
							result.message = "GIM: search status failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						string message = "";
						// GetRoutineError turns the 3308 reply into a code and message for the
						// BCM. Both are copied into result, and a nonzero code ends the routine
						// with that message.
						result.galberaResult = GetRoutineError(strDIDWriteRequest, hexaResult.hexaString, out message, ImmoBase.EcuType.BCM);
						result.message = message;
						if (result.galberaResult != 0)
						{
							return result.galberaResult;
						}
					}
					catch (Exception)
					{
						result.message = "General Error";
						result.galberaResult = 1;
						return result.galberaResult;
					}
					finally
					{
						MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
						MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
					}
				}
				else
				{
					MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
				}
			}

			return result.galberaResult;
		}

		/// <summary>
		/// Sequence that starts with the BCM teaching step: routine 07 with the PIN, whose 3307
		/// result must be exactly 730700. The EMS PIN write, 3109 and the EMS learn step follow.
		/// The BCM teach and 3307 result steps then repeat with check code 0x0A1.
		/// </summary>
		public override int SyncRoutineBOEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
		{
			int responseErrorCode;
			string strDIDWriteRequest;
			GALBERAHexaResult hexaResult;
			
			result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);//Start BCM transaction
			if (result.galberaResult == 0)
			{
				result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);//Start EMS transaction
				if (result.galberaResult == 0)
				{
					try
					{
						// The BCM unlock comes first because the first request goes to the BCM.
						result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 785233285u, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
						if (result.galberaResult != 0)
						{
							result.message = "GIM: seed-key failed";
							return result.galberaResult;
						}

						strDIDWriteRequest = "3107" + immoConf.BCM.PINTar;
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						int galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						// Tolerates 7F3178 and 7F3122 in the same way as the other routine starts.
						if (galberaApiResult != 0 && hexaResult.hexaString != "7F3178" && hexaResult.hexaString != "7F3122")
						{
							result.message = "GIM: teach cipher key to EMS failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						strDIDWriteRequest = "3307";
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0)
						{
							result.message = "GIM: request routine results to GIM failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}
						
						// Accepts only the positive reply to 3307 followed by status 00. Any other
						// frame fails, with message set to the literal string "1951", the same
						// string the constructor stores under key 4. galberaResult takes whatever
						// responseErrorCode CheckResponseCompletely produced.
						if(hexaResult.hexaString != "730700")
						{
							result.galberaResult = responseErrorCode;
							result.message = "1951";
							return result.galberaResult;
						}

						// The EMS must be unlocked before any EMS request.
						result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 785233285u, Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand, immoConf.EMS.SAConf.strKeyCommand, Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
						if (result.galberaResult != 0)
						{
							result.message = "EMS: seed-key failed";
							return result.galberaResult;
						}

						// Same PIN write and tolerated replies as the EMS block in
						// SyncRoutineBNEN.
						strDIDWriteRequest = "3BA7" + immoConf.EMS.PINTar;
						hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0 && hexaResult.hexaString != "7F3B78" && hexaResult.hexaString != "7F3B22")
						{
							result.message = "EMS: write PIN failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						strDIDWriteRequest = "3109";
						hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0)
						{
							result.message = "EMS: write PIN failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						// EMS learn step. It relies on the BCM teach result accepted as 730700
						// above.
						strDIDWriteRequest = "3106" + immoConf.EMS.PINTar;
						hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A2, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0 && hexaResult.hexaString != "7F3178" && hexaResult.hexaString != "7F3122")
						{
							result.message = "EMS: learn cipher key from GIM failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						// The BCM is unlocked again because the EMS was addressed since the last
						// BCM unlock.
						result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 785233285u, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
						if (result.galberaResult != 0)
						{
							result.message = "GIM: seed-key failed";
							return result.galberaResult;
						}

						// Repeats the opening 3107 request, now after the EMS has run its learn
						// step.
						strDIDWriteRequest = "3107" + immoConf.BCM.PINTar;
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A1, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0 && hexaResult.hexaString != "7F3178" && hexaResult.hexaString != "7F3122")
						{
							result.message = "GIM: teach cipher key to EMS failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}

						// Unlike the first 3307 in this method, this result is judged only by
						// CheckResponseCompletely, not compared with 730700.
						strDIDWriteRequest = "3307";
						hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strDIDWriteRequest);
						galberaApiResult = hexaResult.galberaResult;
						CheckResponse.CheckResponseCompletely(ref galberaApiResult, out responseErrorCode, 0x0A1, strDIDWriteRequest, hexaResult.hexaString);
						if (galberaApiResult != 0)
						{
							result.message = "GIM: request routine results to GIM failed";
							result.galberaResult = responseErrorCode;
							return result.galberaResult;
						}
					}
					catch (Exception)
					{
						result.message = "General Error";
						result.galberaResult = 1;
						return result.galberaResult;
					}
					finally
					{
						MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
						MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
					}
				}
				else
				{
					MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
				}
			}

			// On success this is 0 from the last BCM unlock, as no later step writes result unless
			// it fails.
			return result.galberaResult;
		}
	}
}
