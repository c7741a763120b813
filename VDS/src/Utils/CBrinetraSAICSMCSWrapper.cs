using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;
using System.Xml;
using Brinetra.GALBERA.SMCS;

namespace VDS.Utils
{
    /// <summary>
    /// The configuration library (Brinetra.GALBERA.SMCS) as the configuration pages call it:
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

        /// <summary>
        /// Writes configFile beside the program: for every unit of the loaded dataset that the
        /// feature key codes, its data blocks (the bytes the key's options give and the mask of the
        /// fields they fill, from the unit's ECD file) and where its VIN is written.
        /// </summary>
        public void CreateConfigFromKey(string featureKey, string vin, string configFile)
        {
            object fcf = Import(GetProperty("FCFFile", "FCFSchema"));
            FeatureKey key = new FeatureKey((FeatureKeyType)FeatureKeyType(fcf), featureKey);
            dispose(fcf);
            string ecdSchema = (string)GetProperty("ECDSchema")[0] ?? "Schemas/ECD.xsd";

            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("VehicleConfigData");
            doc.AppendChild(root);
            foreach (ECU ecu in manager.VehicleModel.ECUS)
            {
                if (!ecu.IsCodeable(key))
                {
                    continue;
                }
                XmlElement ecuElement = doc.CreateElement("ECU");
                ecuElement.SetAttribute("Name", ecu.Name);
                root.AppendChild(ecuElement);
                foreach (CodingVIN codingVin in ecu.CodingVINs)
                {
                    if (codingVin.IsApplicable(key))
                    {
                        XmlElement vinElement = doc.CreateElement("Vin");
                        vinElement.SetAttribute("ProtocolService", codingVin.WriteProtocolService.ToString("X2"));
                        vinElement.SetAttribute("BlockNo", Hex(codingVin.BlockNo));
                        ecuElement.AppendChild(vinElement);
                        break;
                    }
                }
                if (ecu.CodingFiles.Count == 0)
                {
                    continue;
                }
                using (ECDImporter ecd = new ECDImporter(Path.Combine(datasetDir, ecu.CodingFileForKey(key).File), Path.Combine(manager.SMCSDIR, ecdSchema)))
                {
                    ecd.Import(ecu);
                }
                foreach (DataBlock block in ecu.OrderCodingBlocks())
                {
                    byte[] data = new byte[block.NoOfBytes];
                    byte[] mask = new byte[block.NoOfBytes];
                    foreach (CompositeField composite in block.CompositeFields)
                    {
                        foreach (DataField field in composite.DataFields)
                        {
                            Option chosen = null;
                            foreach (Option option in field.Options)
                            {
                                if (option.IsApplicable(key))
                                {
                                    chosen = option;
                                    break;
                                }
                                if (option.IsDefaultOption && chosen == null)
                                {
                                    chosen = option;
                                }
                            }
                            Place(mask, composite, field.Mask);
                            if (chosen != null)
                            {
                                Place(data, composite, chosen.Mask);
                            }
                        }
                    }
                    XmlElement blockElement = doc.CreateElement("DataBlock");
                    blockElement.SetAttribute("ProtocolService", block.ProtocolService.ToString("X2"));
                    blockElement.SetAttribute("BlockNo", Hex(block.BlockNo));
                    blockElement.SetAttribute("NumberOfBytes", block.NoOfBytes.ToString("X2"));
                    blockElement.SetAttribute("DataBytes", Hex(data));
                    blockElement.SetAttribute("Mask", Hex(mask));
                    blockElement.SetAttribute("ReadFirst", block.ReadFirst ? "true" : "false");
                    ecuElement.AppendChild(blockElement);
                }
            }
            doc.Save(Path.Combine(VDSCore.VdsExeDirectory, configFile));
        }

        /// <summary>ORs the value, right-aligned in the field's bytes (big-endian), into the block.</summary>
        private static void Place(byte[] block, CompositeField field, Mask value)
        {
            byte[] bytes = value.GetBigEndianBytes();
            int end = (int)field.EndByte;
            for (int i = 0; i < bytes.Length && end - i >= (int)field.StartByte; i++)
            {
                block[end - i] |= bytes[bytes.Length - 1 - i];
            }
        }

        private static string Hex(byte[] bytes)
        {
            StringBuilder text = new StringBuilder();
            foreach (byte b in bytes)
            {
                text.Append(b.ToString("X2"));
            }
            return text.ToString();
        }

        public void dispose(object fcf)
        {
            ((IDisposable)fcf).Dispose();
        }
    }
}
