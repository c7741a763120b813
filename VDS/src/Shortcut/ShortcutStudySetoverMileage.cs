/*
 * Writes and reads a one-byte step-over value held by the ECU found under "IPK", and reads the
 * current mileage. SetoverMileageVehicle dispatches on the vehicle's InternalModel: BP12, BP13,
 * IP21MCE and IP2XMY13 all reach one writer, which unlocks the ECU and writes the byte through
 * identifier E103, while the other models return false. GetMileageValue reads the mileage and that
 * same byte back. Each ECU exchange sits between a begin and an end transaction call on
 * VDS.Utils.VDSCore.MiddleWare.
 */
using System;
using System.Windows.Forms;

namespace VDS.Shortcut
{
    /// <summary>
    /// Has no base class, so unlike the HCU class it opens and ends transactions through
    /// VDS.Utils.VDSCore.MiddleWare.
    /// </summary>
    class ShortcutStudySetoverMileage
    {
        /// <summary>
        /// resultMess is cleared first, so unknown models and the placeholder handlers return false
        /// with an empty message. IP21MCE and IP2XMY13 share one case.
        /// </summary>
        public bool SetoverMileageVehicle(int inputValue, out string resultMess)
        {
            resultMess = "";
            switch (VDS.Utils.VDSCenter.Vehicle.InternalModel)
            {
                case "ZP11":
                    return SetoverMileage_ZP11(inputValue, out resultMess);
                case "AP12":
                    return SetoverMileage_AP12(inputValue, out resultMess);
                case "AP11":
                    return SetoverMileage_AP11(inputValue, out resultMess);
                case "BP12":
                   return SetoverMileage_BP12(inputValue, out resultMess);
                case "BP13":
                    return SetoverMileage_BP13(inputValue, out resultMess);
                case "IP21MCE":
                case "IP2XMY13":
                    return SetoverMileage_IP21MCE(inputValue, out resultMess);
                default:
                   return false;
            }
        }

        /// <summary>
        /// Placeholder for ZP11, returning false with an empty message.
        /// </summary>
        private bool SetoverMileage_ZP11(int inputValue, out string resultMess)
        {
            resultMess = "";
            return false;
        }

        /// <summary>
        /// Unlocks the instrument cluster with algorithm 22 and writes inputValue through 2EE103.
        /// It also serves BP13, IP21MCE and IP2XMY13.
        /// </summary>
        private bool SetoverMileage_BP12(int inputValue, out string resultMess)
        {
            resultMess = "";
            // Stays false unless the write reply is confirmed below.
            bool result = false;
            // A null ECU choice gives message 1018 before any transaction is opened.
            VDS.Units.Family ipk = VDS.Utils.VDSCenter.Vehicle["IPK"];
            if (ipk.ActionEcu == null)
                ipk.ActionEcu = ipk.SelectECUByUser();
            if (ipk.ActionEcu == null)
            {
                resultMess = VDS.Dico.VdsString.GetVdsString(1018);
                return false;
            }
            // Here the nonzero-result test runs before the shared Tips check, the reverse of the
            // order used in the HCU reset.
            GALBERAResult galberaRet = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(ipk.Name, ipk.ActionEcu.Name);
            if (galberaRet.galberaResult != 0)
            {
                resultMess = VDS.Dico.VdsString.GetVdsString(711);
                return false;
            }
            //检查返回值是否有'Tips'中定义的错误
            string checkMessage = VDS.Utils.MiddleWareHelper.CommonCheckResult(galberaRet, ipk.ActionEcu.Name);

            if (checkMessage != null)
            {
                resultMess = checkMessage;
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                return false;
            }

            // Uses the same 2701 and 2702 exchange with a 4-byte seed as the HCU reset, but with
            // AlgorithmNum 22; a failed unlock gives message 1946.
            VDS.Units.SecurityProperty security = new VDS.Units.SecurityProperty();
            security.Name = "AdjustIPKSP";
            security.Logic = true;
            security.SeedLength = 4;
            security.SendKey = "2702";
            security.ReqSeed = "2701";
            security.AlgorithmNum = 22;
            ipk.ActionEcu.SetSecurityProperty(security);
            if (ipk.ActionEcu.SetSeedKey(security) == false)
            {
                resultMess = VDS.Dico.VdsString.GetVdsString(1946);
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                return false;
            }
            // The offset is the one-byte value that 22E103 reads, sent as lowercase hex padded to
            // two digits. For example, 10 becomes "0a", giving "2EE1030a".
            GALBERAHexaResult hexaResult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name, "2EE103" + Convert.ToString(inputValue, 16).PadLeft(2, '0'), false);
            checkMessage = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(hexaResult, ipk.ActionEcu.Name);

            if (checkMessage != null)
            {
                resultMess = checkMessage;
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                return false;
            }
            // A write counts only if the call succeeded and the reply echoes the request as
            // "6EE103". After success DoFireCycle runs, and if VDS.Utils.VDSCore.DeviceStatus is
            // then false the method returns false at once with an empty message.
            if (hexaResult.galberaResult == 0 && hexaResult.hexaString.StartsWith("6EE103"))
            {
                string successMessage = VDS.Dico.VdsString.GetVdsString(432);
                result = true;
                VDS.Tips.FireCycle.DoFireCycle();
                if (!VDS.Utils.VDSCore.DeviceStatus)
                {
                    return false;
                }
            }
            else if (hexaResult.hexaString.StartsWith("7F6E"))
            {
                // In a "7F6E" reply the negative response code sits at characters 4 and 5: "13",
                // "22", "31" and "33" map to messages 658 to 661, and any other code leaves
                // resultMess empty. A reply that matches neither pattern also leaves result false
                // with no message.
                switch (hexaResult.hexaString.Substring(4, 2))
                {
                    case "13":
                        resultMess = VDS.Dico.VdsString.GetVdsString(658);
                        break;
                    case "22":
                        resultMess = VDS.Dico.VdsString.GetVdsString(659);
                        break;
                    case "31":
                        resultMess = VDS.Dico.VdsString.GetVdsString(660);
                        break;
                    case "33":
                        resultMess = VDS.Dico.VdsString.GetVdsString(661);
                        break;
                    default:
                        break;
                }
                result = false;
            }
            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
            return result;
        }

        /// <summary>
        /// BP13 uses the BP12 writer unchanged.
        /// </summary>
        private bool SetoverMileage_BP13(int inputValue, out string resultMess)
        {
            resultMess = "";
            return SetoverMileage_BP12(inputValue, out resultMess);
        }

        /// <summary>
        /// Both outputs start at zero and stay zero on any failure before they are read. Failed
        /// reads show message box 492 or 493 instead of returning text, and if the mileage read
        /// works but the step-over read fails, currentMileage keeps its value.
        /// </summary>
        public void GetMileageValue(out int currentMileage, out int currentStepover)
        {
            currentMileage = 0;
            currentStepover = 0;

            VDS.Units.Family ipk = VDS.Utils.VDSCenter.Vehicle["IPK"];
            if (ipk.ActionEcu == null)
                ipk.ActionEcu = ipk.SelectECUByUser();
            if (ipk.ActionEcu == null)
                return;

            #region 从IPK读住公里数，步数
            // These firewall calls run before the transaction opens. The BCM pair is set in both
            // branches, and CheckDoNewFirewall only decides whether the GW pair is set as well.
            if (VDS.Business.Common.FirewallAttributeInA2.CheckDoNewFirewall())
            {
                VDS.Utils.HexPlatInfo.NewFirewall("GW_710_CAN614", "GW_11643400");
                VDS.Utils.HexPlatInfo.NewFirewall("BCM_CAN614_740", "BCM_740_CAN614");
            }
            else
            {
                VDS.Utils.HexPlatInfo.NewFirewall("BCM_CAN614_740", "BCM_740_CAN614");
            }
            GALBERAResult galberaRet = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(ipk.Name, ipk.ActionEcu.Name);
            // A failed begin returns both zeros without a message.
            if (galberaRet.galberaResult != 0)
                return;
            // IP21MCE and IP2XMY13 read mileage from identifier B102 and the other models from
            // E102. Both parse the three bytes that follow the three-byte echo.
            if (VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP2XMY13")
            {
                GALBERAHexaResult hexaResult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name, "22B102", false);
                if (hexaResult.galberaResult != 0 || hexaResult.hexaString.StartsWith("62B102") == false)
                {
                    VDS.Utils.VDSCore.ShowVDSMessageBox(VDS.Dico.VdsString.GetVdsString(492));
                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    return;
                }
                // For example, "62B10201E240" yields "01E240", which is 123456.
                currentMileage = Convert.ToInt32(hexaResult.hexaString.Substring(6, 6), 16);
            }
            else
            {
                GALBERAHexaResult hexaResult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name, "22E102", false);
                if (hexaResult.galberaResult != 0 || hexaResult.hexaString.StartsWith("62E102") == false)
                {
                    VDS.Utils.VDSCore.ShowVDSMessageBox(VDS.Dico.VdsString.GetVdsString(492));
                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    return;
                }
                currentMileage = Convert.ToInt32(hexaResult.hexaString.Substring(6, 6), 16);
            }
            // Reads the step-over byte from E103, the identifier the writer uses. For example,
            // "62E1030A" gives 10.
            GALBERAHexaResult stepoverReply = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name, "22E103", false);
            if (stepoverReply.galberaResult != 0 || stepoverReply.hexaString.StartsWith("62E103") == false)
            {
                VDS.Utils.VDSCore.ShowVDSMessageBox(VDS.Dico.VdsString.GetVdsString(493));
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                return;
            }
            currentStepover = Convert.ToInt32(stepoverReply.hexaString.Substring(6, 2), 16);
            #endregion
            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
        }

        /// <summary>
        /// Placeholder for AP12, returning false with an empty message.
        /// </summary>
        private bool SetoverMileage_AP12(int inputValue, out string resultMess)
        {
            resultMess = "";
            return false;
        }

        /// <summary>
        /// Placeholder for AP11, returning false with an empty message.
        /// </summary>
        private bool SetoverMileage_AP11(int inputValue, out string resultMess)
        {
            resultMess = "";
            return false;
        }

        /// <summary>
        /// IP21MCE, and IP2XMY13 through the shared case, use the BP12 writer unchanged.
        /// </summary>
        private bool SetoverMileage_IP21MCE(int inputValue, out string resultMess)
        {
            resultMess = "";
            return SetoverMileage_BP12(inputValue, out resultMess);
        }
    }

}
