/*
 * Maps one coding option group to and from XML through XmlSerializer: id, type and logic become
 * attributes and each GroupOption an Option element. The description and the current and original
 * settings exist only at run time and are not serialized. LoadFromFile reads a Group from the path
 * in the xmlFiles app setting, and SaveFile writes this group as indented UTF-8 XML to a fixed
 * path.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Collections.Generic;
using System.Configuration;

namespace Brinetra.GALBERA.SMCS {
	/// <summary>
	/// Summary description for Group.
	/// </summary>

	[XmlType]
	public class Group {
		private string _phraseIDString = string.Empty;
		private string _groupDescription = string.Empty;
		private string _type = string.Empty;
		private string _logic = string.Empty;
		private List<GroupOption> _optionList = new List<GroupOption>();
		private string _currentSetting = string.Empty;
		private string _originalSetting = string.Empty;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create instances while
		/// deserializing.
		/// </summary>
		public Group() {
		}

		public void Add(GroupOption o) {
			_optionList.Add(o);
		}

		[XmlAttribute]
		public string id {
			get {
				return _phraseIDString;
			}
			set {
				_phraseIDString = value;
			}
		}

		[XmlIgnore]
		public string GroupDescription {
			get {
				return _groupDescription;
			}
			set {
				_groupDescription = value;
			}
		}

		[XmlAttribute]
		public string type {
			get {
				return _type;
			}
			set {
				_type = value;
			}
		}

		[XmlAttribute]
		public string logic {
			get {
				return _logic;
			}
			set {
				_logic = value;
			}
		}

		[XmlIgnore]
		public string CurrentSetting {
			get {
				return _currentSetting;
			}
			set {
				_currentSetting = value;
			}
		}

		[XmlIgnore]
		public string OriginalSetting {
			get {
				return _originalSetting;
			}
			set {
				_originalSetting = value;
			}
		}

		/// <summary>
		/// Naming the element on the list makes each option a direct Option child of the group,
		/// with no wrapping list element.
		/// </summary>
		[XmlElement("Option", typeof(GroupOption))]
		public List<GroupOption> Options {
			get {
				return _optionList;
			}
			set {
				_optionList = value;
			}
		}

		public static Group LoadFromFile() {
			XmlSerializer deserializer = new XmlSerializer(typeof(Group), "");
			XmlTextReader tr = new XmlTextReader(ConfigurationManager.AppSettings["xmlFiles"]);
			// With no resolver, external DTDs and entities in the file are not fetched.
			tr.XmlResolver = null;
			Group pi = deserializer.Deserialize(tr) as Group;
			tr.Close();
			return pi;
		}

		public void SaveFile() {
			XmlSerializer serializer = new XmlSerializer(typeof(Group), "");
			XmlTextWriter tw = new XmlTextWriter("C:\\XMLTest.xml", System.Text.Encoding.UTF8);
			tw.Formatting = System.Xml.Formatting.Indented;
			serializer.Serialize(tw, this);
			tw.Close();
		}
	}
}
