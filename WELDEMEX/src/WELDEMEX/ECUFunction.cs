/*
 * Gathers the database rows of one service and service-unit pair into RawData objects chosen by
 * the SERUNFRTYNAME column: REQUEST, ANSWEROK or ANSWERKO. The row constructor takes the pair's
 * first row and sets the job name and the pair. The list builders then pass each later row of the
 * same pair to append, which files it by the same rule. Rows of any other frame type are dropped.
 */
using System;
using System.Data;

namespace WELDEMEX
{
    public class ECUFunction
    {
        public string m_JobName;
        /// <summary>
        /// Together with ServiceUnitName, the list builders compare this with each next row's
        /// SERSNAME to choose between append and a new entry; the comparison is exact and
        /// case-sensitive.
        /// </summary>
        public string ServiceName;
        public string ServiceUnitName;
        public RawData m_RequestRawData;
        public RawData m_ResponseOKRawData;
        public RawData m_ResponseKORawData;
        public RawData m_ResponseKOSubRawData;
        public RawData m_ResponseOKSubRawData;
        public FunctionType m_FunctionType;
        public enum FunctionType
        {
            FUNCTION_MUST = 0,
            FUNCTION_OPTIONAL = 1
        }

        public ECUFunction()
        {
        }

        /// <summary>
        /// The DataRow must carry SERSNAME, SERUNSNAME and SERUNFRTYNAME; a missing column makes
        /// the DataRow indexer throw.
        /// </summary>
        public ECUFunction(string VehicleName, string JobName, DataRow rd)
        {
            this.m_JobName = JobName;

            this.ServiceName = rd["SERSNAME"].ToString();
            this.ServiceUnitName = rd["SERUNSNAME"].ToString();

            string SERUNFRTYNAME = rd["SERUNFRTYNAME"].ToString();

            // Frame type names are matched exactly, so a value such as 'answerok' falls through
            // all three branches and the row is dropped.
            if (SERUNFRTYNAME.Equals("ANSWERKO"))
            {
                if (this.m_ResponseKORawData == null)
                {
                    this.m_ResponseKORawData = new RawData(VehicleName, rd);
                }
                else
                {
                    this.m_ResponseKORawData.append(VehicleName, rd, Convert.ToInt32(rd["ISPLEVEL"].ToString()) - 1);
                }
            }
            else if (SERUNFRTYNAME.Equals("ANSWEROK"))
            {
                if (this.m_ResponseOKRawData == null)
                {
                    this.m_ResponseOKRawData = new RawData(VehicleName, rd);
                }
                else
                {
                    this.m_ResponseOKRawData.append(VehicleName, rd, Convert.ToInt32(rd["ISPLEVEL"].ToString()) - 1);
                }
            }
            else if (SERUNFRTYNAME.Equals("REQUEST"))
            {
                if (this.m_RequestRawData == null)
                {
                    this.m_RequestRawData = new RawData(VehicleName, rd);
                }
                else
                {
                    this.m_RequestRawData.append(VehicleName, rd, Convert.ToInt32(rd["ISPLEVEL"].ToString()) - 1);
                }
            }
        }

        public void append(string VehicleName, DataRow rd)
        {
            string SERUNFRTYNAME = rd["SERUNFRTYNAME"].ToString();

            if (SERUNFRTYNAME.Equals("ANSWERKO"))
            {
                // A frame type first seen after construction still gets a new RawData here, e.g. a
                // REQUEST row arriving after the ANSWEROK rows.
                if (this.m_ResponseKORawData == null)
                {
                    this.m_ResponseKORawData = new RawData(VehicleName, rd);
                }
                else
                {
                    // ISPLEVEL is read as text and parsed, so an empty or non-numeric value throws
                    // FormatException; the level passed on is one lower, e.g. ISPLEVEL 2 is passed
                    // as 1.
                    this.m_ResponseKORawData.append(VehicleName, rd, Convert.ToInt32(rd["ISPLEVEL"].ToString()) - 1);
                }
            }
            else if (SERUNFRTYNAME.Equals("ANSWEROK"))
            {
                if (this.m_ResponseOKRawData == null)
                {
                    this.m_ResponseOKRawData = new RawData(VehicleName, rd);
                }
                else
                {
                    this.m_ResponseOKRawData.append(VehicleName, rd, Convert.ToInt32(rd["ISPLEVEL"].ToString()) - 1);
                }
            }
            else if (SERUNFRTYNAME.Equals("REQUEST"))
            {
                if (this.m_RequestRawData == null)
                {
                    this.m_RequestRawData = new RawData(VehicleName, rd);
                }
                else
                {
                    this.m_RequestRawData.append(VehicleName, rd, Convert.ToInt32(rd["ISPLEVEL"].ToString()) - 1);
                }
            }
        }
    }

}
