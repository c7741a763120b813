namespace TELDAREL.Messaging.DataFormats
{
    #region

    using System;

    using TELDAREL.Messaging.DataFormats;

    #endregion

    /// <summary>
    /// The odometer data type.
    /// </summary>
    public class OdometerDataType : EncodedDataType
    {
        #region Readonly Fields

        /// <summary>
        /// The _conversion factor.
        /// </summary>
        public readonly double ConversionFactor = 0.62137119224;

        #endregion

        #region Fields

        /// <summary>
        /// The odometer value as Kilometers
        /// received from the vehicle.
        /// Stored internally as kilometers.
        /// </summary>
        private uint _odoValueKm = 0;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="OdometerDataType"/> class.
        /// </summary>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="did">
        /// The did.
        /// </param>
        public OdometerDataType(string description, ushort did)
            : base(description, did)
        {
            this.AllowNullOrEmptyData = false;
            this.SetByteToCharRatio(2, 0);
            this.ConfigureEncodingMap(DataEncodingFormat.BinaryCodedDecimal);
        }

        /// <summary>
        /// Gets or sets the raw data.
        /// is used to convert to value as Km.
        /// </summary>
        public override byte[] RawData
        {
            get
            {
                return base.RawData;
            }

            set
            {
                // The value is stored first. The bytes are then summed as a little-endian binary
                // integer regardless of the BCD map: {0x10, 0x27} gives 0x2710, which is 10000 km.
                // In C# a uint shift of 32 or more is taken mod 32, so a fifth byte adds onto the
                // lowest byte.
                base.RawData = value;
                uint multByte = 0;
                for (int i = 0; i < value.Length; i++)
                {
                    multByte = multByte + ((uint)value[i] << (i * 8));
                }

                this._odoValueKm = multByte;
            }
        }

        /// <summary>
        /// Gets the distance in km.
        /// </summary>
        public uint DistanceInKm
        {
            get
            {
                return this._odoValueKm;
            }
        }

        /// <summary>
        /// Gets the distance in miles.
        /// </summary>
        public uint DistanceInMiles
        {
            get
            {
                // For example, 10000 km × 0.62137119224 is 6213.71..., which rounds to 6213.7.
                // Convert.ToUInt32 then rounds to the nearest whole number, giving 6214.
                var inMiles = this._odoValueKm * this.ConversionFactor;
                // Round the odometer value to 1 decimal
                // will return a rounded whole number 
                // in miles once its cast to an int...
                var odoInMi = Convert.ToUInt32(Math.Round(inMiles, 1));
                return odoInMi;
            }
        }
    }
}
