/*
 * Runs three immobilizer synchronization sequences between a BCM and an EMS. Each sequence is a
 * chain of diagnostic requests that pairs PINs and a cipher key between the two units. Each
 * SyncRoutine method opens a transaction on the BCM and then on the EMS. It then calls
 * GALBERASetSKVConf to set up seed-key access for the unit it is about to address, sends hex
 * requests through GALBERAHexa, and checks each reply with CheckResponseCompletely and its own
 * string tests. The steps run in a fixed order and stop at the first failure, leaving that step's
 * code and message in result. Both transactions are closed in a finally block, and the returned
 * value equals result.galberaResult on every path.
 */
using Immo.Vehicle;
using System;
using System.Threading;
using VDS.Common;
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace Immo.Vehicle
{
	/// <summary>
	/// The three SyncRoutine overrides are independent of each other. They share only the two
	/// constants and the inherited BCM routine error table that the constructor fills.
	/// </summary>
	internal class IP2XM2X1 : ImmoBase
	{
		/// <summary>
		/// User name passed together with SkvKey to every GALBERASetSKVConf call in this class, for
		/// the BCM and the EMS alike.
		/// </summary>
		private const string SkvUser = "SKV_USER_PLACEHOLDER";

		private const uint SkvKey = 0u;

		/// <summary>
		/// Adds ten entries to the inherited routineErrorCodeForBCM table, keyed by routine result
		/// code. Code 0 maps to a success text, and codes 1–4, 11–13 and 21–22 each map to one of
		/// the strings shown.
		/// </summary>
		public IP2XM2X1()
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
		/// Order of steps: BCM PIN write and read-back, then a cipher key write and read-back, then
		/// BCM routine 7008 start and results. After that come the EMS PIN write, BCM routine 7007
		/// start, EMS routine AE06 start, and finally the BCM routine 7007 results. Each step runs
		/// only if every earlier one passed.
		/// </summary>
		public override int SyncRoutineBNEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
		{
			// The BCM transaction opens first. If it fails, nothing else is opened and the result
			// of the begin call is returned unchanged.
			result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
			int returnCode;
			if (result.galberaResult != 0)
			{
				returnCode = result.galberaResult;
			}
			else
			{
				result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
				if (result.galberaResult != 0)
				{
					// The finally block below is not reached on this path, so the BCM transaction
					// that is already open must be closed here.
					MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
					returnCode = result.galberaResult;
				}
				else
				{
					try
					{
						// Security access on the BCM uses the BCM's own SAConf. If converting
						// iSeedLength or iAlgrithmNumber throws, the catch turns it into code 1.
						result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, SkvUser, SkvKey, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
						if (result.galberaResult != 0)
						{
							result.message = "BCM: seed-key failed";
							returnCode = result.galberaResult;
						}
						else
						{
							// The same request is passed to CheckResponseCompletely as the request
							// prefix, so the PIN is appended only in the call, not to request.
							string request = "2ECF10";
							GALBERAHexaResult galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request + immoConf.BCM.PINTar, bTester: false);
							int ecuError = galbeRaHexaResult.galberaResult;
							int iRecvErrorCode;
							// ecuError goes in by reference, so this call can change it based on
							// the reply. iRecvErrorCode is always set, and it is the code reported
							// if the step fails.
							CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 36, request, galbeRaHexaResult.hexaString);
							if (ecuError != 0)
							{
								result.message = "BCM: writing PIN failed";
								result.galberaResult = iRecvErrorCode;
								returnCode = result.galberaResult;
							}
							else if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "22CF10", result, 37, "BCM: generate cipher key failed, 1"))
							{
								returnCode = result.galberaResult;
							}
							else if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF12" + ImmoHelper.GetImmoRandString(16), result, 37, "BCM: writing CIPHER KEY failed"))
							{
								returnCode = result.galberaResult;
							}
							else if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "22CF12", result, 37, "BCM: generate cipher key failed, 3"))
							{
								returnCode = result.galberaResult;
							}
							else
							{
								// Starts routine 7008 with the BCM PIN appended. The reply must
								// also begin with 71 (a positive reply to service 31), so a zero
								// ecuError alone is not enough.
								request = "31017008";
								galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request + immoConf.BCM.PINTar, bTester: false);
								ecuError = galbeRaHexaResult.galberaResult;
								CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 38, request, galbeRaHexaResult.hexaString);
								if (ecuError != 0 || !galbeRaHexaResult.hexaString.StartsWith("71"))
								{
									result.message = "BCM: lock failed";
									result.galberaResult = iRecvErrorCode;
									returnCode = result.galberaResult;
								}
								else
								{
									// The results request for 7008 carries no PIN.
									request = "31037008";
									galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, bTester: false);
									ecuError = galbeRaHexaResult.galberaResult;
									CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 38, request, galbeRaHexaResult.hexaString);
									bool failed = ecuError != 0;
									string strRecvError = "";
									bool routineFailed = false;
									if (!failed)
									{
										// Contains is used instead of equality, so status bytes
										// after 71037008 are allowed and are then read by
										// GetRoutineError.
										failed = !galbeRaHexaResult.hexaString.Contains("71037008");
									}
									if (!failed)
									{
										// A nonzero code here comes from the BCM routine itself.
										// routineFailed records that, so the generic message below does
										// not overwrite it.
										result.galberaResult = GetRoutineError(request, galbeRaHexaResult.hexaString, out strRecvError, ImmoBase.EcuType.BCM);
										result.message = strRecvError;
										failed = (routineFailed = (result.galberaResult != 0));
									}
									// Failure means a transport or negative reply (routineFailed false, so
									// the generic text applies) or a routine error (routineFailed true, so
									// the looked-up text is kept).
									if (failed)
									{
										if (!routineFailed)
										{
											result.galberaResult = iRecvErrorCode;
											result.message = "BCM: request routine result failed";
										}
										returnCode = result.galberaResult;
									}
									else
									{
										// Switches security access to the EMS, with the EMS's
										// SAConf, before any EMS request. Because result is
										// replaced here, earlier BCM messages no longer apply.
										result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, SkvUser, SkvKey, Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand, immoConf.EMS.SAConf.strKeyCommand, Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
										if (result.galberaResult != 0)
										{
											result.message = "EMS: seed-key failed";
											returnCode = result.galberaResult;
										}
										else
										{
											// Here the PIN is part of request, so
											// CheckResponseCompletely sees the full request,
											// unlike the BCM writes above.
											request = "2EF1A7" + immoConf.EMS.PINTar;
											galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request, bTester: false);
											ecuError = galbeRaHexaResult.galberaResult;
											CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 42, request, galbeRaHexaResult.hexaString);
											// The write passes if ecuError is zero and the reply
											// starts with 6E, or if the reply is exactly 7F2E22 or
											// 7F2E78 whatever ecuError holds. For example, 7F2E78
											// with a nonzero ecuError is accepted, while 7F2E31
											// fails.
											if ((ecuError != 0 || !galbeRaHexaResult.hexaString.StartsWith("6E")) && galbeRaHexaResult.hexaString != "7F2E22" && galbeRaHexaResult.hexaString != "7F2E78")
											{
												result.message = "EMS: write PIN failed";
												result.galberaResult = iRecvErrorCode;
												returnCode = result.galberaResult;
											}
											else
											{
												// Security access returns to the BCM, because the
												// most recent setup before this point was for the
												// EMS.
												result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, SkvUser, SkvKey, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
												if (result.galberaResult != 0)
												{
													result.message = "BCM: seed-key failed";
													returnCode = result.galberaResult;
												}
												else
												{
													// Starts routine 7007 on the BCM with its PIN. Only
													// the 71 prefix of the reply is checked.
													request = "31017007";
													galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request + immoConf.BCM.PINTar, bTester: false);
													ecuError = galbeRaHexaResult.galberaResult;
													CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 44, request, galbeRaHexaResult.hexaString);
													if (ecuError != 0 || !galbeRaHexaResult.hexaString.StartsWith("71"))
													{
														result.message = "BCM: teach cipher key to EMS failed";
														result.galberaResult = iRecvErrorCode;
														returnCode = result.galberaResult;
													}
													else
													{
														// Waits 500 ms after the BCM routine starts before
														// the EMS routine AE06 is sent.
														Thread.Sleep(500);
														request = "3101AE06" + immoConf.EMS.PINTar;
														galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request, bTester: false);
														ecuError = galbeRaHexaResult.galberaResult;
														CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 43, request, galbeRaHexaResult.hexaString);
														// The EMS reply must equal 7101AE06 exactly; a reply
														// with extra bytes fails.
														if (ecuError != 0 || galbeRaHexaResult.hexaString != "7101AE06")
														{
															result.message = "ECM: learn cipher key from BCM failed";
															result.galberaResult = iRecvErrorCode;
															returnCode = result.galberaResult;
														}
														else
														{
															// Sets up BCM security access again before reading
															// the routine 7007 results.
															result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, SkvUser, SkvKey, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
															if (result.galberaResult != 0)
															{
																result.message = "EMS: seed-key failed";
																returnCode = result.galberaResult;
															}
															else
															{
																// Final result read for routine 7007. returnCode takes
																// result.galberaResult whether or not it failed, so
																// zero here means the whole sync succeeded.
																request = "31037007";
																galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, bTester: false);
																ecuError = galbeRaHexaResult.galberaResult;
																CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 45, request, galbeRaHexaResult.hexaString);
																failed = (ecuError != 0);
																if (!failed)
																{
																	// As with 7008, the echo may be followed by result
																	// bytes, which GetRoutineError turns into a code and
																	// message.
																	failed = !galbeRaHexaResult.hexaString.Contains("71037007");
																}
																if (!failed)
																{
																	result.galberaResult = GetRoutineError(request, galbeRaHexaResult.hexaString, out strRecvError, ImmoBase.EcuType.BCM);
																	result.message = strRecvError;
																	failed = (routineFailed = (result.galberaResult != 0));
																}
																if (failed && !routineFailed)
																{
																	result.galberaResult = iRecvErrorCode;
																	result.message = "BCM: request routine results failed";
																}
																returnCode = result.galberaResult;
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					catch (Exception)
					{
						// Any exception thrown inside the sequence, including one from a string
						// check on a reply, becomes code 1 with a generic message. The message of
						// the step reached is lost.
						result.message = "General Error";
						result.galberaResult = 1;
						returnCode = result.galberaResult;
					}
					finally
					{
						// Closes EMS before BCM, the reverse of the opening order, on success,
						// failure and exception alike.
						MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
						MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
					}
					// Overwrites returnCode on every path through the try, so the return value always
					// matches result.galberaResult.
					returnCode = result.galberaResult;
				}
			}
			return returnCode;
		}

		/// <summary>
		/// Order of steps: BCM PIN write and CF10 read-back, then EMS routine AE07 with the EMS
		/// PIN. Next come BCM routine 7006 start and results, then BCM routine 7008 start and
		/// results. No cipher key is written to CF12 in this sequence.
		/// </summary>
		public override int SyncRoutineBNEO(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
		{
			// Uses the same transaction opening and cleanup as SyncRoutineBNEN. If the EMS cannot
			// be opened, the BCM transaction is closed before returning.
			result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
			int returnCode;
			if (result.galberaResult != 0)
			{
				returnCode = result.galberaResult;
			}
			else
			{
				result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
				if (result.galberaResult != 0)
				{
					MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
					returnCode = result.galberaResult;
				}
				else
				{
					try
					{
						result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, SkvUser, SkvKey, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
						if (result.galberaResult != 0)
						{
							result.message = "BCM: seed-key failed";
							returnCode = result.galberaResult;
						}
						else
						{
							string request = "2ECF10";
							GALBERAHexaResult galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request + immoConf.BCM.PINTar, bTester: false);
							int ecuError = galbeRaHexaResult.galberaResult;
							int iRecvErrorCode;
							CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 36, request, galbeRaHexaResult.hexaString);
							if (ecuError != 0)
							{
								result.message = "BCM: writing PIN failed";
								result.galberaResult = iRecvErrorCode;
								returnCode = result.galberaResult;
							}
							else if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "22CF10", result, 37, "BCM: generate cipher key failed, 1"))
							{
								returnCode = result.galberaResult;
							}
							else
							{
								result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, SkvUser, SkvKey, Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand, immoConf.EMS.SAConf.strKeyCommand, Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
								if (result.galberaResult != 0)
								{
									result.message = "EMS: seed-key failed";
									returnCode = result.galberaResult;
								}
								else
								{
									// Starts EMS routine AE07 with the EMS PIN. Only an exact
									// 7101AE07 reply passes.
									request = "3101AE07" + immoConf.EMS.PINTar;
									galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request, bTester: false);
									ecuError = galbeRaHexaResult.galberaResult;
									CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 39, request, galbeRaHexaResult.hexaString);
									if (ecuError != 0 || galbeRaHexaResult.hexaString != "7101AE07")
									{
										result.message = "EMS: teach cipher key to BCM failed";
										result.galberaResult = iRecvErrorCode;
										returnCode = result.galberaResult;
									}
									else
									{
										// Waits 500 ms after the EMS routine, then switches
										// security access back to the BCM.
										Thread.Sleep(500);
										result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, SkvUser, SkvKey, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
										if (result.galberaResult != 0)
										{
											result.message = "BCM: seed-key failed";
											returnCode = result.galberaResult;
										}
										else
										{
											// The PIN is part of request here, so
											// CheckResponseCompletely sees the full request. The
											// reply must be exactly 71017006.
											request = "31017006" + immoConf.BCM.PINTar;
											galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, bTester: false);
											ecuError = galbeRaHexaResult.galberaResult;
											CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 36, request, galbeRaHexaResult.hexaString);
											if (ecuError != 0 || galbeRaHexaResult.hexaString != "71017006")
											{
												result.message = "BCM: writing PIN failed";
												result.galberaResult = iRecvErrorCode;
												returnCode = result.galberaResult;
											}
											else
											{
												request = "31037006";
												galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, bTester: false);
												ecuError = galbeRaHexaResult.galberaResult;
												CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 37, request, galbeRaHexaResult.hexaString);
												// On a transport or negative reply, or a reply
												// without the expected echo, the error is set below,
												// and the routine code lookup is skipped.
												bool resultFailed = ecuError != 0;
												string strRecvError = "";
												if (!resultFailed)
												{
													resultFailed = !galbeRaHexaResult.hexaString.Contains("71037006");
												}
												// If the echo check fails, this results read reports
												// the fixed code 37 instead of iRecvErrorCode,
												// unlike the other results reads in this class.
												if (resultFailed)
												{
													result.galberaResult = 37;
													result.message = "BCM: request routine results to BCM failed";
												}
												// Runs only when the reply contained 71037006.
												// GetRoutineError then supplies both the code and
												// the message, and a nonzero code stops the sequence
												// at the next check.
												if (!resultFailed)
												{
													result.galberaResult = GetRoutineError(request, galbeRaHexaResult.hexaString, out strRecvError, ImmoBase.EcuType.BCM);
													result.message = strRecvError;
													resultFailed = (result.galberaResult != 0);
												}
												if (resultFailed)
												{
													returnCode = result.galberaResult;
												}
												else
												{
													// Starts the lock routine 7008 with the PIN
													// appended. Only ecuError decides this step; the
													// reply prefix is not tested.
													request = "31017008";
													galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request + immoConf.BCM.PINTar, bTester: false);
													ecuError = galbeRaHexaResult.galberaResult;
													CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 38, request, galbeRaHexaResult.hexaString);
													if (ecuError != 0)
													{
														result.message = "BCM: lock BCM failed";
														result.galberaResult = iRecvErrorCode;
														returnCode = result.galberaResult;
													}
													else
													{
														// Last step of this sequence. returnCode takes
														// result.galberaResult, so zero means routine 7008
														// reported success and every earlier step passed.
														request = "31037008";
														galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, bTester: false);
														ecuError = galbeRaHexaResult.galberaResult;
														CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 45, request, galbeRaHexaResult.hexaString);
														bool lockResultFailed = ecuError != 0;
														bool routineFailed = false;
														if (!lockResultFailed)
														{
															lockResultFailed = !galbeRaHexaResult.hexaString.Contains("71037008");
														}
														if (!lockResultFailed)
														{
															result.galberaResult = GetRoutineError(request, galbeRaHexaResult.hexaString, out strRecvError, ImmoBase.EcuType.BCM);
															result.message = strRecvError;
															lockResultFailed = (routineFailed = (result.galberaResult != 0));
														}
														// Only a transport error, a negative reply or a
														// missing echo gets the generic text. A routine
														// error keeps the text from GetRoutineError.
														if (lockResultFailed && !routineFailed)
														{
															result.galberaResult = iRecvErrorCode;
															result.message = "BCM: request routine results to BCM failed";
														}
														returnCode = result.galberaResult;
													}
												}
											}
										}
									}
								}
							}
						}
					}
					catch (Exception)
					{
						result.message = "General Error";
						result.galberaResult = 1;
						returnCode = result.galberaResult;
					}
					finally
					{
						MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
						MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
					}
					returnCode = result.galberaResult;
				}
			}
			return returnCode;
		}

		/// <summary>
		/// Order of steps: BCM routine 7007 start and results, then the EMS PIN write. Then 7007 is
		/// started on the BCM again, followed by EMS routine AE06 and the final BCM 7007 results.
		/// The BCM PIN is never written in this sequence.
		/// </summary>
		public override int SyncRoutineBOEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
		{
			// Uses the same transaction opening and cleanup as the other two sequences.
			result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
			int returnCode;
			if (result.galberaResult != 0)
			{
				returnCode = result.galberaResult;
			}
			else
			{
				result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
				if (result.galberaResult != 0)
				{
					MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
					returnCode = result.galberaResult;
				}
				else
				{
					try
					{
						result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, SkvUser, SkvKey, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
						if (result.galberaResult != 0)
						{
							result.message = "BCM: seed-key failed";
							returnCode = result.galberaResult;
						}
						else
						{
							// Starts routine 7007 right after BCM security access, and requires
							// the exact reply 71017007. Its results are read before the EMS is
							// addressed.
							string request = "31017007";
							GALBERAHexaResult galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request + immoConf.BCM.PINTar, bTester: false);
							int ecuError = galbeRaHexaResult.galberaResult;
							int iRecvErrorCode;
							CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 36, request, galbeRaHexaResult.hexaString);
							if (ecuError != 0 || galbeRaHexaResult.hexaString != "71017007")
							{
								result.message = "BCM: teach cipher key to EMS failed";
								result.galberaResult = iRecvErrorCode;
								returnCode = result.galberaResult;
							}
							else
							{
								request = "31037007";
								galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, bTester: false);
								ecuError = galbeRaHexaResult.galberaResult;
								CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 37, request, galbeRaHexaResult.hexaString);
								bool failed = ecuError != 0;
								string strRecvError = "";
								bool routineFailed = false;
								if (!failed)
								{
									failed = !galbeRaHexaResult.hexaString.Contains("71037007");
								}
								if (!failed)
								{
									// A nonzero code from GetRoutineError stops the sequence and
									// keeps that code and message.
									result.galberaResult = GetRoutineError(request, galbeRaHexaResult.hexaString, out strRecvError, ImmoBase.EcuType.BCM);
									result.message = strRecvError;
									failed = (routineFailed = (result.galberaResult != 0));
								}
								if (failed)
								{
									if (!routineFailed)
									{
										result.galberaResult = iRecvErrorCode;
										result.message = "BCM: request routine result failed";
									}
									returnCode = result.galberaResult;
								}
								else
								{
									result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, SkvUser, SkvKey, Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand, immoConf.EMS.SAConf.strKeyCommand, Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
									if (result.galberaResult != 0)
									{
										result.message = "EMS: seed-key failed";
										returnCode = result.galberaResult;
									}
									else
									{
										request = "2EF1A7" + immoConf.EMS.PINTar;
										galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request, bTester: false);
										ecuError = galbeRaHexaResult.galberaResult;
										CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 42, request, galbeRaHexaResult.hexaString);
										// Stricter than in SyncRoutineBNEN: a positive reply must
										// be exactly 6EF1A7. Besides 7F2E22 and 7F2E78, 7F2E2201
										// is also accepted whatever ecuError holds.
										if ((ecuError != 0 || galbeRaHexaResult.hexaString != "6EF1A7") && galbeRaHexaResult.hexaString != "7F2E22" && galbeRaHexaResult.hexaString != "7F2E78" && galbeRaHexaResult.hexaString != "7F2E2201")
										{
											result.message = "EMS: write PIN failed";
											result.galberaResult = iRecvErrorCode;
											returnCode = result.galberaResult;
										}
										else
										{
											result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, SkvUser, SkvKey, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
											if (result.galberaResult != 0)
											{
												result.message = "BCM: seed-key failed";
												returnCode = result.galberaResult;
											}
											else
											{
												// Routine 7007 is started a second time, now after
												// the EMS PIN write. This time any reply beginning
												// with 71 passes.
												request = "31017007";
												galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request + immoConf.BCM.PINTar, bTester: false);
												ecuError = galbeRaHexaResult.galberaResult;
												CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 44, request, galbeRaHexaResult.hexaString);
												if (ecuError != 0 || !galbeRaHexaResult.hexaString.StartsWith("71"))
												{
													result.message = "BCM: teach cipher key to EMS failed";
													result.galberaResult = iRecvErrorCode;
													returnCode = result.galberaResult;
												}
												else
												{
													// Waits 500 ms, then sets up EMS security access
													// again before AE06; SyncRoutineBNEN does not renew
													// it at this point.
													Thread.Sleep(500);
													result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, SkvUser, SkvKey, Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand, immoConf.EMS.SAConf.strKeyCommand, Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
													if (result.galberaResult != 0)
													{
														result.message = "EMS: seed-key failed";
														returnCode = result.galberaResult;
													}
													else
													{
														request = "3101AE06" + immoConf.EMS.PINTar;
														galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request, bTester: false);
														ecuError = galbeRaHexaResult.galberaResult;
														CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 37, request, galbeRaHexaResult.hexaString);
														// Only an exact 7101AE06 reply counts as the EMS
														// having learned the key.
														if (ecuError != 0 || galbeRaHexaResult.hexaString != "7101AE06")
														{
															result.message = "ECM: learning cipher key from BCM failed";
															result.galberaResult = iRecvErrorCode;
															returnCode = result.galberaResult;
														}
														else
														{
															// Another 500 ms pause, then a switch back to the
															// BCM for the final 7007 results read.
															Thread.Sleep(500);
															result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, SkvUser, SkvKey, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
															if (result.galberaResult != 0)
															{
																result.message = "BCM: seed-key failed";
																returnCode = result.galberaResult;
															}
															else
															{
																request = "31037007";
																galbeRaHexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, bTester: false);
																ecuError = galbeRaHexaResult.galberaResult;
																CheckResponse.CheckResponseCompletely(ref ecuError, out iRecvErrorCode, 45, request, galbeRaHexaResult.hexaString);
																failed = (ecuError != 0);
																if (!failed)
																{
																	failed = !galbeRaHexaResult.hexaString.Contains("71037007");
																}
																if (!failed)
																{
																	result.galberaResult = GetRoutineError(request, galbeRaHexaResult.hexaString, out strRecvError, ImmoBase.EcuType.BCM);
																	result.message = strRecvError;
																	failed = (routineFailed = (result.galberaResult != 0));
																}
																if (failed && !routineFailed)
																{
																	result.galberaResult = iRecvErrorCode;
																	result.message = "BCM: request routine results to BCM failed";
																}
																// Zero here means the 7007 results reported success
																// and every earlier step passed.
																returnCode = result.galberaResult;
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					catch (Exception)
					{
						result.message = "General Error";
						result.galberaResult = 1;
						returnCode = result.galberaResult;
					}
					finally
					{
						MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
						MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
					}
					returnCode = result.galberaResult;
				}
			}
			return returnCode;
		}
	}
}
