using System;
using TELDAREL.Devices.PDU.Configuration;

namespace TELDAREL.Devices.PDU.DataTypes
{
  /// <summary>
  /// A pin object registered with the pin type, pairing a short name and id with its connector pin
  /// number.
  /// </summary>
  public class PinData : PduObject
  {
    #region public properties
    public uint PinNumber
    {
      get { return _pinNumber; }
    }
    #endregion

    #region fields
    uint _pinNumber = 0;
    #endregion

    #region public methods and functions
    /// <summary>
    /// Implementation of Virtual method ToString
    /// </summary>
    /// <returns>String representation of this object</returns>
    public override string ToString()
    {
      // Output looks like "Name 'X', Pin '7'".
      return string.Format("Name '{0}', Pin '{1}'", this.ShortName, this.PinNumber);
    }
    #endregion

    /// <summary>
    /// Constructor with Name, Number, Id arguments
    /// </summary>
    /// <param name="name"></param>
    /// <param name="number"></param>
    /// <param name="id"></param>
    public PinData(string name, uint number, uint id)
      : base(T_PDU_OBJT.PDU_OBJT_PINTYPE, name, id)
    {
      _pinNumber = number;
    }
  }
}
