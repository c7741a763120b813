/*
 * Loads the parameter layout of the RDDTCS service unit, under any service, for one ECU from the
 * diagnose database. It groups the rows into one ECUFunction per service and unit pair, held in
 * this list.
 */
using System;
using System.Collections.Generic;

namespace WELDEMEX
{
    class ECUFunction_32 : List<ECUFunction>
    {
        public ECUFunction_32(String VehicleName, String ECUName, String JobName)
        {
            // Only the unit name is filtered. If several services have an RDDTCS unit, each pair
            // becomes its own function, in service name order.
            String sqlFUNC = @" SELECT distinct  i.ECUVEECUNAME " +
                @" , g.SERSNAME " +
                @" , f.SERUNSNAME " +
                @" , e.SERUNFRTYNAME " +
                @" , b.PARID " +
                @" , b.PARSNAME " +
                @" , l.DATTYNAME " +
                @" , b.PARENCODING " +
                @" , b.PARTYPE " +
                @" " +
                @" , j.ADDBYTEORDER   " +
                @" , a.ISPBYTEPOS " +
                @" , j.ADDBYTELENGTH " +
                @" , a.ISPVALUE " +
                @" , j.ADDBITLENGTH " +
                @" , j.ADDBITMASK " +
                @" " +
                @" , a.ISPLEVEL " +
                @" FROM I_SERPAR a " +
                @" inner join PARAM b on a.PARID = b.PARID " +
                @" inner join DATATYPE l on b.DATTYID = l.DATTYID " +
                @" inner join PARTYPE c on a.PARTYID = c.PARTYID " +
                @" inner join SERVUNITFRAME d on a.SERUNFRID = d.SERUNFRID " +
                @" inner join SERVUNITFRAMETYPE e on d.SERUNFRTYID = e.SERUNFRTYID " +
                @" inner join SERVUNIT f on d.SERUNID = f.SERUNID " +
                @" inner join SERVICE g on f.SERID = g.SERID " +
                @" inner join I_ECUSER h on g.SERID = h.SERID " +
                @" inner join ECUVER i on h.ECUVEID = i.ECUVEID " +
                @" inner join ADDDATA j on a.PARID = j.PARID " +
                @" where " +
                @" f.SERUNSNAME = 'RDDTCS'" +
                @" and i.ECUVEECUNAME = '" + ECUName?.Replace("'", "''") + "'" +
                @" order by i.ECUVEECUNAME, g.SERSNAME, f.SERUNSNAME, e.SERUNFRTYNAME, a.ISPLEVEL, a.ISPBYTEPOS, b.PARSNAME ";

            // Any exception ends loading quietly and keeps the functions added so far.
            try
            {
                System.Data.DataTable d_Table = null;
                // A non-zero status or a null table returns with the list empty.
                if ((DBInstancenamespace.DBInstance.GetDatable(VehicleName, DBInstancenamespace.DSDORGPC.PCDV_DIAGNOSE, sqlFUNC, out d_Table) != 0) || (d_Table == null))
                {
                    return;
                }
                ECUFunction function = null;

                // Rows of one service and unit are adjacent because those are the leading sort
                // keys after the ECU name.
                foreach (System.Data.DataRow row in d_Table.Rows)
                {
                    // A matching row is appended to the current function, and any other row opens
                    // a new one. Example: (A, RDDTCS), (A, RDDTCS), (B, RDDTCS) gives two
                    // functions.
                    if ((function != null) && function.ServiceName.Equals(row["SERSNAME"].ToString()) && (function.ServiceUnitName.Equals(row["SERUNSNAME"].ToString())))
                    {
                        function.append(VehicleName, row);
                    }
                    else
                    {
                        // Added at once, so appends from later rows of the group update this list
                        // entry.
                        function = new ECUFunction(VehicleName, JobName,
                             row);
                        this.Add(function);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
