namespace TELDAREL.Messaging.EcuIdent
{
    #region

    using System.Collections.Generic;

    using TELDAREL.Messaging.EcuIdent.Galbera;

    #endregion

    /// <summary>
    /// The ecu identification.
    /// </summary>
    public class EcuIdentification
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EcuIdentification"/> class.
        /// </summary>
        public EcuIdentification()
        {
            // The list starts filled from CommonData.LogisticData with keys 1 to n.
            this.SetupScanData();
        }

        #endregion

        #region Fields

        /// <summary>
        /// The _ordered scan list.
        /// </summary>
        private Dictionary<int, EcuIdentData> _orderedScanList = new Dictionary<int, EcuIdentData>();

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the fingerprint value.
        /// </summary>
        public string FingerPrintValue { get; private set; }

        /// <summary>
        /// Gets the scan setup.
        /// </summary>
        public Dictionary<int, EcuIdentData> ScanList
        {
            get
            {
                return this._orderedScanList;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The reset list.
        /// </summary>
        public void ResetList()
        {
            // This replaces the dictionary instead of clearing it. A dictionary taken earlier from
            // ScanList keeps the old entries.
            this._orderedScanList = new Dictionary<int, EcuIdentData>();
        }

        /// <summary>
        /// The add item.
        /// </summary>
        /// <param name="newItem">
        /// The new item.
        /// </param>
        public void AddItem(EcuIdentData newItem)
        {
            // Count + 1 stays unique only while the keys are exactly 1 to Count. ScanList exposes
            // the dictionary, so removing an entry through it lets this Add collide and throw
            // ArgumentException.
            this._orderedScanList.Add(this._orderedScanList.Count + 1, newItem);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The setup scan data.
        /// </summary>
        private void SetupScanData()
        {
            this.ResetList();

            var keyVal = 0;

            foreach (var item in CommonData.LogisticData)
            {
                keyVal++;
                this._orderedScanList.Add(keyVal, new EcuIdentData(item.DataIdentifierDescription, item.DataIdentifier, item.DataEncoding));
            }
        }

        #endregion
    }
}
