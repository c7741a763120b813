/*
 * Checks the state of engine, body and GIM control units and pairs keys with them through the
 * middleware during ECU replacement. Every method runs the same sequence: begin a transaction for
 * the family and ECU, apply a SecurityProperty to the family's ActionEcu and call SetSeedKey, send
 * hex requests with GALBERAHexa, and read one byte of the reply; a finally block ends the
 * transaction on every exit. The methods that use the short Begin form report the failing stage
 * through needToMainFrom (1 start, 2 unlock, 3 request). Those that use the (true, false) form
 * call GotoBackAuthoInfo when unlocking fails and turn NegativeResponseException into a return
 * value. Unlock settings and check parameters come from literals or from the shared emsInfo and
 * bcmInfo fields, and the key loops also read gimNew, emsNew and VDSCenter.Vehicle.InternalModel.
 * Each key loop repeats a start-then-poll exchange and asks the user after every success whether
 * to go on.
 */
using System;
using System.Windows.Forms;
using VDS.Dal;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Utils;
using System.Threading;
using VDS.Pages;
using VDS.Forms;
using VDS.Config;
using VDS.Units;
using VDS.Common.Forms;
using VDS.ActiveBusiness;
using GALBERA.DataTypes;

namespace VDS.Pages_New
{
    public partial class ReplaceECU : BaseUserControl
    {
        #region 检查状态
        /// <summary>
        /// 1. 读写EMS:发动机号；EMS是新件的情况下不做读
        /// </summary>
        private bool CheckStatusBP11(Family emsFamily, ECU emsECU, out int needToMainFrom)
        {
            // Assigned first so the out value is defined on every return; 0 is what the caller
            // gets both for a pass and for failures that set no stage below.
            needToMainFrom = 0;
            try
            {
                // Opens the transaction that the finally block closes; because the close is in
                // finally, it also runs after the early returns and after a rethrown exception.
                GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);
                // A failed CheckResult is reported as stage 1, the transaction start.
                if (!MiddleWareHelper.CheckResult(result, emsECU.Name))
                {
                    needToMainFrom = 1;
                    return false;
                }
                // CheckResult can pass while galberaResult is still non-zero; that case fails the
                // check but leaves needToMainFrom at 0.
                if (result.galberaResult != 0)
                {
                    return false;
                }
                // Unlock settings come from the shared emsInfo field, not literals, so emsInfo
                // must already be filled when this check runs. The same object is applied to
                // ActionEcu and then passed to SetSeedKey.
                SecurityProperty securityProperty = emsInfo.SecurityProperty;
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                // An unlock failure is reported as stage 2.
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    needToMainFrom = 2;
                    return false;
                }

                // The request text comes from emsInfo.ECUCheckState.Req. The reply is read only
                // after CheckHexaResult passes (stage 3 otherwise) and galberaResult is zero.
                GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, emsInfo.ECUCheckState.Req, false);
                if (!MiddleWareHelper.CheckHexaResult(hexaResult, emsECU.Name))
                {
                    needToMainFrom = 3;
                    return false;
                }
                if (hexaResult.galberaResult != 0)
                {
                    return false;
                }
                // hexaString has two hex characters per byte, so Index * 2 picks byte Index.
                // Example with Index 3 and Mask 0x01: characters 6 and 7 are parsed; "05" gives 5
                // & 1 = 1, equal to Mask, so the check fails; "04" gives 0 and the method goes on
                // to return true. A reply that is too short or not hex makes Substring or Convert
                // throw, and the exception goes to the rethrow below.
                if ((Convert.ToInt32(hexaResult.hexaString.Substring(emsInfo.ECUCheckState.Index * 2, 2), 16) & emsInfo.ECUCheckState.Mask) == emsInfo.ECUCheckState.Mask)
                {
                    return false;
                }
            }
            catch
            {
                // Rethrows unchanged. The finally still ends the transaction before the exception
                // leaves the method.
                throw;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
            }
            // Reached only when none of the tests above returned false.
            return true;
        }

        /// <summary>
        /// 1. 读写EMS:发动机号；ZP11新件和旧件有同样的检查
        /// </summary>
        private bool CheckStatusZP11(Family emsFamily, ECU emsECU, out int needToMainFrom)
        {
            // Defined before any return, as in CheckStatusBP11.
            needToMainFrom = 0;
            try
            {
                GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);
                if (!MiddleWareHelper.CheckResult(result, emsECU.Name))
                {
                    needToMainFrom = 1;
                    return false;
                }
                if (result.galberaResult != 0)
                {
                    return false;
                }
                // Literal unlock settings that are fixed for this method. Unlike CheckStatusBP11,
                // the unlock step here does not read emsInfo.
                SecurityProperty securityProperty = new SecurityProperty()
                {
                    Name = "SeedKeytoEMS",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "270A",
                    ReqSeed = "2709",
                    AlgorithmNum = 4
                };
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    needToMainFrom = 2;
                    return false;
                }

                // Both the request and the byte position are fixed. Substring(6, 2) is byte 3 of
                // the reply, and only its lowest bit is tested.
                GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, "220105", false);
                if (!MiddleWareHelper.CheckHexaResult(hexaResult, emsECU.Name))
                {
                    needToMainFrom = 3;
                    return false;
                }
                if (hexaResult.galberaResult != 0)
                {
                    return false;
                }
                // Example: byte "03" gives 3 & 1 = 1, so the check fails; "02" gives 0 and the
                // method returns true. New and used parts go through the same test.
                if ((Convert.ToInt32(hexaResult.hexaString.Substring(6, 2), 16) & 1) == 1)
                {
                    return false;
                }
            }
            catch
            {
                // Rethrown after the finally has ended the transaction.
                throw;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
            }
            return true;
        }

        /// <summary>
        /// 1. 读写EMS:发动机号；IP21MCE新件和旧件有同样的检查
        /// </summary>
        private bool CheckStatusIP21MCE(Family emsFamily, ECU emsECU, out int needToMainFrom)
        {
            // Defined before any return.
            needToMainFrom = 0;
            try
            {
                GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);
                if (!MiddleWareHelper.CheckResult(result, emsECU.Name))
                {
                    needToMainFrom = 1;
                    return false;
                }
                if (result.galberaResult != 0)
                {
                    return false;
                }
                // Literal unlock settings (ReqSeed "2701", SendKey "2702", AlgorithmNum 2). The
                // status read below still uses emsInfo.ECUCheckState, so this method needs emsInfo
                // for the read but not for the unlock.
                SecurityProperty securityProperty = new SecurityProperty()
                {
                    Name = "SeedKeytoEMS",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 2
                };
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    needToMainFrom = 2;
                    return false;
                }

                // The reply is read only after CheckHexaResult (stage 3) and a zero galberaResult.
                GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, emsInfo.ECUCheckState.Req, false);
                if (!MiddleWareHelper.CheckHexaResult(hexaResult, emsECU.Name))
                {
                    needToMainFrom = 3;
                    return false;
                }
                if (hexaResult.galberaResult != 0)
                {
                    return false;
                }
                // Same all-bits-of-Mask test as CheckStatusBP11: the check fails only when byte
                // Index has every Mask bit set.
                if ((Convert.ToInt32(hexaResult.hexaString.Substring(emsInfo.ECUCheckState.Index * 2, 2), 16) & emsInfo.ECUCheckState.Mask) == emsInfo.ECUCheckState.Mask)
                {
                    return false;
                }
            }
            catch
            {
                // Rethrown after the transaction has been ended.
                throw;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
            }
            return true;
        }

        /// <summary>
        /// 1. 读写EMS:发动机号
        /// </summary>
        private bool CheckStatusAP12(Family emsFamily, ECU emsECU)
        {
            try
            {
                // The extra Begin arguments give this family of checks a different call form. Here
                // only galberaResult is tested, not CheckResult.
                GALBERAResult ar = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, true, false);
                // Any non-zero start result is a plain false. These methods have no out parameter,
                // so the caller gets no stage code.
                if (ar.galberaResult != 0)
                {
                    return false;
                }

                // Literal unlock settings for this method, independent of emsInfo.
                SecurityProperty securityProperty = new SecurityProperty()
                {
                    Name = "SeedKeytoEMS",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "270A",
                    ReqSeed = "2709",
                    AlgorithmNum = 4
                };
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                // When unlocking fails, GotoBackAuthoInfo runs before the false return, so the
                // page reacts here instead of through a value handed back to the caller.
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    GotoBackAuthoInfo();
                    return false;
                }
                // Unlike the out-parameter methods, this reply is not passed through
                // CheckHexaResult; only galberaResult decides before the byte is read.
                GALBERAHexaResult hr = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, emsInfo.ECUCheckState.Req, true, false);
                if (hr.galberaResult != 0)
                {
                    return false;
                }
                // statusCode keeps only the Mask bits of byte Index. Example: Mask 0x03 and byte
                // "07" give 7 & 3 = 3.
                int statusCode = Convert.ToInt32(hr.hexaString.Substring(emsInfo.ECUCheckState.Index * 2, 2), 16) & emsInfo.ECUCheckState.Mask;
                // ECUCheckState.New chooses which state passes. With New set, every Mask bit must
                // be set: statusCode 3 from the example passes and 1 fails. Without New, the check
                // fails only when all Mask bits are set: 3 fails, while 1 or 0 pass.
                if (emsInfo.ECUCheckState.New)
                {
                    if (statusCode != emsInfo.ECUCheckState.Mask)
                    {
                        return false;
                    }
                }
                else
                {
                    if (statusCode == emsInfo.ECUCheckState.Mask)
                    {
                        return false;
                    }
                }
            }
            catch (NegativeResponseException ex)
            {
                // A negative response becomes false. Any other exception still propagates, after
                // the finally has ended the transaction.
                return false;
            }
            finally
            {
                // Runs on every path, including the NegativeResponseException return.
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
            }
            return true;
        }

        /// <summary>
        /// 1. 读写EMS:发动机号
        /// </summary>
        private bool CheckStatusAP11(Family emsFamily, ECU emsECU)
        {
            try
            {
                // Same sequence and unlock settings as CheckStatusAP12, including the New switch
                // on the status byte below.
                GALBERAResult ar = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, true, false);
                if (ar.galberaResult != 0)
                {
                    return false;
                }


                SecurityProperty securityProperty = new SecurityProperty()
                {
                    Name = "SeedKeytoEMS",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "270A",
                    ReqSeed = "2709",
                    AlgorithmNum = 4
                };
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                // On unlock failure the page goes back through GotoBackAuthoInfo and the method
                // returns false.
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    GotoBackAuthoInfo();
                    return false;
                }
                GALBERAHexaResult hr = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, emsInfo.ECUCheckState.Req, true, false);
                if (hr.galberaResult != 0)
                {
                    return false;
                }
                // Only the Mask bits of byte Index are kept; with Mask 0x01 and byte "03",
                // statusCode is 1.
                int statusCode = Convert.ToInt32(hr.hexaString.Substring(emsInfo.ECUCheckState.Index * 2, 2), 16) & emsInfo.ECUCheckState.Mask;
                // With New set, the check passes only when all Mask bits are set. Otherwise it
                // fails when all of them are set.
                if (emsInfo.ECUCheckState.New)
                {
                    if (statusCode != emsInfo.ECUCheckState.Mask)
                    {
                        return false;
                    }
                }
                else
                {
                    if (statusCode == emsInfo.ECUCheckState.Mask)
                    {
                        return false;
                    }
                }
            }
            catch (NegativeResponseException ex)
            {
                // Only a negative response is turned into false here.
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
            }
            return true;
        }

        /// <summary>
        /// 1. 读写EMS:发动机号
        /// </summary>
        private bool CheckStatusIP22EU(Family emsFamily, ECU emsECU)
        {
            try
            {
                GALBERAResult ar = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, true, false);
                if (ar.galberaResult != 0)
                {
                    return false;
                }

                // Same literal settings as CheckStatusIP21MCE (ReqSeed "2701", SendKey "2702",
                // AlgorithmNum 2), but with the (true, false) call form and no stage code.
                SecurityProperty securityProperty = new SecurityProperty()
                {
                    Name = "SeedKeytoEMS",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 2
                };
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    GotoBackAuthoInfo();
                    return false;
                }
                // Fixed request. The reply is checked only through galberaResult.
                GALBERAHexaResult hr = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, "220105", true, false);
                if (hr.galberaResult != 0)
                {
                    return false;
                }
                // Byte 3 of the reply (characters 6 and 7); the check fails when its lowest bit is
                // set, e.g. "01" or "03", and passes for "00" or "02".
                if ((Convert.ToInt32(hr.hexaString.Substring(6, 2), 16) & 1) == 1)
                {
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                // A negative response becomes false; other exceptions propagate after the
                // transaction ends.
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
            }
            return true;
        }

        /// <summary>
        /// 1. 读写EMS:发动机号
        /// </summary>
        private bool CheckStatusEP11MCU(Family emsFamily, ECU emsECU)
        {
            try
            {
                GALBERAResult ar = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, true, false);
                if (ar.galberaResult != 0)
                {
                    return false;
                }

                // Matches the AP11 and AP12 literals except for AlgorithmNum 56.
                SecurityProperty securityProperty = new SecurityProperty()
                {
                    Name = "SeedKeytoEMS",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "270A",
                    ReqSeed = "2709",
                    AlgorithmNum = 56
                };
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    GotoBackAuthoInfo();
                    return false;
                }
                // Same fixed request as CheckStatusIP22EU.
                GALBERAHexaResult hr = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, "220105", true, false);
                if (hr.galberaResult != 0)
                {
                    return false;
                }
                // Two bits are masked and compared with 1, so only the pattern "low bit set, next
                // bit clear" fails. Example: byte "01" gives 1 and fails; "03" gives 3, and "02"
                // or "00" give 2 or 0, and all of these pass.
                if ((Convert.ToInt32(hr.hexaString.Substring(6, 2), 16) & 3) == 1)
                {
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                // Only negative responses are turned into false.
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
            }
            return true;
        }

        /// <summary>
        /// 2. 读BCM: FOB配对数量
        /// </summary>
        private bool CheckStatusEP11BCM(Family bcmFamily, ECU bcmECU)
        {
            try
            {
                GALBERAResult ar = VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name, true, false);
                if (ar.galberaResult != 0)
                {
                    return false;
                }

                // Literal BCM unlock settings; AlgorithmNum 10 is the same value AddKeyLoop uses
                // for the ZP11, AP11 and AP12 models.
                SecurityProperty securityProperty = new SecurityProperty()
                {
                    Name = "SeedKeytoBCM",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "270A",
                    ReqSeed = "2709",
                    AlgorithmNum = 10
                };
                bcmFamily.ActionEcu.SetSecurityProperty(securityProperty);
                if (!bcmFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    GotoBackAuthoInfo();
                    return false;
                }
                // Fixed request to the BCM. The reply is checked only through galberaResult.
                GALBERAHexaResult hr = VDSCore.MiddleWare.GALBERAHexa(bcmFamily.Name, bcmECU.Name, "22D120", true, false);
                if (hr.galberaResult != 0)
                {
                    return false;
                }
                // Reads byte 4 (characters 8 and 9); the check fails when its lowest bit is set,
                // e.g. "01", and passes for "00".
                if ((Convert.ToInt32(hr.hexaString.Substring(8, 2), 16) & 1) == 1)
                {
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                // Only negative responses become false.
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
            }
            return true;
        }

        /// <summary>
        /// 1. 读写EMS:用于检查EMS或者BCM是否已改变状态，
        /// </summary>
        private bool CheckChangedStatusMCU(Family emsFamily, ECU emsECU)
        {
            try
            {
                // The return sense is the reverse of the CheckStatus methods. A failed start,
                // unlock or request and a NegativeResponseException all return true; false comes
                // only from a successful read that matches the test below.
                GALBERAResult ar = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, true, false);
                if (ar.galberaResult != 0)
                {
                    return true;
                }

                // Unlock settings are taken from emsInfo, so emsInfo must be set before this runs.
                SecurityProperty securityProperty = emsInfo.SecurityProperty;
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    // After GotoBackAuthoInfo the method still returns true, in line with the
                    // failure-means-true rule of this method.
                    GotoBackAuthoInfo();
                    return true;
                }
                GALBERAHexaResult hr = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, emsInfo.ECUCheckState.Req, true, false);
                if (hr.galberaResult != 0)
                {
                    return true;
                }
                // Returns false only when byte Index is missing at least one Mask bit. With Mask
                // 1, a byte of "00" returns false and "01" falls through to true.
                if ((Convert.ToInt32(hr.hexaString.Substring(emsInfo.ECUCheckState.Index * 2, 2), 16) & emsInfo.ECUCheckState.Mask) != emsInfo.ECUCheckState.Mask)
                {
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                // A negative response also gives true here, unlike the CheckStatus methods.
                return true;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
            }
            return true;
        }

        /// <summary>
        /// 2. 读BCM: 用于检查EMS或者BCM是否已改变状态
        /// </summary>
        private bool CheckChangedStatusBCM(Family bcmFamily, ECU bcmECU)
        {
            try
            {
                // As in CheckChangedStatusMCU, every failure path returns true.
                GALBERAResult ar = VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name, true, false);
                if (ar.galberaResult != 0)
                {
                    return true;
                }

                // Settings and check parameters come from bcmInfo, so bcmInfo must be set before
                // this runs.
                SecurityProperty securityProperty = bcmInfo.SecurityProperty;
                bcmFamily.ActionEcu.SetSecurityProperty(securityProperty);
                if (!bcmFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    //需要返回左上角的信息按键
                    GotoBackAuthoInfo();
                    return true;
                }
                // The request text comes from bcmInfo.ECUCheckState.Req.
                GALBERAHexaResult hr = VDSCore.MiddleWare.GALBERAHexa(bcmFamily.Name, bcmECU.Name, bcmInfo.ECUCheckState.Req, true, false);
                if (hr.galberaResult != 0)
                {
                    return true;
                }
                // The bit test is the opposite of CheckChangedStatusMCU: false when every Mask bit
                // is set. With Mask 1, "01" returns false and "00" returns true.
                if ((Convert.ToInt32(hr.hexaString.Substring(bcmInfo.ECUCheckState.Index * 2, 2), 16) & bcmInfo.ECUCheckState.Mask) == bcmInfo.ECUCheckState.Mask)
                {
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                // A negative response gives true, like every other failure here.
                return true;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
            }
            return true;
        }

        /// <summary>
        /// 1. 读写EMS:用于检查EMS,在update中，模块类型是MCU
        /// </summary>
        private bool CheckStatusMCU(Family emsFamily, ECU emsECU)
        {
            try
            {
                // Failure paths return false in this method, unlike CheckChangedStatusMCU.
                GALBERAResult ar = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, true, false);
                if (ar.galberaResult != 0)
                {
                    return false;
                }
                // Unlock settings come from emsInfo.
                SecurityProperty securityProperty = emsInfo.SecurityProperty;
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    GotoBackAuthoInfo();
                    return false;
                }
                // The request is fixed, but the byte position and mask below still come from
                // emsInfo.ECUCheckState.
                GALBERAHexaResult hr = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, "220105", true, false);
                if (hr.galberaResult != 0)
                {
                    return false;
                }
                // The masked value is compared with 1, not with Mask. With Mask 1 this equals the
                // all-bits test. With Mask 3, byte "01" fails while "03" passes.
                if ((Convert.ToInt32(hr.hexaString.Substring(emsInfo.ECUCheckState.Index * 2, 2), 16) & emsInfo.ECUCheckState.Mask) == 1)
                {
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                // Only negative responses become false; other exceptions propagate after the
                // transaction ends.
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
            }
            return true;
        }


        /// <summary>
        /// 2. 读BCM: 用于检查BCM 是否已改变状态
        /// </summary>
        private bool CheckStatusBCM(Family bcmFamily, ECU bcmECU)
        {
            try
            {
                // Any non-zero start result returns false.
                GALBERAResult ar = VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name, true, false);
                if (ar.galberaResult != 0)
                {
                    return false;
                }

                // Settings come from bcmInfo, so bcmInfo must already be filled.
                SecurityProperty securityProperty = bcmInfo.SecurityProperty;
                bcmFamily.ActionEcu.SetSecurityProperty(securityProperty);
                if (!bcmFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    GotoBackAuthoInfo();
                    return false;
                }
                // Both the request and the byte parameters come from bcmInfo.ECUCheckState.
                GALBERAHexaResult hr = VDSCore.MiddleWare.GALBERAHexa(bcmFamily.Name, bcmECU.Name, bcmInfo.ECUCheckState.Req, true, false);
                if (hr.galberaResult != 0)
                {
                    return false;
                }
                // Fails when byte Index has every Mask bit set. Example with Mask 0x01: "01" fails
                // and "00" passes.
                if ((Convert.ToInt32(hr.hexaString.Substring(bcmInfo.ECUCheckState.Index * 2, 2), 16) & bcmInfo.ECUCheckState.Mask) == bcmInfo.ECUCheckState.Mask)
                {
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                // Only a negative response becomes false here.
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
            }
            return true;
        }

        /// <summary>
        /// 1. 读EMS: 检查状态
        /// </summary>
        private bool CheckStatusECM(Family emsFamily, ECU emsECU)
        {
            try
            {
                // Same structure as CheckStatusBCM, reading settings and check parameters from
                // emsInfo instead of bcmInfo.
                GALBERAResult ar = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, true, false);
                if (ar.galberaResult != 0)
                {
                    return false;
                }

                SecurityProperty securityProperty = emsInfo.SecurityProperty;
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                // On unlock failure the page returns through GotoBackAuthoInfo.
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    GotoBackAuthoInfo();
                    return false;
                }
                GALBERAHexaResult hr = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, emsInfo.ECUCheckState.Req, true, false);
                if (hr.galberaResult != 0)
                {
                    return false;
                }
                // Fails when every Mask bit of byte Index is set. With Index 2 and Mask 0x02,
                // characters 4 and 5 of "...06..." give 6 & 2 = 2, so the check fails.
                if ((Convert.ToInt32(hr.hexaString.Substring(emsInfo.ECUCheckState.Index * 2, 2), 16) & emsInfo.ECUCheckState.Mask) == emsInfo.ECUCheckState.Mask)
                {
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                // Only negative responses become false.
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
            }
            return true;
        }

        #endregion


        #region 增加钥匙

        /// <summary>
        /// 3. 写BCM:增加钥匙
        /// </summary>
        private bool AddKeyLoop(Family bcmFamily, ECU bcmECU, string pin, out int  needToMainFrom )
        {
            // Stays 0 when the user ends the loop. A true result therefore means at least one
            // round ended with status "00".
            needToMainFrom = 0;
            try
            {
                // 连接BCM
                GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name);
                // A failed start is reported as stage 1.
                if (!MiddleWareHelper.CheckResult(result, bcmECU.Name))
                {
                    needToMainFrom = 1;
                    return false;
                }

                // 设置解锁算法
                SecurityProperty sp = null;
                // InternalModel picks the unlock settings with exact, case-sensitive comparisons.
                // The ZP11 variants, AP12 and AP11 get identical literals with AlgorithmNum 10,
                // and the IP22EU/IP2X group uses AlgorithmNum 21. AS21 copies its settings from
                // the family, and every other model falls to ReqSeed "2701", SendKey "2702" and
                // AlgorithmNum 19.
                if (VDSCenter.Vehicle.InternalModel == "ZP11" || VDSCenter.Vehicle.InternalModel == "ZP11EU" || VDSCenter.Vehicle.InternalModel == "ZP11MY13")
                {                    
                    sp = new SecurityProperty()
                    {
                        Name = "ImmoSeedKey",
                        Logic = true,
                        SeedLength = 4,
                        SendKey = "270A",
                        ReqSeed = "2709",
                        AlgorithmNum = 10
                    };
                }
                else if (VDSCenter.Vehicle.InternalModel == "AP12")
                {
                    sp = new SecurityProperty()
                    {
                        Name="ImmoSeedKey",
                        Logic = true,
                        SeedLength = 4,
                        SendKey = "270A",
                        ReqSeed = "2709",
                        AlgorithmNum = 10
                    };
                }
                else if (VDSCenter.Vehicle.InternalModel == "AP11")
                {
                    sp = new SecurityProperty()
                    {
                        Name = "ImmoSeedKey",
                        Logic = true,
                        SeedLength = 4,
                        SendKey = "270A",
                        ReqSeed = "2709",
                        AlgorithmNum = 10
                    };
                }
                else if (VDSCenter.Vehicle.InternalModel == "IP22EU" || VDSCenter.Vehicle.InternalModel == "IP2XMY13" || VDSCenter.Vehicle.InternalModel == "IP22EUD" || VDSCenter.Vehicle.InternalModel == "IP2X_TT" || VDSCenter.Vehicle.InternalModel == "IP2XM2")
                {
                    sp = new SecurityProperty()
                    {
                        Name = "ImmoSeedKey",
                        Logic = true,
                        SeedLength = 4,
                        SendKey = "270A",
                        ReqSeed = "2709",
                        AlgorithmNum = 21
                    };
                }
                else if (VDSCenter.Vehicle.InternalModel == "AS21")
                {
                    // For AS21, Logic is forced to true rather than copied. The other fields are
                    // read through bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty, so
                    // that chain must be non-null for this model.
                    sp = new SecurityProperty()
                    {
                        Name = bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        Logic = true,
                        SeedLength = bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        SendKey = bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        ReqSeed = bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                        AlgorithmNum = bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum
                    };
                }
                else
                {
                    sp = new SecurityProperty()
                    {
                        Name = "ImmoSeedKey",
                        Logic = true,
                        SeedLength = 4,
                        SendKey = "2702",
                        ReqSeed = "2701",
                        AlgorithmNum = 19
                    };
                }
                // The chosen settings are applied first; if the unlock then fails, the method
                // returns with stage 2.
                bcmFamily.ActionEcu.SetSecurityProperty(sp);
                // 解锁
                if (!bcmFamily.ActionEcu.SetSeedKey(sp))
                {
                    needToMainFrom = 2;
                    return false;

                }
                // Reused for both the start reply and the poll reply in each round.
                GALBERAHexaResult hr;
                //增加匹配的步骤
                while (true)
                {
                    // Each round sends the start request with pin appended unchanged. A failed
                    // CheckHexaResult gives stage 3; a non-zero galberaResult or a reply not
                    // starting with "71" returns false with code 0.
                    hr = VDSCore.MiddleWare.GALBERAHexa(bcmFamily.Name, bcmECU.Name, "3101700101" + pin, false);
                    // 增加钥匙
                    if (!MiddleWareHelper.CheckHexaResult(hr, bcmECU.Name))
                    {
                        needToMainFrom = 3;
                        return false;
                    }
                    if (hr.galberaResult != 0 || !hr.hexaString.StartsWith("71"))
                    {
                        return false;
                    }
                    // Waits 6 seconds on the calling thread before polling, and that thread does
                    // nothing else meanwhile.
                    Thread.Sleep(6000);
                    // string.Format with no arguments returns the text unchanged. The poll reply
                    // must start with the full 8-character "71037001", which is why the status is
                    // read at index 8.
                    hr = VDSCore.MiddleWare.GALBERAHexa(bcmFamily.Name, bcmECU.Name, string.Format("31037001"), false);
                    if (!MiddleWareHelper.CheckHexaResult(hr, bcmECU.Name))
                    {
                        needToMainFrom = 3;
                        return false;
                    }
                    if (hr.galberaResult != 0 || !hr.hexaString.StartsWith("71037001"))
                    {
                        return false;
                    }
                    // The status byte follows that prefix directly. "00" counts as success; any
                    // other value goes to GetErrorMsg, is shown, and ends the method with stage 3.
                    string routineStatus = hr.hexaString.Substring(8, 2);
                    if (routineStatus == "00")
                    {
                        // After a success the user is asked (string 301) whether to go on. If
                        // rt.IsTrue is false the loop breaks and the method returns true;
                        // otherwise another round starts with the same pin inside the same open
                        // transaction.
                        string showtips = VdsString.GetVdsString(301);
                        ValueBox rt = new ValueBox();
                        using (MyMessageBox1 mm = new MyMessageBox1(showtips, rt))
                        {
                            MyFlatForm.showTransparentForm(mm);
                        };
                        if (!rt.IsTrue)
                        {
                            break;
                        }
                        continue;
                    }
                    // Non-zero status: the message chosen by GetErrorMsg is shown before the stage
                    // 3 return.
                    VDSCore.ShowVDSMessageBox(GetErrorMsg(routineStatus));
                    needToMainFrom = 3;
                    return false;
                };

            }
            catch
            {
                // Rethrown unchanged; the finally ends the transaction first.
                throw;
            }

            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
            }
            // Reached only through the break, after the transaction has been ended.
            return true;
        }

        /// <summary>
        /// 3. 写GIM:增加钥匙
        /// </summary>
        private bool AddKeyLoopForBP11(Family gimFamily, ECU gimECU, string pin, out int needToMainFrom)
        {
            // Defined before any return or throw.
            needToMainFrom = 0;
            try
            {
                // 连接GIM
                GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(gimFamily.Name, gimECU.Name);
                // A failed start on the GIM is reported as stage 1.
                if (!MiddleWareHelper.CheckResult(result, gimECU.Name))
                {
                    needToMainFrom = 1;
                    return false;
                }

                // 设置解锁算法
                SecurityProperty sp = null;
                // Fixed GIM unlock settings for every model: ReqSeed "2707", SendKey "2708",
                // AlgorithmNum 39.
                sp = new SecurityProperty()
                {
                    Name = "ImmoSeedKey",
                    Logic = true,
                    SeedLength = 4,
                    ReqSeed = "2707",
                    SendKey = "2708",
                    AlgorithmNum = 39

                };
                gimFamily.ActionEcu.SetSecurityProperty(sp);
                // 解锁
                if (!gimFamily.ActionEcu.SetSeedKey(sp))
                {
                    // An unlock failure is reported as stage 2.
                    needToMainFrom = 2;
                    return false;
                }
                GALBERAHexaResult hr;
                //增加匹配的步骤
                while (true)
                {
                    // hr starts as a fresh result each round. The request depends on the shared
                    // gimNew and emsNew flags: both new send the "310101" form, and a new GIM with
                    // an old EMS sends "310103". When gimNew is false neither branch runs, and the
                    // unsent result goes straight to CheckHexaResult.
                    hr = new GALBERAHexaResult();
                    if(gimNew && emsNew)
                    {
                       hr = VDSCore.MiddleWare.GALBERAHexa(gimFamily.Name, gimECU.Name, "310101" + pin, false);

                    }
                    else if(gimNew && !emsNew)
                    {
                        hr = VDSCore.MiddleWare.GALBERAHexa(gimFamily.Name, gimECU.Name, "310103" + pin, false);
                    }
                    if (!MiddleWareHelper.CheckHexaResult(hr, gimECU.Name))
                    {
                        needToMainFrom = 3;
                        return false;
                    }
                    // Only the two-character prefix "71" is required from the start reply.
                    if (hr.galberaResult != 0 || !hr.hexaString.StartsWith("71"))
                    {
                        return false;
                    }
                    // Unlike AddKeyLoop, there is no wait between start and poll. The poll reply
                    // must start with "7301", so the status byte sits at index 4.
                    hr = VDSCore.MiddleWare.GALBERAHexa(gimFamily.Name, gimECU.Name, string.Format("3301"), false);
                    if (!MiddleWareHelper.CheckHexaResult(hr, gimECU.Name))
                    {
                        needToMainFrom = 3;
                        return false;
                    }
                    if (hr.galberaResult != 0 || !hr.hexaString.StartsWith("7301"))
                    {
                        return false;
                    }
                    // "00" counts as success; any other value is shown through GetErrorMsgForBP11
                    // and ends with stage 3.
                    string routineStatus = hr.hexaString.Substring(4, 2);
                    if (routineStatus == "00")
                    {
                        // As in AddKeyLoop, a false answer breaks out and returns true, and a true
                        // answer starts another round.
                        string showtips = VdsString.GetVdsString(301);
                        ValueBox rt = new ValueBox();
                        using (MyMessageBox1 mm = new MyMessageBox1(showtips, rt))
                        {
                            MyFlatForm.showTransparentForm(mm);
                        };
                        if (!rt.IsTrue)
                        {
                            break;
                        }
                        continue;
                    }
                    VDSCore.ShowVDSMessageBox(GetErrorMsgForBP11(routineStatus));
                    needToMainFrom = 3;
                    return false;
                };

            }
            catch (Exception ex)
            {
                // Every exception, not only a negative response, is shown to the user and turned
                // into false. needToMainFrom keeps whatever stage was set before the throw, so it
                // can still be 0 here.
                VDSCore.ShowVDSMessageBox(ex.Message);
                return false;
            }
            finally
            {
                // Ends the GIM transaction on every path, including the caught exception.
                VDSCore.MiddleWare.SAICECUEndTransaction(gimFamily.Name, gimECU.Name);
            }
            return true;
        }


        /// <summary>
        /// 3. 写BCM:EP11增加钥匙
        /// </summary>
        private bool AddKeyLoopForEP11(Family bcmFamily, ECU bcmECU, string pin)
        {
            try
            {
                // 连接BCM
                GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name, true, false);

                // 设置解锁算法
                SecurityProperty sp = null;
                // Fixed BCM unlock settings (AlgorithmNum 10) regardless of InternalModel.
                sp = new SecurityProperty()
                {
                    Name = "ImmoSeedKey",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "270A",
                    ReqSeed = "2709",
                    AlgorithmNum = 10
                };
                bcmFamily.ActionEcu.SetSecurityProperty(sp);
                // 解锁
                if (!bcmFamily.ActionEcu.SetSeedKey(sp))
                {
                    // On unlock failure the page returns through GotoBackAuthoInfo; there is no
                    // stage code in this variant.
                    GotoBackAuthoInfo();
                    return false;
                }
                GALBERAHexaResult hr;
                //增加匹配的步骤
                while (true)
                {
                    // A short pause comes before every start request, including repeated rounds.
                    Thread.Sleep(100);
                    // The reply must start with the longer "71017001", not just "71". There is no
                    // CheckHexaResult step here; galberaResult and the prefix decide.
                    hr = VDSCore.MiddleWare.GALBERAHexa(bcmFamily.Name, bcmECU.Name, "3101700101" + pin, true, false);
                    // 增加钥匙
                    if (hr.galberaResult != 0 || !hr.hexaString.StartsWith("71017001"))
                    {
                        return false;
                    }
                    // Waits 3 seconds before polling, half the wait used in AddKeyLoop.
                    Thread.Sleep(3000);
                    hr = VDSCore.MiddleWare.GALBERAHexa(bcmFamily.Name, bcmECU.Name, string.Format("31037001"), true, false);
                    if (hr.galberaResult != 0 || !hr.hexaString.StartsWith("71037001"))
                    {
                        return false;
                    }
                    // The status is the byte right after the 8-character "71037001" prefix.
                    string routineStatus = hr.hexaString.Substring(8, 2);
                    if (routineStatus == "00")
                    {
                        string showtips = VdsString.GetVdsString(301);
                        ValueBox rt = new ValueBox();
                        using (MyMessageBox1 mm = new MyMessageBox1(showtips, rt))
                        {
                            MyFlatForm.showTransparentForm(mm);
                        };
                        if (!rt.IsTrue)
                        {
                            break;
                        }
                        // Once the user chooses to go on, a second message (string 298) is shown
                        // before the next start request.
                        ValueBox secondPromptAnswer = new ValueBox();
                        using (MyMessageBox1 mm = new MyMessageBox1(VdsString.GetVdsString(298), secondPromptAnswer))
                        {
                            MyFlatForm.showTransparentForm(mm);
                        };

                        continue;
                    }
                    // Any status other than "00" is shown through GetErrorMsg and ends with false.
                    VDSCore.ShowVDSMessageBox(GetErrorMsg(routineStatus));
                    return false;
                };

            }
            catch (NegativeResponseException ex)
            {
                // Only a negative response is shown and turned into false; other exceptions
                // propagate after the finally ends the transaction.
                VDSCore.ShowVDSMessageBox(ex.Message);
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
            }
            // Reached only through the break after the user declines another round.
            return true;
        }

        #endregion
    }
}
