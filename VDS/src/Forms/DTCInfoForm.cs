using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using VDS.Common.Forms;
using VDS.Utils;

namespace VDS.Forms
{
    /// <summary>
    /// The DTC details of an ECU. The scan uses it for the ECU's snapshot description file,
    /// &lt;program&gt;/../Diagnostic/Snapshot/&lt;platform&gt;/&lt;family&gt;_&lt;ecu&gt;.xml:
    /// &lt;Snapshot&gt;&lt;DataField id="01"&gt;&lt;Param did="F40C" name=".." length="2" factor="0.25" offset="0" unit="rpm"/&gt;..&lt;/DataField&gt;&lt;/Snapshot&gt;,
    /// one DataField per snapshot record ("01" the freeze frame, "02" the corrective measures).
    /// </summary>
    public class DTCInfoForm : BaseForm
    {
        /// <summary>One snapshot record that the ECU's description file describes.</summary>
        public class EcusForSnapshot
        {
            public string EcuName { get; set; }
            public string DataField { get; set; }
            public XElement Definition { get; set; }
        }

        public List<EcusForSnapshot> lstEcuForSnapshot = new List<EcusForSnapshot>();

        /// <summary>Loads the ECU's snapshot description into lstEcuForSnapshot; false where it has none.</summary>
        public bool GetSnapshotFile(string ecuName, string platform, string familyName)
        {
            lstEcuForSnapshot.Clear();
            string path = Path.Combine(VDSCore.VdsExeDirectory, "..", "Diagnostic", "Snapshot", platform ?? "", familyName + "_" + ecuName + ".xml");
            if (!File.Exists(path))
            {
                return false;
            }
            foreach (XElement field in XDocument.Load(path).Root.Elements("DataField"))
            {
                lstEcuForSnapshot.Add(new EcusForSnapshot { EcuName = ecuName, DataField = (string)field.Attribute("id"), Definition = field });
            }
            return true;
        }

        /// <summary>How each identifier of the record is read; false where the record describes none.</summary>
        public bool GetSnapshotParse(EcusForSnapshot ecuForSnapshot, out List<SnapshotParse> snapshotParses)
        {
            snapshotParses = ecuForSnapshot.Definition.Elements("Param").Select(p => new SnapshotParse
            {
                Did = (string)p.Attribute("did"),
                Name = (string)p.Attribute("name"),
                Length = (int)p.Attribute("length"),
                Factor = (double?)p.Attribute("factor") ?? 1,
                Offset = (double?)p.Attribute("offset") ?? 0,
                Unit = (string)p.Attribute("unit") ?? ""
            }).ToList();
            return snapshotParses.Count > 0;
        }
    }
}
