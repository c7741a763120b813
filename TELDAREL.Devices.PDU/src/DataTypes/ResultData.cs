/*
 * Builds a managed copy of a native PDU_RESULT_DATA. The identifiers are copied directly, the
 * optional extra-info structure is marshalled and wrapped in ExtraInfo, and the payload bytes are
 * copied out of unmanaged memory, so the object keeps no pointer into the native buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace TELDAREL.Devices.PDU.DataTypes
{
  public class ResultData
  {
    #region public properties
    public byte[] RxFlag
    {
      get { return _rxFlag; }
    }

    public uint UniqueRespIdentifier
    {
      get { return _uniqueRespIdentifier; }
    }

    public uint AcceptanceId
    {
      get { return _acceptanceId; }
    }

    /// <summary>
    /// ExtraInfo in ResultData
    /// </summary>
    public ExtraInfo ExtraInfoData
    {
      get { return _extraInfo; }
    }

    /// <summary>
    /// ResultData NumDataBytes
    /// </summary>
    public uint NumDataBytes
    {
      get { return _numDataBytes;}
    }

    /// <summary>
    /// ResultData DataBytes
    /// </summary>
    public byte[] DataBytes
    {
      get { return _dataBytes; }
    }
    #endregion

    #region fields
    byte[] _rxFlag = null;
    uint _uniqueRespIdentifier = 0x00000000;
    uint _acceptanceId = 0x00000000;
    byte[] _timestampFlags = null;
    uint _txMsgDoneTimestamp = 0x00000000;
    uint _startMsgTimestamp = 0x00000000;
    ExtraInfo _extraInfo = null;
    uint _numDataBytes = 0x00000000;
    byte[] _dataBytes = null;
    #endregion

    /// <summary>
    /// Constructor with ResultData argument
    /// </summary>
    /// <param name="pduResultData"></param>
    public ResultData(PDU_RESULT_DATA pduResultData)
    {
      _uniqueRespIdentifier = pduResultData.UniqueRespIdentifier;
      _acceptanceId = pduResultData.AcceptanceId;

      // A zero extra-info pointer leaves ExtraInfoData null instead of marshalling from address
      // zero.
      if(pduResultData.pExtraInfo != IntPtr.Zero)
      {
        PDU_EXTRA_INFO pduExtraInfo = (PDU_EXTRA_INFO)Marshal.PtrToStructure(pduResultData.pExtraInfo, typeof(PDU_EXTRA_INFO));
        _extraInfo = new ExtraInfo(pduExtraInfo);
      }
      _numDataBytes = pduResultData.NumDataBytes;
      // With NumDataBytes zero, DataBytes remains null rather than an empty array, and pDataBytes
      // is not read.
      if(_numDataBytes != 0u)
      {
        _dataBytes = new byte[_numDataBytes];
        // Marshal.Copy takes an int length, so the uint count is cast; afterwards DataBytes.Length
        // equals NumDataBytes.
        Marshal.Copy(pduResultData.pDataBytes, _dataBytes, 0, (int)_numDataBytes);
      }
    }
  }
}
