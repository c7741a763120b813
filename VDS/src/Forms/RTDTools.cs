/*
 * Loads realtime-display recordings and vehicle definition XML files, and builds the checkbox and
 * header cells of a MyTable. The header readers take vehicle, family and ECU names from
 * documentalreadyload. GetParameterValueType passes the vehicle name to loadVehicleDefineFile,
 * which parses VehicleScanFramework.xml into Family and ECU objects with their parameter screens.
 * RTDDiscreteMappingForCurrentVehicle then turns parameters that have a two-way value mapping into
 * discrete ones. The lookup then picks one parameter by family, ECU and parameter name. Row
 * checkboxes call the shared checkFunction delegate on every click, so it must be assigned before
 * users can click them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using VDS.RTDComponent;
using VDS.Components;
using VDS.Units;
using VDS.Dico;
using System.Windows.Forms;
using System.Drawing;
using VDS.Utils;
using VDS.Ctrls;

namespace VDS.Forms
{
    public class RTDTools
    {
        private FileInfo file;
        /// <summary>
        /// Callback run with no arguments on each click of a checkbox added by AddCheckBox(int,
        /// MyTable, int); it is invoked with no null check, so clicking while it is unset throws.
        /// </summary>
        public CheckBoxClick checkFunction;
        public FileInfo File
        {
            get { return file; }
            set { file = value; }
        }
        /// <summary>
        /// Recording document filled by Load; GetParaCount counts its children.
        /// </summary>
        private XmlDocument documentold;
        public XmlDocument Documentold
        {
            get { return documentold; }
            set { documentold = value; }
        }

        /// <summary>
        /// Source document for ReadVehicle, ReadFamily and ReadEcuName; each queries
        /// /RTDRecorder/Header in it.
        /// </summary>
        private XmlDocument documentalreadyload;

        /// <summary>
        /// Maps a protocol name to the families parsed for it; loadVehicleDefineFile clears it at
        /// the start of each call.
        /// </summary>
        private Dictionary<string, List<Family>> pro2FamilysDic = new Dictionary<string, List<Family>>();

        /// <summary>
        /// Full path of the definition file most recently requested by loadVehicleDefineFile.
        /// </summary>
        private string xmlDefineFile;

        public RTDTools()
        {
        }

        /// <summary>
        /// Replaces both the stored FileInfo and documentold, so a failed load leaves an empty new
        /// document in documentold.
        /// </summary>
        public void Load(FileInfo f)
        {
            file = f;
            string xmlName = VDSCenter.RealtimeDisplayDirectory;
            documentold = new XmlDocument();
            // The path is plain string concatenation with no separator inserted; with a null file
            // only the directory string is passed to XmlDocument.Load.
            documentold.Load(xmlName + (file == null ? null : file.ToString()));
        }


        /// <summary>
        /// Counts the child nodes of the RTDRecorder element minus one, e.g. four children give 3;
        /// any exception, such as no root element or no loaded document, leaves 0.
        /// </summary>
        public int GetParaCount()
        {
            int count = 0;
            try
            {
                count = documentold.SelectSingleNode("RTDRecorder").ChildNodes.Count - 1;
            }
            catch { }
            return count;
        }


        public void SetTableHeader(MyTable mytable, int TYPE)
        {
            // TYPE 1 adds a blank first cell so the header lines up with the checkbox column; any
            // other value gives the same four captions without it. Captions come from VdsString by
            // numeric ID.
            if (TYPE == 1)
            {
                TableItem row = new TableItem(5);
                row.setText(0, "");
                row.setText(1, VdsString.GetVdsString(227));
                row.setText(2, VdsString.GetVdsString(226));
                row.setText(3, VdsString.GetVdsString(225));
                row.setText(4, VdsString.GetVdsString(2117));
                mytable.addItem(row);
            }
            else
            {
                TableItem row = new TableItem(4);
                row.setText(0, VdsString.GetVdsString(227));
                row.setText(1, VdsString.GetVdsString(226));
                row.setText(2, VdsString.GetVdsString(225));
                row.setText(3, VdsString.GetVdsString(2117));
                mytable.addItem(row);
            }
            // Runs after the header row is added, so the header row is part of what initRows sets
            // up.
            mytable.initRows();
        }
        /// <summary>
        /// Puts a checkbox in column 0 of row Rowsindex and names it "CH" plus that index; type 0
        /// leaves it unchecked and any other value checks it.
        /// </summary>
        public void AddCheckBox(int Rowsindex, MyTable myTable, int type)
        {
            CheckBox ch = new CheckBox();
            ch.Text = "";
            ch.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom);
            ch.AutoSize = true;
            ch.BackColor = Color.Transparent;
            ch.Location = new Point(188, 11);
            ch.Margin = new Padding(0);
            ch.Size = new Size(15, 14);
            ch.Name = "CH" + Rowsindex.ToString();
            ch.UseVisualStyleBackColor = true;
            // Every click is forwarded through checkBox_Click to checkFunction.
            ch.Click += new EventHandler(this.checkBox_Click);
            myTable.Controls.Add(ch, 0, Rowsindex);
            if (type == 0)
                ch.Checked = false;
            else
                ch.Checked = true;
        }

        private void checkBox_Click(object sender, EventArgs e)
        {
            this.checkFunction.Invoke();
        }

        /// <summary>
        /// Only the string "first" does anything: it adds a checked, disabled checkbox named
        /// "first" at column 0, row 1; any other text adds nothing, and a null string throws.
        /// </summary>
        public void AddCheckBox(string str, MyTable myTable)
        {
            if (str.Equals("first"))
            {
                CheckBox firstCheckBox = new CheckBox();
                firstCheckBox.Text = "";
                firstCheckBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom);
                firstCheckBox.AutoSize = true;
                firstCheckBox.BackColor = Color.Transparent;
                firstCheckBox.Location = new Point(188, 11);
                firstCheckBox.Margin = new Padding(0);
                firstCheckBox.Size = new Size(15, 14);
                firstCheckBox.UseVisualStyleBackColor = true;
                firstCheckBox.Checked = true;
                firstCheckBox.Name = "first";
                firstCheckBox.Enabled = false;
                myTable.Controls.Add(firstCheckBox, 0, 1);
            }
        }

        /// <summary>
        /// Fills column 0 of rows startrows to endrows inclusive with unchecked, unnamed checkboxes
        /// that have no click handler; if startrows is greater than endrows, nothing is added.
        /// </summary>
        public void AddCheckBox(int startrows, int endrows, MyTable myTable)
        {
            if (startrows <= endrows)
            {
                for (int i = startrows; i <= endrows; i++)
                {
                    CheckBox ch = new CheckBox();
                    ch.Text = "";
                    ch.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom);
                    ch.AutoSize = true;
                    ch.BackColor = Color.Transparent;
                    ch.Location = new Point(188, 11);
                    ch.Margin = new Padding(0);
                    ch.Size = new Size(15, 14);
                    ch.UseVisualStyleBackColor = true;
                    myTable.Controls.Add(ch, 0, i);
                }
            }
        }

        /// <summary>
        /// Checks every Header element in turn, so the Vehicle attribute of the last Header that
        /// has one wins; returns an empty string if none has it.
        /// </summary>
        public string ReadVehicle(FileInfo file)
        {
            string vehicleType = "";
            XmlNodeList headernodelist = documentalreadyload.SelectNodes("/RTDRecorder/Header");
            if (headernodelist.Count > 0)
            {
                foreach (XmlNode node in headernodelist)
                {
                    if (node.Attributes["Vehicle"] != null)
                    {
                        vehicleType = node.Attributes["Vehicle"].Value;
                    }
                }
            }
            return vehicleType;
        }

        /// <summary>
        /// Same scan as ReadVehicle for the Family attribute: the last Header with it wins, and
        /// none gives an empty string.
        /// </summary>
        public string ReadFamily(FileInfo file)
        {
            string familyname = "";
            XmlNodeList headernodelist = documentalreadyload.SelectNodes("/RTDRecorder/Header");
            if (headernodelist.Count > 0)
            {
                foreach (XmlNode node in headernodelist)
                {
                    if (node.Attributes["Family"] != null)
                    {
                        familyname = node.Attributes["Family"].Value;
                    }
                }
            }
            return familyname;
        }

        /// <summary>
        /// Same scan for the ECU attribute: the last Header with it wins, and none gives an empty
        /// string.
        /// </summary>
        public string ReadEcuName(FileInfo file)
        {
            string ecu = "";
            XmlNodeList headernodelist = documentalreadyload.SelectNodes("/RTDRecorder/Header");
            if (headernodelist.Count > 0)
            {
                foreach (XmlNode node in headernodelist)
                {
                    if (node.Attributes["ECU"] != null)
                    {
                        ecu = node.Attributes["ECU"].Value;
                    }
                }
            }
            return ecu;
        }

        /// <summary>
        /// Returns null when the file cannot be loaded. If parsing fails partway, the error is
        /// logged and the list gathered so far is returned without the family being parsed at that
        /// point.
        /// </summary>
        public List<Family> loadVehicleDefineFile(string RePlayVehicle)
        {
            List<Family> memberFamilys = null;
            // For a vehicle name V the path is the executable directory, then
            // data\VehicleScan\V\VehicleScanFramework.xml.
            xmlDefineFile = Path.Combine(VDSCore.VdsExeDirectory, @"data\VehicleScan\" + RePlayVehicle + @"\VehicleScanFramework.xml");

            pro2FamilysDic.Clear();
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(xmlDefineFile);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                return null;
            }
            try
            {
                //尝试解析常规的XML车辆定义文件
                XmlNodeList vehicleNodeList = doc.SelectSingleNode(@"//Vehicle").ChildNodes;
                foreach (XmlNode vehicleNode in vehicleNodeList)
                {
                    // A missing required attribute throws a NullReferenceException here, and a
                    // non-numeric size or location makes Convert.ToInt32 throw; the outer catch
                    // handles both.
                    string vehicleName = vehicleNode.Attributes["name"].Value.Trim();
                    string label = vehicleNode.Attributes["label"].Value.Trim();
                    string protocolName = vehicleNode.Attributes["protocol"].Value.Trim();
                    int lx = Convert.ToInt32(vehicleNode.Attributes["locationX"].Value.Trim());
                    int ly = Convert.ToInt32(vehicleNode.Attributes["locationY"].Value.Trim());
                    int bw = Convert.ToInt32(vehicleNode.Attributes["bmpWidth"].Value.Trim());
                    int bh = Convert.ToInt32(vehicleNode.Attributes["bmpHeight"].Value.Trim());
                    int ew = Convert.ToInt32(vehicleNode.Attributes["ecuWidth"].Value.Trim());
                    int eh = Convert.ToInt32(vehicleNode.Attributes["ecuHeight"].Value.Trim());
                    Point ecuLocation = new Point(lx, ly);
                    Size bmpSize = new Size(bw, bh);
                    Size ecuSize = new Size(ew, eh);
                    Family family = new Family(vehicleName, label, protocolName, ecuLocation, bmpSize, ecuSize);
                    // The list is taken from pro2FamilysDic when the protocol is already a key; a
                    // new list is created and registered only while memberFamilys is still null.
                    if (pro2FamilysDic.ContainsKey(protocolName))
                    {
                        memberFamilys = pro2FamilysDic[protocolName];
                    }
                    if (memberFamilys == null)
                    {
                        memberFamilys = new List<Family>();
                        pro2FamilysDic.Add(protocolName, memberFamilys);
                    }
                    // Each child of a vehicle node becomes one ECU attached to the family just
                    // built.
                    foreach (XmlNode familyNode in vehicleNode.ChildNodes)
                    {
                        ECU ecu = new ECU();
                        ecu.Family = family;
                        ecu.Name = familyNode.Attributes["name"].Value;
                        ecu.Parameter = familyNode.Attributes["parameter"].Value;
                        if (familyNode.Attributes["obdServiceID"] != null)
                        {
                            ecu.OBDServiceID = familyNode.Attributes["obdServiceID"].Value;
                        }
                        ecu.HardwareNumber = null;
                        // The identifier attribute is split on commas, so "A1,B2" adds two entries
                        // to HardwareNumberList; empty pieces from ",," are kept.
                        string[] identifiers = familyNode.Attributes["identifier"].Value.Split(new char[] { ',' });
                        foreach (string identifier in identifiers)
                        {
                            ecu.HardwareNumberList.Add(identifier);
                        }
                        foreach (XmlNode ecuNode in familyNode.ChildNodes)
                        {
                            // Only Screen children whose name starts with ECU_All_Parameters are
                            // kept; each is stored in Screens under its full name, and a duplicate
                            // name makes Dictionary.Add throw.
                            if (ecuNode.Name == "Screen")
                            {
                                ScreenP screen = new ScreenP(ecuNode.Attributes["name"].Value);
                                if (screen.Name.StartsWith("ECU_All_Parameters"))
                                {
                                    foreach (XmlNode screenNode in ecuNode.ChildNodes)
                                    {
                                        string paraName = screenNode.Attributes["name"].Value;
                                        string paraLabel = screenNode.Attributes["label"].Value;
                                        string paraUnit = screenNode.Attributes["unit"].Value;
                                        // Label and unit texts go through VDSCore.Label2Text
                                        // before the parameter is created, while the name is used
                                        // as written in the XML.
                                        IParameter par = Factory.CreateParameter(paraName, VDSCore.Label2Text(paraLabel), VDSCore.Label2Text(paraUnit));
                                        screen.addDataParameter(par);
                                    }
                                    ecu.Screens.Add(screen.Name, screen);
                                }
                            }
                        }
                        family.EcuList.Add(ecu);
                    }
                    memberFamilys.Add(family);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
            }
            return memberFamilys;
        }

        #region 根据回放文件，将双状态参数转变为枚举参数
        /// <summary>
        /// 根据回放文件中的车型、系统和ECU，获取指定参数的定义。
        /// </summary>
        /// <param name="file">回放文件</param>
        /// <param name="ParameterName">参数的name</param>
        /// <returns>对应的参数定义</returns>
        public IParameter GetParameterValueType(FileInfo file, string ParameterName)
        {
            // Stays null if any step fails or nothing matches, because the catch block below
            // swallows every exception.
            IParameter paravaltype = null;
            List<Family> VehicleMemberFamilys = new List<Family>();
            String familyname = "";
            String vehicleType = "";
            String ecu = "";
            try
            {
                familyname = ReadFamily(file);
                vehicleType = ReadVehicle(file);
                ecu = ReadEcuName(file);
                // ReadVehicle returns at least an empty string, so this branch runs unless one of
                // the three reads throws first.
                if (vehicleType != null)
                {
                    VehicleMemberFamilys = loadVehicleDefineFile(vehicleType);
                    // Discrete mappings are applied before the search, so the returned parameter
                    // already has its final Type and DiscreteMapping.
                    RTDDiscreteMappingForCurrentVehicle(VehicleMemberFamilys, vehicleType);
                }
                // If loadVehicleDefineFile returned null, reading Count throws and the method
                // returns null.
                for (int FamilyIndex = 0; FamilyIndex < VehicleMemberFamilys.Count; FamilyIndex++)
                {
                    if (VehicleMemberFamilys[FamilyIndex].Name.Equals(familyname))
                    {
                        for (int ecuIndex = 0; ecuIndex < VehicleMemberFamilys[FamilyIndex].EcuList.Count; ecuIndex++)
                        {
                            if (VehicleMemberFamilys[FamilyIndex].EcuList[ecuIndex].Name.Equals(ecu))
                            {
                                // Screens is a Dictionary, so a matching ECU without an exact
                                // ECU_All_Parameters key throws KeyNotFoundException and the
                                // result is null; when several entries match, the last one wins.
                                paravaltype =
                                    VehicleMemberFamilys[FamilyIndex].EcuList[ecuIndex].Screens[
                                        "ECU_All_Parameters"].DataParameters[ParameterName];
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return paravaltype;
        }

        /// <summary>
        /// Changes the parameter objects in place; an exception ends the pass silently, and
        /// parameters already changed keep their new type and mapping.
        /// </summary>
        private void RTDDiscreteMappingForCurrentVehicle(List<Family> lstFamily, string VehicleName)
        {
            try
            {
                RTDDiscreteMapping discreteMapping = RTDDiscreteMapping.GetInstanceByVehicle(VehicleName);
                for (int fIndex = 0; fIndex < lstFamily.Count; fIndex++)
                {
                    List<ECU> lstEcu = lstFamily[fIndex].EcuList;
                    for (int eIndex = 0; eIndex < lstEcu.Count; eIndex++)
                    {
                        Dictionary<string, ScreenP> dicScreens = lstEcu[eIndex].Screens;
                        if (dicScreens != null)
                        {
                            ScreenP allParametersScreen = null;
                            if (dicScreens.ContainsKey("ECU_All_Parameters"))
                            {
                                allParametersScreen = dicScreens["ECU_All_Parameters"];
                            }
                            if (allParametersScreen != null)
                            {
                                foreach (KeyValuePair<string, IParameter> kv in allParametersScreen.DataParameters)
                                {
                                    IParameter para = kv.Value;

                                    // The lookup key joins family and ECU names with a bar, e.g.
                                    // family F1 and ECU E2 give "F1|E2".
                                    string path = lstFamily[fIndex].Name + "|" + lstEcu[eIndex].Name;
                                    IDictionary<string, double> dic1 = discreteMapping.GetDictionary1(VehicleName,
                                        path, para.Name);
                                    // A parameter becomes discrete only when both dictionaries
                                    // exist: text to number from GetDictionary1 and number to text
                                    // from GetDictionary2.
                                    if (dic1 != null)
                                    {
                                        IDictionary<double, string> dic2 = discreteMapping.GetDictionary2(VehicleName,
                                            path, para.Name);
                                        if (dic2 != null)
                                        {
                                            para.Type = ParameterValueType.Discrete;
                                            para.DiscreteMapping = Factory.CreateDiscreteMapping(dic1, dic2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }
        #endregion
    }
}
