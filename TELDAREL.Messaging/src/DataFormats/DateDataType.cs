namespace TELDAREL.Messaging.DataFormats
{
    #region

    using System;

    using TELDAREL.Messaging.Results;
    using TELDAREL.Support.Conversion;

    #endregion

    /// <summary>
    /// The date data type.
    /// </summary>
    public class DateDataType : EncodedDataType
    {
        #region Fields

        /// <summary>
        /// The _year.
        /// </summary>
        private int _year;

        /// <summary>
        /// The _month.
        /// </summary>
        private int _month;

        /// <summary>
        /// The _day.
        /// </summary>
        private int _day;

        /// <summary>
        /// UTCModding - The _year offset.
        /// Assume normal vehicle data sets
        /// start at the year 2000 (00).  So
        /// default offset to 1990.
        ///    1990 in decimal = 0x07C6 hex.
        /// Specify other year to offset in other ways...
        /// as needed.
        /// </summary>
        private uint _yearOffset = 1990;

        /// <summary>
        /// The _format used.
        /// </summary>
        private DateDataType.DataLayout _formatUsed = DataLayout.YYMMDD;

        /// <summary>
        /// The _four digit year.
        /// </summary>
        private bool _fourDigitYear = false;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DateDataType"/> class.
        /// </summary>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="dateFormat">
        /// The date format.
        /// </param>
        /// <param name="did">
        /// The did.
        /// </param>
        public DateDataType(string description, DateDataType.DataLayout dateFormat, ushort did)
            : base(description, 3, did)
        {
            this._formatUsed = dateFormat;
            this._fourDigitYear = false;
            this.DiagnosticDataIdentifier = did;
            // Configure runs last and sets the value to today's date. A new instance therefore
            // holds the current date until RawData is assigned.
            this.Configure();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateDataType"/> class.
        /// </summary>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="dateFormat">
        /// The date format.
        /// </param>
        /// <param name="fourDigitYear">
        /// The four digit year.
        /// </param>
        /// <param name="did">
        /// The did.
        /// </param>
        public DateDataType(string description, DateDataType.DataLayout dateFormat, bool fourDigitYear, ushort did)
            : base(description, 3, 4, did)
        {
            this._formatUsed = dateFormat;
            this._fourDigitYear = fourDigitYear;
            this.Configure();
        }

        #endregion

        #region Enums

        /// <summary>
        /// The data layout.
        /// </summary>
        public enum DataLayout
        {
            /// <summary>
            /// Values start at 1, so default(DataLayout), which is 0, matches no case in the
            /// switches below. With 0, RawData leaves the fields unchanged and
            /// GetControllerFormattedValue returns all zeros.
            /// </summary>
            DDMMYY = 1, 

            YYMMDD, 

            MMDDYY
        }

        /// <summary>
        /// The measurement period.
        /// </summary>
        public enum MeasurementPeriod
        {
            Days, 

            Months, 

            Years
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether use four digit year.
        /// </summary>
        public bool UseFourDigitYear
        {
            get
            {
                return this._fourDigitYear;
            }
        }

        /// <summary>
        /// Gets the year offset.
        /// </summary>
        public uint YearOffset
        {
            get
            {
                return this._yearOffset;
            }
        }

        /// <summary>
        /// Gets the format used.
        /// </summary>
        public DateDataType.DataLayout FormatUsed
        {
            get
            {
                return this._formatUsed;
            }
        }

        /// <summary>
        /// Gets or sets the raw data.
        /// </summary>
        public override byte[] RawData
        {
            get
            {
                return base.RawData;
            }

            set
            {
                // Fields are decoded before base.RawData is stored. Input shorter than 3 bytes
                // throws IndexOutOfRangeException and leaves the previous raw data in place. A
                // 3-byte value resets _fourDigitYear to false.
                var offset = 0;

                // If the year is only using two digits
                // the _rawDataValue will be length 3.
                if (value.Length == 4)
                {
                    offset = 1;
                    this._fourDigitYear = true;
                }
                else
                {
                    this._fourDigitYear = false;
                }

                switch (this._formatUsed)
                {
                    // _year keeps only the two-digit BCD value: {0x11, 0x02, 0x22} gives year 11,
                    // month 2, day 22. With 4 bytes the first byte is skipped and not decoded.
                    case DataLayout.YYMMDD:

                        this._year = (int)ConvertUtil.BCDsToDec(new[] { value[offset] }); // In this example 11 = 2011
                        this._month = (int)ConvertUtil.BCDsToDec(new[] { value[offset + 1] }); // In this example 02 = FEB = 2
                        this._day = (int)ConvertUtil.BCDsToDec(new[] { value[offset + 2] }); // In this example 22 = Twenty Second = 22
                        break;
                    // Day and month are always read from bytes 0 and 1, and only the year moves
                    // with offset. In a 4-byte value, byte 2 is skipped and byte 3 is the year.
                    case DataLayout.DDMMYY:

                        this._year = (int)ConvertUtil.BCDsToDec(new[] { value[offset + 2] }); // i.e 11 = 2011
                        this._month = (int)ConvertUtil.BCDsToDec(new[] { value[1] }); // i.e. 02 = FEB = 2
                        this._day = (int)ConvertUtil.BCDsToDec(new[] { value[0] }); // i.e. 22 = Twenty Second = 22
                        break;
                    case DataLayout.MMDDYY:

                        this._year = (int)ConvertUtil.BCDsToDec(new[] { value[offset + 2] }); // i.e. 11 = 2011
                        this._month = (int)ConvertUtil.BCDsToDec(new[] { value[0] }); // i.e. 02 = FEB = 2
                        this._day = (int)ConvertUtil.BCDsToDec(new[] { value[1] }); // i.e. 22 = Twenty Second = 22
                        break;
                }

                base.RawData = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The get century.
        /// </summary>
        /// <returns>
        /// The <see cref="byte"/>.
        /// </returns>
        private byte GetCentury()
        {
            // A two-digit _year below the last two digits of the offset falls in the next century:
            // with 1990, 11 gives 20 and 95 gives 19. A full _year such as 2024 gives 20.
            var yearOffset = (int)(this._yearOffset % 100);
            var century = (byte)(this._year >= 100 ? this._year / 100 : (int)(this._yearOffset / 100));

            yearOffset--;

            if (this._year < 100 && this._year <= yearOffset)
            {
                return ++century;
            }

            return century;
        }

        /// <summary>
        /// The get system formatted value.
        /// </summary>
        /// <returns>
        /// The <see cref="System.DateTime"/>.
        /// </returns>
        public System.DateTime GetSystemFormattedValue()
        {
            return new System.DateTime(this._year < 100 ? (this.GetCentury() * 100) + this._year : this._year, this._month, this._day);
        }

        /// <summary>
        /// The get controller formatted value.
        /// </summary>
        /// <param name="outputFormat">
        /// The output format.
        /// </param>
        /// <param name="fourDigitYear">
        /// The four digit year.
        /// </param>
        /// <returns>
        /// The <see cref="byte[]"/>.
        /// </returns>
        public byte[] GetControllerFormattedValue(DateDataType.DataLayout outputFormat, bool fourDigitYear)
        {
            // These overwrite the stored layout and flag. Later RawData decoding and calls to the
            // parameterless overload use them too.
            this._formatUsed = outputFormat;
            this._fourDigitYear = fourDigitYear;

            return this.GetControllerFormattedValue();
        }

        /// <summary>
        /// The get controller formatted value.
        /// </summary>
        /// <returns>
        /// The <see cref="byte[]"/>.
        /// </returns>
        public byte[] GetControllerFormattedValue()
        {
            var century = this.GetCentury();
            // _month and _day must each be 0 to 255 for Convert.ToByte. Only the last two digits of
            // the year are used, so 2024 gives 24.
            var year = Convert.ToByte(this._year % 100);
            var month = Convert.ToByte(this._month);
            var day = Convert.ToByte(this._day);

            // The output is 4 bytes when fourDigitYear is true and 3 bytes otherwise.
            var returnVal = new byte[this._fourDigitYear ? 4 : 3];

            // This is 0 for a two-digit year and 1 for four digits.
            var yearOffset = Convert.ToInt32(this._fourDigitYear);

            switch (this._formatUsed)
            {
                case DataLayout.YYMMDD:
                    // With yearOffset 0 the year write lands on index 0 and replaces the century,
                    // so this order must stay. Three bytes give [YY, MM, DD] and four give [CC,
                    // YY, MM, DD].
                    returnVal[0] = ConvertUtil.DecToBCD(century); // i.e. 11 = 2011
                    returnVal[yearOffset] = ConvertUtil.DecToBCD(year);
                    returnVal[yearOffset + 1] = ConvertUtil.DecToBCD(month); // i.e. 02 = FEB = 2
                    returnVal[yearOffset + 2] = ConvertUtil.DecToBCD(day); // i.e. 22 = Twenty Second

                    break;
                case DataLayout.MMDDYY:
                    returnVal[0] = ConvertUtil.DecToBCD(month); // i.e. 02 = FEB = 2
                    returnVal[1] = ConvertUtil.DecToBCD(day); // i.e. 22 = Twenty Second
                    // The same overwrite applies here: with yearOffset 0 the year replaces the
                    // century at index 2, giving [MM, DD, YY]. With 1 the layout is [MM, DD, CC,
                    // YY].
                    returnVal[2] = ConvertUtil.DecToBCD(century); // i.e. 11 = 2011
                    returnVal[yearOffset + 2] = ConvertUtil.DecToBCD(year);

                    break;
                case DataLayout.DDMMYY:
                    returnVal[0] = ConvertUtil.DecToBCD(day); // i.e. 22 = Twenty Second
                    returnVal[1] = ConvertUtil.DecToBCD(month); // i.e. 02 = FEB = 2
                    returnVal[2] = ConvertUtil.DecToBCD(century); // i.e. 11 = 2011
                    returnVal[yearOffset + 2] = ConvertUtil.DecToBCD(year);

                    break;
            }

            return returnVal;
        }

        /// <summary>
        /// The set as today.
        /// </summary>
        public void SetAsToday()
        {
            // This stores the full four-digit year, e.g. 2024, whereas RawData stores two digits.
            this.UpdateValue(System.DateTime.Now);
        }

        /// <summary>
        /// The update value.
        /// </summary>
        /// <param name="dateTime">
        /// The date time.
        /// </param>
        private void UpdateValue(System.DateTime dateTime)
        {
            this._year = dateTime.Year;
            this._month = dateTime.Month;
            this._day = dateTime.Day;
        }

        /// <summary>
        /// Gets the _wip value.
        /// </summary>
        private System.DateTime _wipValue
        {
            get
            {
                // A new DateTime is built on each read. Month 0 or a day past the month's end
                // throws ArgumentOutOfRangeException.
                return this.GetSystemFormattedValue();
            }
        }

        /// <summary>
        /// The get decoded string.
        /// </summary>
        /// <param name="decodedString">
        /// The decoded string.
        /// </param>
        /// <returns>
        /// The <see cref="TeldarelResult"/>.
        /// </returns>
        public override TeldarelResult GetDecodedString(out string decodedString)
        {
            // The text follows the current culture's long date pattern. The result is always a new
            // TeldarelResult.
            decodedString = this._wipValue.ToLongDateString();
            return new TeldarelResult();
        }

        /// <summary>
        /// UTCModding.
        /// Allows for specifying a year offset 
        /// for non-standard vehicle data.
        /// e.g. the ABS data...
        /// </summary>
        /// <param name="newBaseYear">
        /// The new base year.
        /// </param>
        public void SetYearOffset(int newBaseYear)
        {
            // The bounds are inclusive, so 1000 and 2900 are accepted. GetCentury splits the base
            // year into its century and last two digits, so 2000 gives 20 and 00.
            if (newBaseYear < 1000 || newBaseYear > 2900)
            {
                throw new System.FormatException("Invalid year");
            }

            this._yearOffset = (uint)newBaseYear;
        }

        /// <summary>
        /// The configure.
        /// </summary>
        private void Configure()
        {
            this.AllowNullOrEmptyData = false;

            this.SetByteToCharRatio(2, 0);

            this.ConfigureEncodingMap(DataEncodingFormat.BinaryCodedDecimal);

            // This runs after the encoding setup so the fields hold a valid date before any
            // RawData arrives.
            this.SetAsToday();
        }

        /// <summary>
        /// The add time period.
        /// </summary>
        /// <param name="period">
        /// The period.
        /// </param>
        /// <param name="unitOfMeasure">
        /// The unit of measure.
        /// </param>
        public void AddTimePeriod(uint period, DateDataType.MeasurementPeriod unitOfMeasure)
        {
            // This uses calendar arithmetic, so AddMonths clamps to the month end: 31 Jan plus 1
            // month gives 28 or 29 Feb. Convert.ToInt32 throws OverflowException for a period
            // above int.MaxValue.
            var currentDate = this._wipValue;

            switch (unitOfMeasure)
            {
                case MeasurementPeriod.Days:
                    currentDate = currentDate.AddDays(Convert.ToInt32(period));
                    break;
                case MeasurementPeriod.Months:
                    currentDate = currentDate.AddMonths(Convert.ToInt32(period));
                    break;
                case MeasurementPeriod.Years:
                    currentDate = currentDate.AddYears(Convert.ToInt32(period));
                    break;
            }

            this.UpdateValue(currentDate);
        }

        /// <summary>
        /// The subtract time period.
        /// </summary>
        /// <param name="period">
        /// The period.
        /// </param>
        /// <param name="unitOfMeasure">
        /// The unit of measure.
        /// </param>
        public void SubtractTimePeriod(uint period, DateDataType.MeasurementPeriod unitOfMeasure)
        {
            var currentDate = this._wipValue;

            // Multiple the number of 
            // days for 1 month ot year
            // in the decimal (non truncated
            // format) as to not loose any
            // values when the next calculation
            // to return a whole number with
            // date precisions is accurate.
            double numberOfDays = 1;
            switch (unitOfMeasure)
            {
                case MeasurementPeriod.Months:
                    // Months and years are approximated in days. Three months is 91.3 days,
                    // rounded to 91, and two years is 730.4 days, rounded to 730. Subtracting and
                    // then adding the same number of months can therefore land on a different day.
                    numberOfDays = 30.4333333333333333;
                    break;
                case MeasurementPeriod.Years:
                    numberOfDays = 365.2;
                    break;
                default:
                    numberOfDays = 1;
                    break;
            }

            // multiple the equivalent 
            // value back to date, and
            // subtract the days from
            // the current date...
            var days = Convert.ToInt32(period * numberOfDays);

            this.UpdateValue(currentDate.Subtract(new System.TimeSpan(days, 0, 0, 0)));
        }

        /// <summary>
        /// The get day of week.
        /// </summary>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int GetDayOfWeek()
        {
            // DayOfWeek numbers run from Sunday 0 to Saturday 6.
            return (int)this._wipValue.DayOfWeek;
        }

        #endregion
    }
}
