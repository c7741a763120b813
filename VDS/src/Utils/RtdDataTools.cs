using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace VDS.Utils
{
    /// <summary>Reads the header of a recorded live-data file (RTDRecorder's XML).</summary>
    public class RtdDataTools
    {
        private static readonly RtdDataTools instance = new RtdDataTools();

        public static RtdDataTools Instance()
        {
            return instance;
        }

        /// <summary>The Header's attribute of that name, "" where the file or the attribute is missing.</summary>
        public string ReadHeaderXml(string path, string attribute)
        {
            try
            {
                XElement header = XDocument.Load(path).Root.Element("Header");
                return header == null ? "" : (string)header.Attribute(attribute) ?? "";
            }
            catch (IOException)
            {
                return "";
            }
            catch (XmlException)
            {
                return "";
            }
        }
    }

    /// <summary>The recorded live-data files (RealtimeDisplayDirectory), made once.</summary>
    public class ReplayFileSManager
    {
        private static ReplayFileSManager instance;

        /// <summary>Makes sure the folder the recordings are listed from exists.</summary>
        private ReplayFileSManager()
        {
            Directory.CreateDirectory(VDSCenter.RealtimeDisplayDirectory);
        }

        public static ReplayFileSManager Instance()
        {
            if (instance == null)
            {
                instance = new ReplayFileSManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// The discrete values of a vehicle's live-data parameters, from
    /// data/VehicleScan/&lt;vehicle&gt;/DiscreteMapping.xml:
    /// &lt;DiscreteMapping&gt;&lt;Parameter ecu="family|ecu" name=".."&gt;&lt;Value text="Off" number="0"/&gt;..&lt;/Parameter&gt;&lt;/DiscreteMapping&gt;.
    /// </summary>
    public class RTDDiscreteMapping
    {
        private readonly List<XElement> parameters;

        private RTDDiscreteMapping(List<XElement> parameters)
        {
            this.parameters = parameters;
        }

        /// <summary>The vehicle's mapping, or null where it has none.</summary>
        public static RTDDiscreteMapping GetInstanceByVehicle(string vehicle)
        {
            string path = Path.Combine(VDSCore.VdsExeDirectory, "data", "VehicleScan", vehicle ?? "", "DiscreteMapping.xml");
            return File.Exists(path) ? new RTDDiscreteMapping(XDocument.Load(path).Root.Elements("Parameter").ToList()) : null;
        }

        private IEnumerable<XElement> Values(string ecuName, string parameterName)
        {
            XElement parameter = parameters.FirstOrDefault(p => (string)p.Attribute("ecu") == ecuName && (string)p.Attribute("name") == parameterName);
            return parameter == null ? null : parameter.Elements("Value");
        }

        /// <summary>Text to number of the parameter's values, or null where it has none.</summary>
        public IDictionary<string, double> GetDictionary1(string vehicle, string ecuName, string parameterName)
        {
            var values = Values(ecuName, parameterName);
            return values == null ? null : values.ToDictionary(v => (string)v.Attribute("text"), v => (double)v.Attribute("number"));
        }

        /// <summary>Number to text of the parameter's values, or null where it has none.</summary>
        public IDictionary<double, string> GetDictionary2(string vehicle, string ecuName, string parameterName)
        {
            var values = Values(ecuName, parameterName);
            return values == null ? null : values.ToDictionary(v => (double)v.Attribute("number"), v => (string)v.Attribute("text"));
        }
    }
}
