namespace TELDAREL.Messaging.DataFormats.Base
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Text;

    #endregion

    /// <summary>
    /// The version data type.
    /// </summary>
    public class VersionDataType
    {
        #region Fields

        /// <summary>
        /// The _data is valid.
        /// </summary>
        private bool _dataIsValid = false;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VersionDataType"/> class.
        /// </summary>
        /// <param name="versionDataValue">
        /// The version data value.
        /// </param>
        public VersionDataType(string versionDataValue)
        {
            // DataIsValid stays false and VersionDataValues stays null unless the whole string
            // parses.
            this.DisectVersionString(versionDataValue);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VersionDataType"/> class.
        /// </summary>
        /// <param name="assembly">
        /// The assembly.
        /// </param>
        /// <param name="verificaionMatch">
        /// The verificaion match.
        /// </param>
        public VersionDataType(Assembly assembly, string verificaionMatch)
        {
            if (assembly == null)
            {
                this._dataIsValid = false;
                return;
            }

            if (string.IsNullOrEmpty(assembly.FullName))
            {
                this._dataIsValid = false;
                return;
            }

            var parsedValueSegments = assembly.FullName.Split(new char[] { ',' });
            if (parsedValueSegments == null)
            {
                this._dataIsValid = false;
                return;
            }

            var foundVersion = false;
            var versionInfo = "0.0.0.0";
            foreach (string s in parsedValueSegments)
            {
                // The test is case-insensitive. A segment counts only if it splits into exactly
                // two parts on '=', so a name that merely contains "version" is skipped. If
                // several segments match, the last wins.
                if (s.ToUpper().Contains("VERSION"))
                {
                    var parsedByValue = s.Split(new char[] { '=' });
                    if (parsedByValue != null)
                    {
                        if (parsedByValue.Length == 2)
                        {
                            versionInfo = parsedByValue[1];
                            foundVersion = true;
                        }
                    }
                }
            }

            var foundMatchString = false;
            var foundVersionValue = "0.0.0.0";
            if (!foundVersion)
            {
                this._dataIsValid = false;
                return;
            }

            foreach (var s in parsedValueSegments)
            {
                // The match string is tested case-insensitively against every segment, name
                // included. An empty string is contained in every segment and always matches,
                // while null throws NullReferenceException. With no match the instance stays
                // invalid.
                if (s.ToUpper().Contains(verificaionMatch.ToUpper()))
                {
                    foundMatchString = true;
                    foundVersionValue = versionInfo;
                }
            }

            if (foundMatchString)
            {
                this.DisectVersionString(foundVersionValue);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the version data depth.
        /// </summary>
        public uint VersionDataDepth { get; protected set; }

        /// <summary>
        /// Gets the version data values.
        /// </summary>
        public Dictionary<uint, uint> VersionDataValues { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether data is valid.
        /// </summary>
        public bool DataIsValid
        {
            get
            {
                return this._dataIsValid;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The disect version string.
        /// </summary>
        /// <param name="versionData">
        /// The version data.
        /// </param>
        private void DisectVersionString(string versionData)
        {
            // For example, "1.2.3" gives depth 3 and values {0: 1, 1: 2, 2: 3}. An empty part
            // ("1..2"), a negative number or a letter fails TryParse and marks the whole value
            // invalid.
            if (string.IsNullOrEmpty(versionData))
            {
                this._dataIsValid = false;
                return;
            }

            if (versionData.Length < 1)
            {
                this._dataIsValid = false;
                return;
            }

            string[] splitValue = null;

            splitValue = versionData.Split('.');
            if (splitValue == null)
            {
                this._dataIsValid = false;
                return;
            }

            if (splitValue.Length < 1)
            {
                this._dataIsValid = false;
                return;
            }

            // Depth is set before parsing. After a later failure it reflects the new string while
            // VersionDataValues keeps its previous value.
            this.VersionDataDepth = (uint)splitValue.Length;

            var valueTable = new Dictionary<uint, uint>();
            uint holder = 0;

            for (int i = 0; i < this.VersionDataDepth; i++)
            {
                holder = 0;
                var result = uint.TryParse(splitValue[i], out holder);
                if (!result)
                {
                    this._dataIsValid = false;
                    return;
                }

                valueTable.Add((uint)i, holder);
            }

            if (valueTable.Count != this.VersionDataDepth)
            {
                this._dataIsValid = false;
                return;
            }

            // Verify the actual values are
            // not inherently wrong (e.g. 0.0.0.0 would
            // be an invalid version b/c all of the
            // values are zero).
            var validVersionData = false;
            foreach (var version in valueTable.Values)
            {
                if (version != 0)
                {
                    validVersionData = true;
                }
            }

            if (!validVersionData)
            {
                this._dataIsValid = false;
                return;
            }

            this.VersionDataValues = valueTable;
            this._dataIsValid = true;
        }

        /// <summary>
        /// The to string.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string ToString()
        {
            if (!this._dataIsValid)
            {
                return string.Empty;
            }

            var retValue = new StringBuilder();

            // Numbers are printed back without leading zeros, so "01.02" comes out as "1.2".
            foreach (uint position in this.VersionDataValues.Keys)
            {
                retValue.Append(this.VersionDataValues[position]);
                retValue.Append(".");
            }
            if (retValue.Length > 0 && retValue[retValue.Length - 1] == '.')
            {
                retValue.Remove(retValue.Length - 1, 1);
            }

            return retValue.ToString();
        }

        /// <summary>
        /// The equals.
        /// </summary>
        /// <param name="obj">
        /// The obj.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // object.Equals is reference equality, so two instances parsed from the same string
            // compare unequal.
            return base.Equals(obj);
        }

        #endregion
    }
}
