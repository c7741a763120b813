using System;
using NLog;

namespace TELDAREL.Devices.PDU.DataTypes
{
  /// <summary>
  /// Holds one unique response identifier with the communication parameters that belong to it.
  /// </summary>
  public class EcuUniqueRespData
  {
    #region public properties
    /// <summary>
    /// EcuUniqueRespData UniqueRespIdentifier
    /// </summary>
    public uint UniqueRespIdentifier
    {
      get { return _uniqueRespIdentifier; }
    }

    /// <summary>
    /// EcuUniqueRespData NumParamItems
    /// </summary>
    public uint NumParamItems
    {
      get 
      {
        // A null parameter array is reported as zero items rather than throwing.
        if(_paramItems == null)
        {
          return 0u;
        }
        return (uint)_paramItems.Length;
      }
    }

    /// <summary>
    /// EcuUniqueRespData ParamItems
    /// </summary>
    public ComParam[] ParamItems
    {
      get { return _paramItems; }
    }
    #endregion

    #region fields
    uint _uniqueRespIdentifier;
    ComParam[] _paramItems = null;
    #endregion

    /// <summary>
    /// Constructor without argument
    /// </summary>
    public EcuUniqueRespData()
    {
      // The identifier defaults to zero when none is supplied.
      _uniqueRespIdentifier = 0x00000000;
      _paramItems = null;
    }
    /// <summary>
    /// Constructor with UniqueRespIdentifier, ParamItemArray arguments
    /// </summary>
    /// <param name="uniqueRespId">Unique response identifier</param>
    /// <param name="paramArray">Array of parameters to set in that unique response</param>
    public EcuUniqueRespData(uint uniqueRespId, ComParam[] paramArray)
    {
      _uniqueRespIdentifier = uniqueRespId;
      // The array is stored by reference, so later changes by the caller are visible through
      // ParamItems.
      _paramItems = paramArray;
    }
    /// <summary>
    /// Constructor with ParamItemArray argument.
    /// </summary>
    /// <param name="paramArray">Array of parameters to set in that unique response</param>
    public EcuUniqueRespData(ComParam[] paramArray)
    {
      _uniqueRespIdentifier = 0x00000000;
      _paramItems = paramArray;
    }
  }
}
