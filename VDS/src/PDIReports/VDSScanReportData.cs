/*
 * Holds the data for a VDS scan report: session and vehicle fields stored as strings, plus a list
 * of per-ECU results. A few read-only values are recomputed on every read from the version
 * singletons, the operating system and the clock. ECUData carries one ECU's name, odometer,
 * feature key, hardware text, two flags and two DataViews of info and DTC rows. Except for
 * VDIConnect, whose getter maps the stored code to display text, the settable properties store and
 * return values unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VDS.Units;
using System.Data;
using VDS.Dico;

namespace VDS.PDIReports
{
    public class VDSScanReportData
    {
        /// <summary>
        /// Starts as an empty list, so ECUs can be added without assigning one first; the setter
        /// replaces the whole list.
        /// </summary>
        private List<ECUData> _ECUDatas = new List<ECUData>();

        /// <summary>
        /// String fields start as empty strings rather than null, so an unset value reads as empty
        /// text.
        /// </summary>
        private string _ASC = "";
        private string _Account = "";

        private string _VDIVersion = "";
        private string _VDIConnect = "";

        private string _Vin = "";
        private string _Odometer = "";
        private string _Description = "";
        private string _FK = "";

        private string _TestReportHeading = "";

        private string _HardwareName = "";

        public VDSScanReportData()
        {
        }

        /// <summary>
        /// Gets ECUDatas
        /// </summary>
        public List<ECUData> ECUDatas
        {
            get { return _ECUDatas; }
            set { _ECUDatas = value; }
        }

        /// <summary>
        /// Gets ASC
        /// </summary>
        public string ASC
        {
            get { return _ASC; }
            set { _ASC = value; }
        }

        /// <summary>
        /// Gets Account
        /// </summary>
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }

        /// <summary>
        /// Gets VDSVersion
        /// </summary>
        public string VDSVersion
        {
            get
            {
                StringBuilder versionText = new StringBuilder();
                versionText.Append(" ");
                versionText.Append(VDS.Version.VDS.Instance.VDSVersion);
                versionText.Append(".");
                versionText.Append(VDS.Version.VehicleData.Instance.VehicleDataVersion);
                versionText.Append(".");
                versionText.Append(VDS.Version.ELC.Instance.ELCVersion);
                versionText.Append(".");
                versionText.Append(VDS.Version.Dataset.Instance.DatasetVersion);
                String patchVersion = VDS.Version.VDS.Instance.PatchVersion;
                if (patchVersion != null)
                {
                    versionText.AppendFormat("" + " {0} {1}", "Patch", patchVersion);
                }
                return versionText.ToString();
            }
        }

        /// <summary>
        /// Gets VDIVersion
        /// </summary>
        public string VDIVersion
        {
            get { return _VDIVersion; }
            set { _VDIVersion = value; }
        }

        /// <summary>
        /// Gets VDIConnect
        /// </summary>
        public string VDIConnect
        {
            get
            {
                // The stored value is upper-cased before matching, so "usb" and "USB" give the
                // same text. "1" and "LAN" share a string id, as do "2" and "USB", and "4" and
                // "WIRELESS". "8" has its own id, and anything else, including empty, takes the
                // default.
                switch (_VDIConnect.ToUpper())
                {
                    case "1":
                        return VdsString.GetVdsString(2514);

                    case "2":
                        return VdsString.GetVdsString(2515);

                    case "4":
                        return VdsString.GetVdsString(2516);

                    case "8":
                        return VdsString.GetVdsString(2517);

                    case "LAN":
                        return VdsString.GetVdsString(2514);

                    case "USB":
                        return VdsString.GetVdsString(2515);

                    case "WIRELESS":
                        return VdsString.GetVdsString(2516);

                    default:
                        return VdsString.GetVdsString(2513);
                }
            }
            set { _VDIConnect = value; }
        }

        /// <summary>
        /// Gets OSVersion
        /// </summary>
        public string OSVersion
        {
            get
            {
                try
                {
                    // Only the first and third characters of the version string are used. For
                    // "6.2.9200.0" they are "6" and "2", giving the Windows 10 text. Other "6.x"
                    // versions give Windows 7 and "5.x" gives Windows XP, each followed by a
                    // string chosen by Is64BitOperatingSystem.
                    string _WinVer = System.Environment.OSVersion.Version.ToString().Substring(0, 1);
                    string _WinMinVer = System.Environment.OSVersion.Version.ToString().Substring(2, 1);
                    switch (_WinVer)
                    {
                        case "5":
                            return "Windows XP " + (System.Environment.Is64BitOperatingSystem ? VdsString.GetVdsString(2519) : VdsString.GetVdsString(2518));

                        case "6":
                            if (_WinMinVer == "2")
                            {
                                return "Windows 10 " + (System.Environment.Is64BitOperatingSystem ? VdsString.GetVdsString(2519) : VdsString.GetVdsString(2518));
                            }
                            else
                            {
                                return "Windows 7 " + (System.Environment.Is64BitOperatingSystem ? VdsString.GetVdsString(2519) : VdsString.GetVdsString(2518));
                            }

                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A version string too short for Substring throws here. The exception is
                    // printed to the console and the getter falls through to "Unknown System", as
                    // it also does for any major digit other than 5 or 6.
                    System.Console.WriteLine(ex.ToString());
                }
                return "Unknown System";
            }
        }

        public string PrintTime
        {
            // Evaluated on every read, so two reads can differ. No culture is given, so the '/'
            // and ':' separators follow the current culture.
            get { return DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"); }
        }

        /// <summary>
        /// Gets Vin
        /// </summary>
        public string Vin
        {
            get { return _Vin; }
            set { _Vin = value; }
        }

        /// <summary>
        /// Gets Odometer
        /// </summary>
        public string Odometer
        {
            get { return _Odometer; }
            set { _Odometer = value; }
        }

        /// <summary>
        /// Gets Description
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Gets FK
        /// </summary>
        public string FK
        {
            get { return _FK; }
            set { _FK = value; }
        }

        public string TestReportHeading
        {
            get { return _TestReportHeading; }
            set { _TestReportHeading = value; }
        }

        /// <summary>
        /// Gets VDIHardwareName
        /// </summary>
        public string VDIHardwareName
        {
            get { return _HardwareName; }
            set { _HardwareName = value; }
        }
    }

    public class ECUData
    {
        /// <summary>
        /// EcuFamily and the two flags have no initialiser, so they start at their type defaults
        /// until set.
        /// </summary>
        private Family ecuFamily;
        private bool _hasHardware;
        private bool _hasConnect;

        private string _Name = "";
        private string _Odometer = "";
        private string _FK = "";

        /// <summary>
        /// Both views start as new empty DataViews rather than null, so they can be read before any
        /// table is attached.
        /// </summary>
        private DataView _ECUInfo = new DataView();
        private DataView _ECUDTCs = new DataView();
        private string _Hardware = "";

        public ECUData()
        {

        }
        public Family EcuFamily
        {
            get { return ecuFamily; }
            set { ecuFamily = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Odometer
        {
            get { return _Odometer; }
            set { _Odometer = value; }
        }

        public string FK
        {
            get { return _FK; }
            set { _FK = value; }
        }

        public DataView ECUInfo
        {
            get { return _ECUInfo; }
            set { _ECUInfo = value; }
        }

        public DataView ECUDTCs
        {
            get { return _ECUDTCs; }
            set { _ECUDTCs = value; }
        }

        public string Hardware
        {
            get { return _Hardware; }
            set { _Hardware = value; }
        }

        /// <summary>
        /// hasHardware and hasConnect are independent flags; neither is derived from the Hardware
        /// string, and setting one leaves the others unchanged.
        /// </summary>
        public bool hasHardware
        {
            get { return _hasHardware; }
            set { _hasHardware = value; }
        }

        public bool hasConnect
        {
            get { return _hasConnect; }
            set { _hasConnect = value; }
        }
    }
}
