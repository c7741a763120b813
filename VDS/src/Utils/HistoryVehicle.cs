/*
 * Keeps a history of identified vehicles in an XML file whose History root holds Vechile entries
 * (VehicleModel, VIN, FK, AddDate) and an optional SpanHours retention attribute.
 * AddHistoryVechile puts the newest entry first. loadHistoryVechile turns the entries into
 * two-column table rows and deletes those older than the retention span. The VIN lookups read
 * single fields back from the first matching entry. CheckSelectHistoryVehicle stores a chosen
 * entry in static fields and hands ReadHistoryInfo to a message box; ReadHistoryInfo reads the VIN
 * from the car and, on a match, rebuilds the current vehicle from the stored data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using VDS.Ctrls;

namespace VDS.Utils
{
    class HistoryVehicle
    {
        /// <summary>
        /// VIN, FK and vehicleModel are written by CheckSelectHistoryVehicle just before
        /// ReadHistoryInfo runs, and VINKnown is read back right after it. They are static, so
        /// every call shares them.
        /// </summary>
        private static string VIN;
        private static string FK;
        private static string vehicleModel;
        private static string VINKnown;

        /// <summary>
        /// Returns the table rows for the entries still within the retention span, or null after
        /// showing the exception message.
        /// </summary>
        public static List<TableItem> loadHistoryVechile()
        {
            try
            {
                string strhistoryvin = "data\\VehicleIdent\\HistoryVehicle.xml";
                XmlTextReader readerMoudel = new XmlTextReader(strhistoryvin);
                //设置DTD类型为忽略 
                readerMoudel.DtdProcessing = DtdProcessing.Ignore;
                XmlDocument docMoudel = new XmlDocument();
                docMoudel.Load(readerMoudel);
                readerMoudel.Close();
                // Without a SpanHours attribute, entries are kept for 24 hours.
                int iSpanHours = 24;
                XmlNode root = docMoudel.SelectSingleNode("History");
                if (root.Attributes["SpanHours"] != null)
                {
                    iSpanHours = Convert.ToInt32(root.Attributes["SpanHours"].Value);
                }
                XmlNodeList listHistory = root.SelectNodes("Vechile");
                List<TableItem> listItems = new List<TableItem>();
                int i = 0;
                // The node list is copied first because expired entries are removed from root
                // inside the loop.
                foreach (XmlNode node in listHistory.Cast<XmlNode>().ToList())
                {
                    XmlNode addDateNode = node.SelectSingleNode("AddDate");
                    // If AddDate does not parse, addDate keeps the DateTime default of year 1, so
                    // the entry is treated as expired and removed.
                    DateTime addDate = new DateTime();
                    if (addDateNode.InnerText != null)
                    {
                        DateTime.TryParse(addDateNode.InnerText, out addDate);
                    }
                    // For example, SpanHours 24 gives a limit of 86400 seconds. An entry added 25
                    // hours ago is 90000 seconds old, so it is removed.
                    if ((DateTime.Now - addDate).TotalSeconds > iSpanHours * 60 * 60)
                    {
                        root.RemoveChild(node);
                        continue;
                    }
                    TableItem item = new TableItem(2);
                    // i counts only the kept entries, so the rows read "VIN1: …", "VIN2: …" in
                    // file order, which is newest first.
                    item.setText(0, string.Format("VIN{0}: {1}", ++i, node.SelectSingleNode("VIN").InnerText));
                    item.setText(1, string.Format("{0}", node.SelectSingleNode("AddDate").InnerText));
                    listItems.Add(item);
                }
                //保存XML配置文件
                docMoudel.Save(strhistoryvin);
                return listItems;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns true once the file is saved, or false after showing the exception message.
        /// </summary>
        public static bool AddHistoryVechile(VDS.Units.Vehicle vehicle)
        {
            try
            {
                bool bok = true;
                string vehiclemode = vehicle.InternalModel;
                string VIN = vehicle.VIN;
                string FK = vehicle.FK;
                // This format is read back by DateTime.TryParse in loadHistoryVechile.
                string addDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Only this method roots the path at VdsExeDirectory; the other methods pass the
                // relative path straight to XmlTextReader.
                string strhistoryvin = Path.Combine(VDSCore.VdsExeDirectory,"data\\VehicleIdent\\HistoryVehicle.xml");
                XmlTextReader readerMoudel = new XmlTextReader(strhistoryvin);
                //设置DTD类型为忽略 
                readerMoudel.DtdProcessing = DtdProcessing.Ignore;
                XmlDocument docMoudel = new XmlDocument();
                docMoudel.Load(readerMoudel);
                readerMoudel.Close();
                XmlNode root = docMoudel.SelectSingleNode("History");
                // Earlier entries with the same VIN are removed, so the re-added entry carries the
                // new date and takes the top position.
                foreach (XmlNode node in root.SelectNodes("Vechile"))
                {
                    if (node.SelectSingleNode("VIN").InnerText == VIN)
                    {
                        root.RemoveChild(node);
                    }
                }
                XmlElement vehiclenode = docMoudel.CreateElement("Vechile");
                XmlElement moudelnode = docMoudel.CreateElement("VehicleModel");
                moudelnode.InnerText = vehiclemode;
                vehiclenode.AppendChild(moudelnode);
                XmlElement vinnode = docMoudel.CreateElement("VIN");
                vinnode.InnerText = VIN;
                vehiclenode.AppendChild(vinnode);
                XmlElement fknode = docMoudel.CreateElement("FK");
                fknode.InnerText = FK;
                vehiclenode.AppendChild(fknode);
                XmlElement addDatenode = docMoudel.CreateElement("AddDate");
                addDatenode.InnerText = addDate;
                vehiclenode.AppendChild(addDatenode);
                // InsertBefore needs an existing reference child, so an empty root gets the entry
                // by AppendChild instead.
                if (root.ChildNodes.Count > 0)
                {
                    root.InsertBefore(vehiclenode, root.FirstChild);
                }
                else
                {
                    root.AppendChild(vehiclenode);
                }
                //保存XML配置文件
                docMoudel.Save(strhistoryvin);
                return bok;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Returns the FK text of the first entry whose VIN matches. It returns null if there is no
        /// match, if the matching entry has no FK element, or after showing an exception message.
        /// </summary>
        public static string GetFKByVIN(string VIN)
        {
            try
            {
                string retFK = null;
                XmlTextReader readerMoudel = new XmlTextReader("data\\VehicleIdent\\HistoryVehicle.xml");
                readerMoudel.DtdProcessing = DtdProcessing.Ignore;
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(readerMoudel);
                readerMoudel.Close();
                XmlNodeList nodes = xdoc.SelectNodes("/History/Vechile");
                foreach (XmlNode node in nodes)
                {
                    XmlNode vinNode = node.SelectSingleNode("VIN");
                    if (vinNode != null && vinNode.InnerText == VIN)
                    {
                        XmlNode fkNode = node.SelectSingleNode("FK");
                        if (fkNode == null)
                            break;
                        retFK = fkNode.InnerText;
                        break;
                    }
                }
                return retFK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Works like GetFKByVIN, but returns an empty string rather than null when there is no
        /// match, no VehicleModel element, or an exception.
        /// </summary>
        public static string GetVehicleModelByVIN(string VIN)
        {
            string vehicleModel = "";
            try
            {
                XmlTextReader readerMoudel = new XmlTextReader("data\\VehicleIdent\\HistoryVehicle.xml");
                readerMoudel.DtdProcessing = DtdProcessing.Ignore;
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(readerMoudel);
                readerMoudel.Close();
                XmlNodeList nodes = xdoc.SelectNodes("/History/Vechile");
                foreach (XmlNode node in nodes)
                {
                    XmlNode vinNode = node.SelectSingleNode("VIN");
                    if (vinNode != null && vinNode.InnerText == VIN)
                    {
                        XmlNode vehicleModelNode = node.SelectSingleNode("VehicleModel");
                        if (vehicleModelNode == null)
                            break;
                        vehicleModel = vehicleModelNode.InnerText;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return vehicleModel;
        }

        /// <summary>
        /// MethodInvoker takes no arguments, so the values are passed to ReadHistoryInfo through
        /// static fields. True when the VIN read from the car (LocalVINKnown) is the chosen one.
        /// </summary>
        public static bool CheckSelectHistoryVehicle(string LocalVIN, string LocalFK, string LocalVehicleModel, out string LocalVINKnown)
        {
            HistoryVehicle.VIN = LocalVIN;
            HistoryVehicle.FK = LocalFK;
            HistoryVehicle.vehicleModel = LocalVehicleModel;
            // The message box receives ReadHistoryInfo as a parameterless MethodInvoker. VINKnown
            // is read only after showTransparentForm returns, so the result reflects whatever
            // ReadHistoryInfo left in that field.
            using (VDS.Forms.MyMessageBox3 mymessagebox = new VDS.Forms.MyMessageBox3(VDS.Dico.VdsString.GetVdsString(930) + "...", new MethodInvoker(HistoryVehicle.ReadHistoryInfo)))
            {
                VDS.MyFlatForm.showTransparentForm(mymessagebox);
            }
            LocalVINKnown = HistoryVehicle.VINKnown;
            // LocalVINKnown is given to the caller even on a mismatch, so the caller can see which
            // VIN the car reported.
            return LocalVINKnown == LocalVIN;
        }

        /// <summary>
        /// Opens the vehicle link, asks IdentifyPlat for the car's VIN and always closes the link.
        /// On a match it replaces VDSCenter.Vehicle with one built from the stored fields.
        /// </summary>
        private static void ReadHistoryInfo()
        {
            // Cleared first so an early return cannot leave the previous run's VIN in place.
            VINKnown = "";
            string k = "";
            // When a vehicle is already open, the method returns without touching the link, and
            // VINKnown stays empty.
            if (VDSCenter.OpenVehicle)
            {
                return;
            }
            try
            {
                int openResult = VDSCore.MiddleWare.GALBERAOpenVehicle("AutoIdent_Veh", 1).galberaResult;
                // A nonzero result means the open failed. The finally block still closes the link
                // before the method leaves.
                if (openResult != 0)
                {
                    return;
                }
                // The returned value is what gets compared with the stored VIN and reported as
                // VINKnown.
                k = IdentifyPlat.JudgePlat(VIN);
            }
            catch (Exception ex)
            {
                // On an exception, k stays empty, so the mismatch branch below runs after the
                // current vehicle is marked unidentified.
                VDSCenter.Vehicle.IdentifyType = VDS.Units.IdentifyType.None;
                VDSCore.Log.Append(ex.ToString());
            }
            finally
            {
                // This runs on every exit from the try, including the early return, so the link
                // is closed before the comparison below.
                VDSCore.MiddleWare.GALBERACloseVehicle();
            }
            // On a mismatch, the VIN read from the car is reported and VDSCenter.Vehicle is not
            // replaced.
            if (k != VIN)
            {
                VINKnown = k;
                return;
            }
            // The new vehicle becomes VDSCenter.Vehicle before its fields are filled, and it is
            // marked as identified from history.
            VDS.Units.Vehicle vehicle = new VDS.Units.Vehicle();
            VDSCenter.Vehicle = vehicle;
            VDSCenter.Vehicle.IdentifyType = VDS.Units.IdentifyType.History;
            vehicle.VIN = VIN;
            vehicle.FK = FK;
            vehicle.InternalModel = vehicleModel;
            try
            {
                // The FK is parsed together with the stored model. If parsing throws, the fields
                // set so far stay in place and IdentifyType becomes None, but VINKnown is still
                // set to k below, so the check still succeeds.
                FeatureKeyParser featureKeyParser = new FeatureKeyParser(vehicle.FK, vehicleModel);
                vehicle.Country = featureKeyParser.Country;
                vehicle.Brand = featureKeyParser.Brand;
                vehicle.Engine = featureKeyParser.EngineType;
                vehicle.DisplayModel = featureKeyParser.Model;
                vehicle.Gearbox = featureKeyParser.GearBox;
                vehicle.Platform = featureKeyParser.Platform;
                vehicle.Year = featureKeyParser.Year;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                vehicle.IdentifyType = VDS.Units.IdentifyType.None;
            }
            if (VDSCenter.usingA2())
            {
                // readMileage returns a pair: index 0 is the mileage and index 1 is the
                // availability flag.
                int[] mileageAndAvailability = VDSCenter.readMileage(vehicleModel);
                vehicle.Mileage = mileageAndAvailability[0];
                vehicle.MileageAvailable = mileageAndAvailability[1];
            }
            // VINKnown is set only after the vehicle is fully populated.
            VINKnown = k;
        }

        /// <summary>
        /// Unlike the other methods, this one has no try block, so load and conversion errors reach
        /// the caller. The default is 24 hours, as in loadHistoryVechile.
        /// </summary>
        public static int GetSpanHours()
        {
            XmlTextReader readerMoudel = new XmlTextReader("data\\VehicleIdent\\HistoryVehicle.xml");
            readerMoudel.DtdProcessing = DtdProcessing.Ignore;
            XmlDocument docMoudel = new XmlDocument();
            docMoudel.Load(readerMoudel);
            readerMoudel.Close();
            int iSpanHours = 24;
            XmlNode root = docMoudel.SelectSingleNode("History");
            if (root.Attributes["SpanHours"] != null)
            {
                iSpanHours = Convert.ToInt32(root.Attributes["SpanHours"].Value);
            }
            return iSpanHours;
        }

        /// <summary>
        /// Overwrites SpanHours or creates it if absent, then saves the file. Returns true on
        /// success, or false after showing the exception message.
        /// </summary>
        public static bool SetSpanHours(int spanHours)
        {
            try
            {
                string strhistoryvin = "data\\VehicleIdent\\HistoryVehicle.xml";
                XmlTextReader readerMoudel = new XmlTextReader(strhistoryvin);
                readerMoudel.DtdProcessing = DtdProcessing.Ignore;
                XmlDocument docMoudel = new XmlDocument();
                docMoudel.Load(readerMoudel);
                readerMoudel.Close();
                XmlNode root = docMoudel.SelectSingleNode("History");
                if (root.Attributes["SpanHours"] != null)
                {
                    root.Attributes["SpanHours"].Value = spanHours.ToString();
                }
                else
                {
                    XmlAttribute xa = docMoudel.CreateAttribute("SpanHours");
                    xa.Value = spanHours.ToString();
                    root.Attributes.Append(xa);
                }
                //保存XML配置文件
                docMoudel.Save(strhistoryvin);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }

        }
    }
}
