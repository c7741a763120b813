/*
 * Lets a user load a vehicle configuration from an encoded file and apply it to the main
 * configuration table. An instance is created per request through Instance with the current VIN
 * and feature key, and ImportConfig_new then picks the import path from a type code. Both import
 * paths do the same work: show a file dialog, decode the chosen file to temp.xml in the working
 * directory, load it as XML under an Accredit root, check its Decrypt marker and compare its VIN
 * with the expected one. Every exit calls VDSCore.StrongLogManager.StopLog, passing true only when
 * the whole flow finished.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using SYMELOR.Support.Tools;
using VDS.ProgramAndCode2;
using VDS.Dico;
using VDS.Utils;
using VDS.Forms;
using System.Xml;

namespace VDS.ProgramAndCode
{
    class ImportConfig
    {
        /// <summary>
        /// Set from the FeatureKey and VIN elements of the last file that was read, before its VIN
        /// is compared, so they keep those values even when the import is then refused.
        /// </summary>
        private string configurationFeatureKey = string.Empty;
        private string configurationVIN = string.Empty;

        string _featureKey = string.Empty;
        string _vin = string.Empty;
        /// <summary>
        /// VIN read from the last imported file; it is public and keeps its value after the import
        /// method returns.
        /// </summary>
        public string importVIN = "";
        static ImportConfig instance = null;

        private ImportConfig(string vin, string fk)
        {
            _vin = vin;
            _featureKey = fk;
        }

        /// <summary>
        /// Each call builds a new object and stores it in the static field, replacing any earlier
        /// one, so callers should use the returned object.
        /// </summary>
        public static ImportConfig Instance(string vin, string fk)
        {
            instance = new ImportConfig(vin, fk);
            return instance;
        }

        /// <summary>
        /// Import path for the lower-case type codes and the empty code: the file's VIN must match
        /// the VIN given to Instance before the table is filled.
        /// </summary>
        private void Importconfig()
        {
            ValueBox openMainFrom = new ValueBox();

            string vin = _vin;
            string fileName = string.Empty;
            // Vehicle model read once up front and passed to the table filler later.
            string _mode = VDSCenter.Vehicle.DisplayModel;
            //  读取xts文件里的vin
            using (ImportMessageBox _fmib = new ImportMessageBox(openMainFrom))
            {
                // The dialog writes its OK/cancel result into openMainFrom and exposes the chosen
                // file path; only the path is used after it closes.
                MyFlatForm.showTransparentForm(_fmib);
                string vin00 = _fmib.fileVIN;
                fileName = _fmib.tempFullFileName;
            }
            // A direct cast, so Value must hold a bool once the dialog closes.
            if (( bool )openMainFrom.Value)
            {
                try
                {
                    string licenceFileName = fileName;
                    string xmlFileName = "temp.xml";
                    // Removes any temp.xml left by an earlier run so the load below reads only
                    // what this call's decode writes.
                    if (File.Exists(xmlFileName))
                    {
                        File.Delete(xmlFileName);
                    }
                    Security.SettingLicenceDeoce(licenceFileName, xmlFileName);
                    XmlTextReader reader = new XmlTextReader(xmlFileName);
                    // With no resolver, external DTDs or entities named in the decoded file are
                    // not fetched.
                    reader.XmlResolver = null;
                    XmlDocument XmlDoc = new XmlDocument();
                    try
                    {
                        XmlDoc.Load(reader);
                    }
                    // exception -- return
                    catch
                    {
                        VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(202));
                        VDSCore.StrongLogManager.StopLog(false);
                        return;
                    }
                    finally
                    {
                        // Closing the reader releases temp.xml so it can be deleted; on a load
                        // failure the method returns before that delete, and the next run removes
                        // the file first.
                        reader.Close();
                    }
                    File.Delete(xmlFileName);
                    string featureKey = string.Empty;
                    string vinInfile = string.Empty;
                    // The decoded file must carry a Decrypt element whose text is exactly "2"; any
                    // other value stops the import with message 960.
                    if (XmlDoc.SelectSingleNode("/Accredit/Decrypt").InnerText != "2")
                    {
                        VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(960));
                        VDSCore.StrongLogManager.StopLog(false);
                        return;
                    }

                    // A required element that is absent makes SelectSingleNode return null, and
                    // the InnerText access then throws into the outer catch, which shows message
                    // 62.
                    string dealerName = XmlDoc.SelectSingleNode("/Accredit/DealerName").InnerText;
                    XmlNode myFeatureKey = XmlDoc.SelectSingleNode("/Accredit/FeatureKey");
                    featureKey = myFeatureKey.InnerText;
                    configurationFeatureKey = myFeatureKey.InnerText;

                    XmlNode myVIN = XmlDoc.SelectSingleNode("/Accredit/VIN");
                    vinInfile = myVIN.InnerText;
                    importVIN = vinInfile;
                    configurationVIN = myVIN.InnerText;

                    string addDate = XmlDoc.SelectSingleNode("/Accredit/AddDate").InnerText;
                    string remark = XmlDoc.SelectSingleNode("/Accredit/Remark").InnerText;
                    XmlNodeList xmlNodes = XmlDoc.SelectNodes("/Accredit/Configuration");
                    string xmlVehicleMode = XmlDoc.SelectSingleNode("/Accredit/VehicleMode").InnerText;

                    // Exact, case-sensitive comparison of the file's VIN with the VIN passed to
                    // Instance.
                    if (importVIN == vin)
                    {
                        // Loads the file's feature key into the main form's table; Update is then
                        // disabled and Save enabled, so the imported values must be saved before
                        // another update.
                        ConfigurationPublic.FillConfigurationTableByFKNew(VDSCenter.VDSForm.configurationPage1.myTableTable, _mode, featureKey, vinInfile);
                        VDSCenter.VDSForm.btnConfigureUpdate.Enabled = false;
                        VDSCenter.VDSForm.btnConfigureSave.Enabled = true;
                    }
                    else
                    {
                        // On mismatch nothing is applied; the box shows both VINs, labelled by
                        // strings 886 (file) and 887 (current).
                        using (MyMessageBox2 messBox = new MyMessageBox2($@"{VdsString.GetVdsString(888)}{VdsString.GetVdsString(1642)}{"\r\n"} {VdsString.GetVdsString(886)}：{importVIN}{"\r\n"}{VdsString.GetVdsString(887)}：{vin}"))
                        {
                            MyFlatForm.showTransparentForm(messBox);
                        }
                    }
                    // Reached on both the match and the mismatch branch, so a refused VIN still
                    // ends the log as successful.
                    VDSCore.StrongLogManager.StopLog(true);
                }
                catch (Exception)
                {
                    VDSCore.StrongLogManager.StopLog(false);
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(62));
                    return;
                }
            }
            else
            {
                VDSCore.StrongLogManager.StopLog(false);
            }
        }

        /// <summary>
        /// Import path for type code "C": after the file is picked, the user types a VIN twice, and
        /// the file must belong to that typed VIN rather than to the VIN given to Instance.
        /// </summary>
        private void Importconfig_C()
        {
            ValueBox openMainFrom = new ValueBox();

            string vin = _vin;
            string fileName = string.Empty;
            string _mode = VDSCenter.Vehicle.DisplayModel;
            //  读取xts文件里的vin
            using (ImportMessageBox _fmib = new ImportMessageBox(openMainFrom))
            {
                MyFlatForm.showTransparentForm(_fmib);
                string vin00 = _fmib.fileVIN;
                fileName = _fmib.tempFullFileName;
            }
            if ((bool)openMainFrom.Value)
            {
                String mess = VdsString.GetVdsString(1900);////Please enter the new VIN
                ValueBox messValue = new ValueBox();
                using (MyMessageBox1 _myMessageBox1 = new MyMessageBox1(mess, messValue))
                {
                    MyFlatForm.showTransparentForm(_myMessageBox1);
                }
                // Cancelling the first prompt ends the import before any file is decoded.
                if (!messValue.IsTrue)
                {
                    VDSCore.StrongLogManager.StopLog(false);
                    return;
                }
                
                // This second dialog reuses messValue, so a cancel here also clears IsTrue and
                // aborts.
                using (MyMessageBox1_1 _frmMyMessageBox = new MyMessageBox1_1(messValue, VdsString.GetVdsString(956)))
                {
                    MyFlatForm.showTransparentForm(_frmMyMessageBox);
                }
                if (!messValue.IsTrue)
                {
                    VDSCore.StrongLogManager.StopLog(false);
                    return;
                }
                ValueBox newMessValue= new ValueBox();
                // A separate ValueBox collects the repeat entry so the two can be compared.
                using (MyMessageBox1_1 _frmMyMessageBox = new MyMessageBox1_1(newMessValue, VdsString.GetVdsString(957)))
                {
                    MyFlatForm.showTransparentForm(_frmMyMessageBox);
                }
                if (!newMessValue.IsTrue)
                {
                    VDSCore.StrongLogManager.StopLog(false);
                    return;
                }
                // Both entries must be identical strings; for example "ABC" and "abc" differ and
                // produce message 958.
                if (messValue.Value.ToString() != newMessValue.Value.ToString())
                {
                    VDSCore.StrongLogManager.StopLog(false);
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(958));
                    
                    return;
                }
                vin = messValue.Value.ToString();
                    // This local hides the _vin field, so the checks below use the typed VIN and
                    // the field is left unchanged.
                    string _vin = messValue.Value.ToString();
                    string fileName1 = fileName;
                        string dirName = "temp.xml";
                        if (File.Exists(dirName))
                        {
                            File.Delete(dirName);
                        }
                        // Same decode, load and Decrypt checks as Importconfig, but a missing
                        // element here throws out of the method, since no outer try surrounds this
                        // block.
                        Security.SettingLicenceDeoce(fileName1, dirName);
                        XmlTextReader reader = new XmlTextReader(dirName);
                        reader.XmlResolver = null;
                        XmlDocument XmlDoc = new XmlDocument();
                        try
                        {
                            XmlDoc.Load(reader);
                        }
                        // exception -- return
                        catch
                        {
                VDSCore.StrongLogManager.StopLog(false);
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(202));
                
                return;
                        }
                        finally
                        {
                            reader.Close();
                        }
                        File.Delete(dirName);
                        string featureKey = string.Empty;
                        string vinInfile = string.Empty;
                        if (XmlDoc.SelectSingleNode("/Accredit/Decrypt").InnerText != "2")
                        {
                            VDSCore.StrongLogManager.StopLog(false);
                            VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(960));
                            
                            return;
                        }

                        string dealerName = XmlDoc.SelectSingleNode("/Accredit/DealerName").InnerText;
                        XmlNode myFeatureKey = XmlDoc.SelectSingleNode("/Accredit/FeatureKey");
                        featureKey = myFeatureKey.InnerText;
                        configurationFeatureKey = myFeatureKey.InnerText;

                        XmlNode myVIN = XmlDoc.SelectSingleNode("/Accredit/VIN");
                        vinInfile = myVIN.InnerText;
                        importVIN = vinInfile;
                        configurationVIN = myVIN.InnerText;

                        string addDate = XmlDoc.SelectSingleNode("/Accredit/AddDate").InnerText;
                        string remark = XmlDoc.SelectSingleNode("/Accredit/Remark").InnerText;
                        XmlNodeList xmlNodes = XmlDoc.SelectNodes("/Accredit/Configuration");
                        string xmlVehicleMode = XmlDoc.SelectSingleNode("/Accredit/VehicleMode").InnerText;
                // A file whose VIN differs from the typed one shows message 888 and leaves before
                // the table is touched.
                if (importVIN != _vin)
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(888));
                    return;
                }
                // Here vin and _vin both hold the typed VIN, so this test repeats the one above
                // and passes whenever it is reached.
                if (importVIN == vin)
                {
                    ConfigurationPublic.FillConfigurationTableByFKNew(VDSCenter.VDSForm.configurationPage1.myTableTable, _mode, featureKey, vinInfile);
                    VDSCenter.VDSForm.btnConfigureUpdate.Enabled = false;
                    VDSCenter.VDSForm.btnConfigureSave.Enabled = true;
                }
                else
                {
                    using (MyMessageBox2 messBox = new MyMessageBox2($@"{VdsString.GetVdsString(888)}{VdsString.GetVdsString(1642)}{"\r\n"} {VdsString.GetVdsString(886)}：{importVIN}{"\r\n"}{VdsString.GetVdsString(887)}：{vin}"))
                    {
                        MyFlatForm.showTransparentForm(messBox);
                    }
                }
                VDSCore.StrongLogManager.StopLog(true);

                
            }
            else
            {
                VDSCore.StrongLogManager.StopLog(false);
            }
        }
        /// <summary>
        /// Case-sensitive dispatch on the type code: lower-case codes and the empty string import
        /// against the current VIN, "C" imports against a typed VIN, "B" and "D" open the VIN
        /// parsing view with the given VIN and feature key dictionaries, and any other code does
        /// nothing.
        /// </summary>
        public void ImportConfig_new(string ty, Dictionary<string, string> _vinList, Dictionary<string, string> _fkList)
        {
            switch (ty)
            {
                case "a1":
                case "a2":
                case "b":
                case "c":
                case "d":
                case "":
                    Importconfig();
                    break;
                case "B":
                    ConfigureVehicle_new.ShowParseVinInfo("B", "", VdsString.GetVdsString(1901), _vinList, _fkList, 0);
                    break;
                case "C":
                    Importconfig_C();
                    break;
                case "D":
                    ConfigureVehicle_new.ShowParseVinInfo("D", "", VdsString.GetVdsString(1902), _vinList, _fkList, 0);
                    break;

            }

        }

    }
}
