/*
 * Finds the D-PDU API implementations installed on the machine by reading the root description
 * file, whose location comes from the registry or a fixed default. A single instance is created
 * lazily under a lock. Its constructor resolves the file path and then parses one PduMvci per
 * MVCI_PDU_API element. The parsed list is kept in a static field, so every caller sees the same
 * list object. LoadModules passes through to each entry, and Clear empties the list and drops the
 * instance, so the next access reads everything again.
 */
using System;
using System.Collections.Generic;
using NLog;
using System.Xml;
using System.Security.AccessControl;
using Microsoft.Win32;

namespace TELDAREL.Devices.PDU.TELDARELInterface
{
    public class PduDevices
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        private const string _defaultRootFilePath = @"C:\Program Files (x86)\D-PDU API";

        private const string _rootFileRegistryKey = @"SOFTWARE\D-PDU API";
        private const string _rootFileRegisterKeyItem = "Root File";

        /// <summary>
        /// This holds only the bare file name until the constructor runs, and GetRootFilePath uses
        /// that name to build the default full path. Afterwards it holds the full path that
        /// ParseRootFileEntries loads.
        /// </summary>
        private string _rootFilePath = "pdu_api_root.xml";

        /// <summary>
        /// The volatile field and the second null check inside the lock let Instance skip locking
        /// once the object exists. It is still built only once when several threads arrive together
        /// at the start.
        /// </summary>
        private static volatile PduDevices _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// The field is static, so every constructor run replaces the list for all users of the
        /// class.
        /// </summary>
        private static List<PduMvci> _pduEntries = new List<PduMvci>();

        public static PduDevices Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (syncRoot)
                    {
                        if (_instance == null)
                        {
                            _logger.Trace("Instance is null. Creating.");
                            _instance = new PduDevices();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// This returns the shared list itself, so a caller that keeps it will see it emptied by
        /// Clear.
        /// </summary>
        public List<PduMvci> PduMvciEntries
        {
            get
            {
                return _pduEntries;
            }
        }

        public string RootFilePath
        {
            get
            {
                return _rootFilePath;
            }
        }

        public PduDevices()
        {
            _pduEntries = new List<PduMvci>();

            // Order matters here: the path must be resolved before parsing, because
            // ParseRootFileEntries loads whatever _rootFilePath holds. A missing or unreadable
            // file does not throw; it leaves an empty or partly filled list.
            _rootFilePath = GetRootFilePath();
            _pduEntries = ParseRootFileEntries();
        }

        public void LoadModules()
        {
            for (var i = 0; i < _pduEntries.Count; i++)
            {
                _pduEntries[i].LoadModules();
            }
        }

        private string GetRootFilePath()
        {
            // This reads the "Root File" value under that key with read-only query rights. A
            // missing key, a value that is not a string, or an empty string all fall back to the
            // default folder joined to the bare file name with a backslash. A found value is used
            // unchanged as the full path.
            RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(_rootFileRegistryKey,
                                                                                  RegistryKeyPermissionCheck.ReadSubTree,
                                                                                  RegistryRights.QueryValues);
            if (regKey == null)
            {
                return _defaultRootFilePath + @"\" + _rootFilePath;
            }
            // GetValueKind throws if the value is missing, so a missing value is checked for first
            // and also falls back to the default path.
            if (regKey.GetValue(_rootFileRegisterKeyItem) == null ||
                !regKey.GetValueKind(_rootFileRegisterKeyItem).Equals(RegistryValueKind.String))
            {
                return _defaultRootFilePath + @"\" + _rootFilePath;
            }

            string filePath = Convert.ToString(regKey.GetValue(_rootFileRegisterKeyItem));
            if (string.IsNullOrEmpty(filePath))
            {
                return _defaultRootFilePath + @"\" + _rootFilePath;
            }
            _logger.Trace("RootFile path is [{0}]", filePath);
            return filePath;
        }

        private List<PduMvci> ParseRootFileEntries()
        {
            List<PduMvci> pduList = new List<PduMvci>();
            try
            {
                XmlDocument pduDoc = new XmlDocument();
                // With no resolver, the loader does not fetch DTDs or other external resources
                // that the file refers to.
                pduDoc.XmlResolver = null;
                pduDoc.Load(_rootFilePath);

                XmlElement root = null;
                root = pduDoc.DocumentElement;

                XmlNodeList pduNodes = null;
                // The XPath is absolute, so it reads only MVCI_PDU_API elements directly under a
                // root element named MVCI_PDU_API_ROOT. Names here are case-sensitive, unlike the
                // child matching below.
                pduNodes = root.SelectNodes("/MVCI_PDU_API_ROOT/MVCI_PDU_API");

                if (pduNodes != null)
                {
                    for (int i = 0; i < pduNodes.Count; i++)
                    {
                        // Each matched element adds one entry, even when it has no recognised
                        // children; in that case the entry keeps the PduMvci defaults. If a child
                        // element repeats, the later value overwrites the earlier one.
                        var pduDataItem = new PduMvci();

                        XmlNode pduNode = pduNodes.Item(i);
                        if (pduNode.HasChildNodes)
                        {
                            foreach (XmlNode pduChild in pduNode.ChildNodes)
                            {
                                string nodeName = pduChild.Name;

                                // Element names are matched case-insensitively. Nodes with an
                                // unknown name, such as comments, are skipped.
                                RDFElements nodeType;
                                if (!Enum.TryParse(nodeName, true, out nodeType))
                                {
                                    continue;
                                }
                                switch (nodeType)
                                {
                                    case RDFElements.SHORT_NAME:
                                        pduDataItem.ShortName = pduChild.InnerText;
                                        break;
                                    case RDFElements.DESCRIPTION:
                                        pduDataItem.Description = pduChild.InnerText;
                                        break;
                                    case RDFElements.SUPPLIER_NAME:
                                        pduDataItem.SupplierName = pduChild.InnerText;
                                        break;
                                    case RDFElements.LIBRARY_FILE:
                                        // Grab the attributes
                                        if (pduChild.Attributes != null)
                                        {
                                            foreach (XmlAttribute att in pduChild.Attributes)
                                            {
                                                // Only an attribute named exactly URI is taken, and
                                                // the first one found ends the search; without one,
                                                // LibraryUri keeps its default. The two cases below
                                                // use the same rule for MdfUri and CdfUri.
                                                if (att.Name == "URI")
                                                {
                                                    pduDataItem.LibraryUri = att.Value;
                                                    break;
                                                }
                                            }
                                        }
                                        break;
                                    case RDFElements.MODULE_DESCRIPTION_FILE:
                                        // Grab the attributes
                                        if (pduChild.Attributes != null)
                                        {
                                            foreach (XmlAttribute att in pduChild.Attributes)
                                            {
                                                if (att.Name == "URI")
                                                {
                                                    pduDataItem.MdfUri = att.Value;
                                                    break;
                                                }
                                            }
                                        }
                                        break;
                                    case RDFElements.CABLE_DESCRIPTION_FILE:
                                        if (pduChild.Attributes != null)
                                        {
                                            foreach (XmlAttribute att in pduChild.Attributes)
                                            {
                                                if (att.Name == "URI")
                                                {
                                                    pduDataItem.CdfUri = att.Value;
                                                    break;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        pduList.Add(pduDataItem);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a missing file or malformed XML, is logged and not
                // rethrown. Entries added before the failure stay in the returned list.
                _logger.Error("Error parsing Mvci entries in root description file.  Exception [{0}]", e.Message);
            }
            return pduList;
        }

        /// <summary>
        /// This resets state for the whole process: the shared list is emptied in place, and the
        /// next Instance access builds a new object, which reads the registry and the root file
        /// again.
        /// </summary>
        public void Clear()
        {
            _pduEntries.Clear();
            _instance = null;
        }
        /// <summary>
        /// The member names match the child element names of an MVCI_PDU_API entry, compared
        /// without regard to case. A new member stores nothing unless the switch also gets a case
        /// for it.
        /// </summary>
        enum RDFElements
        {
            SHORT_NAME,
            DESCRIPTION,
            SUPPLIER_NAME,
            LIBRARY_FILE,
            MODULE_DESCRIPTION_FILE,
            CABLE_DESCRIPTION_FILE
        }
    }
}
