using System;
using System.Configuration;
using System.IO;
using System.Linq;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("VDS")]
namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// The library's entry point. SMCSSetup loads a vehicle's dataset folder: its dataset.config
    /// names the FCF file (the feature key layout) and, under SMCSFITFile, the FIT file (the
    /// vehicle's ECUs; FITFile names the program's own fitment file), and the schemas they are
    /// checked against, which are looked up in SMCSDIR. IsApplicable evaluates a
    /// feature rule on a comma-separated list of features, and needs no dataset.
    /// </summary>
    public class CodingManager
    {
        private FeatureKeyType _featureKeyType;
        private Vehicle _vehicle;
        private string _smcsDir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// The folder holding the FCF and FIT schemas; by default the program's folder, where this
        /// library ships them.
        /// </summary>
        public string SMCSDIR
        {
            get { return _smcsDir; }
            set { _smcsDir = value; }
        }

        public Vehicle VehicleModel
        {
            get { return _vehicle; }
        }

        public SMCSStatus SMCSSetup(string datasetDir)
        {
            if (!Directory.Exists(datasetDir))
            {
                return SMCSStatus.InvalidDataSetDirectory;
            }
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = Path.Combine(datasetDir, "dataset.config");
            KeyValueConfigurationCollection settings = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings;

            using (FCFImporter fcf = new FCFImporter(Path.Combine(datasetDir, settings["FCFFile"].Value), Path.Combine(_smcsDir, settings["FCFSchema"].Value)))
            {
                fcf.Import();
                _featureKeyType = fcf.FeatureKeyType;
            }
            using (FITImporter fit = new FITImporter(Path.Combine(datasetDir, settings["SMCSFITFile"].Value), Path.Combine(_smcsDir, settings["FITSchema"].Value)))
            {
                fit.Import();
                _vehicle = fit.VehicleModel;
            }
            return SMCSStatus.Pass;
        }

        /// <summary>
        /// Writes the hex text of the feature key that holds the comma-separated keywords.
        /// </summary>
        public SMCSStatus CreateFeatureKeyFromKeywords(string keywords, out string featureKey)
        {
            featureKey = string.Empty;
            if (_featureKeyType == null)
            {
                return SMCSStatus.LibraryNotInitialised;
            }
            featureKey = _featureKeyType.CreateFeatureKey(Split(keywords)).CodeString();
            return SMCSStatus.Pass;
        }

        /// <summary>
        /// Whether the rule holds for the comma-separated features (codes or keywords, matched by
        /// name as the rule gives them).
        /// </summary>
        public bool IsApplicable(string features, string rule)
        {
            return RuleParser.Default().Parse(rule).Execute(KeyOfFeatures(features));
        }

        /// <summary>
        /// The strength of the rule when it holds for the features (a more specific rule scores
        /// higher), else 0.
        /// </summary>
        public int IsApplicableMax(string features, string rule)
        {
            Rule parsed = RuleParser.Default().Parse(rule);
            if (!parsed.Execute(KeyOfFeatures(features)))
            {
                return 0;
            }
            RuleStrengthVisitor strength = new RuleStrengthVisitor();
            parsed.Accept(strength);
            return strength.Strength;
        }

        private static C5.ICollection<string> Split(string list)
        {
            C5.ICollection<string> names = new C5.ArrayList<string>();
            names.AddAll(list.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).Distinct());
            return names;
        }

        /// <summary>
        /// A key of its own layout holding just these features: one bit each, the name serving as
        /// both code and keyword.
        /// </summary>
        private static FeatureKey KeyOfFeatures(string features)
        {
            string[] names = Split(features).ToArray();
            FeatureKeyType type = new FeatureKeyType(new FeatureKeyTypeId("features"), (names.Length + 7) / 8);
            byte[] code = new byte[type.ByteCount];
            for (int i = 0; i < names.Length; i++)
            {
                byte bit = (byte)(1 << (i % 8));
                FeatureGroup group = new FeatureGroup(names[i], FeatureTypes.Bitwise, Mask.Create(bit), i / 8, FeatureGroupSize.Byte);
                type.AddGroup(group);
                type.AddFeatureToGroup(new Feature(names[i], names[i], null, null, group.Mask, null), group);
                code[i / 8] |= bit;
            }
            return new FeatureKey(type, code);
        }
    }
}
