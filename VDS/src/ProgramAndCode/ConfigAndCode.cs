using System.Collections.Generic;

namespace VDS.ProgramAndCode
{
    /// <summary>
    /// The VINs and feature keys that ReadConfig read, as the configuration dialogs list them: the
    /// units that answered with a value.
    /// </summary>
    public class ConfigAndCode
    {
        private static ConfigAndCode instance = new ConfigAndCode();

        public static ConfigAndCode Instance()
        {
            return instance;
        }

        public Dictionary<string, string> GetVinForConfigure(Dictionary<string, string> vinDictionary)
        {
            return Answered(vinDictionary);
        }

        public Dictionary<string, string> GetFKForConfigure(Dictionary<string, string> featureKeyDictionary)
        {
            return Answered(featureKeyDictionary);
        }

        private static Dictionary<string, string> Answered(Dictionary<string, string> values)
        {
            Dictionary<string, string> answered = new Dictionary<string, string>();
            if (values != null)
            {
                foreach (KeyValuePair<string, string> unit in values)
                {
                    if (!string.IsNullOrEmpty(unit.Value))
                    {
                        answered.Add(unit.Key, unit.Value);
                    }
                }
            }
            return answered;
        }
    }
}
