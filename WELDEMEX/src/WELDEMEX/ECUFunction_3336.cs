/*
 * Loads the parameter layout of DTC-clearing service units for one ECU from the diagnose database:
 * units named CLRDTC plus a suffix, under services named CLRDI plus a suffix. It groups the rows
 * into one ECUFunction per service and unit pair, held in this list.
 */
using System;
using System.Collections.Generic;

namespace WELDEMEX
{
    class ECUFunction_3336 : List<ECUFunction>
    {
        public ECUFunction_3336(String VehicleName, String ECUName, String JobName)
        {
            // In LIKE, the underscore matches exactly one character and % any run, so 'CLRDTC_%'
            // needs at least one character after CLRDTC. CLRDTC_1 and CLRDTCX match, CLRDTC alone
            // does not. Within a unit, rows are ordered by frame type and byte position only.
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
                @" where f.SERUNSNAME like ('CLRDTC_%') "+
                @" and g.SERSNAME like ('CLRDI_%') "+
                @" and i.ECUVEECUNAME = '" + ECUName?.Replace("'", "''") + "'" +
                @" order by i.ECUVEECUNAME, g.SERSNAME, f.SERUNSNAME, e.SERUNFRTYNAME, a.ISPBYTEPOS ";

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

                // Service and unit lead the sort after the ECU name, so rows of each pair arrive
                // together.
                foreach (System.Data.DataRow row in d_Table.Rows)
                {
                    // A row matching the current function's service and unit is appended; any
                    // other row starts a new function. Example: (CLRDI_1, CLRDTC_1) twice, then
                    // (CLRDI_1, CLRDTC_2), gives two functions.
                    if ((function != null) && function.ServiceName.Equals(row["SERSNAME"].ToString()) && (function.ServiceUnitName.Equals(row["SERUNSNAME"].ToString())))
                    {
                        function.append(VehicleName, row);
                    }
                    else
                    {
                        // The first row of a group builds the function, which is added at once so
                        // later appends update it.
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
