/*
 * Loads diagnostic metadata for one vehicle's ECU from a database through DBInstance.GetDatable
 * and maps the rows onto plain objects. JobServices queries the services and service units linked
 * to an ECU name. RawData turns parameter rows into RawData_Parameter entries and runs further
 * queries on the same vehicle for each parameter's state list and conversion factors. Calling
 * append once per row, in row order, builds a chain of RawData objects by nesting level. The three
 * query methods catch every exception and return an empty list or null, while conversion errors in
 * the row mapping itself are not caught there.
 */
using System.Collections.Generic;
using DBInstancenamespace;
using System;

namespace WELDEMEX
{
    /// <summary>
    /// Holds one service and service-unit name pair as filled by JobServices; both fields stay null
    /// until set.
    /// </summary>
    public class JobService
    {
        public string ServiceName;
        public string ServiceUnitName;
    }


    /// <summary>
    /// The whole list is filled by the constructor; there is no reload after construction.
    /// </summary>
    class JobServices : List<JobService>
    {
        public JobServices(string VehicleName, string ECUName)
        {

            // The joins run from parameter assignments up through frames, units and services to
            // the ECU version, so only services that have at least one parameter appear. DISTINCT
            // removes the duplicates those joins produce for each parameter. Single quotes in
            // ECUName are doubled so the name stays inside the literal, and a null name becomes an
            // empty literal.
            string sqlstr = " SELECT distinct  i.ECUVEECUNAME, g.SERSNAME, f.SERUNSNAME " +
                            " FROM I_SERPAR a  " +
                            " inner join PARAM b on a.PARID = b.PARID" +
                            " inner join DATATYPE l on b.DATTYID = l.DATTYID" +
                            " inner join PARTYPE c on a.PARTYID = c.PARTYID"  +
                            " inner join SERVUNITFRAME d on a.SERUNFRID = d.SERUNFRID " +
                            " inner join SERVUNIT f on d.SERUNID = f.SERUNID " +
                            " inner join SERVICE g on f.SERID = g.SERID "  +
                            " inner join I_ECUSER h on g.SERID = h.SERID " +
                            " inner join ECUVER i on h.ECUVEID = i.ECUVEID " +
                            " where   i.ECUVEECUNAME = '" + (ECUName ?? "").Replace("'", "''") + "'"+
                            " order by i.ECUVEECUNAME, g.SERSNAME, f.SERUNSNAME ";
            try
            {

                System.Data.DataTable datatable = null;
                // A nonzero return code or a null table leaves the list empty; because of the
                // catch below, a failure partway through the loop keeps the rows already added.
                uint ret = DBInstance.GetDatable(VehicleName, DSDORGPC.SESSIONOBJECTS, sqlstr, out datatable);
                if (ret != 0) return;
                if (datatable == null) return;
                JobService js = null;
                foreach (System.Data.DataRow dr in datatable.Rows)
                {
                    js = new JobService();
                    // ECUVEECUNAME is selected for ordering but not stored, since every row
                    // carries the requested name.
                    js.ServiceName = dr["SERSNAME"].ToString();
                    js.ServiceUnitName = dr["SERUNSNAME"].ToString();
                    this.Add(js);
                }
            }
            catch (Exception)
            {

            }


        }
    }

    public class ParameterDisplay
    {
        public string ECUName;
        public string ParaName;
        public string ParaLabelCode;
        public string ParaStringValue;
        public string ParaUnitLabelCode;
        public string ParaUnitStringValue;
        public string ParaFormat;
    }

    /// <summary>
    /// Parameters for one nesting level, with subRawData pointing to the next level, forming a
    /// singly linked chain.
    /// </summary>
    public class RawData : List<RawData_Parameter>
    {
        public RawData subRawData = null;

        public RawData() { }
        /// <summary>
        /// Starts a new level that holds just this row; append uses it to grow the chain.
        /// </summary>
        public RawData(string VehicleName, System.Data.DataRow rd)
        {
            NewRawData_Parameter(VehicleName, rd);
        }

        /// <summary>
        /// 递归查找，并创建结构
        /// </summary>
        /// <param name="level">嵌套层次，从0开始</param>
        public void append(string VehicleName, System.Data.DataRow rd, int level)
        {
            // level drops by one per hop. Example: a level-1 append on a chain without subRawData
            // creates a sub holding the row; a second level-1 append then recurses with level 0
            // and adds to that same sub. A level-2 append on an empty chain also lands at depth 1,
            // because the new sub takes the row whatever level remains.
            if (level == 0)
            {
                NewRawData_Parameter(VehicleName, rd);
            }
            else
            {
                if (this.subRawData == null)
                {
                    this.subRawData = new RawData(VehicleName, rd);
                }
                else
                {
                    this.subRawData.append(VehicleName, rd, level - 1);
                }

            }
        }

        /// <summary>
        /// 结构化搜索创建一个专门的实体类。
        /// </summary>
        private void NewRawData_Parameter(string VehicleName, System.Data.DataRow rd)
        {
            RawData_Parameter rdpt = new RawData_Parameter();

            rdpt.Name = rd["PARSNAME"].ToString();

            // Any value other than exactly "BigEndian", including a DBNull that ToString turns
            // into an empty string, gives LittleEndian.
            rdpt.Direction = (rd["ADDBYTEORDER"].ToString().Equals("BigEndian") ? RawData_Parameter.BitDirect.BigEndian : RawData_Parameter.BitDirect.LittleEndian);

            // Convert.ToInt32 throws on an empty or non-numeric string, and nothing in this method
            // catches that.
            rdpt.BytesInfo.BytePosition = Convert.ToInt32(rd["ISPBYTEPOS"].ToString());

            if (rd.IsNull("ADDBYTELENGTH")) 
            {
                rdpt.BytesInfo.ByteSize = 1;
            }
            else
            {
                rdpt.BytesInfo.ByteSize = Convert.ToInt32(rd["ADDBYTELENGTH"].ToString());
            }

            // The mask is a string of binary digits cut into 8-character groups. Example: 12
            // characters give BitInMask 4 and ByteOfMask 2.
            string Mask = rd["ADDBITMASK"].ToString();
            if (Mask != null && Mask.Length > 0)
            {
                int BitInMask = Mask.Length % 8;    //按字节计算Mask，掩码若非8整数倍，最后一字节取剩余位
                int ByteOfMask = Mask.Length / 8 + (BitInMask > 0 ? 1 : 0);
                rdpt.BytesInfo.Mask = new byte[ByteOfMask];
                // A size of 1, whether defaulted or read from the row, is widened to the mask's
                // byte count, so a 12-character mask gives ByteSize 2; any other size is kept.
                if (rdpt.BytesInfo.ByteSize == 1)
                {
                    rdpt.BytesInfo.ByteSize = ByteOfMask;
                }
                for (int i = 0; i < ByteOfMask; i++)
                {
                    if (BitInMask > 0 && i == ByteOfMask - 1)
                    {
                        // The short last group is parsed as its own number, so "1010" becomes 0x0A
                        // in the low bits rather than 0xA0.
                        rdpt.BytesInfo.Mask[i] = Convert.ToByte(Mask.Substring(i * 8, BitInMask), 2);
                    }
                    else
                    {
                        rdpt.BytesInfo.Mask[i] = Convert.ToByte(Mask.Substring(i * 8, 8), 2);
                    }
                }
            }

            try
            {
                // The column checks let this mapping run on tables from queries that have no
                // dynamic-group columns.
                if (rd.Table.Columns.Contains("DYNVALUEGROUP") && !rd.IsNull("DYNVALUEGROUP"))
                {
                    rdpt.DTCGroup = rd["DYNVALUEGROUP"].ToString();
                }
            }
            catch (IndexOutOfRangeException)
            {
            }

            try
            {
                if (rd.Table.Columns.Contains("DYNBYTEPOS") && !rd.IsNull("DYNBYTEPOS"))
                {
                    rdpt.GroupPosition = Convert.ToInt32(rd["DYNBYTEPOS"].ToString());
                }
                // When the receive-cycle and frame-type columns both exist but are null in this
                // row, GroupPosition is set to 1, overriding any DYNBYTEPOS value read above.
                if (rd.Table.Columns.Contains("SERUNRECEIVECYCLES") &&
                    rd.Table.Columns.Contains("SERUNFRAMETYPE") &&
                    rd.IsNull("SERUNRECEIVECYCLES") &&
                    rd.IsNull("SERUNFRAMETYPE"))
                {
                    rdpt.GroupPosition = 1;
                }
            }
            catch (IndexOutOfRangeException)
            {
            }

            rdpt.DataType.DataTypeName = rd["DATTYNAME"].ToString();
            rdpt.DataType.ParaDataEncode = rd["PARENCODING"].ToString();
            rdpt.DataType.ParaDataType = rd["PARTYPE"].ToString();

            // BCD parameters whose mask spans more than one byte are recast as NUMERIC/SNM/FLOAT,
            // which also sends them into the conversion lookup below.
            if (rdpt.DataType.ParaDataEncode.Equals("BCD") && rdpt.BytesInfo.Mask != null && rdpt.BytesInfo.Mask.Length > 1)
            {
                rdpt.DataType.DataTypeName = "NUMERIC";
                rdpt.DataType.ParaDataEncode = "SNM";
                rdpt.DataType.ParaDataType = "FLOAT";
            }

            if (rdpt.DataType.DataTypeName.Equals("BINARY")||rdpt.DataType.DataTypeName.Equals("BOOLEAN"))
            {
                // With ENUM encoding or no fixed ISPVALUE, the allowed values come from the STATES
                // table, and the row's value is kept only as the default. Otherwise the fixed
                // ISPVALUE becomes a single entry named after the parameter.
                if (rd["PARENCODING"].Equals("ENUM")||
                   rd.IsNull("ISPVALUE"))            
                {
                    rdpt.DataValues = CreateDataValuesbyPARID(VehicleName, Convert.ToInt32(rd["PARID"].ToString()));
                    if (!rd.IsNull("ISPVALUE")) 
                    {
                        rdpt.defaultValue = rd["ISPVALUE"].ToString();
                    }
                }
                else
                {
                    // rdpt was just created, so DataValues is null here and a new list is made.
                    if (rdpt.DataValues == null)
                    { rdpt.DataValues = new List<DataValue>(); }
                    DataValue dv = new DataValue();
                    dv.Name = rd["PARSNAME"].ToString();
                    dv.Value = rd["ISPVALUE"].ToString();
                    rdpt.DataValues.Add(dv);
                }
            }

            if (rdpt.DataType.DataTypeName.Equals("NUMERIC"))
            {
                // DataConvert stays null when CONVFORM has no row for this parameter or the query
                // fails.
                rdpt.DataConvert = CreateDataConvertbyPARID(VehicleName, Convert.ToInt32(rd["PARID"].ToString()));
            }

            this.Add(rdpt);
        }

        private List<DataValue> CreateDataValuesbyPARID(int PARID)
        {
            return null;
        }
        /// <summary>
        /// The list is created lazily, so when there are no rows, an error code or an exception,
        /// the result is null rather than an empty list, and callers must check DataValues for
        /// null.
        /// </summary>
        private List<DataValue> CreateDataValuesbyPARID(string VehicleName, int PARID)
        {
            List<DataValue> dataValues = null;

            string sqlstr = " SELECT  a.STASNAME, a.STAVALUE, a.STAGROUPNAME " +
                            " FROM STATES a  " +
                            " where a.PARID = '" + PARID.ToString() + "'";
            try
            {
                System.Data.DataTable datatable = null;
                uint ret = DBInstance.GetDatable(VehicleName, DSDORGPC.SESSIONOBJECTS, sqlstr, out datatable);
                if (ret != 0) return dataValues;
                if (datatable == null) return dataValues;

                foreach (System.Data.DataRow dr in datatable.Rows)
                {
                    if (dataValues == null) { dataValues = new List<DataValue>(); }

                    DataValue dv = new DataValue();
                    dv.Name = dr["STASNAME"].ToString();
                    dv.Value = dr["STAVALUE"].ToString();
                    if (!dr.IsNull("STAGROUPNAME"))
                    {
                        // DTCCodeGroup is only set when the row carries a group, so it stays null
                        // otherwise.
                        dv.DTCCodeGroup = dr["STAGROUPNAME"].ToString();
                    }
                    dataValues.Add(dv);
                }
            }
            catch (Exception)
            {
            }

            return dataValues;
        }

        private DataConvert CreateDataConvertbyPARID(int PARID)
        {
            return null;
        }
        /// <summary>
        /// Each row replaces rdpt, so with several CONVFORM rows the last one wins. A null factor
        /// becomes 1, a null offset becomes 0, and a null unit leaves Unit null.
        /// </summary>
        private DataConvert CreateDataConvertbyPARID(string VehicleName, int PARID)
        {
            DataConvert rdpt = null;

            string sqlstr = " SELECT  a.CONFACTOR, a.CONOFFSET, a.CONUNIT " +
                            " FROM CONVFORM a  " +
                            " where a.PARID = '" + PARID.ToString() + "'";
            try
            {
                System.Data.DataTable datatable = null;
                uint ret = DBInstance.GetDatable(VehicleName, DSDORGPC.SESSIONOBJECTS, sqlstr, out datatable);
                if (ret != 0) return rdpt;
                if (datatable == null) return rdpt;

                foreach (System.Data.DataRow drdc in datatable.Rows)
                {
                    rdpt = new DataConvert();
                    if (!drdc.IsNull("CONFACTOR"))
                    {
                        string factorText = drdc["CONFACTOR"].ToString();
                        if (factorText != null)
                        {
                            rdpt.Factor = Convert.ToDouble(factorText);
                        }
                        else
                        {
                            rdpt.Factor = 1;
                        }
                    }
                    else
                    {
                        rdpt.Factor = 1;
                    }

                    if (!drdc.IsNull("CONOFFSET"))
                    {
                        string offsetText = drdc["CONOFFSET"].ToString();
                        if (offsetText != null)
                        {
                            rdpt.Offset = Convert.ToDouble(offsetText);
                        }
                        else
                        {
                            rdpt.Offset = 0;
                        }
                    }
                    else
                    {
                        rdpt.Offset = 0;
                    }

                    if (!drdc.IsNull("CONUNIT"))
                    {
                        rdpt.Unit = drdc["CONUNIT"].ToString();
                    }
                }

            }
            catch (Exception)
            {
            }

            return rdpt;
        }
    }

    /// <summary>
    /// Adds DTC details and the matching service to a request and its function type; Service starts
    /// as an empty object, so its fields can be set directly.
    /// </summary>
    public class RawDatawithService : RequestWithFunctionType
    {
        public string DTC;
        public string DTCGroup;
        public JobService Service = new JobService();
    }

    /// <summary>
    /// Describes one decoded field: its byte layout, type, allowed values and numeric conversion,
    /// as filled by RawData.
    /// </summary>
    public class RawData_Parameter
    {
        public string defaultValue;

        public string Name;
        public enum BitDirect
        {
            LittleEndian = 0,
            BigEndian = 1,
        }

        public BitDirect Direction;
        public BytesInfo BytesInfo = new BytesInfo();
        public DataType DataType = new DataType();
        public List<DataValue> DataValues;
        public DataConvert DataConvert;
        public string DTCGroup;
        /// <summary>
        /// Stays 0 unless DYNBYTEPOS or the null receive-cycle and frame-type case set it.
        /// </summary>
        public int GroupPosition;

        public const string SPECIAL_PARADATAENCODE = "BMP";
        public const double SPECIAL_DATEFACTOR = 1;                 //特殊数据类型日期因子
        public const double SPECIAL_TIMEFACTOR = 2;     
    }

    /// <summary>
    /// Some string fields start as "" and can be compared or joined without null checks; the others
    /// start as null.
    /// </summary>
    public class RealTimeParameter
    {
        public string Name;
        public string RealTimeParameter_RawValue;
        public string RealTimeParameter_Value;
        public string Unit;
        public string IdInner;
        public string LocalTime;

        public string NameLabelCode;
        public string NameLabel;
        public string UnitLabelCode;
        public string UnitLabel;

        public string DataTypeName = "";
        public double Factor;
        public double Offset;

        public string ParaDataEncode = "";
        public string ParaDataType = "";
        public string ParameterType = "";
        public string DispValue = "";
        public string ParameterSaveValue = "";
    }

    public class RequestWithFunctionType
    {
        public string Request;
        public ECUFunction.FunctionType RequestFunctionType;
    }

    public class Snapshot
    {
        public string DTCCode;
        public string DTCStatus;
        public string GroupName;
        /// <summary>
        /// Created empty, so callers can add parameters without allocating the list.
        /// </summary>
        public List<RealTimeParameter> RealTimeParameters = new List<RealTimeParameter>();
    }
}
