using System;
using System.IO;
using System.Linq;
using System.Xml.Schema;
using Brinetra.GALBERA.SMCS;
using Xunit;

namespace Brinetra.GALBERA.SMCS.Tests
{
    public class SMCSTests
    {
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string Dataset = Path.Combine(Bin, "Data", "750") + Path.DirectorySeparatorChar;

        public SMCSTests()
        {
            // RuleParser reads its setting file from the working folder, as the program runs from its own.
            Environment.CurrentDirectory = Bin;
        }

        private static FeatureKeyType LoadFCF(string fcf)
        {
            using (FCFImporter importer = new FCFImporter(fcf, Path.Combine(Bin, "Schemas", "FCF.xsd")))
            {
                importer.Import();
                return importer.FeatureKeyType;
            }
        }

        private static FeatureKey Key(FeatureKeyType type, params string[] keywords)
        {
            C5.ICollection<string> set = new C5.HashSet<string>();
            set.AddAll(keywords);
            return type.CreateFeatureKey(set);
        }

        [Fact]
        public void SetupThenFeatureKeyFromKeywords()
        {
            CodingManager manager = new CodingManager();
            Assert.Equal(SMCSStatus.Pass, manager.SMCSSetup(Dataset));
            string featureKey;
            manager.CreateFeatureKeyFromKeywords("LHD,SUNROOF,AUTOMATIC,UNKNOWN", out featureKey);
            // byte 0: LHD 01 | SUNROOF 04; bytes 1-2: the Word16 field, little-endian 0x0200
            Assert.Equal("050002", featureKey);
        }

        [Fact]
        public void SetupFaults()
        {
            CodingManager manager = new CodingManager();
            string featureKey;
            Assert.Equal(SMCSStatus.LibraryNotInitialised, manager.CreateFeatureKeyFromKeywords("LHD", out featureKey));
            Assert.Equal(SMCSStatus.InvalidDataSetDirectory, manager.SMCSSetup(Path.Combine(Bin, "Data", "none")));
        }

        [Fact]
        public void IsApplicableOnFeatureList()
        {
            CodingManager manager = new CodingManager();
            Assert.True(manager.IsApplicable("EC1,EC3", "EC1+!EC2"));
            Assert.False(manager.IsApplicable("EC1,EC3", "EC2|(EC1+!EC3)"));
            Assert.True(manager.IsApplicable("", "!EC1"));
            // strength: features counted once, + weighs 2, | 1, ! 3; 0 when the rule fails
            Assert.Equal(2 + 2, manager.IsApplicableMax("A,B", "A+B"));
            Assert.Equal(3 + 2 * 2 + 1 + 3, manager.IsApplicableMax("A,C", "A+(B|!B)+C"));
            Assert.Equal(0, manager.IsApplicableMax("A", "A+B"));
        }

        [Fact]
        public void RuleParserParsesFeatureRules()
        {
            FeatureKeyType type = LoadFCF(Path.Combine(Dataset, "750.fcf"));
            Rule rule = RuleParser.Default().Parse("LHD + (SUNROOF | RAINSENSOR) + TRUE");
            Assert.True(rule.Execute(Key(type, "LHD", "RAINSENSOR")));
            Assert.False(rule.Execute(Key(type, "RHD", "SUNROOF")));
            // ! binds tighter than +, and + tighter than |
            Assert.True(RuleParser.Default().Parse("RHD|LHD+!SUNROOF").Execute(Key(type, "RHD", "SUNROOF")));
            Assert.False(RuleParser.Default().Parse("(RHD|LHD)+!SUNROOF").Execute(Key(type, "RHD", "SUNROOF")));
            Assert.Throws<ArgumentException>(() => RuleParser.Default().Parse("LHD+(SUNROOF"));
            Assert.Throws<ArgumentException>(() => RuleParser.Default().Parse("LHD#RHD"));
        }

        [Fact]
        public void FCFImportReadsKeyLayout()
        {
            FeatureKeyType type = LoadFCF(Path.Combine(Dataset, "750.fcf"));
            Assert.Equal(3, type.ByteCount);
            FeatureKey key = Key(type, "RHD", "SUNROOF", "RAINSENSOR", "MANUAL");
            Assert.Equal("0E0001", key.CodeString());
            Assert.Equal(new[] { "MANUAL", "RAINSENSOR", "RHD", "SUNROOF" }, key.FeatureKeywords().OrderBy(k => k));
            Assert.Equal(new[] { "002", "010", "011", "020" }, key.FeatureCodes().OrderBy(k => k));
        }

        [Fact]
        public void MasksWiderThan64Bits()
        {
            Mask wide = Mask.Create("0000000000000000F0", 16);
            Assert.IsType<BigIntegerMask>(wide);
            Assert.True(wide.Intersects(Mask.Create("30", 16)));
            Assert.False(wide.Intersects(Mask.Create(0x0F)));
            Assert.True(Mask.Create(0x30).IsSubset(wide));
            Assert.Equal(new byte[] { 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0xF0 },
                wide.Union(Mask.Create("10000000000000000", 16)).GetBigEndianBytes());
        }

        [Fact]
        public void FCFImportRefusesOverlappingGroups()
        {
            string fcf = Path.Combine(Path.GetTempPath(), "overlap.fcf");
            File.WriteAllText(fcf, File.ReadAllText(Path.Combine(Dataset, "750.fcf")).Replace("mask=\"0C\"", "mask=\"06\""));
            ArgumentException e = Assert.Throws<ArgumentException>(() => LoadFCF(fcf));
            Assert.Equal("Group mask intersection", e.Message);
        }

        [Fact]
        public void FITImportBuildsVehicle()
        {
            CodingManager manager = new CodingManager();
            manager.SMCSSetup(Dataset);
            Vehicle vehicle = manager.VehicleModel;
            Assert.Equal("750", vehicle.Series);
            FeatureKeyType type = LoadFCF(Path.Combine(Dataset, "750.fcf"));
            ECU bcm = vehicle.ECUS.First(e => e.Name == "BCM");
            ECU srm = vehicle.ECUS.First(e => e.Name == "SRM");
            Assert.Equal(new byte[] { 0x07, 0x26 }, bcm.ECUAddress);
            Assert.Equal("BCM_LHD.ecd", bcm.CodingFileForKey(Key(type, "LHD")).File);
            Assert.Equal("BCM_RHD.ecd", bcm.CodingFileForKey(Key(type, "RHD")).File);
            Assert.False(srm.IsCodeable(Key(type, "LHD")));
            Assert.True(srm.IsCodeable(Key(type, "RAINSENSOR")));
            // VerifyDetails lists the ECUs whose VIN or feature key is verified
            VerifyItem item = (VerifyItem)new VerifyDetails().GetVerififationItems(Dataset).Cast<object>().Single();
            Assert.Equal(new byte[] { 0x07, 0x26 }, item.ECUAddress);
            Assert.True(item.VerifyVin && item.VerifyFK);
            Assert.Equal("ASCII", item.VinFormat);
        }

        [Fact]
        public void FITImportRefusesInvalidFile()
        {
            string fit = Path.Combine(Path.GetTempPath(), "invalid.fit");
            File.WriteAllText(fit, File.ReadAllText(Path.Combine(Dataset, "750.fit")).Replace("ECUAddress=\"0726\"", "ECUAddress=\"726\""));
            using (FITImporter importer = new FITImporter(fit, Path.Combine(Bin, "Schemas", "FIT.xsd")))
            {
                Assert.Throws<XmlSchemaValidationException>(() => importer.Import());
            }
        }

        [Fact]
        public void ECDImportBuildsBlocks()
        {
            FeatureKeyType type = LoadFCF(Path.Combine(Dataset, "750.fcf"));
            ECU ecu = new ECU("BCM", 1, 1, "Body", "true");
            using (ECDImporter importer = new ECDImporter(Path.Combine(Dataset, "BCM_LHD.ecd"), Path.Combine(Bin, "Schemas", "ECD.xsd")))
            {
                importer.Import(ecu);
            }
            C5.ArrayList<DataBlock> blocks = ecu.OrderCodingBlocks();
            Assert.Equal(new ulong[] { 0xDE00, 0xDE01 }, blocks.Select(b => b.BlockNoFlat));
            Assert.True(blocks[0].ReadFirst);
            DataField gearbox = blocks[0].CompositeFields.Single().DataFields.Single();
            FeatureKey key = Key(type, "AUTOMATIC", "LHD");
            Option option = gearbox.Options.Single(o => o.IsApplicable(key));
            Assert.Equal("automatic", option.Comment);
            Assert.Equal(new byte[] { 0x02, 0x00 }, option.Mask.GetBigEndianBytes());
            Assert.True(blocks[1].CompositeFields.Single().DataFields.Single().Options.Single(o => o.IsApplicable(key)).IsDefaultOption);
        }

        [Fact]
        public void ELCLookUps()
        {
            string vol = Path.Combine(Path.GetTempPath(), "volcano.xml");
            string rpt = Path.Combine(Path.GetTempPath(), "assemblies.xml");
            ELC elc = new ELC();
            elc.generateOutputFiles(vol, rpt);
            elc.VolcanoXMLConfigFile = vol;
            assemblyFamilies families = elc.DeSerialize(rpt);
            string features = "AIRBAG_ITS,RD16C,ENGLISH_UK,ALARM_NO_US,K_PETROL25,LHD,ATC_AIRCON,AUTOMATIC,MEM_DRIVER_SEAT,RAINSENSOR,ELEC_SUNROOF";

            Assert.Equal(new[] { "KV6" }, elc.getHwFromFeature(families, "EMS61", features));
            Assert.Empty(elc.getHwFromFeature(families, "EMS61", features.Replace("LHD,", "")));

            string eHomologation, emcHomologation, files;
            elc.getEcUSoftware(families, "KV6", features, 325800, out eHomologation, out emcHomologation, out files);
            Assert.Equal("0123456", eHomologation);
            Assert.Contains("network=<VVV123456.vcf>", files);
            Assert.Equal("ASSY_23456", elc.getMaxCompatableFeature(families, features, "ATCU").AssemblyNumber);

            volcanoAssemblies volcano = elc.Deserialize(vol);
            Assert.Equal("VVV123456.vcf", elc.getVolcanoFileFromNetworkConfig(volcano, "volAssy_123456", "KV6"));
            Assert.Equal("ASSY_12345", elc.getFilesFromNetworkConfig(families, "volAssy_123456", "KV6", "VVV123456.vcf").Split('>')[0].Substring("<Assembly Num: ".Length));
        }
    }
}
