/*
 * Builds the list of ECU functions for one ECU version from a single query over the parameters of
 * its RDDTCS_2F, RDDTCS_4F and RDDTCS_6F service units. Consecutive rows sharing a service and
 * service unit are folded into one ECUFunction, the first row creating it and later rows passed to
 * its append. The whole list is filled in the constructor; a failed query leaves it empty, and a
 * swallowed exception leaves the functions built so far.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBInstancenamespace;

namespace WELDEMEX
{
    class ECUFunction_2006 : List<ECUFunction>
    {
        public ECUFunction_2006(string VehicleName, string ECUName, string JobName) : base()
        {
            // The ORDER BY puts all rows of one service and service unit next to each other,
            // sorted inside by frame type, ISPLEVEL and byte position; the grouping loop below
            // depends on that adjacency.
            string sql = " SELECT distinct "
               + " i.ECUVEECUNAME, g.SERSNAME, f.SERUNSNAME, e.SERUNFRTYNAME, b.PARID, b.PARSNAME, l.DATTYNAME, b.PARENCODING, b.PARTYPE "
               + " , j.ADDBYTEORDER, a.ISPBYTEPOS, j.ADDBYTELENGTH, a.ISPVALUE, j.ADDBITLENGTH, j.ADDBITMASK "
               + " , a.ISPLEVEL "
               + " FROM I_SERPAR a "
               + " inner join PARAM b on a.PARID = b.PARID "
               + " inner join DATATYPE l on b.DATTYID = l.DATTYID "
               + " inner join PARTYPE c on a.PARTYID = c.PARTYID "
               + " inner join SERVUNITFRAME d on a.SERUNFRID = d.SERUNFRID "
               + " inner join SERVUNITFRAMETYPE e on d.SERUNFRTYID = e.SERUNFRTYID "
               + " inner join SERVUNIT f on d.SERUNID = f.SERUNID "
               + " inner join SERVICE g on f.SERID = g.SERID "
               + " inner join I_ECUSER h on g.SERID = h.SERID "
               + " inner join ECUVER i on h.ECUVEID = i.ECUVEID "
               + " inner join ADDDATA j on a.PARID = j.PARID "
               + " where "
               + " f.SERUNSNAME in ('RDDTCS_2F','RDDTCS_4F','RDDTCS_6F') "
               + " and i.ECUVEECUNAME = '" + (ECUName ?? "").Replace("'", "''") + "' "
               + " order by i.ECUVEECUNAME, g.SERSNAME, f.SERUNSNAME, e.SERUNFRTYNAME, a.ISPLEVEL, a.ISPBYTEPOS, b.PARSNAME ";

            try
            {
                

                DataTable dataTable = null;
                uint res = DBInstance.GetDatable(VehicleName, DSDORGPC.PC, sql, out (dataTable));

                if (res != 0 || dataTable == null)
                {
                    return;
                }

                


                ECUFunction ecuFunc = null;
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    // A row continues the current function only when its SERSNAME and SERUNSNAME
                    // equal the current ServiceName and ServiceUnitName; otherwise a new
                    // ECUFunction starts from it. E.g. rows (S, RDDTCS_2F), (S, RDDTCS_2F), (S,
                    // RDDTCS_4F) give two functions.
                    if (ecuFunc != null && ecuFunc.ServiceName.Equals(dataRow["SERSNAME"].ToString()) && ecuFunc.ServiceUnitName.Equals(dataRow["SERUNSNAME"].ToString()) )
                    {
                        ecuFunc.append(VehicleName, dataRow);
                    }
                    else
                    {
                        ecuFunc = new ECUFunction(VehicleName, JobName, dataRow);
                        this.Add(ecuFunc);
                    }

                }

             }
            catch (Exception ex)
            {

            }
        }
    }
}
