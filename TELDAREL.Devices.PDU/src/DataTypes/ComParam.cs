using System;
using System.Runtime.InteropServices;
using TELDAREL.Devices.PDU.Configuration;
using NLog;

namespace TELDAREL.Devices.PDU.DataTypes
{
  /// <summary>
  /// A communication parameter whose data lives in exactly one of four fields, chosen by
  /// ComParamDataType.
  /// </summary>
  public class ComParam
  {
    #region public properties
    public string ComParamName
    {
      get { return _comParamName; }
    }

    public uint ComParamId
    {
      get { return _comParamId; }
    }

    public T_PDU_PT ComParamDataType
    {
      get { return _comParamType; }
    }

    public T_PDU_PC ComParamClass
    {
      get { return _comParamClass; }
    }

    public uint DataOfUint
    {
      get { return _dataOfUint; }
    }

    public ByteFieldData DataOfByteField
    {
      get { return _dataOfByteField; }
    }

    public StructFieldData DataOfStructField
    {
      get { return _dataOfStructField; }
    }

    public LongFieldData DataOfLongField
    {
      get { return _dataOfLongField; }
    }
    #endregion

    #region fields
    /// <summary>
    /// One logger is shared by all instances.
    /// </summary>
    static private Logger _logger = LogManager.GetCurrentClassLogger();

    string _comParamName = string.Empty;
    uint _comParamId = 0x00000000;
    T_PDU_PT _comParamType;
    T_PDU_PC _comParamClass;
    uint _dataOfUint = 0x00000000;
    ByteFieldData _dataOfByteField = null;
    StructFieldData _dataOfStructField = null;
    LongFieldData _dataOfLongField = null;
    #endregion

    /// <summary>
    /// Constructor with name, id, paramClass, ucData arguments.
    /// </summary>
    /// <param name="name">ComParam short name</param>
    /// <param name="id">ComParam object id</param>
    /// <param name="paramClass">The PDU API communcation parameter class</param>
    /// <param name="data">The communcation parameter data of uint for the specified communication parameter</param>
    public ComParam(string name, uint id, T_PDU_PC paramClass, uint data)
    {
      _comParamName = name;
      _comParamId = id;
      // Each typed constructor fixes the data type from its argument, so the type always matches
      // the field that holds the value.
      _comParamType = T_PDU_PT.PDU_PT_UNUM32;
      _comParamClass = paramClass;
      _dataOfUint = data;
    }

    /// <summary>
    /// Constructor with name, id, paramClass, ucData arguments.
    /// </summary>
    /// <param name="name">ComParam short name</param>
    /// <param name="id">ComParam object id</param>
    /// <param name="paramClass">The PDU API communcation parameter class</param>
    /// <param name="byteFieldData">The communcation parameter data of byte array for the specified communication parameter</param>
    public ComParam(string name, uint id, T_PDU_PC paramClass, ByteFieldData byteFieldData)
    {
      _comParamName = name;
      _comParamId = id;
      _comParamType = T_PDU_PT.PDU_PT_BYTEFIELD;
      _comParamClass = paramClass;
      _dataOfByteField = byteFieldData;
    }

    /// <summary>
    /// Constructor with name, id, paramClass, ucData arguments.
    /// </summary>
    /// <param name="name">ComParam short name</param>
    /// <param name="id">ComParam object id</param>
    /// <param name="paramClass">The PDU API communcation parameter class</param>
    /// <param name="structFieldData">The communcation parameter data of struct for the specified communication parameter</param>
    public ComParam(string name, uint id, T_PDU_PC paramClass, StructFieldData structFieldData)
    {
      _comParamName = name;
      _comParamId = id;
      _comParamType = T_PDU_PT.PDU_PT_STRUCTFIELD;
      _comParamClass = paramClass;
      _dataOfStructField = structFieldData;
    }

    /// <summary>
    /// Constructor with name, id, paramClass, ucData arguments.
    /// </summary>
    /// <param name="name">ComParam short name</param>
    /// <param name="id">ComParam object id</param>
    /// <param name="paramClass">The PDU API communcation parameter class</param>
    /// <param name="longFieldData">The communcation parameter data of long for the specified communication parameter</param>
    public ComParam(string name, uint id, T_PDU_PC paramClass, LongFieldData longFieldData)
    {
      _comParamName = name;
      _comParamId = id;
      _comParamType = T_PDU_PT.PDU_PT_LONGFIELD;
      _comParamClass = paramClass;
      _dataOfLongField = longFieldData;
    }

    /// <summary>
    /// Constructor with PDU_PARAM_ITEM argument
    /// </summary>
    /// <param name="paramItem"></param>
    public ComParam(PDU_PARAM_ITEM paramItem)
    {
      // This constructor leaves the name empty; use the overload with a name when one is needed
      // for display.
      _comParamId = paramItem.ComParamId;
      _comParamClass = paramItem.ComParamClass;
      _comParamType = paramItem.ComParamDataType;
      // The native data pointer is read according to the declared type, so a wrong type would
      // misread the memory.
      switch(_comParamType)
      {
        case T_PDU_PT.PDU_PT_UNUM32:
          // A 32-bit value is read directly from the data pointer.
          _dataOfUint = (uint)Marshal.ReadInt32(paramItem.pComParamData);
          break;
        case T_PDU_PT.PDU_PT_BYTEFIELD:
          // Field types first marshal the native header structure and then copy its array into
          // managed memory.
          PDU_PARAM_BYTEFIELD_DATA pduByteData = (PDU_PARAM_BYTEFIELD_DATA)Marshal.PtrToStructure(paramItem.pComParamData, typeof(PDU_PARAM_BYTEFIELD_DATA));
          _dataOfByteField = new ByteFieldData(pduByteData);
          break;
        case T_PDU_PT.PDU_PT_STRUCTFIELD:
          PDU_PARAM_STRUCTFIELD_DATA pduStructData = (PDU_PARAM_STRUCTFIELD_DATA)Marshal.PtrToStructure(paramItem.pComParamData, typeof(PDU_PARAM_STRUCTFIELD_DATA));
          _dataOfStructField = new StructFieldData(pduStructData);
          break;
        case T_PDU_PT.PDU_PT_LONGFIELD:
          PDU_PARAM_LONGFIELD_DATA pduLongData = (PDU_PARAM_LONGFIELD_DATA)Marshal.PtrToStructure(paramItem.pComParamData, typeof(PDU_PARAM_LONGFIELD_DATA));
          _dataOfLongField = new LongFieldData(pduLongData);
          break;
        default:
          // Unknown types are logged and leave every data field at its default.
          _logger.Warn("Current PDU standard havn't define parameter of type[{0}]", _comParamType.ToString());
          break;
      }
    }

    /// <summary>
    /// Constructor with name and PDU_PARAM_ITEM arguments
    /// </summary>
    /// <param name="name">ComParam short name</param>
    /// <param name="paramItem"></param>
    public ComParam(string name, PDU_PARAM_ITEM paramItem)
    {
      _comParamName = name;
      _comParamId = paramItem.ComParamId;
      _comParamClass = paramItem.ComParamClass;
      _comParamType = paramItem.ComParamDataType;
      switch(_comParamType)
      {
        case T_PDU_PT.PDU_PT_UNUM32:
          _dataOfUint = (uint)Marshal.ReadInt32(paramItem.pComParamData);
          break;
        case T_PDU_PT.PDU_PT_BYTEFIELD:
          PDU_PARAM_BYTEFIELD_DATA pduByteData = (PDU_PARAM_BYTEFIELD_DATA)Marshal.PtrToStructure(paramItem.pComParamData, typeof(PDU_PARAM_BYTEFIELD_DATA));
          _dataOfByteField = new ByteFieldData(pduByteData);
          break;
        case T_PDU_PT.PDU_PT_STRUCTFIELD:
          PDU_PARAM_STRUCTFIELD_DATA pduStructData = (PDU_PARAM_STRUCTFIELD_DATA)Marshal.PtrToStructure(paramItem.pComParamData, typeof(PDU_PARAM_STRUCTFIELD_DATA));
          _dataOfStructField = new StructFieldData(pduStructData);
          break;
        case T_PDU_PT.PDU_PT_LONGFIELD:
          PDU_PARAM_LONGFIELD_DATA pduLongData = (PDU_PARAM_LONGFIELD_DATA)Marshal.PtrToStructure(paramItem.pComParamData, typeof(PDU_PARAM_LONGFIELD_DATA));
          _dataOfLongField = new LongFieldData(pduLongData);
          break;
        default:
          _logger.Warn("Current PDU standard havn't define parameter of type[{0}]", _comParamType.ToString());
          break;
      }
    }

    /// <summary>
    /// Implementation of the Virtual method ToString
    /// </summary>
    /// <returns>String representation of this object</returns>
    public override string ToString()
    {
      // A parameter id of 0xFFFFFFFE prints as an empty string.
      if (_comParamId == 0xFFFFFFFE)
      {
          return string.Empty;
      }
      string comParamInfo = string.Empty;
      // Only the field matching the type is used; if that field is null, the call throws.
      switch(_comParamType)
      {
        case T_PDU_PT.PDU_PT_UNUM32:
          comParamInfo = _dataOfUint.ToString();
          break;
        case T_PDU_PT.PDU_PT_BYTEFIELD:
          comParamInfo = _dataOfByteField.ToString();
          break;
        case T_PDU_PT.PDU_PT_LONGFIELD:
          comParamInfo = _dataOfLongField.ToString();
          break;
        case T_PDU_PT.PDU_PT_STRUCTFIELD:
          comParamInfo = _dataOfStructField.ToString();
          break;
      }
      return comParamInfo;
    }
  }

}
