/*
 * Lets a user edit the vehicle configuration in the main form and export it as an encoded request
 * file. An instance is created per request through Instance with the current VIN and feature key,
 * and ModifyConfig_new picks the flow from a type code. Both edit paths open the main form, ask
 * for a remark and an output folder, write an Accredit XML document to temp.xml in the working
 * directory, encode it into the chosen folder and delete the temporary file. The temp.xml name is
 * the same one the import flow decodes into, so the two flows should not run at the same time.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SYMELOR.Support.Tools;
using VDS.Utils;
using VDS.ProgramAndCode2;
using VDS.Dico;
using VDS.Forms;
using VDS.Version;
using System.Collections.Generic;
using System.Xml;

namespace VDS.ProgramAndCode
{
    class ModifyConfig
    {
        static ModifyConfig instance = null;
        string _featureKey = string.Empty;
        string _vin = string.Empty;

        private ModifyConfig(string vin, string fk)
        {
            _vin = vin;
            _featureKey = fk;
        }

        /// <summary>
        /// Each call replaces the stored static instance with a new object built from the given VIN
        /// and feature key.
        /// </summary>
        public static ModifyConfig Instance(string vin, string fk)
        {
            instance = new ModifyConfig(vin, fk);
            return instance;
        }

        /// <summary>
        /// Edit-and-export path for the lower-case type codes and the empty code, using the VIN and
        /// feature key given to Instance.
        /// </summary>
        public void Modifyconfig()
        {
            ValueBox openMainFrom = new ValueBox();
            //打开主界面
            VDSUI.Forms.Main mainForm = null;
            // Everything below stays inside this using block, so the form's FK property and table
            // controls are read before the form is disposed.
            using (VDSUI.Forms.Main frmMain = new VDSUI.Forms.Main(openMainFrom, _featureKey, _vin))
            {
                MyFlatForm.showTransparentForm(frmMain);
                mainForm = frmMain;

            // Output name is the VIN, a 12-digit local timestamp to the minute, and the suffix
            // "_R.con".
            string exportFileName = string.Format("{0}_{1}_R.con", _vin, System.DateTime.Now.ToString("yyyyMMddHHmm"));
            // The export dialog runs only if the main form returned true, and it writes its own
            // result, remark and folder back into the same openMainFrom.
            if (openMainFrom.IsTrue)
            {
                using (ExportMessageBox exportForm = new ExportMessageBox(openMainFrom, exportFileName))
                {
                    MyFlatForm.showTransparentForm(exportForm);
                }
            }
            // Now reflects the export dialog's answer, so cancelling there skips writing and ends
            // the log as failed.
            if (openMainFrom.IsTrue)
            {
                // The active account's machine code fills the DealerName element, or an empty
                // string when no account is active.
                string dealerName = VDSCenter.CurrentActiveAccount() != null ? VDSCenter.CurrentActiveAccount().MachineCode : string.Empty;
                string addDate = DateTime.Now.ToString("yyyy-MM-dd");
                string remark = openMainFrom.Value.ToString();
                string filePath = openMainFrom.FilePath;
                string fileName = openMainFrom.FileName;

                string extractFileName = exportFileName;
                string newFileName = "temp.xml";
                if (File.Exists(newFileName))
                {
                    File.Delete(newFileName);
                }
                string csvFileLanguage = VDSCore.GetLanguage();//dictionary language

                XmlWriterSettings xmlsettings = new XmlWriterSettings();
                xmlsettings.Indent = true;
                xmlsettings.IndentChars = "\t";
                using (XmlWriter xmlWriter = XmlWriter.Create(newFileName, xmlsettings))
                {
                    string dataSetVersion = VDS.Version.Dataset.Instance.DatasetVersion;
                    string elcVersion = ELC.Instance.ELCVersion;

                    // Passing false writes standalone="no" in the XML declaration.
                    xmlWriter.WriteStartDocument(false);
                    xmlWriter.WriteComment("This XML file represents the details of vehicle configuration");
                    xmlWriter.WriteStartElement("Accredit");

                    xmlWriter.WriteElementString("DealerName", dealerName);
                    // FeatureKey is the key the user built in the form, while FeatureKeyDefault
                    // keeps the key the form was opened with.
                    xmlWriter.WriteElementString("FeatureKey", mainForm.FK);
                    xmlWriter.WriteElementString("FeatureKeyDefault", _featureKey);
                    xmlWriter.WriteElementString("VIN", _vin);
                    xmlWriter.WriteElementString("VehicleMode", VDSCenter.Vehicle.DisplayModel);
                    xmlWriter.WriteElementString("Language", VDSCore.GetLanguage());
                    xmlWriter.WriteElementString("Decrypt", "1");
                    xmlWriter.WriteElementString("AddDate", addDate);
                    xmlWriter.WriteElementString("Remark", remark);
                    xmlWriter.WriteElementString("DataSetVersion", dataSetVersion);
                    xmlWriter.WriteElementString("ElcVersion", elcVersion);

                    // Only direct children of the form's table are visited, and only ComboBoxes
                    // among them produce Configuration elements.
                    foreach (Control control in mainForm.myTableTable.Controls)
                    {
                        if (control is ComboBox)
                        {
                            // The id drops the first three characters of the control name and
                            // turns every '0' into a space, so a control named "cbxAB0CD" gives
                            // "AB CD".
                            string nameWrite = control.Name.Substring(3);
                            string valWrite = string.Empty;
                            string keywordWrite = string.Empty;
                            if (nameWrite.Contains("0"))
                            {
                                nameWrite = nameWrite.Replace("0", " ");
                            }
                            // A box with no selection, or showing the text of string 796, keeps
                            // empty Code and Keyword values.
                            if ((((ComboBox)control).SelectedItem) != null && ((ComboBox)control).Text != VdsString.GetVdsString(796))
                            {
                                valWrite = ((ComboItem)((ComboBox)control).SelectedItem).Value;

                                string dispText =((ComboItem)((ComboBox)control).SelectedItem).Text.ToString();
                                // When the display text contains "*", its first character is
                                // dropped before the keyword lookup, so "*Red" is looked up as
                                // "Red".
                                if (dispText.Contains("*"))
                                {
                                    keywordWrite =VDS.Utils.Dataset.GetKeywordByDispText(nameWrite, dispText.Substring(1, dispText.Length - 1), csvFileLanguage);
                                }
                                else
                                {
                                    keywordWrite =VDS.Utils.Dataset.GetKeywordByDispText(nameWrite, dispText, csvFileLanguage);
                                }
                            }

                            // Written for every ComboBox, even when Code and Keyword are empty, so
                            // the file lists each visited box.
                            xmlWriter.WriteStartElement("Configuration");
                            xmlWriter.WriteAttributeString("id", nameWrite);
                            xmlWriter.WriteElementString("Code", valWrite);
                            xmlWriter.WriteElementString("Keyword", keywordWrite);
                            xmlWriter.WriteEndElement();
                        }
                    }
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                    xmlWriter.Flush();
                }
                string xmlPath = newFileName;
                // The encoded file goes into the folder chosen in the export dialog under the
                // timestamped name built earlier.
                string outPath = Path.Combine(filePath, extractFileName);
                Security.SettingRequestEncode(xmlPath, outPath);

                // temp.xml is removed only after encoding, leaving just the encoded file in the
                // chosen folder.
                File.Delete(xmlPath);

                VDSCore.StrongLogManager.StopLog(true);
            }
            else
            {
                VDSCore.StrongLogManager.StopLog(false);
            }
        }
        }

/// <summary>
/// Edit-and-export path for type code "C": the user types a VIN twice, it must equal the VIN given
/// to Instance, and the main form then opens with an empty feature key.
/// </summary>
public void ModifyConfig_C()
        {
            string _mode = VDSCenter.Vehicle.DisplayModel ;

            String mess = VdsString.GetVdsString(1899);////Please enter the new VIN
            ValueBox messValue = new ValueBox();
            using (MyMessageBox1 _myMessageBox1 = new MyMessageBox1(mess, messValue))
            {
                MyFlatForm.showTransparentForm(_myMessageBox1);
            }
            // Cancelling the first prompt stops before the main form is opened.
            if (!(bool)messValue.IsTrue)
            {
                VDSCore.StrongLogManager.StopLog(false);
                return;
            }
            
            // This confirmation reuses messValue, so cancelling here also aborts the flow.
            using (MyMessageBox1_1 _frmMyMessageBox = new MyMessageBox1_1(messValue, VdsString.GetVdsString(956)))
            {
                MyFlatForm.showTransparentForm(_frmMyMessageBox);
            }
            if (!(bool)messValue.IsTrue)
            {
                VDSCore.StrongLogManager.StopLog(false);
                return;
            }
            ValueBox newMessValue= new ValueBox();
            using (MyMessageBox1_1 _frmMyMessageBox = new MyMessageBox1_1(newMessValue, VdsString.GetVdsString(957)))
            {
                MyFlatForm.showTransparentForm(_frmMyMessageBox);
            }
            if (!(bool)newMessValue.IsTrue)
            {
                return;
            }
            // The two entries must match exactly; a difference shows message 958.
            if (messValue.Value.ToString() != newMessValue.Value.ToString())
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(958));
                VDSCore.StrongLogManager.StopLog(false);
                return;
            }
            // The typed VIN must also equal the VIN given to Instance, and a difference shows the
            // same message 958.
            if (messValue.Value.ToString() != _vin)
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(958));
                VDSCore.StrongLogManager.StopLog(false);
                return;
            }
            _vin = messValue.Value.ToString();
            // Clearing the field means the form opens without a starting key and FeatureKeyDefault
            // is written empty; both fields stay changed on this instance after the call.
            _featureKey = "";
            ValueBox openMainFrom = new ValueBox();
            
            //打开主界面
            using (VDSUI.Forms.Main frmMain = new VDSUI.Forms.Main(openMainFrom, _featureKey, _vin))
            {
                // From here the flow matches Modifyconfig: export dialog, XML writing, encoding
                // and deletion of temp.xml, all inside the form's using block.
                MyFlatForm.showTransparentForm(frmMain);
            VDSUI.Forms.Main mainForm = frmMain;

            // Same naming rule as Modifyconfig, built from the confirmed VIN.
            string exportFileName = string.Format("{0}_{1}_R.con", _vin, System.DateTime.Now.ToString("yyyyMMddHHmm"));
            if (openMainFrom.IsTrue)
            {
                using (ExportMessageBox exportForm = new ExportMessageBox(openMainFrom, exportFileName))
                {
                    MyFlatForm.showTransparentForm(exportForm);
                }
            }
            if (openMainFrom.IsTrue)
            {
                string dealerName = VDSCenter.CurrentActiveAccount() != null ? VDSCenter.CurrentActiveAccount().MachineCode : string.Empty;
                string addDate = DateTime.Now.ToString("yyyy-MM-dd");
                string remark = openMainFrom.Value.ToString();
                string filePath = openMainFrom.FilePath;
                string fileName = openMainFrom.FileName;

                string extractFileName = exportFileName;
                string newFileName = "temp.xml";
                if (File.Exists(newFileName))
                {
                    File.Delete(newFileName);
                }
                string csvFileLanguage = VDSCore.GetLanguage();//dictionary language

                XmlWriterSettings xmlsettings = new XmlWriterSettings();
                xmlsettings.Indent = true;
                xmlsettings.IndentChars = "\t";
                using (XmlWriter xmlWriter = XmlWriter.Create(newFileName, xmlsettings))
                {
                    string dataSetVersion = VDS.Version.Dataset.Instance.DatasetVersion;
                    string elcVersion = ELC.Instance.ELCVersion;

                    xmlWriter.WriteStartDocument(false);
                    xmlWriter.WriteComment("This XML file represents the details of vehicle configuration");
                    xmlWriter.WriteStartElement("Accredit");

                    xmlWriter.WriteElementString("DealerName", dealerName);
                    xmlWriter.WriteElementString("FeatureKey", mainForm.FK);
                    xmlWriter.WriteElementString("FeatureKeyDefault", _featureKey);
                    xmlWriter.WriteElementString("VIN", _vin);
                    xmlWriter.WriteElementString("VehicleMode", VDSCenter.Vehicle.DisplayModel);
                    xmlWriter.WriteElementString("Language", VDSCore.GetLanguage());
                    xmlWriter.WriteElementString("Decrypt", "1");
                    xmlWriter.WriteElementString("AddDate", addDate);
                    xmlWriter.WriteElementString("Remark", remark);
                    xmlWriter.WriteElementString("DataSetVersion", dataSetVersion);
                    xmlWriter.WriteElementString("ElcVersion", elcVersion);

                    // Same per-ComboBox rules as Modifyconfig: id from the name after three
                    // characters with '0' turned into a space, Code and Keyword only for a real
                    // selection.
                    foreach (Control control in mainForm.myTableTable.Controls)
                    {
                        if (control is ComboBox)
                        {
                            string nameWrite = control.Name.Substring(3);
                            string valWrite = string.Empty;
                            string keywordWrite = string.Empty;
                            if (nameWrite.Contains("0"))
                            {
                                nameWrite = nameWrite.Replace("0", " ");
                            }
                            if ((((ComboBox)control).SelectedItem) != null && ((ComboBox)control).Text != VdsString.GetVdsString(796))
                            {
                                valWrite = ((ComboItem)((ComboBox)control).SelectedItem).Value;

                                string dispText = ((ComboItem)((ComboBox)control).SelectedItem).Text.ToString();
                                if (dispText.Contains("*"))
                                {
                                    keywordWrite = VDS.Utils.Dataset.GetKeywordByDispText(nameWrite, dispText.Substring(1, dispText.Length - 1), csvFileLanguage);
                                }
                                else
                                {
                                    keywordWrite = VDS.Utils.Dataset.GetKeywordByDispText(nameWrite, dispText, csvFileLanguage);
                                }
                            }

                            xmlWriter.WriteStartElement("Configuration");
                            xmlWriter.WriteAttributeString("id", nameWrite);
                            xmlWriter.WriteElementString("Code", valWrite);
                            xmlWriter.WriteElementString("Keyword", keywordWrite);
                            xmlWriter.WriteEndElement();
                        }
                    }
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                    xmlWriter.Flush();
                }
                string xmlPath = newFileName;
                string outPath = Path.Combine(filePath, extractFileName);
                // Encodes temp.xml into the chosen folder and then deletes the plain XML.
                Security.SettingRequestEncode(xmlPath, outPath);

                File.Delete(xmlPath);

                VDSCore.StrongLogManager.StopLog(true);
            }
            else
            {
                VDSCore.StrongLogManager.StopLog(false);
            }
        }

        }
        /// <summary>
        /// Case-sensitive dispatch: "a1", "a2", "b", "c" and the empty string run Modifyconfig, "C"
        /// runs ModifyConfig_C, and "B", "d" and "D" only disable the main form's Update button
        /// through the thread-safe helper; any other code does nothing.
        /// </summary>
        public void ModifyConfig_new(string ty, Dictionary<string, string> _vinList, Dictionary<string, string> _fkList)
        {
            switch (ty)
            {
                case "a1":
                case "a2":
                case "b":
                case "c":
                case "":
                    Modifyconfig();
                    break;
                // The empty "B" label falls through to "d", so both codes disable the Update
                // button the same way.
                case "B":
                   
                case "d":
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, false);
                    break;
                case "C":
                    ModifyConfig_C();
                    break;
                case "D":
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.btnConfigureUpdate, false);
                    break;

            }

        }

    }
}
