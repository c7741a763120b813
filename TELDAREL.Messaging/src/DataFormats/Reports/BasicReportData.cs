namespace TELDAREL.Messaging.DataFormats.Reports
{
    #region

    using System.Data;
    using System.Drawing;

    #endregion

    /// <summary>
    /// The basic report data.
    /// </summary>
    public class BasicReportData
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicReportData"/> class.
        /// </summary>
        public BasicReportData()
        {
            this.ResetStylesToDefault();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicReportData"/> class.
        /// </summary>
        /// <param name="basicData">
        /// The basic data.
        /// </param>
        public BasicReportData(BasicReportData basicData)
        {
            // These assignments share the same objects rather than copying them. Changing
            // ReportDate, for example through SubtractTimePeriod, or the DataView through either
            // instance affects both.
            this.VehicleWatermark = basicData.VehicleWatermark;
            this.VehicleVin = basicData.VehicleVin;
            this.VehicleSeries = basicData.VehicleSeries;
            this.ReportVersion = basicData.ReportVersion;
            this.ReportTitle = basicData.ReportTitle;
            this.ReportVersion = basicData.ReportVersion;
            this.ReportDataList = basicData.ReportDataList;
            this.ReportDate = basicData.ReportDate;

            // The styles are static on TextStyle. Building any BasicReportData, including through
            // this copy, resets them for every report.
            this.ResetStylesToDefault();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the vehicle series.
        /// </summary>
        public string VehicleSeries { get; set; }

        /// <summary>
        /// Gets or sets the vehicle watermark.
        /// </summary>
        public Bitmap VehicleWatermark { get; set; }

        /// <summary>
        /// Gets or sets the vehicle vin.
        /// </summary>
        public VinDataType VehicleVin { get; set; }

        /// <summary>
        /// Gets or sets the report version.
        /// </summary>
        public Base.VersionDataType ReportVersion { get; set; }

        /// <summary>
        /// Gets or sets the report data list.
        /// </summary>
        public DataView ReportDataList { get; set; }

        /// <summary>
        /// Gets or sets the report date.
        /// </summary>
        public DateDataType ReportDate { get; set; }

        /// <summary>
        /// Gets or sets the report title.
        /// </summary>
        public string ReportTitle { get; set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The reset styles to default.
        /// </summary>
        public void ResetStylesToDefault()
        {
            // ResetStyles runs first so the values below are applied on top of the reset. TableRow
            // gets no MarginBottom here and keeps whatever ResetStyles gives.
            TextStyle.ResetStyles();

            TextStyle.Normal.Size = 10;
            TextStyle.Normal.Bold = true;
            TextStyle.Normal.Brush = Brushes.Black;

            var labelStyle = new TextStyle(TextStyle.Normal);
            labelStyle.Size = 8;
            labelStyle.Bold = false;

            TextStyle.Heading1.Size = 18;
            TextStyle.Heading1.Bold = true;
            TextStyle.Heading1.StringAlignment = StringAlignment.Center;
            TextStyle.Heading1.Brush = Brushes.Blue;

            TextStyle.Heading2.Size = 14;
            TextStyle.Heading2.Bold = true;
            TextStyle.Heading2.StringAlignment = StringAlignment.Near;
            TextStyle.Heading2.Brush = Brushes.Black;

            TextStyle.TableHeader.BackgroundBrush = Brushes.Blue;
            TextStyle.TableHeader.Brush = Brushes.LightGoldenrodYellow;

            TextStyle.TableHeader.MarginNear = 30;
            TextStyle.TableHeader.MarginFar = 30;
            TextStyle.TableHeader.MarginTop = 15;
            TextStyle.TableHeader.MarginBottom = 15;

            TextStyle.TableRow.MarginNear = 30;
            TextStyle.TableRow.MarginFar = 30;
            TextStyle.TableRow.MarginTop = 15;
        }
        #endregion
    }
}
