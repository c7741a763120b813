/*
 * Loads the parameter layout of six RDDTCS service units, under whatever service they belong to,
 * for one ECU from the diagnose database. It groups the rows into one ECUFunction per service and
 * unit pair, held in this list.
 */
using System;
using System.Collections.Generic;

namespace WELDEMEX
{
    class ECUFunction_2005 : List<ECUFunction>
    {
        public ECUFunction_2005(String VehicleName, String ECUName, String JobName)
        {
            // The order of names in the IN list has no effect, since results are sorted by
            // service, unit, frame type, level, byte position and parameter name.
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
                @" f.SERUNSNAME in ('RDDTCS_1F','RDDTCS_3F','RDDTCS_5F','RDDTCS_2F','RDDTCS_4F','RDDTCS_6F') " +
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

                // The sort puts service and unit first after the ECU name, so rows of one pair
                // arrive together.
                foreach (System.Data.DataRow row in d_Table.Rows)
                {
                    // A matching row extends the current function, and any other starts a new one.
                    // Example: rows (A, RDDTCS_1F), (A, RDDTCS_1F), (A, RDDTCS_2F) give two
                    // functions, the first built from two rows.
                    if ((function != null) && function.ServiceName.Equals(row["SERSNAME"].ToString()) && (function.ServiceUnitName.Equals(row["SERUNSNAME"].ToString())))
                    {
                        function.append(VehicleName, row);
                    }
                    else
                    {
                        // The new function is added to the list immediately, so later appends
                        // change that list entry.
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
