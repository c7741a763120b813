/*
 * Chooses one service and unit pair offered by JobServices for the given vehicle and ECU, then
 * loads that pair's parameter rows into this list as ECUFunction entries. The choice runs through
 * eight searches in a fixed order over SC, SDS, DSC and IDO, trying the DIAG unit of each service
 * before any unit of that service, and stops at the first hit. The query then fixes service, unit
 * and ECU name. When nothing matches or the database call fails, the list stays empty.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace WELDEMEX
{
    class ECUFunction_1051: List<ECUFunction>
    {
        public ECUFunction_1051(string VehicleName, string ECUName, string JobName)
             : base()
        {
            // JobServices is built from the same vehicle and ECU names; when it holds no entries
            // there is nothing to choose from.
            JobServices jobservices = new JobServices(VehicleName, ECUName);
            if (jobservices == null || jobservices.Count == 0)
                return;
            JobService jobservice = null;
            if (jobservice == null)
            {
                jobservice = jobservices.Find(item => item.ServiceName.Equals("SC") && item.ServiceUnitName.Equals("DIAG"));
            }
            if (jobservice == null)
            {
                // Find returns the first match in list order, so when SC exists only without DIAG,
                // the unit taken is that of the first SC entry in jobservices.
                jobservice = jobservices.Find(item => item.ServiceName.Equals("SC"));
            }
            if (jobservice == null)
            {
                // For example, an ECU offering SDS/DIAG and DSC/DIAG but no SC resolves here to
                // SDS/DIAG.
                jobservice = jobservices.Find(item => item.ServiceName.Equals("SDS") && item.ServiceUnitName.Equals("DIAG"));
            }
            if (jobservice == null)
            {
                jobservice = jobservices.Find(item => item.ServiceName.Equals("SDS"));
            }
            if (jobservice == null)
            {
                jobservice = jobservices.Find(item => item.ServiceName.Equals("DSC") && item.ServiceUnitName.Equals("DIAG"));
            }
            if (jobservice == null)
            {
                jobservice = jobservices.Find(item => item.ServiceName.Equals("DSC"));
            }
            if (jobservice == null)
            {
                jobservice = jobservices.Find(item => item.ServiceName.Equals("IDO") && item.ServiceUnitName.Equals("DIAG"));
            }
            if (jobservice == null)
            {
                jobservice = jobservices.Find(item => item.ServiceName.Equals("IDO"));
            }
            // None of the eight searches matched.
            if (jobservice == null)
                return;
            if (this.Count == 0)
            {
                // Service and unit come from the chosen JobService and, like the ECU name, are
                // quoted with doubled apostrophes, with null used as an empty string.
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
                " g.SERSNAME = '" + (jobservice.ServiceName ?? "").Replace("'", "''") + "' " +
                " and f.SERUNSNAME = '" + (jobservice.ServiceUnitName ?? "").Replace("'", "''") + "' " +
                " and i.ECUVEECUNAME = '" + (ECUName ?? "").Replace("'", "''") + "' " +
                " order by i.ECUVEECUNAME, g.SERSNAME, f.SERUNSNAME, e.SERUNFRTYNAME, a.ISPBYTEPOS ";
                try
                {
                    System.Data.DataTable dt = null;

                    // A nonzero status or a null table leaves the list empty.
                    if (DBInstancenamespace.DBInstance.GetDatable(VehicleName, DBInstancenamespace.DSDORGPC.D_PC_ORG, strSQL, out dt) != 0)
                        return;

                    if (dt == null)
                        return;

                    ECUFunction ecufunction = null;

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
                    // A failure while grouping keeps any entry already added.
                    return;
                }

            }
        }
    }
}
