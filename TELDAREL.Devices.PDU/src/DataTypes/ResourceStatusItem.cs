using TELDAREL.Devices.PDU.Configuration;

namespace TELDAREL.Devices.PDU.DataTypes
{
  /// <summary>
  /// Holds resource status entries with the item type fixed to resource status.
  /// </summary>
  public class ResourceStatusItem
  {
    #region public properties
    /// <summary>
    /// ResourceStatusItem ItemType
    /// </summary>
    public T_PDU_IT ItemType
    {
      get { return _itemType; }
    }

    /// <summary>
    /// ResourceStatusItem NumEntries
    /// </summary>
    public uint NumEntries
    {
      get { return _numEntries; }
    }

    /// <summary>
    /// ResourceStatusItem RscStatusDataArray
    /// </summary>
    public PDU_RSC_STATUS_DATA[] RscStatusDataArray
    {
      get { return _rscStatusDataArray; }
    }
    #endregion

    #region fields
    T_PDU_IT _itemType = T_PDU_IT.PDU_IT_RSC_STATUS;
    uint _numEntries = 0u;
    PDU_RSC_STATUS_DATA[] _rscStatusDataArray = null;
    #endregion
    /// <summary>
    /// Constructor with PDU_RSC_STATUS_DATA structure array argument
    /// </summary>
    /// <param name="pduRscStatusDataArray"></param>
    public ResourceStatusItem(PDU_RSC_STATUS_DATA[] pduRscStatusDataArray)
    {
      // The argument is checked but not stored, so NumEntries stays zero and RscStatusDataArray
      // stays null.
      if(pduRscStatusDataArray != null)
      {
      }
    }
  }
}
