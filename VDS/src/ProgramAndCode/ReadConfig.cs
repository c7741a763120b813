using System.Collections.Generic;
using VDS.Utils;

namespace VDS.ProgramAndCode
{
    /// <summary>
    /// Reads the VIN and feature key of every configurable unit of the vehicle and judges them
    /// (JUDGEForReprogramming). The result code: "a1" all agree, "a2" the feature keys differ (the
    /// most frequent one is taken), "b" some unit's feature key is blank, "c" some unit's feature
    /// key is not a valid one, "d" no valid feature key; "B" the VINs differ, "C" some unit's VIN is
    /// not a valid one, "D" no valid VIN.
    /// </summary>
    public class ReadConfig
    {
        private static ReadConfig instance = new ReadConfig();

        public static ReadConfig Instance()
        {
            return instance;
        }

        public string Readconfig(string vehicleModel, out string vin, out string fk, out Dictionary<string, string> featureKeyDictionary, out Dictionary<string, string> vinDictionary)
        {
            ConfigurationManage_new.GetReadFeatureKeyAndVIN(vehicleModel, out featureKeyDictionary, out vinDictionary);
            VDSCenter.Temp_Vin_List = vinDictionary;
            VDSCenter.Temp_Fk_List = featureKeyDictionary;
            VDSCenter.Read_type = Judge(vinDictionary, featureKeyDictionary, out vin, out fk);
            return VDSCenter.Read_type;
        }

        private static string Judge(Dictionary<string, string> vins, Dictionary<string, string> fks, out string vin, out string fk)
        {
            JUDGEForReprogramming judge = JUDGEForReprogramming.Instance();
            vin = "";
            fk = "";
            int valid, blank;
            judge.ParseVin(vins, out valid, out blank);
            if (valid == 0)
                return "D";
            if (!judge.JudgeVINandFK(vins, 1))
                return "B";
            judge.FindVINorFK(judge.JudgeFK(vins), out vin, 1);
            if (valid + blank < Filled(vins))
                return "C";

            judge.ParseFK(fks, out valid, out blank);
            if (valid == 0)
                return "d";
            judge.FindVINorFK(judge.JudgeFK(fks), out fk, 2);
            if (valid + blank < Filled(fks))
                return "c";
            if (blank > 0)
                return "b";
            return judge.JudgeVINandFK(fks, 2) ? "a1" : "a2";
        }

        /// <summary>The units that answered with a value.</summary>
        private static int Filled(Dictionary<string, string> values)
        {
            int n = 0;
            foreach (string v in values.Values)
                if (!string.IsNullOrEmpty(v))
                    n++;
            return n;
        }
    }
}
