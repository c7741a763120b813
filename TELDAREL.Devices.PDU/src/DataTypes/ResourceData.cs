using System;
using System.Linq;
using System.Text;
using TELDAREL.Devices.PDU.Configuration;

namespace TELDAREL.Devices.PDU.DataTypes
{
  /// <summary>
  /// Groups a bus type, a protocol and the connector pins requested for communication.
  /// </summary>
  public class ResourceData
  {
    #region public properties
    public uint BusTypeId
    {
      get { return _busTypeId; }
    }

    public uint ProtocolId
    {
      get { return _protocolId; }
    }

    public uint NumPinData
    {
      get 
      {
        if(_dlcPinData == null)
        {
          return 0u;
        }
        return (uint)_dlcPinData.Length;
      }
    }

    /// <summary>
    /// Builds a new native pin array on each read, so changes to the returned array do not affect
    /// this object.
    /// </summary>
    public PDU_PIN_DATA[] DlcPinData
    {
      get 
      { 
        if(_dlcPinData == null)
        {
          return null;
        }
        PDU_PIN_DATA[]  pduPinDataArray = new PDU_PIN_DATA[_dlcPinData.Length];
        for(int index = 0; index < pduPinDataArray.Length; index++)
        {
          pduPinDataArray[index].DLCPinNumber = _dlcPinData[index].PinNumber;
          // The pin's object id is used as the pin type id.
          pduPinDataArray[index].DLCPinTypeId = _dlcPinData[index].Id;
        }
        return pduPinDataArray;
      }
    }
    #endregion

    #region fields
    /// <summary>
    /// Both ids default to 0xFFFFFFFE until the constructor sets them.
    /// </summary>
    uint _busTypeId = 0xFFFFFFFE;
    uint _protocolId = 0xFFFFFFFE;
    PinData[] _dlcPinData = null;
    #endregion

    /// <summary>
    /// Constructor with busTypeId, protocolId and dlcPinData arguments.
    /// </summary>
    /// <param name="busTypeId">The requested interface type for communicating with the ECUs</param>
    /// <param name="protocolId">The requested protocol type for communicating with the ECUs</param>
    /// <param name="dlcPinData">Array of PinData describing the pins and their assignment on the connector</param>
    public ResourceData(uint busTypeId, uint protocolId, PinData[] dlcPinData)
    {
      _busTypeId = busTypeId;
      _protocolId = protocolId;
      _dlcPinData = dlcPinData;
    }

    /// <summary>
    /// Implementation of Virtual method ToString
    /// </summary>
    /// <returns>String representation of this object</returns>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      if(_dlcPinData != null)
      {
        foreach(PinData pinData in _dlcPinData)
        {
          // Each pin is wrapped in angle brackets and followed by two spaces.
          sb.Append("<").Append(pinData.ToString()).Append(">  ");
        }
      }
      string output = string.Format("ResourceData: [ BusTypeId = {0}], [ProtocolId = {1}], [ Pin Data = {2}]",
                                    _busTypeId, _protocolId, sb.ToString());

      return output;
    }
    
  }
}
