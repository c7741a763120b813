/*
 * Builds a one-column PDI report into a ReportDocument from GALBERAReportData. MakeDocument first
 * resets and reconfigures the shared static TextStyle styles. It then opens a layered layout with
 * an optional watermark and nests a column layout inside it. The column layout holds the vehicle
 * header lines and an ECU software table. ReportData must be set before MakeDocument is called,
 * and the two layouts are closed in reverse order of opening.
 */
using Brinetra.Portal.ReportGenerator;
using System.Drawing;
using System;
using System.Globalization;

namespace VDS.PDIReports
{
    public class MG3EUPDIReport : IReportMaker
    {
        /// <summary>
        /// MakeDocument reads this without a null check, so the watermark test at its start throws
        /// if no data was assigned.
        /// </summary>
        private GALBERAReportData _reportData;

        public GALBERAReportData ReportData
        {
            set { _reportData = value; }
            get { return _reportData; }
        }

        public void MakeDocument(ReportDocument reportDocument)
        {
            //sets document page unit valve
            reportDocument.DocumentUnit = GraphicsUnit.Document;

            //resets text styles to factory default values
            TextStyle.ResetStyles();

            //sets your own custom text styles
            TextStyle.Normal.Size = 12;
            TextStyle.Normal.Bold = true;
            TextStyle.Normal.Brush = Brushes.Black;
            // A copy of Normal taken after Normal is set to 12pt bold black, then reduced to 8pt
            // regular weight; it is used for just one line of small print further down.
            TextStyle bleed = new TextStyle(TextStyle.Normal);
            bleed.Size = 8;
            bleed.Bold = false;
            TextStyle.Heading1.Size = 18;
            TextStyle.Heading1.Bold = true;
            TextStyle.Heading1.StringAlignment = StringAlignment.Center;
            TextStyle.Heading1.Brush = Brushes.Blue;
            TextStyle.Heading2.Size = 14;
            TextStyle.Heading2.Bold = true;
            TextStyle.Heading2.StringAlignment = StringAlignment.Near;
            TextStyle.Heading2.Brush = Brushes.Black;

            // TextStyle styles are static, so these header and row settings stay in effect after
            // this method returns, until ResetStyles is called again.
            TextStyle.TableHeader.BackgroundBrush = Brushes.Blue;
            TextStyle.TableHeader.Brush = Brushes.LightGoldenrodYellow;
            TextStyle.TableHeader.MarginNear = 30;
            TextStyle.TableHeader.MarginFar = 30;
            TextStyle.TableHeader.MarginTop = 15; //use these settings during PrintTable to align 
            TextStyle.TableHeader.MarginBottom = 15; //use these settings during PrintTable to align 
            TextStyle.TableRow.MarginNear = 30;
            TextStyle.TableRow.MarginFar = 30;
            TextStyle.TableRow.MarginTop = 15; //use these settings during PrintTable to align 

            // All content goes through this builder, and the layouts must be closed in reverse
            // order of opening: the layered layout started next closes last.
            ReportBuilder gen = new ReportBuilder(reportDocument);
            //starts the selected layout
            gen.StartLayeredLayout();

            //***************FOR WATERMARK************************
            if (_reportData.Watermark != null)
            {
                // A full-width, top-centred box holding the watermark image, added to the layered
                // layout before the column layout starts; the whole block is skipped when
                // Watermark is null.
                SectionBox sb = new SectionBox();
                sb.WidthPercent = 100;
                sb.HorizontalAlignment = HorizontalAlignment.Center;
                sb.VerticalAlignment = VerticalAlignment.Top;

                SectionImage si = new SectionImage(_reportData.Watermark)
                {
                    Transparency = 65
                };
                sb.AddSection(si);
                gen.AddSection(sb);
            }

            Pen p = new Pen(Color.Green, 6); //pen with color green and width 6 points
            //first you can start the page layout strategy
            //You can use a layered or column layout
            gen.StartColumnLayout(1, 0.2f);
            // With en-GB, the '/' in the yyyy/MM/dd patterns below is written as '/', so the
            // current machine culture cannot swap in another date separator.
            CultureInfo culture = new CultureInfo("en-GB");
            string ModelType = VDS.Dico.VdsString.GetVdsString(2162);
            // Each header line joins a label fetched from VdsString by id with a report value,
            // followed by a separate newline text.
            gen.AddText(ModelType + " " + _reportData.VehicleSeries, TextStyle.Heading1);
            gen.AddText("\n");
            gen.AddText(VDS.Dico.VdsString.GetVdsString(2163) + ": " + DateTime.Now.ToString("yyyy/MM/dd", culture));
            gen.AddText("\n");
            gen.AddText(VDS.Dico.VdsString.GetVdsString(2164) + ": " + _reportData.Vin);
            gen.AddText("\n");
            gen.AddText(VDS.Dico.VdsString.GetVdsString(2167) + ": " + _reportData.Odometer);
            gen.AddText("\n");
            gen.AddText(VDS.Dico.VdsString.GetVdsString(2168) + ": " + _reportData.Transponders);
            gen.AddText("\n");
            gen.AddText(VDS.Dico.VdsString.GetVdsString(2169) + ": " + _reportData.PowerMode);
            gen.AddText("\n");
            gen.AddText(VDS.Dico.VdsString.GetVdsString(2426) + VDS.Dico.VdsString.GetVdsString(2427));
            gen.AddText("\n");
            gen.AddText(VDS.Dico.VdsString.GetVdsString(2430) + ": " + _reportData.ServiceDue);
            gen.AddText("\n");

            // The next-service date is computed as today plus one year. Looked-up texts then wrap
            // ServiceDistance, which has no space before the trailing string.
            gen.AddText(VDS.Dico.VdsString.GetVdsString(2284) + ": " + DateTime.Today.AddYears(1).ToString("yyyy/MM/dd", culture) + " " + VDS.Dico.VdsString.GetVdsString(2428) + " " + _reportData.ServiceDistance + VDS.Dico.VdsString.GetVdsString(2429));
            gen.AddText("\n");

            gen.AddText(VDS.Dico.VdsString.GetVdsString(5031) + ": " + _reportData.FeatureKey);
            gen.AddText("\n");
            gen.AddText(VDS.Dico.VdsString.GetVdsString(2166), bleed);
            gen.AddText("\n\n");
            gen.AddText(VDS.Dico.VdsString.GetVdsString(2170), TextStyle.Heading2);
            gen.AddText("\n\n");

            // retrieve default definition of TablePen
            gen.DefaultTablePen = reportDocument.ThinPen;

            // When data is null the table is left out, but the table heading above has already
            // been written and ends up with nothing beneath it.
            if (_reportData.data != null )
            {
                gen.AddTable(_reportData.data, true);
                // CurrentSection is the table just added, so its alignment and full width are set
                // right after AddTable.
                gen.CurrentSection.HorizontalAlignment = HorizontalAlignment.Left;
                // table should extend all the way to the right
                gen.CurrentSection.UseFullWidth = true;
                // Binds the ECUName and SoftwareNo columns of data. Widths are in document units
                // of 1/300 inch under GraphicsUnit.Document, so 840 gives 2.8 in and 540 gives 1.8
                // in.
                gen.AddColumn("ECUName", VDS.Dico.VdsString.GetVdsString(2171), 840, true, true);
                gen.AddColumn("SoftwareNo", VDS.Dico.VdsString.GetVdsString(2172), 540, true, true);

            }

            // The column layout opened after the watermark is closed before the enclosing layered
            // layout.
            gen.FinishColumnLayout();

            gen.FinishLayeredLayout();
        }
    }
}
