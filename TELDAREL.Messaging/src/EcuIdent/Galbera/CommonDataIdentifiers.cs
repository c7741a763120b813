/*
 * Defines named 16-bit identifier values and exposes a name-to-value dictionary for a subset of
 * them; CommonData.LogisticData reads that dictionary to decide which entries it returns.
 */
#region

using System.Collections.Generic;

#endregion

namespace TELDAREL.Messaging.EcuIdent.Galbera
{
    public static class CommonDataIdentifiers
    {
        /// <summary>
        /// These are static readonly rather than const, so other assemblies read them at run time
        /// instead of copying them in at compile time.
        /// </summary>
        public static readonly ushort ConfigTraceField = 0xF198;
        public static readonly ushort EcuIndexInfo = 0xF1A5;
        public static readonly ushort EcuNcfRef = 0xF1A2;
        public static readonly ushort EcuSwVer = 0xF100;
        public static readonly ushort EcuPartNo = 0xF187;
        public static readonly ushort SysSupId = 0xF18A;
        public static readonly ushort EcuHwNum = 0xF191;
        public static readonly ushort EcuAppSwNum = 0xF1A0;
        public static readonly ushort EcuConfFileNo = 0xF1A1;
        public static readonly ushort EcuNetworkNum = 0xF1A9;
        public static readonly ushort EcuProgProcNum = 0xF1AA;
        public static readonly ushort EcuBootSwNum = 0xF183;
        public static readonly ushort EcuSerialNum = 0xF18C;
        public static readonly ushort SupEcuHwRef = 0xF192;
        public static readonly ushort SupEcuSwRef = 0xF194;
        public static readonly ushort FacNif = 0xF120;
        public static readonly ushort CurNif = 0xF121;
        public static readonly ushort PifPointer = 0xF110;
        public static readonly ushort EcuManufDate = 0xF18B;

        /// <summary>
        /// Holds only two of the nineteen constants, keyed by the same names as the fields. Each
        /// get builds a new dictionary, so a caller may change it without affecting others.
        /// </summary>
        public static Dictionary<string, ushort> DataIdDictionary
        {
            get
            {
                Dictionary<string, ushort> someData = new Dictionary<string, ushort>()
                                                          {
                                                              {"ConfigTraceField", ConfigTraceField},
                                                              {"EcuIndexInfo", EcuIndexInfo}
                                                          };
                return someData;
            }
        }
    }
}
