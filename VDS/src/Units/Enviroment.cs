using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using VDS.Utils;

namespace VDS.Units
{
    /// <summary>A model the program knows: the name shown, the name its files are keyed by, the model found on the vehicle, and whether it may be reprogrammed.</summary>
    public class MatchModel
    {
        public string DisplayModel { get; set; }
        public string InternalModel { get; set; }
        public string ActualModel { get; set; }
        public bool DisableProg { get; set; }

        /// <summary>disableProg is "true" where the model may not be reprogrammed.</summary>
        public MatchModel(string displayModel, string internalModel, string actualModel, string disableProg)
        {
            DisplayModel = displayModel;
            InternalModel = internalModel;
            ActualModel = actualModel;
            DisableProg = disableProg == "true";
        }
    }

    /// <summary>
    /// The models the program knows, from data\VehicleIdent\Enviroment.xml:
    /// &lt;models&gt;&lt;model display=".." internal=".." actual=".." vin="LSJA24" fk="" disableProg="false"/&gt;&lt;/models&gt;.
    /// A VIN matches the model whose vin attribute it starts with (and whose fk, where given, starts the FK).
    /// </summary>
    public class Enviroment
    {
        private readonly List<XElement> models = new List<XElement>();

        public Enviroment()
        {
            string path = Path.Combine(VDSCore.VdsExeDirectory, "data", "VehicleIdent", "Enviroment.xml");
            if (File.Exists(path))
            {
                models.AddRange(XDocument.Load(path).Root.Elements("model"));
            }
        }

        private static MatchModel ToMatch(XElement m)
        {
            return m == null ? null : new MatchModel((string)m.Attribute("display"), (string)m.Attribute("internal"), (string)m.Attribute("actual") ?? (string)m.Attribute("display"), (string)m.Attribute("disableProg"));
        }

        /// <summary>The model named so (its display, internal or actual name), else null.</summary>
        public MatchModel Match(string modelName)
        {
            return ToMatch(models.FirstOrDefault(m => (string)m.Attribute("display") == modelName || (string)m.Attribute("internal") == modelName || (string)m.Attribute("actual") == modelName));
        }

        /// <summary>The model of this VIN and FK, else null.</summary>
        public MatchModel Match(string vin, string fk)
        {
            return ToMatch(models.FirstOrDefault(m => !string.IsNullOrEmpty((string)m.Attribute("vin")) && (vin ?? "").StartsWith((string)m.Attribute("vin"))
                && (string.IsNullOrEmpty((string)m.Attribute("fk")) || (fk ?? "").StartsWith((string)m.Attribute("fk")))));
        }

        /// <summary>The model with both this display name and this actual model, else null.</summary>
        public MatchModel MatchDisplayModelAndActualModel(string displayModel, string actualModel)
        {
            return ToMatch(models.FirstOrDefault(m => (string)m.Attribute("display") == displayModel && (string)m.Attribute("actual") == actualModel));
        }
    }
}
