/*
 * Copies a native PDU_RSC_ID_ITEM_DATA into managed form. The module handle and id count are taken
 * as they are, and the resource ids are read out of unmanaged memory into a uint array.
 */
using System;
using System.Runtime.InteropServices;

namespace TELDAREL.Devices.PDU.DataTypes
{
  public class ResourceIdItemData
  {
    #region Read only propteties
    /// <summary>
    /// ResourceIdItemData hMod
    /// </summary>
    public uint hMod
    {
      get { return _hMod; }
    }

    /// <summary>
    /// ResourceIdItemData NumIds
    /// </summary>
    public uint NumIds
    {
      get { return _numIds; }
    }

    /// <summary>
    /// ResourceIdItemData ResourceIdArray
    /// </summary>
    public uint[] ResourceIdArray
    {
      get { return _resourceIdArray; }
    }
    #endregion

    #region fields
    uint _hMod = 0x00000000;
    uint _numIds = 0x00000000;
    uint[] _resourceIdArray = null;
    #endregion

    /// <summary>
    /// Constructor with PDU_RSC_ID_ITEM_DATA structure argument
    /// </summary>
    /// <param name="rscIdItemData"></param>
    public ResourceIdItemData(PDU_RSC_ID_ITEM_DATA rscIdItemData)
    {
      _hMod = rscIdItemData.hMod;
      _numIds = rscIdItemData.NumIds;
      // When NumIds is zero the pointer is never read and ResourceIdArray stays null, so callers
      // must check for null rather than an empty array.
      if(_numIds != 0)
      {
        long pdata = ((IntPtr)rscIdItemData.pResourceIdArray).ToInt64();
        _resourceIdArray = new uint[_numIds];
        int size = Marshal.SizeOf(typeof(uint));
        for(int index = 0; index < _numIds; index++)
        {
          // Each id is read at the base address plus index times four bytes, so index 2 reads at
          // base + 8. The signed Int32 read is cast back to uint.
          _resourceIdArray[index] = (uint)Marshal.ReadInt32(new IntPtr(pdata + (index * size)));
        }
      }
    }
  }
}
