using System;
using System.Runtime.InteropServices;
using TELDAREL.Devices.PDU.Configuration;

namespace TELDAREL.Devices.PDU.DataTypes
{
  /// <summary>
  /// Wraps a struct field communication parameter; only one of the session or access timing arrays
  /// is filled, matching ComParamStructType.
  /// </summary>
  public class StructFieldData
  {
    T_PDU_CPST _comParamStructType;

    /// <summary>
    /// Type of the connection establishment.
    /// </summary>
    public T_PDU_CPST ComParamStructType
    {
      get { return _comParamStructType; }
    }

    /// <summary>
    /// The maximum number of entries in the structure memory.
    /// </summary>
    public uint ParamMaxEntries
    {
      get { return _paramMaxEntries; }
    }

    /// <summary>
    /// The actual number of entries in the structure memory.
    /// </summary>
    public uint ParamActEntries
    {
      get { return _paramActEntries; }
    }

    /// <summary>
    /// Specifies the pointer to the array of structures. The type of the structure is specified in the 
    /// ComParamStructType field.
    /// </summary>
    public PDU_PARAM_STRUCT_SESS_TIMING[] SessStructArray
    {
      get { return _sessStructArray; }
    }

    /// <summary>
    /// Specifies the pointer to the array of structures. The type of the structure is specified in the 
    /// ComParamStructType field.
    /// </summary>
    public PDU_PARAM_STRUCT_ACCESS_TIMING[] AccessStructArray
    {
      get { return _accessStructArray; }
    }

    #region fields
    uint _paramMaxEntries = 255u;
    uint _paramActEntries = 0u;
    PDU_PARAM_STRUCT_SESS_TIMING[] _sessStructArray = null;
    PDU_PARAM_STRUCT_ACCESS_TIMING[] _accessStructArray = null;
    #endregion

    /// <summary>
    /// Constructor with MaxEntries, ActEntries and SessionStructArray argument
    /// </summary>
    /// <param name="maxEntries"></param>
    /// <param name="actEntries"></param>
    /// <param name="sessStructArray"></param>
    public StructFieldData(uint maxEntries, uint actEntries, PDU_PARAM_STRUCT_SESS_TIMING[] sessStructArray)
    {
      // Each managed constructor fixes the struct type from the array type it receives, so the
      // type and array always agree.
      _comParamStructType = T_PDU_CPST.PDU_CPST_SESSION_TIMING;
      _paramMaxEntries = maxEntries;
      _paramActEntries = actEntries;
      _sessStructArray = sessStructArray;
    }

    /// <summary>
    /// Constructor with MaxEntries, ActEntries and AccessStructArray argument
    /// </summary>
    /// <param name="maxEntries"></param>
    /// <param name="actEntries"></param>
    /// <param name="accessStructArray"></param>
    public StructFieldData(uint maxEntries, uint actEntries, PDU_PARAM_STRUCT_ACCESS_TIMING[] accessStructArray)
    {
      _comParamStructType = T_PDU_CPST.PDU_CPST_ACCESS_TIMING;
      _paramMaxEntries = maxEntries;
      _paramActEntries = actEntries;
      _accessStructArray = accessStructArray;
    }

    /// <summary>
    /// Constructor with StructField structure argument
    /// </summary>
    /// <param name="structArray">PDU parameter struct</param>
    public StructFieldData(PDU_PARAM_STRUCTFIELD_DATA structArray)
    {
      _comParamStructType = structArray.ComParamStructType;
      _paramMaxEntries = structArray.ParamMaxEntries;
      _paramActEntries = structArray.ParamActEntries;
      // With a null native pointer both arrays stay null, and ToString returns an empty string.
      if(structArray.pStructArray != IntPtr.Zero)
      {
        // The address is taken as a 32-bit integer, so this reading assumes a 32-bit process.
        long lAddr = ((IntPtr)structArray.pStructArray).ToInt64();
        // Any struct type other than access or session timing leaves both arrays null.
        if(structArray.ComParamStructType == T_PDU_CPST.PDU_CPST_ACCESS_TIMING)
        {
          int size = Marshal.SizeOf(typeof(PDU_PARAM_STRUCT_ACCESS_TIMING));
          _accessStructArray = new PDU_PARAM_STRUCT_ACCESS_TIMING[(int)_paramActEntries];
          for(int index = 0; index < _paramActEntries; index++)
          {
            // Each entry is marshalled from the base address plus index times the struct size, so
            // the managed layout must match the native one.
            PDU_PARAM_STRUCT_ACCESS_TIMING pduParamAccessTiming = (PDU_PARAM_STRUCT_ACCESS_TIMING)Marshal.PtrToStructure(new IntPtr(lAddr + (index * size)), typeof(PDU_PARAM_STRUCT_ACCESS_TIMING));
            _accessStructArray[index] = pduParamAccessTiming;
          }
        }
        else if(structArray.ComParamStructType == T_PDU_CPST.PDU_CPST_SESSION_TIMING)
        {
          int size = Marshal.SizeOf(typeof(PDU_PARAM_STRUCT_SESS_TIMING));
          _sessStructArray = new PDU_PARAM_STRUCT_SESS_TIMING[(int)_paramActEntries];
          for(int index = 0; index < _paramActEntries; index++)
          {
            PDU_PARAM_STRUCT_SESS_TIMING pduParamSessTiming = (PDU_PARAM_STRUCT_SESS_TIMING)Marshal.PtrToStructure(new IntPtr(lAddr + (index * size)), typeof(PDU_PARAM_STRUCT_SESS_TIMING));
            _sessStructArray[index] = pduParamSessTiming;
          }
        }
      }
    }

    /// <summary>
    /// Implementation of the Virtual method ToString
    /// </summary>
    /// <returns>String representation of this object</returns>
    public override string ToString()
    {
      if((_sessStructArray == null) && (_accessStructArray == null))
      {
        return string.Empty;
      }
      else
      {
        string pduStructFieldDataArray = string.Empty;
        switch(_comParamStructType)
        {
          case T_PDU_CPST.PDU_CPST_SESSION_TIMING:
            // The header holds the struct type as a number, then the maximum and actual entry
            // counts; the entry fields follow per element.
            pduStructFieldDataArray = string.Format("{0} {1} {2}", ((uint)_comParamStructType).ToString(), _paramMaxEntries.ToString(), _paramActEntries.ToString());
            if(_sessStructArray != null)
            {
              for(int index = 0; index < _sessStructArray.Length; index++)
              {
                pduStructFieldDataArray += string.Format(" {0} {1} {2} {3} {4}", _sessStructArray[index].session.ToString(), _sessStructArray[index].P2Max_high.ToString(), _sessStructArray[index].P2Max_low.ToString(), _sessStructArray[index].P2Star_high.ToString(), _sessStructArray[index].P2Star_low.ToString());
              }
            }
            break;
          case T_PDU_CPST.PDU_CPST_ACCESS_TIMING:
            pduStructFieldDataArray = string.Format("{0} {1} {2}", ((uint)_comParamStructType).ToString(), _paramMaxEntries.ToString(), _paramActEntries.ToString());
            if(_accessStructArray != null)
            {
              for(int index = 0; index < _accessStructArray.Length; index++)
              {
                pduStructFieldDataArray += string.Format(" {0} {1} {2} {3} {4} {5}", _accessStructArray[index].P2Min.ToString(), _accessStructArray[index].P2Max.ToString(), _accessStructArray[index].P3Min.ToString(), _accessStructArray[index].P3Max.ToString(), _accessStructArray[index].P4Min.ToString(), _accessStructArray[index].TimingSet.ToString());
              }
            }
            break;
        }
        return pduStructFieldDataArray;
      }
    }
  }
}
