using System;
using System.Runtime.InteropServices;

namespace TELDAREL.Devices.PDU.DataTypes
{
  /// <summary>
  /// Wraps a byte field communication parameter, built either from managed values or from the
  /// driver's native structure.
  /// </summary>
  public class ByteFieldData
  {
    /// <summary>
    /// The allocated memory in the parameter data array.
    /// </summary>
    public uint ParamMaxLen
    {
      get { return _paramMaxLen; }
    }

    /// <summary>
    /// The actual used memory in the parameter data array.
    /// </summary>
    public uint ParamActLen
    {
      get { return _paramActLen; }
    }

    /// <summary>
    /// Entries in the byte field array.
    /// </summary>
    public byte[] DataArray
    {
      get { return _dataArray; }
    }

    #region fields
    uint _paramMaxLen = 12u;
    uint _paramActLen = 0u;
    byte[] _dataArray = null;
    #endregion

    /// <summary>
    /// Constructor with MaxLen, ActLen and DataArray arguments.
    /// </summary>
    /// <param name="maxLen"></param>
    /// <param name="actLen"></param>
    /// <param name="dataArray"></param>
    public ByteFieldData(uint maxLen, uint actLen, byte[] dataArray)
    {
      _paramMaxLen = maxLen;
      _paramActLen = actLen;
      if(dataArray != null)
      {
        _dataArray = dataArray;
      }
    }

    /// <summary>
    /// Constructor with ByteField structure arguments.
    /// </summary>
    /// <param name="paramByteFieldData"></param>
    public ByteFieldData(PDU_PARAM_BYTEFIELD_DATA paramByteFieldData)
    {
      _paramMaxLen = paramByteFieldData.ParamMaxLen;
      _paramActLen = paramByteFieldData.ParamActLen;
      if(paramByteFieldData.pDataArray != IntPtr.Zero)
      {
        // The array is sized by the actual length, not the allocated maximum, so only used bytes
        // are copied from native memory.
        _dataArray = new byte[_paramActLen];
        // Copies the native bytes into managed memory, so the object stays readable after the
        // driver frees its buffer.
        Marshal.Copy(paramByteFieldData.pDataArray, _dataArray, 0, (int)paramByteFieldData.ParamActLen);
      }
    }

    /// <summary>
    /// Implementation of the Virtual method ToString
    /// </summary>
    /// <returns>String representation of this object</returns>
    public override string ToString()
    {
      // A null array yields an empty string even when the lengths are set, so no length values are
      // logged without data.
      if(_dataArray == null)
      {
        return string.Empty;
      }
      else
      {
        string pduByteFieldDataArray = string.Empty;
        pduByteFieldDataArray = string.Format("{0} {1}", _paramMaxLen.ToString(), _paramActLen.ToString());
        for(int index = 0; index < _dataArray.Length; index++)
        {
          // Each byte is printed as two hex digits, for example 10 becomes "0x0A".
          pduByteFieldDataArray += " 0x" + _dataArray[index].ToString("X").PadLeft(2, '0');
        }
        return pduByteFieldDataArray;
      }
    }
  }
}
