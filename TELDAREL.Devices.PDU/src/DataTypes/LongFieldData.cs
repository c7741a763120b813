using System;
using System.Runtime.InteropServices;

namespace TELDAREL.Devices.PDU.DataTypes
{
  /// <summary>
  /// Wraps a long field communication parameter whose entries are 32-bit unsigned values.
  /// </summary>
  public class LongFieldData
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
    /// Entries in the long field array.
    /// </summary>
    public uint[] DataArray
    {
      get { return _dataArray; }
    }

    #region fields
    uint _paramMaxLen = 12u;
    uint _paramActLen = 0u;
    uint[] _dataArray = null;
    #endregion

    /// <summary>
    /// Constructor with MaxLen, ActLen and DataArray arguments
    /// </summary>
    /// <param name="maxLen">LongField entries allocated count</param>
    /// <param name="actLen">LongField entries in use</param>
    /// <param name="dataArray">LongField entries</param>
    public LongFieldData(uint maxLen, uint actLen, uint[] dataArray)
    {
      _paramMaxLen = maxLen;
      _paramActLen = actLen;
      // The caller's array is stored as given and may be null; ToString then returns an empty
      // string.
      _dataArray = dataArray;
    }

    /// <summary>
    /// Constructor with LongField structure argument
    /// </summary>
    /// <param name="paramLongFieldData"></param>
    public LongFieldData(PDU_PARAM_LONGFIELD_DATA paramLongFieldData)
    {
      _paramMaxLen = paramLongFieldData.ParamMaxLen;
      _paramActLen = paramLongFieldData.ParamActLen;
      if(paramLongFieldData.pDataArray != IntPtr.Zero)
      {
        // The address is taken as a 32-bit integer, so this reading assumes a 32-bit process.
        long lAddr = ((IntPtr)paramLongFieldData.pDataArray).ToInt64();
        int size = Marshal.SizeOf(typeof(uint));
        _dataArray = new uint[(int)_paramActLen];
        for(int index = 0; index < _paramActLen; index++)
        {
          // Entries are read one at a time at a stride of four bytes, for example entry 2 is at
          // the base address plus 8.
          _dataArray[index] = (uint)Marshal.ReadInt32(new IntPtr(lAddr + (index * size)));
        }
      }
    }


    /// <summary>
    /// Implementation of the Virtual method ToString
    /// </summary>
    /// <returns>String representation of this object</returns>
    public override string ToString()
    {
      if(_dataArray == null)
      {
        return string.Empty;
      }
      else
      {
        string pduLongFieldDataArray = string.Empty;
        pduLongFieldDataArray = string.Format("{0} {1}", _paramMaxLen.ToString(), _paramActLen.ToString());
        for(int index = 0; index < _dataArray.Length; index++)
        {
          // Entries are printed in decimal after the max and actual lengths, separated by spaces.
          pduLongFieldDataArray += " " + _dataArray[index].ToString();
        }
        return pduLongFieldDataArray;
      }
    }
  }
}
