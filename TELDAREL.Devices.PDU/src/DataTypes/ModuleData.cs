using System;
using System.Linq;
using TELDAREL.Devices.PDU.Configuration;

namespace TELDAREL.Devices.PDU.DataTypes
{
  /// <summary>
  /// Holds the description and status of one module, built from the driver's module structure.
  /// </summary>
  public class ModuleData
  {
    #region public properties
    /// <summary>
    /// The global unique type ID for identifying a specific module.
    ///</summary>
    public uint ModuleTypeId
    {
      get { return _moduleTypeId; }
    }

    /// <summary>
    /// The module handle.
    /// </summary>
    public uint ModuleHandle
    {
      get { return _hMod; }
    }

    /// <summary>
    /// The vendor name for the module.
    /// </summary>
    public string VendorModuleName
    {
      get 
      {
        // When the name contains single quotes, the text between the first pair is returned, for
        // example "A'B'C" gives "B".
        if(_vendorModuleName.Contains("'"))
        {
          string[] modInfos = _vendorModuleName.Split(new string[] { "'" }, StringSplitOptions.RemoveEmptyEntries);
          // With only one non-empty piece, the full name is returned unchanged.
          if(modInfos.Length > 1)
          {
            return modInfos[1];
          }
        }
        return _vendorModuleName;
      }
    }

    /// <summary>
    /// Additional vendor specific information about the module.
    /// </summary>
    public string VendorAdditionalInfo
    {
      get { return _vendorAdditionalInfo; }
    }

    /// <summary>
    /// The supplied module status.
    /// </summary>
    public T_PDU_STATUS ModuleStatus
    {
      get { return _moduleStatus; }
      // The status is the only settable value, so it can be updated when the module state changes.
      set { _moduleStatus = value; }
    }
    #endregion

    #region fields
    uint _moduleTypeId = 0x0000;
    uint _hMod = 0x0000;
    string _vendorModuleName = string.Empty;
    string _vendorAdditionalInfo = string.Empty;
    T_PDU_STATUS _moduleStatus = T_PDU_STATUS.PDU_MODST_NOT_AVAIL;
    #endregion

    /// <summary>
    /// Constructor without argument
    /// </summary>
    public ModuleData()
    {
    }

    /// <summary>
    /// Constructor with ModuleData argument
    /// </summary>
    /// <param name="moduleData"></param>
    public ModuleData(PDU_MODULE_DATA moduleData)
    {
      _moduleTypeId = moduleData.ModuleTypeId;
      _hMod = moduleData.hMod;
      _vendorModuleName = moduleData.pVendorModuleName;
      _vendorAdditionalInfo = moduleData.pVendorAdditionalInfo;
      _moduleStatus = moduleData.ModuleStatus;
    }
  }
}
