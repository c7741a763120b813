/*
 * Loads vehicle configuration from two XML files into the shared VDSCenter.Vehicle model, and runs
 * a whole-vehicle scan on a background thread. loadVehicleSumFile builds the list of map families.
 * loadReProgrammingFile runs only when the file's vehicle name equals the current internal model;
 * it fills the vehicle dictionary, the per-family replace, key-match and reflash records, and the
 * flash groups. scanVehicle starts doScan, which sends the stored scan messages, locks the main
 * form and waits while the separate uiUpdate loop takes each JSON result from a message queue,
 * paints the matching family tile and removes that family name from the shared ui dictionary. When
 * ui is empty or the device is gone, doScan restores the controls, then handles hardware
 * mismatches, offers the optional report and clears the per-scan tables.
 */
using GALBERA.VDS.Web.Untils.OnlineVehInfo;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VDS.Utils;

namespace VDS.Pages
{
    public partial class VehicleScanPage : VDS.Common.Forms.BaseUserControl
    {
        /// <summary>
        /// Rebuilds SumFamilys from the Family children of the first Root element in
        /// xmlVehicleSumFile. A file that cannot be loaded is logged and ends the method. A bad
        /// attribute in one entry throws to the outer catch, so families read before it stay in the
        /// list and the rest are skipped.
        /// </summary>
        public void loadVehicleSumFile()
        {
            // Clearing comes before the load attempt, so an unreadable or malformed file leaves
            // the list empty rather than holding the previous vehicle's families.
            VDSCenter.Vehicle.SumFamilys.Clear();
            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            try
            {
                // A missing file and malformed XML both throw here and both take the early-return
                // path below.
                xmlDocument.Load(xmlVehicleSumFile);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                return;
            }
            try
            {
                // "//Root" matches a Root element at any depth. With none, SelectSingleNode yields
                // null, ChildNodes throws, and the catch below logs it with SumFamilys still
                // empty. Comments and elements with any other name are skipped by the name test.
                foreach (System.Xml.XmlNode item in xmlDocument.SelectSingleNode("//Root").ChildNodes)
                {
                    if (!(item.Name != "Family"))
                    {
                        string name = item.Attributes["name"].Value.Trim();
                        // Each coordinate is trimmed and then parsed as decimal, so " 120 " gives
                        // 120. A missing attribute throws NullReferenceException and a non-numeric
                        // one throws FormatException, and either ends the whole loop.
                        int x = Convert.ToInt32(item.Attributes["locationX"].Value.Trim());
                        int y = Convert.ToInt32(item.Attributes["locationY"].Value.Trim());
                        int bmpWidth = Convert.ToInt32(item.Attributes["bmpWidth"].Value.Trim());
                        int bmpHeight = Convert.ToInt32(item.Attributes["bmpHeight"].Value.Trim());
                        int ecuWidth = Convert.ToInt32(item.Attributes["ecuWidth"].Value.Trim());
                        int ecuHeight = Convert.ToInt32(item.Attributes["ecuHeight"].Value.Trim());
                        // The tile position comes from locationX/locationY, the image size from
                        // bmpWidth/bmpHeight and the rectangle size from ecuWidth/ecuHeight.
                        System.Drawing.Point pLocation = new System.Drawing.Point(x, y);
                        System.Drawing.Size pBmpSize = new System.Drawing.Size(bmpWidth, bmpHeight);
                        System.Drawing.Size pRectangleSize = new System.Drawing.Size(ecuWidth, ecuHeight);
                        Units.Family family = new Units.Family(name, pLocation, pBmpSize, pRectangleSize);
                        // The family is added once when any Pro2FamilysDic list lacks it, or when
                        // the dictionary is empty.
                        if (!VDSCenter.Vehicle.Pro2FamilysDic.Values.Any() || VDSCenter.Vehicle.Pro2FamilysDic.Values.Any(value => !value.Contains(family)))
                        {
                            VDSCenter.Vehicle.SumFamilys.Add(family);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                VDSCore.Log.Append(e.ToString());
            }
        }

        /// <summary>
        /// Applies xmlReProgrammingFile in four independent try blocks: the Dict items, ECUReplace,
        /// ECUKeyMatch, and ECUReprogramming together with FlashGroups. A failure in one block is
        /// logged and the later blocks still run. Anything a failing block wrote before it threw
        /// stays in the model.
        /// </summary>
        public void loadReProgrammingFile()
        {
            // Without the file nothing is touched, so Dict, FlashGroups and the family records
            // keep whatever they held before.
            if (!File.Exists(xmlReProgrammingFile))
            {
                return;
            }
            // Loading and the model check sit outside every try block. Malformed XML, or a missing
            // Reprogramming or Vehicle element or name attribute, throws to the caller instead of
            // being logged.
            System.Xml.Linq.XDocument xDocument = System.Xml.Linq.XDocument.Load(xmlReProgrammingFile);
            // The file is applied only when its Vehicle name equals InternalModel exactly. The
            // comparison is ordinal and case-sensitive, so "ABC" does not match "abc".
            if (xDocument == null || !(xDocument.Element("Reprogramming").Element("Vehicle").Attribute("name")
                .Value == VDSCenter.Vehicle.InternalModel))
            {
                return;
            }
            try
            {
                // Without a Dict element, Element returns null and Elements throws while the query
                // is built, so the whole dictionary stage is skipped and logged.
                System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> dictItems = from variable in xDocument.Element("Reprogramming").Element("Vehicle").Element("Dict")
                                                                                             .Elements("Item")
                                                                                             select variable;
                foreach (System.Xml.Linq.XElement item in dictItems)
                {
                    string key = item.Attribute("key").Value;
                    string value = item.Attribute("value").Value;
                    // The indexer overwrites, so a key repeated in the file keeps its last value.
                    // Keys already in Dict that are absent from the file remain. An Item lacking
                    // key or value throws, which keeps the earlier items and drops the later ones.
                    VDSCenter.Vehicle.Dict[key] = value;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
            }
            try
            {
                // Each child of a Family element, whatever its element name, becomes one
                // ECUReplaceInfo appended to that family's ECUReplaceInfos.
                System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> replaceFamilies = xDocument.Element("Reprogramming").Element("Vehicle").Element("ECUReplace").Elements("Family");
                foreach (System.Xml.Linq.XElement familyElement in replaceFamilies)
                {
                    string familyName = familyElement.Attribute("name").Value;
                    // The icon is read once per Family and shared by every ECU record built inside
                    // it.
                    string iconName = familyElement.Attribute("icon").Value;
                    (from variable in familyElement.Elements()
                     select variable).ToList().ForEach(delegate (System.Xml.Linq.XElement variable)
                     {
                         Units.ECUReplaceInfo replaceInfo = new Units.ECUReplaceInfo();
                         replaceInfo.IconName = iconName;
                         System.Xml.Linq.XElement ecuElement = variable;
                         replaceInfo.ECUName = ecuElement.Attribute("name").Value;
                         // An empty HardwareNumber is rewritten in the in-memory document to the
                         // text "XXXXXXXX" before it is read, so the set holds that one entry. An
                         // absent attribute leaves the set empty.
                         if (ecuElement.Attribute("HardwareNumber") != null && ecuElement.Attribute("HardwareNumber").Value == "")
                         {
                             ecuElement.Attribute("HardwareNumber").Value = "XXXXXXXX";
                         }
                         replaceInfo.HardwareNumber = new System.Collections.Generic.HashSet<string>();
                         if (ecuElement.Attribute("HardwareNumber") != null)
                         {
                             // Split keeps the entries untrimmed. "A1,B2" gives {"A1","B2"}, "A1,
                             // B2" gives {"A1"," B2"}, and "A1,,B2" also adds an empty string.
                             // Repeated numbers collapse in the HashSet.
                             string[] numbers = ecuElement.Attribute("HardwareNumber").Value.Split(',');
                             foreach (string hardwareNumber in numbers)
                             {
                                 replaceInfo.HardwareNumber.Add(hardwareNumber);
                             }
                         }
                         // ProcessFlow is optional and defaults to the empty string.
                         replaceInfo.ProcessFlow = ((ecuElement.Attribute("ProcessFlow") == null) ? "" : ecuElement.Attribute("ProcessFlow").Value);
                         // SecurityAccess/ECUR and CheckStatus are required. If either is missing,
                         // a NullReferenceException ends the whole ECUReplace stage, keeping only
                         // the ECUs appended before it.
                         System.Xml.Linq.XElement securityAccess = ecuElement.Element("SecurityAccess");
                         System.Xml.Linq.XElement checkStatus = ecuElement.Element("CheckStatus");
                         Units.SecurityProperty securityProperty = new Units.SecurityProperty();
                         System.Xml.Linq.XElement ecurElement = securityAccess.Element("ECUR");
                         // The stored name is the element's local name: "ECUR" here, and "EKM" in
                         // the key-match stage.
                         securityProperty.Name = ecurElement.Name.LocalName;
                         // bool.Parse accepts "true" or "false" in any case and throws on other
                         // text. When logic is false, the seed, key and algorithm fields stay at
                         // their defaults.
                         securityProperty.Logic = bool.Parse(ecurElement.Attribute("logic").Value);
                         if (securityProperty.Logic)
                         {
                             securityProperty.SeedLength = int.Parse(ecurElement.Attribute("seedLength").Value);
                             securityProperty.ReqSeed = ecurElement.Attribute("reqSeed").Value;
                             securityProperty.SendKey = ecurElement.Attribute("sendKey").Value;
                             // algrithmNum is read as hexadecimal, so "1A" gives 26.
                             securityProperty.AlgorithmNum = Convert.ToInt32(ecurElement.Attribute("algrithmNum").Value, 16);
                         }
                         replaceInfo.SecurityProperty = securityProperty;
                         Units.ECUCheckState checkState = new Units.ECUCheckState();
                         // The check-status block follows the same pattern: its fields are read
                         // only when logic parses as true.
                         checkState.Logic = bool.Parse(checkStatus.Attribute("logic").Value);
                         if (checkState.Logic)
                         {
                             checkState.Req = checkStatus.Attribute("req").Value;
                             checkState.Res = checkStatus.Attribute("res").Value;
                             // index is decimal and mask is hexadecimal, so index "3" with mask
                             // "F0" gives Index 3 and Mask 240.
                             checkState.Index = int.Parse(checkStatus.Attribute("index").Value);
                             checkState.Mask = Convert.ToInt32(checkStatus.Attribute("mask").Value, 16);
                             // The optional "new" attribute follows the same true/false parsing.
                             // When it is absent, New keeps its default.
                             if (checkStatus.Attribute("new") != null)
                             {
                                 checkState.New = Convert.ToBoolean(checkStatus.Attribute("new").Value);
                             }
                         }
                         replaceInfo.ECUCheckState = checkState;
                         // When the name lookup returns null, the record just built is discarded
                         // without a log entry.
                         Units.Family family = VDSCenter.Vehicle[familyName];
                         if (family != null)
                         {
                             // The list is created on the first record for a family. Later
                             // records, including those from another call of this method, are
                             // appended and never replace earlier ones.
                             if (family.ProgrammingInfo.ECUReplaceInfos == null)
                             {
                                 family.ProgrammingInfo.ECUReplaceInfos = new System.Collections.Generic.List<Units.ECUReplaceInfo>();
                             }
                             family.ProgrammingInfo.ECUReplaceInfos.Add(replaceInfo);
                         }
                     });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
            }
            try
            {
                // Key match reads only the first ECU child of each Family. A Family name that
                // appears twice leaves the later record in place.
                System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> keyMatchFamilies = xDocument.Element("Reprogramming").Element("Vehicle").Element("ECUKeyMatch")
                                                                                                   .Elements("Family");
                foreach (System.Xml.Linq.XElement familyElement in keyMatchFamilies)
                {
                    string familyName = familyElement.Attribute("name").Value;
                    Units.ECUKeyMatchInfo keyMatchInfo = new Units.ECUKeyMatchInfo();
                    System.Xml.Linq.XElement ecuElement = familyElement.Element("ECU");
                    keyMatchInfo.ECUName = ecuElement.Attribute("name").Value;
                    System.Xml.Linq.XElement securityAccess = ecuElement.Element("SecurityAccess");
                    Units.SecurityProperty securityProperty = new Units.SecurityProperty();
                    // The EKM element under SecurityAccess is required. Its fields are parsed
                    // exactly like ECUR above, including the hexadecimal algrithmNum.
                    System.Xml.Linq.XElement ekmElement = securityAccess.Element("EKM");
                    securityProperty.Name = ekmElement.Name.LocalName;
                    securityProperty.Logic = bool.Parse(ekmElement.Attribute("logic").Value);
                    if (securityProperty.Logic)
                    {
                        securityProperty.SeedLength = int.Parse(ekmElement.Attribute("seedLength").Value);
                        securityProperty.ReqSeed = ekmElement.Attribute("reqSeed").Value;
                        securityProperty.SendKey = ekmElement.Attribute("sendKey").Value;
                        securityProperty.AlgorithmNum = Convert.ToInt32(ekmElement.Attribute("algrithmNum").Value, 16);
                    }
                    keyMatchInfo.SecurityProperty = securityProperty;
                    Units.Family family = VDSCenter.Vehicle[familyName];
                    // Only a family named exactly "PEPS" stores its record in
                    // ECUKeyMatchInfoForPEPS. Every other name goes to ECUKeyMatchInfo. In both
                    // cases the lookup must find the family.
                    if (familyName != "PEPS")
                    {
                        if (family != null)
                        {
                            family.ProgrammingInfo.ECUKeyMatchInfo = keyMatchInfo;
                        }
                    }
                    else if (family != null)
                    {
                        family.ProgrammingInfo.ECUKeyMatchInfoForPEPS = keyMatchInfo;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
            }
            try
            {
                // Each child of a reprogramming Family becomes one ECURefreshInfo. name,
                // fakeFamily, fakeECU and format are required, while tip and HardwareNumber are
                // optional.
                System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> reprogrammingFamilies = xDocument.Element("Reprogramming").Element("Vehicle").Element("ECUReprogramming")
                                                                                                        .Elements("Family");
                foreach (System.Xml.Linq.XElement familyElement in reprogrammingFamilies)
                {
                    string familyName = familyElement.Attribute("name").Value;
                    string iconName = familyElement.Attribute("icon").Value;
                    (from variable in familyElement.Elements()
                     select variable).ToList().ForEach(delegate (System.Xml.Linq.XElement variable)
                     {
                         Units.ECURefreshInfo refreshInfo = new Units.ECURefreshInfo();
                         refreshInfo.IconName = iconName;
                         refreshInfo.ECUName = variable.Attribute("name").Value;
                         refreshInfo.FakeFamily = variable.Attribute("fakeFamily").Value;
                         refreshInfo.FakeECU = variable.Attribute("fakeECU").Value;
                         if (variable.Attribute("tip") != null)
                         {
                             refreshInfo.Tip = variable.Attribute("tip").Value;
                         }
                         System.Xml.Linq.XAttribute hardwareAttribute = variable.Attribute("HardwareNumber");
                         if (hardwareAttribute != null)
                         {
                             // As in the replace stage, entries are untrimmed. An empty attribute
                             // produces a set with one empty string, and an absent one leaves
                             // HardwareNumbers unset.
                             string[] numbers = hardwareAttribute.Value.Split(',');
                             if (numbers != null && numbers.Length >= 1)
                             {
                                 refreshInfo.HardwareNumbers = new System.Collections.Generic.HashSet<string>();
                                 foreach (string hardwareNumber in numbers)
                                 {
                                     refreshInfo.HardwareNumbers.Add(hardwareNumber);
                                 }
                             }
                         }
                         // The format is matched in lower case, so "S19", "s19" and "S19 " all
                         // differ only in the last case: the first two map to S19, while text with
                         // spaces or any other value such as "bin" leaves UpdateFileFormat
                         // unassigned.
                         string format = variable.Attribute("format").Value;
                         if (format.ToLower() == "s19")
                         {
                             refreshInfo.UpdateFileFormat = Units.UpdateFileFormat.S19;
                         }
                         else if (format.ToLower() == "hex")
                         {
                             refreshInfo.UpdateFileFormat = Units.UpdateFileFormat.HEX;
                         }
                         else if (format.ToLower() == "mot")
                         {
                             refreshInfo.UpdateFileFormat = Units.UpdateFileFormat.MOT;
                         }
                         else if (format.ToLower() == "ptp")
                         {
                             refreshInfo.UpdateFileFormat = Units.UpdateFileFormat.PTP;
                         }
                         Units.Family family = VDSCenter.Vehicle[familyName];
                         if (family != null)
                         {
                             // The first record seen for a family also becomes its single
                             // ECURefreshInfo. Every record is appended to ECURefreshInfos, which
                             // is not created here, so it must already exist on the family.
                             if (family.ProgrammingInfo.ECURefreshInfo == null)
                             {
                                 family.ProgrammingInfo.ECURefreshInfo = refreshInfo;
                             }
                             family.ProgrammingInfo.ECURefreshInfos.Add(refreshInfo);
                         }
                     });
                }
                // FlashGroups is replaced by a new list only after the reprogramming loop
                // succeeds. An exception in that loop leaves the previous FlashGroups in place.
                // The FlashGroups element itself is optional, and when it is absent the list stays
                // empty.
                VDSCenter.Vehicle.FlashGroups = new System.Collections.Generic.List<Units.FlashGroup>();
                if (xDocument.Element("Reprogramming").Element("Vehicle").Element("FlashGroups") != null)
                {
                    System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> flashGroupElements = xDocument.Element("Reprogramming").Element("Vehicle").Element("FlashGroups")
                                                                                                         .Elements("FlashGroup");
                    foreach (System.Xml.Linq.XElement groupElement in flashGroupElements)
                    {
                        string groupId = groupElement.Attribute("id").Value;
                        Units.FlashGroup flashGroup = new Units.FlashGroup();
                        flashGroup.GroupID = groupId;
                        // The three FK values are copied only when all three attributes are
                        // present, and they are kept as unparsed strings.
                        if (groupElement.Attribute("FKIndex") != null && groupElement.Attribute("FKMask") != null && groupElement.Attribute("FKEqual") != null)
                        {
                            flashGroup.FKIndexStr = groupElement.Attribute("FKIndex").Value;
                            flashGroup.FKMaskStr = groupElement.Attribute("FKMask").Value;
                            flashGroup.FKEqualStr = groupElement.Attribute("FKEqual").Value;
                        }
                        (from variable in groupElement.Elements()
                         select variable).ToList().ForEach(delegate (System.Xml.Linq.XElement variable)
                         {
                             // Each child of a group is a family and each grandchild is an ECU.
                             // Every ECU attribute except HardwareNumber is required. One missing
                             // attribute abandons the group being built, which is added only after
                             // all its families, and every group after it.
                             Units.FlashGroupFamily flashGroupFamily = new Units.FlashGroupFamily();
                             flashGroupFamily.FamilyName = variable.Attribute("name").Value;
                             (from ecuVariable in variable.Elements()
                              select ecuVariable).ToList().ForEach(delegate (System.Xml.Linq.XElement ecuVariable)
                              {
                                  Units.FlashGroupECU flashGroupECU = new Units.FlashGroupECU();
                                  flashGroupECU.PartReq = ecuVariable.Attribute("PartReq").Value;
                                  flashGroupECU.PartRes = ecuVariable.Attribute("PartRes").Value;
                                  flashGroupECU.PartIndex = ecuVariable.Attribute("PartIndex").Value;
                                  flashGroupECU.PartLength = ecuVariable.Attribute("PartLength").Value;
                                  flashGroupECU.ECUName = ecuVariable.Attribute("name").Value;
                                  flashGroupECU.PartNumber = ecuVariable.Attribute("Partnumber").Value;
                                  flashGroupECU.link = ecuVariable.Attribute("link").Value;
                                  System.Xml.Linq.XAttribute hardwareAttribute = ecuVariable.Attribute("HardwareNumber");
                                  if (hardwareAttribute != null)
                                  {
                                      string[] numbers = hardwareAttribute.Value.Split(',');
                                      if (numbers != null && numbers.Length >= 1)
                                      {
                                          // A List is used here rather than a set, so order and
                                          // duplicates from the attribute are kept: "A,A" gives
                                          // two entries.
                                          flashGroupECU.HardwareNumbers = new System.Collections.Generic.List<string>();
                                          foreach (string hardwareNumber in numbers)
                                          {
                                              flashGroupECU.HardwareNumbers.Add(hardwareNumber);
                                          }
                                      }
                                  }
                                  flashGroupFamily.ECUs.Add(flashGroupECU);
                              });
                             flashGroup.Familys.Add(flashGroupFamily);
                         });
                        VDSCenter.Vehicle.FlashGroups.Add(flashGroup);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
            }
        }

        /// <summary>
        /// Returns at once after starting doScan on a background thread, which does not keep the
        /// process alive at exit. The thread is recorded in VDSCore.ListThread. Overlapping calls
        /// are serialized by the syncRoot lock inside doScan.
        /// </summary>
        public void scanVehicle()
        {
            System.Threading.Thread thread = new System.Threading.Thread(doScan, 1024);
            thread.IsBackground = true;
            thread.Start();
            VDSCore.ListThread.Add(thread);
        }

        private void doScan()
        {
            // The lock covers the whole scan, including the wait, the mismatch dialog and the
            // report, so a second scan thread blocks here until the first has finished.
            lock (syncRoot)
            {
                try
                {
                    // The scan queue at scanImq is opened before any message is sent on it.
                    scanMq.CreateMessageQueue(scanImq);
                    VDSCore.Log.AppendBlock("全车扫描");
                    int index;
                    int pairIndex;
                    // New messages go out only when no earlier names are outstanding. Each EcuList
                    // name enters ui with its position as the value, so three ECUs get "0", "1"
                    // and "2". TryAdd keeps the first entry for a repeated name. When ui still
                    // holds names, nothing is sent and the wait below runs on those names.
                    if (ui.Count == 0)
                    {
                        index = 0;
                        foreach (string ecuName in EcuList)
                        {
                            ui.TryAdd(ecuName, index.ToString());
                            index++;
                        }
                        // The pending values are renumbered from 0 into A5ValuePairs1 and sent in
                        // that order. A5ValuePairs is emptied so that the same messages are not
                        // sent by the next scan.
                        A5ValuePairs1.Clear();
                        pairIndex = 0;
                        foreach (string value in A5ValuePairs.Values)
                        {
                            A5ValuePairs1.TryAdd(pairIndex, value);
                            pairIndex++;
                        }
                        A5ValuePairs.Clear();
                        // selectIndex restarts at 0 because uiUpdate increments it once per
                        // painted result to move the table selection down from the top row.
                        selectIndex = 0;
                        foreach (string message in A5ValuePairs1.Values)
                        {
                            scanMq.MessageSend(message);
                        }
                    }
                    VDSCenter.Vehicle.OperationFamily = null;
                    // Both DTC count labels show a placeholder until the scan ends and DtcCount is
                    // copied.
                    ThreadSafetyUIHelper.ChangeControlText(labelDTCCount, Dico.VdsString.GetVdsString(237u) + "：——");
                    ThreadSafetyUIHelper.ChangeControlText(VDSCenter.VechileScanPage11.vdsTable1.labelDTCCount, Dico.VdsString.GetVdsString(237u) + "：——");
                    // Setting duringScan after sending lets uiUpdate start consuming. Results that
                    // arrive before this wait in the queue.
                    duringScan = true;
                    duringScan_VDS3 = true;
                    // The form stays enabled while each of its navigation and scan-page controls
                    // is disabled one by one.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonStartScan, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonViewSwitch, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonClearAllDTCs, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonDtcSupport, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonScanReport, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonViewDTCList, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.flowLayoutPanel1, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.labelOperationPath, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.labelVehicleDescribe, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.labelVin, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.myButtonVehIdentify, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.myButtonDiag, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.myButtonDataManager, false);
                    bool programAndCodeEnabled;
                    // The program-and-code and shortcut buttons are disabled only if they are
                    // currently enabled. The saved flag later turns back on only those that were
                    // enabled before the scan.
                    if (VDSCenter.VDSForm.myButtonProgramAndCode.Enabled)
                    {
                        programAndCodeEnabled = true;
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.myButtonProgramAndCode, false);
                    }
                    else
                    {
                        programAndCodeEnabled = false;
                    }
                    bool shortCutEnabled;
                    if (VDSCenter.VDSForm.myButtonShortCut.Enabled)
                    {
                        shortCutEnabled = true;
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.myButtonShortCut, false);
                    }
                    else
                    {
                        shortCutEnabled = false;
                    }
                    // Blocks this worker until uiUpdate has removed every ECU name from ui, or until
                    // the device is gone: ScanQueue then sends no more results, and the device
                    // removal waits for this thread to end.
                    do
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    while (ui.Count != 0 && VDSCore.DeviceStatus);
                    // After the wait, logging is stopped and the navigation controls are
                    // re-enabled, whether or not the scan finished.
                    VDSCore.StrongLogManager.StopLog(true);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.flowLayoutPanel1, true);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.labelOperationPath, true);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.labelVehicleDescribe, true);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.labelVin, true);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.myButtonVehIdentify, true);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.myButtonDiag, true);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.myButtonDataManager, true);
                    // The |= with the saved flag never disables: a button enabled before the scan
                    // is enabled again, and one that was disabled keeps its current state.
                    VDSCenter.VDSForm.myButtonProgramAndCode.Enabled |= programAndCodeEnabled;
                    VDSCenter.VDSForm.myButtonShortCut.Enabled |= shortCutEnabled;
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.myButtonVehicleScan, true);
                    // The log file is generated even when the device is gone.
                    GenerateLogfile();
                    // Without an active device the method returns here, so duringScan stays true,
                    // Scaned is not set and the DTC count is not copied; the finally block still
                    // runs, the report steps below do not. The results still awaited are dropped,
                    // so the next scan queues its requests again.
                    if (!VDSCore.DeviceStatus)
                    {
                        ui.Clear();
                        return;
                    }
                    // The table selection is cleared and the total view is repainted. Clearing
                    // duringScan makes uiUpdate idle again. DtcCount takes DtcCount1, which is
                    // reset to 0 at the end of the scan.
                    VDSCenter.VechileScanPage11.vdsTable1.Table.SelectedIndex = -1;
                    ThreadSafetyUIHelper.InvalidControl(VDSCenter.VDSForm.vehicleScanPage_Total1);
                    duringScan = false;
                    currentFamily = null;
                    DtcCount = DtcCount1;
                    VDSCenter.Vehicle.Scaned = true;
                    // The MBBCSM button is enabled exactly when IsMBBCSMActive is true, and it is
                    // set directly on the control.
                    if (VDSCenter.Vehicle.IsMBBCSMActive())
                    {
                        VDSCenter.VDSForm.myButtonMBBCSM.Enabled = true;
                    }
                    else
                    {
                        VDSCenter.VDSForm.myButtonMBBCSM.Enabled = false;
                    }
                }
                catch (Exception ex)
                {
                    // Errors here are written only to the console, not to VDSCore.Log. After the
                    // finally block, the mismatch, report and clearing steps below still run.
                    Console.WriteLine(ex.ToString());
                }
                finally
                {
                    // The scan-page buttons are re-enabled on every exit from the try block,
                    // including the early return and exceptions.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonStartScan, true);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonViewSwitch, true);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonClearAllDTCs, true);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonDtcSupport, true);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonScanReport, true);
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonViewDTCList, true);
                }
                VDSCore.Log.Append("全车扫描结束。");
                // Any ECU belonging to a family in HDMatchEcus is dropped from hdMismatchEcus, so
                // what remains are mismatches whose family never matched.
                foreach (Units.Family matchFamily in HDMatchEcus)
                {
                    foreach (Units.ECU ecu in matchFamily.EcuList)
                    {
                        if (hdMismatchEcus.Contains(ecu))
                        {
                            hdMismatchEcus.Remove(ecu);
                        }
                    }
                }
                // Of those, only ECUs whose family has no ActionEcu are shown. The dialog opens
                // whenever any mismatch remains, even if this filter leaves hdMismatchEcus2 empty.
                if (hdMismatchEcus.Count > 0)
                {
                    hdMismatchEcus2.Clear();
                    foreach (Units.ECU mismatchEcu in hdMismatchEcus)
                    {
                        if (((Units.Family)mismatchEcu.Family).ActionEcu == null)
                        {
                            hdMismatchEcus2.Add(mismatchEcu);
                        }
                    }
                    // The using block disposes the dialog once showTransparentForm returns.
                    using (Forms.HDMismatchInfo2 infoForm = new Forms.HDMismatchInfo2(hdMismatchEcus2))
                    {
                        MyFlatForm.showTransparentForm(infoForm);
                    }
                }
                Core.RoutineFactory.LoadConfig(VDSCenter.Vehicle.InternalModel);
                // ToDictionary builds new dictionaries, so the Clear calls below do not empty
                // these snapshots. The values themselves are shared with the cleared tables.
                LastScanDTCTable = DTCTable.ToDictionary(p => p.Key, p => p.Value);
                LastScanECUInfoTable = ECUInfoTable.ToDictionary(p => p.Key, p => p.Value);
                // Convert.ToBoolean accepts "true" or "false" in any case and treats null as
                // false. Other text throws, and because this sits outside the try block it is not
                // caught here.
                if (Convert.ToBoolean(ProgramAndCode.ReadNULLconfig.Instance().GetConfig("AutoOpen", "VDSScanReport")))
                {
                    // The event is reset before DoScanReport starts on a pool thread. This worker
                    // then waits up to 60000 ms (60 s) for a signal, and after that it continues
                    // regardless. The syncRoot lock is held throughout.
                    _autoEvent.Reset();
                    System.Threading.Tasks.Task.Run(delegate
                    {
                        DoScanReport();
                    });
                    _autoEvent.WaitOne(60000);
                    // Invoke runs ShowDialog on the control's own thread because this is a worker
                    // thread. Only an OK result builds the document and prints it.
                    if (ppd != null && (DialogResult)Invoke(() => ppd.ShowDialog(FindForm())) == DialogResult.OK)
                    {
                        MG3rpt.MakeDocument(rpt);
                        rpt.Print();
                    }
                }
                // The per-scan tables are cleared only after the snapshots above. HDMatchEcus is
                // cleared only when mismatches were left over, and otherwise it keeps its
                // contents.
                DTCTable.Clear();
                ECUInfoTable.Clear();
                if (hdMismatchEcus.Count > 0)
                {
                    hdMismatchEcus.Clear();
                    HDMatchEcus.Clear();
                }
                DtcCount1 = 0;
            }
        }

        /// <summary>
        /// Runs a loop that never ends and does nothing while duringScan is false; during a scan it
        /// takes one JSON result at a time, the (family name, badge) pair ScanQueue sends: "Key" (a
        /// family key in familyList) and "Value".
        /// </summary>
        private void uiUpdate()
        {
            // The loop never leaves on its own, so the lock is held for as long as it runs, and a
            // second call of uiUpdate blocks here. Only an exception, such as a message that is
            // not JSON, ends it.
            lock (syncUiUpdate)
            {
                uiMq.CreateMessageQueue(ui_Mq);
                while (true)
                {
                    // The loop polls every 10 ms. While duringScan is false, results stay queued
                    // until the next scan sets it.
                    System.Threading.Thread.Sleep(10);
                    if (!duringScan)
                    {
                        continue;
                    }
                    // At most one message is handled per pass, so a burst of results is shown one
                    // tile at a time.
                    if (uiMq.getMessageQueue() != null && uiMq.GetMessageCount() > 0)
                    {
                        // A message without Key or Value makes ToString throw on null, which ends
                        // the loop.
                        Newtonsoft.Json.Linq.JObject jObject = Newtonsoft.Json.Linq.JObject.Parse(uiMq.MessageReceve());
                        string fam = jObject["Key"].ToString();
                        string dtcNum = jObject["Value"].ToString();
                        // A family with no tile on the map (the map is rebuilt after a reset) has
                        // nothing to show, but its result has arrived.
                        if (!familyList.ContainsKey(fam))
                        {
                            ui.TryRemove(fam, out var _);
                            continue;
                        }
                        // Each result shown moves the table selection down one row, starting at
                        // the selectIndex set by doScan.
                        VDSCenter.VechileScanPage11.vdsTable1.Table.SelectedIndex = selectIndex++;
                        System.Threading.Thread.Sleep(10);
                        // The tile is raised, repainted, held for 200 ms and then flattened again.
                        // "?" and "X" turn it grey, "0" turns it green, and any other text such as
                        // "3" turns it red with that text as the status.
                        ThreadSafetyUIHelper.ChangeControlBorderStyle(familyList[fam], BorderStyle.Fixed3D);
                        System.Threading.Thread.Sleep(10);
                        if (dtcNum.Equals("?"))
                        {
                            ThreadSafetyUIHelper.ChangeControlStatus(familyList[fam], "?");
                            ThreadSafetyUIHelper.ChangeControlBackColor(familyList[fam], System.Drawing.Color.FromArgb(196, 196, 192));
                        }
                        else if (dtcNum.Equals("X"))
                        {
                            ThreadSafetyUIHelper.ChangeControlStatus(familyList[fam], "X");
                            ThreadSafetyUIHelper.ChangeControlBackColor(familyList[fam], System.Drawing.Color.FromArgb(196, 196, 192));
                        }
                        else if (dtcNum.Equals("0"))
                        {
                            ThreadSafetyUIHelper.ChangeControlStatus(familyList[fam], "0");
                            ThreadSafetyUIHelper.ChangeControlBackColor(familyList[fam], System.Drawing.Color.FromArgb(152, 222, 54));
                        }
                        else
                        {
                            ThreadSafetyUIHelper.ChangeControlStatus(familyList[fam], dtcNum.ToString());
                            ThreadSafetyUIHelper.ChangeControlBackColor(familyList[fam], System.Drawing.Color.FromArgb(221, 27, 24));
                        }
                        System.Threading.Thread.Sleep(200);
                        ThreadSafetyUIHelper.ChangeControlBorderStyle(familyList[fam], BorderStyle.None);
                        // Removing the family name from ui is what lets the wait loop in doScan
                        // finish.
                        ui.TryRemove(fam, out var _);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the local private queue downloadMq and sends one JSON message per entry whose key
        /// is non-empty and whose hdNumbers is not empty. Only the Ecus_Hd value is serialized, not
        /// its key. A null or empty dictionary sends nothing, and a null value in the dictionary
        /// throws.
        /// </summary>
        public void A5A6Download(System.Collections.Generic.Dictionary<string, Ecus_Hd> ecuListAndA5A6)
        {
            MessageQueueCommon.MQInterface.IMQCreate downloadQueue = new MessageQueueCommon.InitMessageQueue();
            string str_Mq = ".\\Private$\\downloadMq";
            downloadQueue.CreateMessageQueue(str_Mq);
            new MessageQueueCommon.InitMessageQueue();
            if (ecuListAndA5A6 != null && ecuListAndA5A6.Count > 0)
            {
                foreach (System.Collections.Generic.KeyValuePair<string, Ecus_Hd> item in ecuListAndA5A6)
                {
                    if (!string.IsNullOrEmpty(item.Key) && item.Value.hdNumbers.Count > 0)
                    {
                        string value = Newtonsoft.Json.JsonConvert.SerializeObject(item.Value);
                        downloadQueue.MessageSend(value);
                    }
                }
            }
        }
    }
}
