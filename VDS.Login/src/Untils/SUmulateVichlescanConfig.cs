/*
 * Supplies a fixed table of simulated scan rows as one JSON string, and a nested type that the
 * rows can be read into with Json.NET. The static property returns the private static field
 * directly. Nothing shown assigns that field after it is initialized, so every read returns the
 * same text, and no particular order of calls is required. Reading VichleFkInfo into a list of
 * VichleFkInfoEntity yields one entity per JSON row, in table order, with only Familyname and
 * ECUName set.
 */
using Newtonsoft.Json;

namespace VDS.Login.Untils
{
    /// <summary>
    /// Holds the built-in table of simulated scan requests, one row per control unit and request,
    /// kept as raw JSON text.
    /// </summary>
    public class SUmulateVichlescanConfig
    {
        /// <summary>
        /// Returns the raw JSON text rather than parsed objects, so every caller deserializes it
        /// and gets its own list.
        /// </summary>
        public static string VichleFkInfo => SUmulateVichlescanConfig.json;

        /// <summary>
        /// Row order is kept, and identical rows repeat, so a lookup by Familyname or ECUName can
        /// find several matches. A Familyname always pairs with the same ECUName here, while each
        /// pair carries several HEX values.
        /// </summary>
        private static string json = "[{\"Familyname\":\"IPK_CAN614_760\",\"ECUName\":\"IPK_760_CAN614\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"IPK_CAN311\",\"ECUName\":\"EP11_IPK_760_CAN311\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"EMS_CAN614_7E0\",\"ECUName\":\"EMS_7E0_CAN614\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"BCM_CAN614_740\",\"ECUName\":\"BCM_740_CAN614\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"BCM_CAN311\",\"ECUName\":\"EP11_BCM_740_CAN311\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"IPK_CAN614_760\",\"ECUName\":\"IPK_760_CAN614\",\"HEX\":\"22F190\"},{\"Familyname\":\"IPK_CAN311\",\"ECUName\":\"EP11_IPK_760_CAN311\",\"HEX\":\"22F190\"},{\"Familyname\":\"IPK_CAN614_760\",\"ECUName\":\"IPK_760_CAN614\",\"HEX\":\"22F190\"},{\"Familyname\":\"IPK_CAN311\",\"ECUName\":\"EP11_IPK_760_CAN311\",\"HEX\":\"22F190\"},{\"Familyname\":\"EMS_CAN614_7E0\",\"ECUName\":\"EMS_7E0_CAN614\",\"HEX\":\"22F190\"},{\"Familyname\":\"BCM_CAN614_740\",\"ECUName\":\"BCM_740_CAN614\",\"HEX\":\"22F190\"},{\"Familyname\":\"BCM_CAN311\",\"ECUName\":\"EP11_BCM_740_CAN311\",\"HEX\":\"22F190\"},{\"Familyname\":\"GW_CAN614_710\",\"ECUName\":\"GW_710_CAN614\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"GW_CAN614_710\",\"ECUName\":\"GW_710_CAN614\",\"HEX\":\"22F190\"},{\"Familyname\":\"GW_CAN614_710\",\"ECUName\":\"GW_710_CAN614\",\"HEX\":\"22F190\"},{\"Familyname\":\"EMS_K7_13\",\"ECUName\":\"EMS_13_K7\",\"HEX\":\"21A8\"},{\"Familyname\":\"BCM_CAN614_740\",\"ECUName\":\"BCM_740_CAN614\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"GIM_BP11\",\"ECUName\":\"GIM_10001300\",\"HEX\":\"2120\"},{\"Familyname\":\"IPK_BP11\",\"ECUName\":\"IPK_11003800\",\"HEX\":\"0204\"},{\"Familyname\":\"IPK_CAN614_760\",\"ECUName\":\"IPK_760_CAN614\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"EMS_K7_13\",\"ECUName\":\"EMS_13_K7\",\"HEX\":\"2190\"},{\"Familyname\":\"BCM_CAN614_740\",\"ECUName\":\"BCM_740_CAN614\",\"HEX\":\"22F190\"},{\"Familyname\":\"GIM_BP11\",\"ECUName\":\"GIM_10001300\",\"HEX\":\"2190\"},{\"Familyname\":\"IPK_BP11\",\"ECUName\":\"IPK_11003800\",\"HEX\":\"0202\"},{\"Familyname\":\"IPK_CAN614_760\",\"ECUName\":\"IPK_760_CAN614\",\"HEX\":\"22F190\"},{\"Familyname\":\"VCU_CAN614\",\"ECUName\":\"EP11_VCU_7E3_CAN614\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"BCM_CAN311\",\"ECUName\":\"EP11_BCM_740_CAN311\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"IPK_CAN311\",\"ECUName\":\"EP11_IPK_760_CAN311\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"EMS_K7_13\",\"ECUName\":\"EMS_13_K7\",\"HEX\":\"21A8\"},{\"Familyname\":\"BCM_CAN614_740\",\"ECUName\":\"BCM_740_CAN614\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"IPK_CAN311_760\",\"ECUName\":\"IPK_760_CAN311\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"VCU_CAN614\",\"ECUName\":\"EP11_VCU_7E3_CAN614\",\"HEX\":\"22F190\"},{\"Familyname\":\"BCM_CAN311\",\"ECUName\":\"EP11_BCM_740_CAN311\",\"HEX\":\"22F190\"},{\"Familyname\":\"IPK_CAN311\",\"ECUName\":\"EP11_IPK_760_CAN311\",\"HEX\":\"22F190\"},{\"Familyname\":\"GW_CAN614_710\",\"ECUName\":\"GW_710_CAN614\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"GW_CAN614_710\",\"ECUName\":\"GW_710_CAN614\",\"HEX\":\"22F190\"},{\"Familyname\":\"EMS_K7_13\",\"ECUName\":\"EMS_13_K7\",\"HEX\":\"21A8\"},{\"Familyname\":\"EMS_CAN614_7E0\",\"ECUName\":\"EMS_7E0_CAN614\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"BCM_CAN614_740\",\"ECUName\":\"BCM_740_CAN614\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"IPK_CAN311_760\",\"ECUName\":\"IPK_760_CAN311\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"EMS_K7_13\",\"ECUName\":\"EMS_13_K7\",\"HEX\":\"2190\"},{\"Familyname\":\"EMS_CAN614_7E0\",\"ECUName\":\"EMS_7E0_CAN614\",\"HEX\":\"22F190\"},{\"Familyname\":\"BCM_CAN614_740\",\"ECUName\":\"BCM_740_CAN614\",\"HEX\":\"22F190\"},{\"Familyname\":\"IPK_CAN311_760\",\"ECUName\":\"IPK_760_CAN311\",\"HEX\":\"22F190\"},{\"Familyname\":\"EMS_K7_13\",\"ECUName\":\"EMS_13_K7\",\"HEX\":\"21A8\"},{\"Familyname\":\"EMS_CAN614_7E0\",\"ECUName\":\"EMS_7E0_CAN614\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"EMS\",\"ECUName\":\"EMS_11025800\",\"HEX\":\"1A8A\"},{\"Familyname\":\"EMS\",\"ECUName\":\"EMS_11025800\",\"HEX\":\"1A87\"},{\"Familyname\":\"EMS_K7_13\",\"ECUName\":\"EMS_13_K7\",\"HEX\":\"21A8\"},{\"Familyname\":\"GIM_BP11\",\"ECUName\":\"GIM_10001300\",\"HEX\":\"2120\"},{\"Familyname\":\"IPK_CAN311_642\",\"ECUName\":\"IPK_642_CAN311\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"IPK_BP11\",\"ECUName\":\"IPK_11003800\",\"HEX\":\"0204\"},{\"Familyname\":\"IPK_MG709\",\"ECUName\":\"IPK_11026900\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"EMS_K7_13\",\"ECUName\":\"EMS_13_K7\",\"HEX\":\"2190\"},{\"Familyname\":\"GIM_BP11\",\"ECUName\":\"GIM_10001300\",\"HEX\":\"2190\"},{\"Familyname\":\"GIM_BP11\",\"ECUName\":\"GIM_10001300\",\"HEX\":\"2190\"},{\"Familyname\":\"IPK_CAN311_642\",\"ECUName\":\"IPK_642_CAN311\",\"HEX\":\"22F190\"},{\"Familyname\":\"IPK_BP11\",\"ECUName\":\"IPK_11003800\",\"HEX\":\"0202\"},{\"Familyname\":\"IPK_MG709\",\"ECUName\":\"IPK_11026900\",\"HEX\":\"22F190\"},{\"Familyname\":\"EMS_K7_13\",\"ECUName\":\"EMS_13_K7\",\"HEX\":\"21A8\"},{\"Familyname\":\"BCM_K7_C5\",\"ECUName\":\"BCM_C5_K7\",\"HEX\":\"2120\"},{\"Familyname\":\"IPK_K7_60\",\"ECUName\":\"IPK_60_K7\",\"HEX\":\"2120\"},{\"Familyname\":\"EMS_K7_13\",\"ECUName\":\"EMS_13_K7\",\"HEX\":\"2190\"},{\"Familyname\":\"BCM_K7_C5\",\"ECUName\":\"BCM_C5_K7\",\"HEX\":\"2190\"},{\"Familyname\":\"IPK_K7_60\",\"ECUName\":\"IPK_60_K7\",\"HEX\":\"2190\"},{\"Familyname\":\"EMS_CAN614_7E0\",\"ECUName\":\"EMS_7E0_CAN614\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"BCM_CAN614_740\",\"ECUName\":\"BCM_740_CAN614\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"IPK_CAN614_760\",\"ECUName\":\"IPK_760_CAN614\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"EMS_CAN614_7E0\",\"ECUName\":\"EMS_7E0_CAN614\",\"HEX\":\"22F190\"},{\"Familyname\":\"BCM_CAN614_740\",\"ECUName\":\"BCM_740_CAN614\",\"HEX\":\"22F190\"},{\"Familyname\":\"IPK_CAN614_760\",\"ECUName\":\"IPK_760_CAN614\",\"HEX\":\"22F190\"},{\"Familyname\":\"BCM\",\"ECUName\":\"BCM_11046000\",\"HEX\":\"22F1A8\"},{\"Familyname\":\"BCM\",\"ECUName\":\"BCM_11046000\",\"HEX\":\"22F190\"},{\"Familyname\":\"EMS_K7_13\",\"ECUName\":\"EMS_13_K7\",\"HEX\":\"2190\"},{\"Familyname\":\"EMS_CAN614_7E0\",\"ECUName\":\"EMS_7E0_CAN614\",\"HEX\":\"22F190\"}]";

        /// <summary>
        /// Has no HEX property. Json.NET ignores unmatched JSON members by default, so the HEX
        /// value of each row is dropped when rows are read into this type.
        /// </summary>
        public class VichleFkInfoEntity
        {
            /// <summary>
            /// Matches the JSON key exactly, including case, as the row's family name.
            /// </summary>
            public string Familyname { get; set; }

            /// <summary>
            /// Set from each row's ECUName key. Because HEX is dropped, rows that differ only by
            /// HEX read as equal entities:
            /// {"Familyname":"EMS","ECUName":"EMS_11025800","HEX":"1A8A"} and the matching row with
            /// HEX "1A87" both become Familyname "EMS" and ECUName "EMS_11025800". Since each
            /// Familyname pairs with one ECUName here, any match from a Familyname lookup gives the
            /// same ECUName. ECUName cannot be rebuilt from Familyname by string rules.
            /// BCM_CAN614_740 pairs with BCM_740_CAN614, where the segments are reordered, but
            /// GIM_BP11 pairs with GIM_10001300, which shares only the first segment.
            /// </summary>
            public string ECUName { get; set; }
        }
    }
}
