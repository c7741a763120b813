/*
 * Loads the parameter layout of the RSDTC service unit of the RSDTC service for one ECU from the
 * diagnose database. It groups the rows into one ECUFunction per service and unit pair, held in
 * this list. Besides the usual parameter columns, it returns dynamic block data and the unit's
 * receive cycles and frame type.
 */
using System;
using System.Collections.Generic;

namespace WELDEMEX
{
    class ECUFunction_145 : List<ECUFunction>
    {
        /// <summary>
        /// A failed query returns with the list empty; an exception ends loading and keeps any
        /// functions already added.
        /// </summary>
        public ECUFunction_145(String VehicleName, String ECUName, String JobName)
        {
            // The LEFT JOIN keeps parameters that have no dynamic block, with the block columns
            // null. Sorting by DYNID after frame type keeps each block's rows together before
            // level and byte position order them.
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
                @" , a.DYNID, n.DYNVALUEGROUP, n.DYNBYTEPOS " +
                @" , f.SERUNRECEIVECYCLES, f.SERUNFRAMETYPE " +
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
                @" left join DYNAMICBLOCK n on a.DYNID = n.DYNID " +
                @" where " +
                @" f.SERUNSNAME = 'RSDTC'" +
                @" and g.SERSNAME = 'RSDTC'" +
                @" and i.ECUVEECUNAME = '" + ECUName?.Replace("'", "''") + "'" +
                @" order by i.ECUVEECUNAME, g.SERSNAME, f.SERUNSNAME, e.SERUNFRTYNAME, a.DYNID, a.ISPLEVEL, a.ISPBYTEPOS, b.PARSNAME ";

            try
            {
                System.Data.DataTable d_Table = null;
                if ((DBInstancenamespace.DBInstance.GetDatable(VehicleName, DBInstancenamespace.DSDORGPC.PCDV_DIAGNOSE, sqlFUNC, out d_Table) != 0) || (d_Table == null))
                {
                    return;
                }
                ECUFunction function = null;

                // Service and unit are the leading sort keys after the ECU name, so one pass that
                // compares each row with the current function is enough to group them.
                foreach (System.Data.DataRow row in d_Table.Rows)
                {
                    // A row with the current service and unit is appended; any other row starts a
                    // new function. Example: rows (A, U), (A, U), (A, V) give two functions, the
                    // first built from two rows.
                    if ((function != null) && function.ServiceName.Equals(row["SERSNAME"].ToString()) && (function.ServiceUnitName.Equals(row["SERUNSNAME"].ToString())))
                    {
                        function.append(VehicleName, row);
                    }
                    else
                    {
                        // The new function is built from its group's first row and added at once,
                        // so later appends update it in place.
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
