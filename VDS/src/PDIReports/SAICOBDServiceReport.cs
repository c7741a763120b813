/*
 * Writes the OBD service data held in ReportData to an indented XML file at a given path. The file
 * has a header with report date, VIN, feature key and odometer, followed by a list built from the
 * OBD info table, one pair of elements per row that has a value.
 */
using Brinetra.Portal.ReportGenerator;
using GALBERA.DataTypes;
using System;
using System.Xml;
using System.Data;
using System.Globalization;
using VDS.Utils;

namespace VDS.PDIReports
{
    public class SAICOBDServiceReport : IReportMaker
    {
        private SAICOBDServiceReportData _reportData;

        public SAICOBDServiceReportData ReportData
        {
            set { _reportData = value; }
            get { return _reportData; }
        }

        public void MakeDocument(ReportDocument reportDocument)
        {
        }

        public void makeXML(string sPath)
        {
            var settings = new XmlWriterSettings { Indent = true, IndentChars = "\t" };
            // The date follows the language setting: ZH gives yyyy/MM/dd in zh-CN; any other value
            // gives day, full month name and year in en-GB.
            string reportDate = "";
            if (VDSCore.GetLanguage() == "ZH")
            {
                CultureInfo culture = new CultureInfo("zh-CN");
                reportDate = DateTime.Now.ToString("yyyy/MM/dd", culture);
            }
            else
            {
                CultureInfo culture = new CultureInfo("en-GB");
                reportDate = DateTime.Now.ToString("dd MMMM yyyy", culture);
            }
            // The using block disposes the writer, which closes the file even if a write throws;
            // ReportData and its OBDDatas must be set beforehand.
            using (var writer = XmlWriter.Create(sPath, settings))
            {
                // Passing false writes standalone="no" into the XML declaration.
                writer.WriteStartDocument(false);
                //root element
                writer.WriteComment("This XML file represents the details of OBD service");
                writer.WriteStartElement("OBDServiceReport");
                writer.WriteElementString("ReportDate", reportDate);
                writer.WriteElementString("VehicleVin", ReportData.Vin);
                writer.WriteElementString("Feature", ReportData.FeatureKey);
                writer.WriteElementString("OdometerReading", ReportData.Odometer);

                writer.WriteStartElement("OBDParameterList");
                int iNotAvailableCount = 0;
                // Column 0 is written trimmed and column 1 as is. A row whose column 1 converts to
                // an empty string, including DBNull, is skipped and only counted.
                foreach (DataRow childrow in ReportData.OBDDatas.OBDInfo.Table.Rows)
                {
                    if (String.IsNullOrEmpty(childrow[1].ToString()))
                    {
                        iNotAvailableCount++;
                    }
                    else
                    {
                        //below info is for each parameter
                        writer.WriteElementString("ReportDate", childrow[0].ToString().Trim());
                        writer.WriteElementString("ParameterValue", childrow[1].ToString());
                    }
                }
                // The first call closes OBDParameterList and the second closes the
                // OBDServiceReport root.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
            }
        }
    }
}
