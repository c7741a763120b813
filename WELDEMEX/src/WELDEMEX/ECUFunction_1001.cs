/*
 * Builds, for one ECU name, the list of ECUFunction entries of the SDS service in units DIAG and
 * PROG from one joined query. Rows come back sorted by ECU, service, unit, frame type and byte
 * position. Each run of rows sharing service and unit becomes one entry: its first row goes to the
 * ECUFunction constructor and the rest go to append.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace WELDEMEX
{
    class ECUFunction_1001: List<ECUFunction>
    {
        public ECUFunction_1001(string VehicleName, string ECUName, string JobName)
             : base()
        {
            // The ECU name is placed in a quoted literal with each apostrophe doubled; null is
            // replaced by an empty string first.
            string strSQL = " SELECT distinct " +
                " i.ECUVEECUNAME, g.SERSNAME, f.SERUNSNAME, e.SERUNFRTYNAME, b.PARID, b.PARSNAME, l.DATTYNAME, b.PARENCODING, b.PARTYPE " +
                " , j.ADDBYTEORDER, a.ISPBYTEPOS, j.ADDBYTELENGTH, a.ISPVALUE, j.ADDBITLENGTH, j.ADDBITMASK " +
                " , a.ISPLEVEL " +
                " FROM I_SERPAR a " +
                " inner join PARAM b on a.PARID = b.PARID " +
                " inner join DATATYPE l on b.DATTYID = l.DATTYID " +
                " inner join PARTYPE c on a.PARTYID = c.PARTYID " +
                " inner join SERVUNITFRAME d on a.SERUNFRID = d.SERUNFRID " +
                " inner join SERVUNITFRAMETYPE e on d.SERUNFRTYID = e.SERUNFRTYID " +
                " inner join SERVUNIT f on d.SERUNID = f.SERUNID " +
                " inner join SERVICE g on f.SERID = g.SERID " +
                " inner join I_ECUSER h on g.SERID = h.SERID " +
                " inner join ECUVER i on h.ECUVEID = i.ECUVEID " +
                " inner join ADDDATA j on a.PARID = j.PARID " +
                " where " +
                " ((f.SERUNSNAME = 'DIAG' and g.SERSNAME = 'SDS') " +
                "  or (f.SERUNSNAME = 'PROG' and g.SERSNAME = 'SDS')) " +
                " and i.ECUVEECUNAME = '" + (ECUName ?? "").Replace("'", "''") + "' " +
                " order by i.ECUVEECUNAME, g.SERSNAME, f.SERUNSNAME, e.SERUNFRTYNAME, a.ISPBYTEPOS ";
            try
            {
                System.Data.DataTable dt = null;

                // A nonzero return code stops construction, leaving the list empty.
                if (DBInstancenamespace.DBInstance.GetDatable(VehicleName, DBInstancenamespace.DSDORGPC.D_PC_ORG, strSQL, out dt) != 0)
                    return;

                if (dt == null)
                    return;

                ECUFunction ecufunction = null;

                // Each row is compared only with the previous entry, so grouping relies on the
                // ORDER BY; e.g. rows SDS/DIAG, SDS/DIAG, SDS/PROG yield two entries.
                foreach (System.Data.DataRow rd in dt.Rows)
                {
                    if (ecufunction != null && ecufunction.ServiceName.Equals(rd["SERSNAME"].ToString()) && ecufunction.ServiceUnitName.Equals(rd["SERUNSNAME"].ToString()))
                    {
                        ecufunction.append(VehicleName, rd);
                    }
                    else
                    {
                        ecufunction = new ECUFunction(VehicleName, JobName, rd);
                        this.Add(ecufunction);
                    }
                }

            }
            catch (System.Exception ex)
            {
                // The exception is discarded, and entries added before it remain in the list.
                return;
            }
        }
    }
}
