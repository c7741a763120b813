/*
 * Mutable holder for the values needed to check VIN and feature-key data on one ECU. It has no
 * logic, and every field is exposed through a plain get/set property.
 */
namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// A VerifyItem manages any information required to download feature key data.
    /// </summary>
    public class VerifyItem
    {
        //---------------------------------------------------------------------------*/
        #region  private member variables
        private byte[] _ecuAddress; 
        /// <summary>
        /// Nothing here keeps the flags, strings and lengths consistent, so callers must set
        /// related values together.
        /// </summary>
        private bool _verifyVin;
        private string _vin;
        private string _vinFormat;
        /// <summary>
        /// The length is held as a byte, which limits it to 0 through 255.
        /// </summary>
        private byte _vinLength;
        private bool _verifyFK;
        private string _FK;
        private byte _FKLength;
        #endregion

        //---------------------------------------------------------------------------*/
        #region  public member variables
        public byte[] ECUAddress
        {
            // The getter returns the stored array itself, not a copy, so changes made through it
            // affect this item.
            get { return _ecuAddress; }
            set { _ecuAddress = value; }
        }

        public bool VerifyVin
        {
            get { return _verifyVin; }
            set { _verifyVin = value; }
        }

        public string Vin
        {
            get { return _vin; }
            set { _vin = value; }
        }

        public string VinFormat
        {
            get { return _vinFormat; }
            set { _vinFormat = value; }
        }

        public byte VinLength
        {
            get { return _vinLength; }
            set { _vinLength = value; }
        }

        public bool VerifyFK
        {
            get { return _verifyFK; }
            set { _verifyFK = value; }
        }

        /// <summary>
        /// Holds feature-key text alongside its own separate FKLength value, which is not derived
        /// from the string.
        /// </summary>
        public string FK
        {
            get { return _FK; }
            set { _FK = value; }
        }

        public byte FKLength
        {
            get { return _FKLength; }
            set { _FKLength = value; }
        }
        #endregion
    }
}
