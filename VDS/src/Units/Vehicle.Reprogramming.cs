using System;
using System.Collections.Generic;
using System.Text;
using VDS.Utils;

namespace VDS.Units
{
    /// <summary>
    /// The flash group an ECU being reprogrammed belongs to: its ECU (master), the group's ECU now
    /// being flashed, every ECU of the group, and how far the forced flash has got.
    /// </summary>
    public class MasterFlashGroup
    {
        public FlashGroup Group { get; set; }
        public FlashGroupECU MasterFlashGroupECU { get; set; }
        public FlashGroupECU CurrentFlashGroupECU { get; set; }
        public List<FlashGroupECU> FlashGroupECUs { get; } = new List<FlashGroupECU>();
        public bool haveBeginFlash { get; set; }
        public bool haveReadTargetValue { get; set; }
    }

    public partial class Vehicle
    {
        /// <summary>The flash group of the ECU last checked by CheckFlash (null where it is in none).</summary>
        public MasterFlashGroup CurrentMasterFlashGroup { get; set; }

        /// <summary>
        /// Whether reprogramming this ECU forces its flash group to be flashed: the ECU (family, name,
        /// hardware number) stands in a group whose feature-key condition the FK meets, and another
        /// ECU of the group answers a part number other than the group's. A group whose forced flash
        /// has begun is kept, with this ECU as the one now flashed.
        /// </summary>
        public bool CheckFlash(string familyName, string ecuName, string hardwareNumber, string fk)
        {
            MasterFlashGroup current = CurrentMasterFlashGroup;
            if (current != null && current.haveBeginFlash)
            {
                FlashGroupECU member = current.FlashGroupECUs.Find(e => e.FamilyName == familyName && e.ECUName == ecuName);
                if (member != null)
                {
                    current.CurrentFlashGroupECU = member;
                    return true;
                }
            }
            CurrentMasterFlashGroup = null;
            foreach (FlashGroup group in FlashGroups)
            {
                if (!MatchFK(group, fk))
                    continue;
                FlashGroupECU master = null;
                foreach (FlashGroupFamily family in group.Familys)
                {
                    foreach (FlashGroupECU ecu in family.ECUs)
                    {
                        ecu.FamilyName = family.FamilyName;
                        if (family.FamilyName == familyName && ecu.ECUName == ecuName
                            && (ecu.HardwareNumbers == null || ecu.HardwareNumbers.Contains(hardwareNumber)))
                            master = ecu;
                    }
                }
                if (master == null)
                    continue;
                MasterFlashGroup flashGroup = new MasterFlashGroup { Group = group, MasterFlashGroupECU = master, CurrentFlashGroupECU = master };
                bool differs = false;
                foreach (FlashGroupFamily family in group.Familys)
                {
                    foreach (FlashGroupECU ecu in family.ECUs)
                    {
                        flashGroup.FlashGroupECUs.Add(ecu);
                        if (ecu == master)
                            continue;
                        ecu.ReadPartNumber = ReadFlashGroupPartNumber(ecu);
                        differs |= ecu.ReadPartNumber != ecu.PartNumber;
                    }
                }
                if (differs)
                {
                    CurrentMasterFlashGroup = flashGroup;
                    return true;
                }
            }
            return false;
        }

        /// <summary>The group applies where it names no FK condition, or where FK byte FKIndex masked with FKMask equals FKEqual (hex).</summary>
        private static bool MatchFK(FlashGroup group, string fk)
        {
            if (group.FKIndexStr == null)
                return true;
            int index = Convert.ToInt32(group.FKIndexStr);
            string hex = fk.Replace(" ", "");
            if (hex.Length < (index + 1) * 2)
                return false;
            int value = Convert.ToInt32(hex.Substring(index * 2, 2), 16);
            return (value & Convert.ToInt32(group.FKMaskStr, 16)) == Convert.ToInt32(group.FKEqualStr, 16);
        }

        /// <summary>Sends the ECU's PartReq in a transaction; where the answer begins with PartRes, the PartLength bytes at byte PartIndex read as ASCII.</summary>
        private static string ReadFlashGroupPartNumber(FlashGroupECU ecu)
        {
            if (VDSCore.MiddleWare.SAICECUBeginTransaction(ecu.FamilyName, ecu.ECUName).galberaResult != 0)
                return null;
            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(ecu.FamilyName, ecu.ECUName, ecu.PartReq);
            VDSCore.MiddleWare.SAICECUEndTransaction(ecu.FamilyName, ecu.ECUName);
            if (result == null || result.galberaResult != 0 || string.IsNullOrEmpty(result.hexaString))
                return null;
            string answer = result.hexaString.Replace(" ", "").ToUpper();
            int index = Convert.ToInt32(ecu.PartIndex) * 2;
            int length = Convert.ToInt32(ecu.PartLength) * 2;
            if (!answer.StartsWith(ecu.PartRes.Replace(" ", "").ToUpper()) || answer.Length < index + length)
                return null;
            byte[] bytes = new byte[length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(answer.Substring(index + i * 2, 2), 16);
            return Encoding.ASCII.GetString(bytes).Trim('\0', ' ');
        }
    }
}
