/*
 * Loads, for one ECU name, the parameter rows of the services RECUID, RDBLID, SRBLID, RDBI and
 * RCDBI into ECUFunction entries, one per service and unit pair. After a successful load, two
 * passes adjust the list. The first removes an entry whose request has a DID-named parameter with
 * the value FFFF. The second runs when a RECUID entry's OK answer has a parameter named
 * HardwareVersionNumber, and renames that parameter in every other entry so only RECUID keeps the
 * plain name.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace WELDEMEX
{
    class ECUFunction_1056 : List<ECUFunction>
    {
        public ECUFunction_1056(string VehicleName, string ECUName, string JobName)
            : base()
        {
            // Within a frame type, rows are sorted by ISPLEVEL first, then byte position, then
            // PARSNAME, so append receives the rows of each level together.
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
                " g.SERSNAME in ('RECUID', 'RDBLID', 'SRBLID', 'RDBI', 'RCDBI') " +
                " and i.ECUVEECUNAME = '" + (ECUName ?? "").Replace("'", "''") + "' " +
                " order by i.ECUVEECUNAME, g.SERSNAME, f.SERUNSNAME, e.SERUNFRTYNAME, a.ISPLEVEL, a.ISPBYTEPOS, b.PARSNAME ";
            try
            {
                System.Data.DataTable dt = null;

                // A nonzero status or a null table returns before the adjusting passes below, with
                // the list empty.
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
                // This return also skips the adjusting passes and keeps whatever entries were
                // added.
                return;
            }
            if (this.Count > 0)
            {
                foreach (ECUFunction ecufunction in this)
                {
                    if (ecufunction != null)
                    {
                        // Matches the first request parameter whose name contains DID anywhere,
                        // e.g. a name that ends in DID.
                        RawData_Parameter parid = ecufunction.m_RequestRawData.Find(item => item.Name.IndexOf("DID") >= 0);
                        if (parid != null)
                        {
                            DataValue dv = parid.DataValues.Find(item => item.Value.Equals("FFFF"));
                            if (dv != null)
                            {
                                // Removing while enumerating would make the enumerator throw on
                                // its next step, so the loop breaks at once; hence at most one
                                // entry is removed, the first in list order with an FFFF value.
                                this.Remove(ecufunction);
                                break;
                            }
                        }
                    }
                }
                bool match = false;
                foreach (ECUFunction ecufunction in this)
                {
                    if (ecufunction != null)
                    {
                        // The lookup needs the exact name HardwareVersionNumber, and match turns
                        // true only for an entry whose service is RECUID.
                        RawData_Parameter paritem = ecufunction.m_ResponseOKRawData.Find(item => item.Name.Equals("HardwareVersionNumber"));
                        if (paritem != null)
                        {
                            if (ecufunction.ServiceName.Equals("RECUID"))
                            {
                                match = true;
                                break;
                            }
                        }
                    }
                }
                if (match)
                {
                    // For example, with RECUID and RDBI both answering HardwareVersionNumber, the
                    // RDBI parameter is renamed and RECUID keeps the plain name; without a RECUID
                    // match, no name changes.
                    foreach (ECUFunction ecufunction in this)
                    {
                        if (ecufunction != null)
                        {
                            RawData_Parameter paritem = ecufunction.m_ResponseOKRawData.Find(item => item.Name.Equals("HardwareVersionNumber"));
                            if (paritem != null)
                            {
                                if (!ecufunction.ServiceName.Equals("RECUID"))
                                {
                                    paritem.Name = "HardwareVersionNumber_#39928";
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
