/*
 * Holds fixed string constants in one static class so callers share the same literals: labels,
 * size and frequency unit text, and three sets of vehicle model, mask and keyword values that
 * correspond by their ONE, TWO and THREE suffixes.
 */
using System;

namespace VDS.Utils
{
    public static class InvariantStrings
    {
        #region 字符串常量参量
        public const string STR_V_CHAR = "Version";
        public const string STR_SPACE_CHAR = " ";  //空格
        public const string STR_COMMA = ".";
        public const string STR_VDS = "VDS";
        public const string STR_VehicleData = "VehicleData";
        public const string STR_ELC = "ELC";
        public const string STR_Dataset = "Dataset";
        public const string STR_HZ = "GHZ";
        public const string STR_GB = "GB";
        public const string STR_MB = "MB";

        public const string STR_VEHICLE_MODEL_ONE = "350";
        public const string STR_VEHICLE_MODEL_TWO = "550";
        public const string STR_VEHICLE_MODEL_THREE = "750";

        /// <summary>
        /// These masks are stored as text, not numbers, so any numeric use needs parsing by the
        /// caller.
        /// </summary>
        public const string STR_VEHICLE_MASK_ONE   =   "10";
        public const string STR_VEHICLE_MASK_TWO   =   "E0";
        public const string STR_VEHICLE_MASK_THREE =   "F0";

        public const string STR_VEHICLE_KEWORD_ONE = "AP11";
        public const string STR_VEHICLE_KEWORD_TWO = "IP21";
        public const string STR_VEHICLE_KEWORD_THREE = "RD16C";
        #endregion
    }
}
