/*
 * Runs ABS/DSC learning, calibration and test routines on a diagnostic ECU, picked by the
 * vehicle's internal model and a two-character routine code. Only BP12 and BP13 do any work: BP13
 * reuses the BP12 path with step fixed at 1, and the other listed models return false. Each BP12
 * routine opens a transaction through IsBeginTrans, sends a session request and passes a seed/key
 * security exchange. It then issues hex requests through VDSCore.MiddleWare, checks each reply and
 * polls some status bytes for up to 10 seconds. The outcome comes back as a bool, with a message,
 * mostly a localized string looked up by number, written into the caller's ValueBox. The ECU
 * chosen for the family is stored on it as ActionEcu and used by every step, and the transaction
 * must be open before any request and ended when the routine finishes.
 */
using System;
using VDS.Dico;
using VDS.Units;
using VDS.Utils;

namespace VDS.Shortcut
{
    /// <summary>
    /// Keeps no fields of its own. Each call works on the ABS/DSC family fetched from
    /// VDSCenter.Vehicle and reports its message through the ValueBox it is handed.
    /// </summary>
    class ShortcutStudyAdjust_ABS
    {
        /// <summary>
        /// rb is the routine code ("01" to "05"), vb receives the result text and step is used only
        /// by the actuator test. For a model not listed below, the method returns false and leaves
        /// vb unchanged.
        /// </summary>
        public bool StudyAdjust_ABSVehicle(string rb,ValueBox vb,int step)
        {
            // Matching is an exact, case-sensitive string comparison, so a model reported as
            // "bp12" falls through to the default branch and returns false.
            switch (VDSCenter.Vehicle.InternalModel)
            {
                case "ZP11":
                     // ZP11, AP12 and AP11 route to methods that return false without writing to
                     // vb, so the caller sees no message for them.
                     return StudyAdjust_ABS_ZP11();
                
                case "AP12":
                    return StudyAdjust_ABS_AP12();
                case "AP11":
                    return StudyAdjust_ABS_AP11();
                case "BP12":
                    return StudyAdjust_ABS_BP12(rb,vb,step);
                case "BP13":
                    // The BP13 route takes no step argument; the step value passed in here is
                    // dropped.
                    return StudyAdjust_ABS_BP13(rb,vb);
                default:
                    return false;
            }
        }

        private bool StudyAdjust_ABS_ZP11()
        {
            return false;
        }

        /// <summary>
        /// Makes sure an ECU is chosen for the ABS/DSC family, then dispatches on rb. Every routine
        /// below assumes family.ActionEcu is non-null, and this method is the only place that
        /// checks it.
        /// </summary>
        private bool StudyAdjust_ABS_BP12(string rb, ValueBox vb,int step)
        {
            Family abs = VDSCenter.Vehicle["ABS/DSC"];

            // ActionEcu lives on the family, so once an ECU is chosen it is reused on later calls
            // and the user is prompted only while it is still null.
            if (abs.ActionEcu == null)
                abs.ActionEcu = abs.SelectECUByUser();
            
            // If the selection still yields null, vb is cleared to an empty string, which tells
            // this case apart from the routine failures that carry a message.
            if (abs.ActionEcu == null)
            {
                vb.Value = "";
                return false;
            }

            // An unknown code returns false with vb unchanged, even though the ECU may already
            // have been selected and stored above.
            switch (rb)
            {
                case "01"://传感器校准开始
                    return BP12_SensorCaliOn( abs, vb);
                case "02"://传感器校准结束
                    return BP12_SensorCaliOff(abs, vb); 
                case "03"://胎压自学习
                    return BP12_ITPMS(abs, vb); 
                case "04"://执行器测试
                    // The only branch that forwards step; the other routines ignore it.
                    return BP12_ActuatorTest(abs, vb, step);
                case "05"://动态数据测试
                    return BP12_DynamicTest(abs, vb);
                default:
                    return false;
            }
        }
        private bool StudyAdjust_ABS_BP13(string rb, ValueBox vb)
        {
            // step is always 1 here, so a BP13 actuator test runs only the first request sequence
            // of BP12_ActuatorTest.
            return StudyAdjust_ABS_BP12(rb, vb, 1);
        }

        /// <summary>
        /// Opens the ECU transaction and returns true only when CommonCheckResult reports no error
        /// and galberaResult is 0. On either failure it ends the transaction itself, so callers
        /// only set vb to string 711 and return without ending it again.
        /// </summary>
        bool IsBeginTrans(Family family)
        {
           // The transaction is keyed by the family name and the ECU name, and the same pair is
           // passed to every later request and to SAICECUEndTransaction.
           GALBERAResult galberaBeginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);

            // A non-null return is an error text; it is not passed out, and the caller writes its
            // own string 711 into vb instead.
            if (MiddleWareHelper.CommonCheckResult(galberaBeginResult, family.ActionEcu.Name) != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            // A CommonCheckResult of null does not by itself mean success; a non-zero
            // galberaResult still aborts, with a combined message built from three localized
            // strings.
            if (galberaBeginResult.galberaResult != 0)
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(399) + "。" + VdsString.GetVdsString(459) + "，" + VdsString.GetVdsString(431));
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Starts sensor calibration and waits for its result. The steps run in this order:
        /// transaction, session request, security, start request, one result request, polling while
        /// the status is C3, then the status mapping. Returns true only for status C1.
        /// </summary>
        bool BP12_SensorCaliOn(Family family, ValueBox vb)
        {
            if (!IsBeginTrans(family))
            {
                vb.Value = VdsString.GetVdsString(711);
                return false;
            }

            // The reply to this session request is discarded, and the flow goes on to security
            // access whatever it was.
            VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1003", false);

            // The same property object is first stored on the ECU and then passed to SetSeedKey.
            // All five BP12 routines build identical properties apart from Name, and the dynamic
            // test uses the actuator-test name.
            SecurityProperty securityProperty = new SecurityProperty();
            securityProperty.Name =  "BP12_SensorCaliOn";
            securityProperty.SeedLength = 4;
            securityProperty.Logic = true;
            securityProperty.SendKey = "2702";
            securityProperty.ReqSeed = "2701";
            securityProperty.AlgorithmNum = 25;
            family.ActionEcu.SetSecurityProperty(securityProperty);

            // When this is false, vb gets string 1946 and the transaction is ended here, because
            // IsBeginTrans has already returned true.
            bool isSecurityPass = family.ActionEcu.SetSeedKey(securityProperty);

            if (!isSecurityPass)
            {
                vb.Value = VdsString.GetVdsString(1946);
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            GALBERAHexaResult galberaHexaResult;

            // 传感器校准
            galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101F006FF", false);

            // A non-null result is an error message that goes into vb as it is. Null lets the
            // method go on to its own checks of the result code and the reply text.
            string commonCheckHexaResut = MiddleWareHelper.CommonCheckHexaResult(galberaHexaResult, family.ActionEcu.Name);
            if (commonCheckHexaResut != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                vb.Value = commonCheckHexaResut;
                return false;
            }

            // The reply must start with the full prefix "7101F006FF" followed by "C5". Any
            // trailing bytes after that are accepted.
            if (galberaHexaResult.galberaResult != 0 || !galberaHexaResult.hexaString.StartsWith("7101F006FFC5"))
            {
                vb.Value = VdsString.GetVdsString(898); //"传感器校准开启失败";
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            // 获取传感器校准结果 
            galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103F006", false);

            commonCheckHexaResut = MiddleWareHelper.CommonCheckHexaResult(galberaHexaResult, family.ActionEcu.Name);
            if (commonCheckHexaResut != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                vb.Value = commonCheckHexaResut;
                return false;
            }

            // Only the echo "7103F006" is required here; the status byte that follows is read
            // further down.
            if (galberaHexaResult.galberaResult != 0 || !galberaHexaResult.hexaString.StartsWith("7103F006"))
            {
                vb.Value = VdsString.GetVdsString(896);//"传感器阀校准状态获取失败";
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            // The length test keeps Substring(8, 2) in range. For example, "7103F006C3" is exactly
            // 10 characters long and its status is "C3".
            if (galberaHexaResult.hexaString.Length < 10)
            {
                vb.Value = VdsString.GetVdsString(768); //"传感器校准开启获取返回数据格式不正确";
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            // Repeats the result request while the status byte reads C3, for at most 10 seconds,
            // and exits on any other value; each pass overwrites the reply, so the status read
            // below comes from the last reply received.
            DateTime startDt = DateTime.Now;
            while ( galberaHexaResult.hexaString.Substring(8, 2).Equals("C3"))
            {
                // On timeout the loop breaks instead of failing. The last status is still "C3", so
                // it hits the default case, vb gets string 1354 and the method returns false.
                if (DateTime.Now.Subtract(startDt).TotalSeconds > 10)
                    break;

                galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103F006", false);
                // Replies inside the loop are checked only for the result code, a null string and
                // the length; the "7103F006" prefix is not compared again.
                if (galberaHexaResult.galberaResult != 0 || galberaHexaResult.hexaString == null || galberaHexaResult.hexaString.Length < 10)
                {
                    vb.Value = VdsString.GetVdsString(896);//"传感器阀校准状态获取失败";
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
            }

            // The transaction is ended once here, before the status is mapped, so all three
            // outcomes below share this single end call.
            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);

            // Worked example: the reply "7103F006C1" gives status "C1", so vb gets string 432 and
            // the method returns true.
            string status = galberaHexaResult.hexaString.Substring(8, 2);
            string ok = VdsString.GetVdsString(432);
            string notok = VdsString.GetVdsString(433);
            string Unknow = VdsString.GetVdsString(1354);
            // C2 sets string 433 and returns false. Any other value, including a C3 left over
            // after the timeout, sets string 1354 and also returns false.
            switch (status)
            {
                case "C1":
                    vb.Value = ok;
                    return true;
                case "C2":
                    vb.Value = notok;
                    return false;
                default:
                    vb.Value = Unknow;
                    return false;
            }

        }
        /// <summary>
        /// Stops sensor calibration and reads the final state, following the same sequence as
        /// BP12_SensorCaliOn with a different start request. The stop reply must match
        /// "7101F00600C6" exactly, a short status reply uses string 769 and polling runs while the
        /// status is C4.
        /// </summary>
        bool BP12_SensorCaliOff(Family family, ValueBox vb)
        {
            if (!IsBeginTrans(family))
            {
                vb.Value = VdsString.GetVdsString(711);
                return false;
            }

            VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1003", false);

            SecurityProperty securityProperty = new SecurityProperty();
            securityProperty.Name = "BP12_SensorCaliOff";
            securityProperty.SeedLength = 4;
            securityProperty.Logic = true;
            securityProperty.SendKey = "2702";
            securityProperty.ReqSeed = "2701";
            securityProperty.AlgorithmNum = 25;
            family.ActionEcu.SetSecurityProperty(securityProperty);

            bool isSecurityPass = family.ActionEcu.SetSeedKey(securityProperty);

            if (!isSecurityPass)
            {
                vb.Value = VdsString.GetVdsString(1946);
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            GALBERAHexaResult galberaHexaResult;

            // 停止传感器校准
            galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101F00600", false);

            string commonCheckHexaResut = MiddleWareHelper.CommonCheckHexaResult(galberaHexaResult, family.ActionEcu.Name);
            if (commonCheckHexaResut != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                vb.Value = commonCheckHexaResut;
                return false;
            }

            // Equals requires the whole reply to be exactly this text, so a reply with extra
            // trailing bytes fails with string 897.
            if (galberaHexaResult.galberaResult != 0 || !galberaHexaResult.hexaString.Equals("7101F00600C6"))
            {
                vb.Value = VdsString.GetVdsString(897); //"停止传感器校准失败";
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            // 获取传感器校准结果 
            galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103F006", false);

            commonCheckHexaResut = MiddleWareHelper.CommonCheckHexaResult(galberaHexaResult, family.ActionEcu.Name);
            if (commonCheckHexaResut != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                vb.Value = commonCheckHexaResut;
                return false;
            }

            // No reply prefix is compared here; acceptance of the status reply rests on
            // CheckHexaResult alone.
            if (!MiddleWareHelper.CheckHexaResult(galberaHexaResult))
            {
                vb.Value = VdsString.GetVdsString(896);//"传感器阀校准状态获取失败";
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            if (galberaHexaResult.hexaString.Length < 10)
            {
                vb.Value = VdsString.GetVdsString(769);
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            DateTime startDt = DateTime.Now;
            // Same 10-second poll as the start routine but keyed on "C4". A timeout leaves "C4" as
            // the status, which maps to string 1354 and returns false.
            while (galberaHexaResult.hexaString.Substring(8, 2).Equals("C4"))
            {
                if (DateTime.Now.Subtract(startDt).TotalSeconds > 10)
                    break;

                galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103F006", false);
                // Inside this loop the reply is not tested for null before its Length is read.
                if (galberaHexaResult.galberaResult != 0 || galberaHexaResult.hexaString.Length < 10)
                {
                    vb.Value = VdsString.GetVdsString(896);//"传感器阀校准状态获取失败";
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
            }

            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);

            string status = galberaHexaResult.hexaString.Substring(8, 2);
            string ok = VdsString.GetVdsString(432);
            string notok = VdsString.GetVdsString(433);
            string Unknow = VdsString.GetVdsString(1354);
            // The mapping is identical to BP12_SensorCaliOn: only "C1" returns true.
            switch (status)
            {
                case "C1":
                    vb.Value = ok;
                    return true;
                case "C2":
                    vb.Value = notok;
                    return false;
                default:
                    vb.Value = Unknow;
                    return false;
            }
        }

       

        /// <summary>
        /// Runs the tyre-pressure self-learning routine: start request, a fixed 2-second pause, a
        /// status request, then polling while the status is "01" or "02". Status "03" is the only
        /// success; "05" has its own message, string 465.
        /// </summary>
        bool BP12_ITPMS(Family family, ValueBox vb)
        {
            if (!IsBeginTrans(family))
            {
                vb.Value = VdsString.GetVdsString(711);
                return false;
            }

            VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1003", false);

            SecurityProperty securityProperty = new SecurityProperty();
            securityProperty.Name = "BP12_ITPMS";
            securityProperty.SeedLength = 4;
            securityProperty.Logic = true;
            securityProperty.SendKey = "2702";
            securityProperty.ReqSeed = "2701";
            securityProperty.AlgorithmNum = 25;
            family.ActionEcu.SetSecurityProperty(securityProperty);

            bool isSecurityPass = family.ActionEcu.SetSeedKey(securityProperty);

            if (!isSecurityPass)
            {
                vb.Value = VdsString.GetVdsString(1946);
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }


            GALBERAHexaResult galberaHexaResult;

            // 开始胎压自学习
            galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101F008", false);

            string commonCheckHexaResut = MiddleWareHelper.CommonCheckHexaResult(galberaHexaResult, family.ActionEcu.Name);
            if (commonCheckHexaResut != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                vb.Value = commonCheckHexaResut;
                return false;
            }
            
            // The start reply is accepted on CheckHexaResult alone, with no prefix or status byte
            // read from it.
            if (!MiddleWareHelper.CheckHexaResult(galberaHexaResult))
            {
                vb.Value = VdsString.GetVdsString(895); //"开启胎压自学习失败";
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            // This pause blocks the calling thread. The 10-second poll timer starts only after it,
            // so a full wait can run to about 12 seconds plus request time.
            System.Threading.Thread.Sleep(2 * 1000);

            // 获取胎压自学习结果 status
            DateTime startDt = DateTime.Now;
            galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103F008", false);

            commonCheckHexaResut = MiddleWareHelper.CommonCheckHexaResult(galberaHexaResult, family.ActionEcu.Name);
            if (commonCheckHexaResut != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                vb.Value = commonCheckHexaResut;
                return false;
            }

            if (!MiddleWareHelper.CheckHexaResult(galberaHexaResult))
            {
                vb.Value = VdsString.GetVdsString(894);//"胎压自学习状态获取失败";
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            // Failure here reuses string 894, the same text as a failed status request, so vb does
            // not distinguish the two cases.
            if (galberaHexaResult.hexaString.Length < 10)
            {
                vb.Value = VdsString.GetVdsString(894); //"胎压自学习状态获取失败";
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            // Worked trace: if the status is still "01" or "02" when the 10 seconds expire, the
            // loop breaks and the switch below maps that status to string 433 and false.
            while (galberaHexaResult.hexaString.Substring(8, 2).Equals("01") ||
                galberaHexaResult.hexaString.Substring(8, 2).Equals("02"))
            {
                DateTime nowTime = DateTime.Now;
                if (nowTime.Subtract(startDt).TotalSeconds > 10)
                    break;
                
                galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103F008", false);
                if (galberaHexaResult.galberaResult != 0 || galberaHexaResult.hexaString.Length < 10)
                {
                    vb.Value = VdsString.GetVdsString(894); //"胎压自学习状态获取失败";
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
            }

            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);

            string status = galberaHexaResult.hexaString.Substring(8, 2);
            string ok = VdsString.GetVdsString(432);
            string notok = VdsString.GetVdsString(433);
            string stepNotOk = VdsString.GetVdsString(465);
            string Unknow = VdsString.GetVdsString(1354);
            // "04", "01" and "02" share the not-ok result, "05" gives string 465 and any other
            // value gives string 1354. All of these return false.
            switch (status)
            {
                case "03":
                    vb.Value = ok;
                    return true;
                case "04":
                case "01":
                case "02":
                    vb.Value = notok;
                    return false;
                case "05":
                    vb.Value = stepNotOk;
                    return false;
                default:
                    vb.Value = Unknow;
                    return false;
            }

        }

        /// <summary>
        /// Runs the dynamic data test. After the transaction and security steps it reads a data
        /// item and requires byte "01" at offset 6 of the reply. It then sends 30 fixed requests in
        /// the order written and stops at the first one that fails.
        /// </summary>
        bool BP12_DynamicTest(Family family, ValueBox vb)
        {
            // The finally block ends the transaction whenever the try block is left, whether by an
            // early return, by an exception or at the end.
            try
            {

                if (!IsBeginTrans(family))
                {
                    vb.Value = VdsString.GetVdsString(711);
                    return false;
                }
                VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1003", false);
                SecurityProperty securityProperty = new SecurityProperty();
                securityProperty.Name = "BP12_ActuatorTest";
                securityProperty.SeedLength = 4;
                securityProperty.Logic = true;
                securityProperty.SendKey = "2702";
                securityProperty.ReqSeed = "2701";
                securityProperty.AlgorithmNum = 25;
                family.ActionEcu.SetSecurityProperty(securityProperty);

                bool isSecurityPass = family.ActionEcu.SetSeedKey(securityProperty);

                if (!isSecurityPass)
                {
                    vb.Value = VdsString.GetVdsString(1946);
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }



                GALBERAHexaResult galberaHexaResult;

                // 获取动态数据
                galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "226304", false);

                string commonCheckHexaResut = MiddleWareHelper.CommonCheckHexaResult(galberaHexaResult, family.ActionEcu.Name);
                if (commonCheckHexaResut != null)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    vb.Value = commonCheckHexaResut;
                    return false;
                }

                if (!MiddleWareHelper.CheckHexaResult(galberaHexaResult))
                {
                    vb.Value = VdsString.GetVdsString(893);//"获取动态数据信号是否有效失败";
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                // The length test keeps Substring(6, 2) in range. In an 8-character reply such as
                // "62630401", the byte read is "01".
                if (galberaHexaResult.hexaString.Length < 8)
                {
                    vb.Value = VdsString.GetVdsString(893); //"获取动态数据信号是否有效失败";
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                // Any value other than "01" stops the test before the request sequence, with
                // strings 466 and 765 joined by a comma.
                if (!galberaHexaResult.hexaString.Substring(6, 2).Equals("01"))
                {
                    vb.Value = VdsString.GetVdsString(466) + "," + VdsString.GetVdsString(765); 
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }


                // Each request is this prefix followed by 36 hex characters (18 bytes). Some
                // payloads repeat, for example the "00000052..." request is sent three times.
                string requestPrefix = "3101F003FF";
                string request;

                request = requestPrefix + "FFFF00220000000000000000000000000000";
                // On failure the helper has already written its message into vb, so this method
                // only returns false and the remaining requests are not sent.
                if( !ShowDynamicInfo_BP12(family,request,vb))
                    return false;
                request = requestPrefix + "00000000FFFF00340000FFFF003C00000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "00280050FFFF005400000000000000000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "0000003C00000000000EFFFF003C00000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "0000003C000000000004FFFF003C00000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "000000000000005400000000000000000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "FFFF003E0000000000190000003E00000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "000000500000003400000000003C00000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "0028004EFFFF00520000FFFF0038FFFF0030";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "0000003800000000000EFFFF003800000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "00000038000000000004FFFF003800000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "000000520000000000000000000000000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "FFFF003A0000000000190000003A00000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "0000004E0000000000000000000000000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "0028004EFFFF005200000000000000000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "0000003000000000000EFFFF003000000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "00000030000000000004FFFF003000000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "000000520000000000000000000000000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "FFFF00320000000000190000003200000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "0000004E0000003800000000003000000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "00280050FFFF00540000FFFF003CFFFF0034";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "0000003400000000000EFFFF003400000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "00000034000000000004FFFF003400000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "000000520000000000000000000000000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "00000000FFFF003600190000003600000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "000000500000000000000000000000000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "0000004E0000005000000000005200000054";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "00000030000000340000000000380000003C";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "000000320000003600000000003A0000003E";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;
                request = requestPrefix + "000000000000000000C80000002200000000";
                if (!ShowDynamicInfo_BP12(family, request, vb))
                    return false;

            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
            // On success vb is not written, so it keeps whatever text it held before the call.
            return true;
        }

        /// <summary>
        /// Runs the actuator test. After the transaction and security steps, step 1 sends 12
        /// requests and step 2 sends 2, each through ShowActuatorInfo_BP12, in the order written.
        /// Any other step value sends nothing and still returns true.
        /// </summary>
        bool BP12_ActuatorTest(Family family, ValueBox vb,int step)
        {
            try
            {
                
                if (!IsBeginTrans(family))
                {
                    vb.Value = VdsString.GetVdsString(711);
                    return false;
                }
                VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1003", false);

                SecurityProperty securityProperty = new SecurityProperty();
                securityProperty.Name = "BP12_ActuatorTest";
                securityProperty.SeedLength = 4;
                securityProperty.Logic = true;
                securityProperty.SendKey = "2702";
                securityProperty.ReqSeed = "2701";
                securityProperty.AlgorithmNum = 25;
                family.ActionEcu.SetSecurityProperty(securityProperty);

                bool isSecurityPass = family.ActionEcu.SetSeedKey(securityProperty);

                if (!isSecurityPass)
                {
                    vb.Value = VdsString.GetVdsString(1946);
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
                // Several step 1 strings contain letter pairs such as "t1t1" and "t3t3". They are
                // handed to GALBERAHexa exactly as written; nothing here substitutes values into
                // them.
                if (step == 1)
                {
                    string request;
                    request = "3101F004FFFF002200000000000000000000000000000000";
                    // A false return means the helper has already set vb and ended the
                    // transaction. The remaining requests are skipped and the finally block still
                    // runs.
                    if (!ShowActuatorInfo_BP12(family, request, vb))
                        return false;
                    request = "3101F004FFFF0030FFFF00340000FFFF0038FFFF003Ct1t1";
                    if (!ShowActuatorInfo_BP12(family, request, vb))
                        return false;

                    request = "3101F004FFFF0032FFFF00360000FFFF003AFFFF003Et2t2";
                    if (!ShowActuatorInfo_BP12(family, request, vb))
                        return false;

                    request = "3101F0040000003200000036000000000030000003Et1t1";
                    if (!ShowActuatorInfo_BP12(family, request, vb))
                        return false;


                    request = "3101F0040000000000000030t3t3FFFF003000000000t1t1";
                    if (!ShowActuatorInfo_BP12(family, request, vb))
                        return false;

                    request = "3101F0040000000000000034t3t3FFFF003400000000t1t1";
                    if (!ShowActuatorInfo_BP12(family, request, vb))
                        return false;

                    request = "3101F00400000000FFFF0032t4t40000003200000000t1t1";
                    if (!ShowActuatorInfo_BP12(family, request, vb))
                        return false;

                    request = "3101F004000000000000003Ct5t5FFFF003C00000000t1t1";
                    if (!ShowActuatorInfo_BP12(family, request, vb))
                        return false;

                    request = "3101F00400000000FFFF0036t4t40000003600000000t1t1";
                    if (!ShowActuatorInfo_BP12(family, request, vb))
                        return false;

                    request = "3101F0040000000000000038t5t5FFFF003800000000t1t1";
                    if (!ShowActuatorInfo_BP12(family, request, vb))
                        return false;

                    request = " 3101F00400000000FFFF003Et6t60000003E00000000t1t1";
                    if (!ShowActuatorInfo_BP12(family, request, vb))
                        return false;


                    request = "3101F00400000000FFFF003At6t60000003A00000000t1t1";
                    if (!ShowActuatorInfo_BP12(family, request, vb))
                        return false;
                }
                else if (step == 2)
                {
                    string request;
                    request = "3101F00400000030000000340000000000380000003C0000";
                    if (!ShowActuatorInfo_BP12(family, request, vb))
                        return false;

                    request = "3101F004000000000000000000C800000022000000000000";
                    if (!ShowActuatorInfo_BP12(family, request, vb))
                        return false;

                }
               


            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }


            // As in the dynamic test, a successful run leaves vb unchanged.
            return true;
        }

        /// <summary>
        /// Sends one request and accepts it only when the result code is 0 and the reply starts
        /// with "7101F003". Nothing else from the reply is kept.
        /// </summary>
        private bool ShowDynamicInfo_BP12(Family family, string request, ValueBox vb)
        {
            GALBERAHexaResult galberaHexaResult;
            galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, request, false);
            if (galberaHexaResult.galberaResult != 0 ||  !galberaHexaResult.hexaString.StartsWith("7101F003"))
            {
                // This failure text is built from fixed literal text plus the request string, not
                // looked up through VdsString like the other messages.
                vb.Value = "发送指令" + request + "失败";
                // The helper ends the transaction itself on failure, and the caller's finally
                // block then runs as well.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends one request, checks the reply with CheckHexaResult and for at least 10 characters,
        /// then polls "3103F004" while the status byte at offset 8 is "01". Any other status
        /// returns true; its value is not examined further.
        /// </summary>
        private bool ShowActuatorInfo_BP12(Family family, string request, ValueBox vb)
        {
            GALBERAHexaResult galberaHexaResult;
            galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, request, false);
            if ( !MiddleWareHelper.CheckHexaResult(galberaHexaResult))
            {
                vb.Value = "发送指令" + request + "失败";
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            if (galberaHexaResult.hexaString.Length < 10)
            {
                vb.Value = "发送指令" + request + "时，回复的不正确";
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            // Repeats the result request (3103F004) while the status byte is "01". Only the first
            // reply is checked with CheckHexaResult; every reply gets the length test.
            DateTime startDt = DateTime.Now;
            while (galberaHexaResult.hexaString.Substring(8, 2).Equals("01"))
            {
                // Unlike the sensor calibration polls, a timeout here counts as a failure: vb gets
                // the send-failed text and the method returns false.
                if (DateTime.Now.Subtract(startDt).TotalSeconds > 10)
                {
                    vb.Value = "发送指令" + request + "失败";
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103F004", false);
                // Polled replies are checked only for length; their galberaResult and prefix are
                // not examined.
                if (galberaHexaResult.hexaString.Length < 10)
                {
                    vb.Value = "发送指令" + request + "时，回复的不正确";
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false without writing to vb, so AP12 gives the caller no message.
        /// </summary>
        private bool StudyAdjust_ABS_AP12()
        {
            return false;
        }

        /// <summary>
        /// Same as AP12: false, with vb untouched.
        /// </summary>
        private bool StudyAdjust_ABS_AP11()
        {
            return false;
        }
    }
}
