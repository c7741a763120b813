using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using Brinetra.GALBERA.SMCS;

namespace VDS.Utils
{
    /// <summary>
    /// The configuration library (043's Brinetra.GALBERA.SMCS) as the configuration pages call it:
    /// SMCSSetup names a vehicle's dataset folder, GetProperty reads its dataset.config, Import
    /// loads the feature conversion file (FCF), and a feature key's hex text is turned into its
    /// features (code to keyword).
    /// </summary>
    public class CBrinetraSAICSMCSWrapper
    {
        private static CBrinetraSAICSMCSWrapper instance = new CBrinetraSAICSMCSWrapper();
        private CodingManager manager;
        private string datasetDir = string.Empty;

        public static CBrinetraSAICSMCSWrapper Instance()
        {
            return instance;
        }

        public void LoadDLL()
        {
            manager = new CodingManager();
        }

        /// <summary>Loads the vehicle's dataset folder (its FCF and FIT files).</summary>
        public SMCSStatus SMCSSetup(string dir)
        {
            datasetDir = dir.Replace('\\', Path.DirectorySeparatorChar);
            if (manager == null)
            {
                LoadDLL();
            }
            return manager.SMCSSetup(datasetDir);
        }

        /// <summary>The values of the named settings of the dataset folder's dataset.config.</summary>
        public object[] GetProperty(params string[] names)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = Path.Combine(datasetDir, "dataset.config");
            KeyValueConfigurationCollection settings = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings;
            object[] values = new object[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                values[i] = settings[names[i]] == null ? null : settings[names[i]].Value;
            }
            return values;
        }

        /// <summary>Imports the FCF file checked against its schema, as GetProperty("FCFFile", "FCFSchema") names them.</summary>
        public object Import(object[] fcfFileAndSchema)
        {
            FCFImporter fcf = new FCFImporter(Path.Combine(datasetDir, (string)fcfFileAndSchema[0]), Path.Combine(manager.SMCSDIR, (string)fcfFileAndSchema[1]));
            fcf.Import();
            return fcf;
        }

        public object FeatureKeyType(object fcf)
        {
            return ((FCFImporter)fcf).FeatureKeyType;
        }

        /// <summary>The feature key of the type from its hex text.</summary>
        public object FeatureKey(object featureKeyType, string featureKey)
        {
            return new FeatureKey((FeatureKeyType)featureKeyType, featureKey);
        }

        /// <summary>The features that the key holds.</summary>
        public object CreateKeywordsFromFeatureKey(object featureKeyType, object featureKey)
        {
            return ((FeatureKeyType)featureKeyType).MatchKeyFeatures((FeatureKey)featureKey);
        }

        public object[] FKToArray(object features)
        {
            List<object> list = new List<object>();
            foreach (object feature in (IEnumerable)features)
            {
                list.Add(feature);
            }
            return list.ToArray();
        }

        /// <summary>Code to keyword of each feature.</summary>
        public Dictionary<string, string> ToDictionary(object[] features)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            foreach (Feature feature in features)
            {
                dictionary[feature.Code] = feature.Keyword;
            }
            return dictionary;
        }

        /// <summary>The vehicle series of the loaded dataset (its FIT file).</summary>
        public object GetPlatplam()
        {
            return manager.VehicleModel == null ? null : manager.VehicleModel.Series;
        }

        public void dispose(object fcf)
        {
            ((IDisposable)fcf).Dispose();
        }
    }
}
