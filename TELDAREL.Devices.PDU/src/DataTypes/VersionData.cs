using System.Collections.Generic;
using NLog;

namespace TELDAREL.Devices.PDU.DataTypes
{
  /// <summary>
  /// Presents the driver's version structure as text, turning packed numbers into dotted versions
  /// and dates.
  /// </summary>
  public class VersionData
  {
    PDU_VERSION_DATA _pduVersionData;

    #region public properties
    public string MVCI_Part1StandardVersion
    {
      get { return TranslateVersionNumber(_pduVersionData.MVCI_Part1StandardVersion); }
    }

    public string MVCI_Part2StandardVersion
    {
      get { return TranslateVersionNumber(_pduVersionData.MVCI_Part2StandardVersion); }
    }

    public string HwSerialNumber
    {
      get { return _pduVersionData.HwSerialNumber.ToString(); }
    }

    public string HwName
    {
      get { return _pduVersionData.HwName; }
    }

    public string HwVersion
    {
      get { return TranslateVersionNumber(_pduVersionData.HwVersion); }
    }

    public string HwDate
    {
      get { return TranslateDateNumber(_pduVersionData.HwDate); }
    }

    public string HwInterface
    {
      get { return _pduVersionData.HwInterface.ToString(); }
    }

    public string FwName
    {
      get { return _pduVersionData.FwName; }
    }

    public string FwVersion
    {
      get { return TranslateVersionNumber(_pduVersionData.FwVersion); }
    }

    public string FwDate
    {
      get { return TranslateDateNumber(_pduVersionData.FwDate); }
    }
  
    public string VendorName
    {
      get { return _pduVersionData.VendorName; }
    }
  
    public string PDUApiSwName
    {
      get { return _pduVersionData.PDUApiSwName; }
    }
  
    public string PDUApiSwVersion
    {
      get { return TranslateVersionNumber(_pduVersionData.PDUApiSwVersion); }
    }
  
    public string PDUApiSwDate
    {
      get { return TranslateDateNumber(_pduVersionData.PDUApiSwDate); }
    }
    #endregion

    private static Logger logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Constructor with VersionData argument
    /// </summary>
    /// <param name="versionData"></param>
    public VersionData(PDU_VERSION_DATA versionData)
    {
      _pduVersionData = versionData;
    }

    /// <summary>
    /// Get the version data dictionary(key/value pair) of VCIDriver info
    /// </summary>
    /// <returns>VCIDriver version data dictionary(key/value pair)</returns>
    public Dictionary<string, string> GetVersionDataDictionary()
    {
      // Keys are fixed display names that differ from the property names; each value is formatted
      // when the dictionary is built.
      Dictionary<string, string> versionDataDictionary = new Dictionary<string, string>()
      {
        {"MVCIPart1StandardVersion", this.MVCI_Part1StandardVersion},
        {"MVCIPart2StandardVersion", this.MVCI_Part2StandardVersion},
        {"HardwareSerialNumber", this.HwSerialNumber},
        {"HardwareName", this.HwName},
        {"HardwareVersion", this.HwVersion},
        {"HardwareDate", this.HwDate},
        {"HardwareInterface", this.HwInterface},
        {"FirmwareName", this.FwName},
        {"FirmwareVersion", this.FwVersion},
        {"FirmwareDate", this.FwDate},
        {"VendorName", this.VendorName},
        {"PDUApiSoftwareName", this.PDUApiSwName},
        {"PDUApiSoftwareVersion", this.PDUApiSwVersion},
        {"PDUApiSoftwareDate", this.PDUApiSwDate},
      };
      return versionDataDictionary;
    }

    /// <summary>
    /// Translate the version uint32 format to xx.xx.xx.xx format.
    /// </summary>
    /// <param name="versionNum">The version number in uint</param>
    /// <returns>The version in xx.xx.xx.xx format.</returns>
    private string TranslateVersionNumber(uint versionNum)
    {
      string versionFormatStr = string.Empty;

      //To get bit XXX000000000000000000000000000000
      byte byte3 = (byte)((versionNum & 0xff000000) >> 24);
      //To get bit 000XXX0000000000000000
      byte byte2 = (byte)((versionNum & 0x00ff0000) >> 16);
      //To get bit 000000000XXX00000000
      byte byte1 = (byte)((versionNum & 0x0000ff00) >> 8);
      //To get bit 000000000000000XXX
      byte byte0 = (byte)(versionNum & 0x000000ff);
      versionFormatStr = byte3.ToString() + "." + byte2.ToString() + "." + byte1.ToString() + "." + byte0.ToString();
      return versionFormatStr;
    }

    /// <summary>
    /// Translate the date uint32 format to yyyy-mm-dd or yyyy-wk format.<p/>
    /// 
    /// </summary>
    /// <param name="dateNumber">The date number in uint</param>
    /// <returns>The version in yyyy-mm-dd or yyyy-wk format</returns>
    private string TranslateDateNumber(uint dateNumber)
    {
      string moduleDateFormat = string.Empty;

      //To get year in byte(age since 1970 to now)
      byte byte3 = (byte)((dateNumber & 0xff000000) >> 24);
      //To get day in byte(max 31 days)
      byte byte2 = (byte)((dateNumber & 0x00ff0000) >> 16);
      //To get month in byte(max 12 months)
      byte byte1 = (byte)((dateNumber & 0x0000ff00) >> 8);
      //To get week(ISO Standard) value if the year x in miscellaneous with week number of the year
      byte byte0 = (byte)(dateNumber & 0x000000ff);
      // Transalte to correct year age
      int ageYear = byte3 + 1970;

      // A nonzero low byte appends a week number to the date.
      if(byte0 != 0)
      {
        moduleDateFormat = ageYear.ToString() + "-" + byte2.ToString().PadLeft(2, '0') + "-" + byte1.ToString().PadLeft(2, '0') + "  Week:" + byte0.ToString();
      }
      else
      {
        // Output is year, then byte 2, then byte 1, each padded to two digits, for example
        // "2024-05-03".
        moduleDateFormat = ageYear.ToString() + "-" + byte2.ToString().PadLeft(2, '0') + "-" + byte1.ToString().PadLeft(2, '0');
      }
      return moduleDateFormat;
    }
  }
}
