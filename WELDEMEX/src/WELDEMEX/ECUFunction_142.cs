/*
 * Builds the ECU functions of one ECU from two database lookups. The vehicle-model database
 * supplies the service and sub-service pairs that ON_OFF scenarios link to this ECU type. For each
 * pair, the diagnose database supplies its parameter layout. Rows come back sorted by ECU, service
 * and service unit, so each run of rows with the same service and unit becomes one ECUFunction,
 * started from the first row and extended with append. FillinIOCInfo copies scenario names and
 * merges service roles into the request parameter values of an existing function.
 */
using System;
using System.Collections.Generic;

namespace WELDEMEX
{
    /// <summary>
    /// The object is itself the result list: callers read the ECUFunction entries the constructor
    /// adds, so it is complete once construction returns.
    /// </summary>
    class ECUFunction_142 : List<ECUFunction>
    {
        /// <summary>
        /// VehicleName picks the database instance, ECUName filters every query, and JobName is
        /// passed into each created function. Functions for all service pairs go into this one
        /// list, in the order the pairs were returned.
        /// </summary>
        public ECUFunction_142(String VehicleName, String ECUName, String JobName)
        {
            // Null means the lookup failed or matched no rows; then the list stays empty.
            List<JobService> IOCServices = GetIOCServices(VehicleName, ECUName);
            if(IOCServices != null)
            {
                foreach(JobService iocService in IOCServices)
                {
                    // Parameter query for one service pair: each row is one parameter of one frame
                    // of the unit, with its data type, encoding, byte order, byte position and
                    // length, bit length and mask, value and level. Single quotes in names are
                    // doubled, so a name such as O'N stays one SQL literal, 'O''N'.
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
                @" f.SERUNSNAME = '" + iocService.ServiceUnitName?.Replace("'", "''") + "'" +
                @" and g.SERSNAME = '" + iocService.ServiceName?.Replace("'", "''") + "'" +
                @" and i.ECUVEECUNAME = '" + ECUName?.Replace("'", "''") + "'" +
                @" order by i.ECUVEECUNAME, g.SERSNAME, f.SERUNSNAME, e.SERUNFRTYNAME, a.ISPLEVEL, a.ISPBYTEPOS, b.PARSNAME ";
                    
                    // The try sits inside the loop, so an exception for one pair is swallowed and
                    // the loop moves on to the next pair.
                    try
                    {
                        System.Data.DataTable d_Table = null;
                        // A non-zero status or a null table returns from the whole constructor,
                        // not just this iteration, so later service pairs are not loaded.
                        if ((DBInstancenamespace.DBInstance.GetDatable(VehicleName, DBInstancenamespace.DSDORGPC.PCDV_DIAGNOSE, sqlFUNC, out d_Table) != 0) || (d_Table == null))
                        {
                            return;
                        }
                        // Declared inside the loop, so grouping starts afresh for each service
                        // pair and never joins rows from two pairs.
                        ECUFunction function = null;

                        foreach (System.Data.DataRow row in d_Table.Rows)
                        {
                            // A row whose service and unit names equal those of the current
                            // function extends it; any other row starts a new function. The names
                            // are compared exactly, case included.
                            if ((function != null) && function.ServiceName.Equals(row["SERSNAME"].ToString()) && (function.ServiceUnitName.Equals(row["SERUNSNAME"].ToString())))
                            {
                                // append merges this row's parameter data into the existing
                                // function instead of creating another entry.
                                function.append(VehicleName, row);
                            }
                            else
                            {
                                // The first row of a group creates the function. It is added to
                                // the list at once, so later appends update an entry already in
                                // the list.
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

        /// <summary>
        /// Reads the service and sub-service names of every control that an ON_OFF scenario links
        /// to this ECU type, from the vehicle-model database. Returns null on a failed query or
        /// when no row matches. The list is created only when the first row arrives, so a non-null
        /// result has at least one entry. An exception inside the loop returns the entries read so
        /// far.
        /// </summary>
        private List<JobService> GetIOCServices(String VehicleName, String ECUName)
        {
            List<JobService> Services = null;
            // DISTINCT over the fixed ECU name and the two service columns gives one row per
            // service and sub-service pair, even when several scenarios or controls lead to it.
            String sql = @" SELECT distinct  c.ECUNAME " +
            @"  , h.SERVICE, h.SUBSERVICE " +
                @" FROM I_ECUTAM a " +
                @" inner join ECU b on a.ECUID = b.ECUID " +
                @" inner join ECUTYPE c on b.ECUTYID = c.ECUTYID " +
                @" inner join TAM d on a.TAMID = d.TAMID " +
                @" inner join TAMSCN e on a.TAMSCNID = e.TAMSCNID " +
                @" inner join TAMCTRL f on a.TAMCTRLID = f.TAMCTRLID " +
                @" inner join I_CTRLSERV g on f.TAMCTRLID = g.TAMCTRLID " +
                @" inner join TAMSERV h on g.TAMSERVID = h.TAMSERVID " +
                @" where " +
                @" e.SCNTYPE = 'ON_OFF' " +
                @" and c.ECUNAME = '" + ECUName?.Replace("'", "''") + "' ";

            try
            {
                System.Data.DataTable d_Table = null;
                if ((DBInstancenamespace.DBInstance.GetDatable(VehicleName, DBInstancenamespace.DSDORGPC.PCDV_VMD, sql, out d_Table) != 0) || (d_Table == null))
                {
                    return null;
                }

                foreach (System.Data.DataRow row in d_Table.Rows)
                {
                    JobService JS = new JobService();
                    // SERVICE and SUBSERVICE become the service name and service unit name that
                    // filter the parameter query in the constructor.
                    JS.ServiceName = row["SERVICE"].ToString();
                    JS.ServiceUnitName = row["SUBSERVICE"].ToString();
                    if (Services == null)
                    {
                        Services = new List<JobService>();
                    }
                    Services.Add(JS);
                }

            }
            catch (Exception ex)
            {
            }
            return Services;
        }

        /// <summary>
        /// Updates an existing function in place and returns nothing. Each row is matched to a
        /// request parameter by name, then to one of its values by name; rows without a match are
        /// skipped. A null function does nothing.
        /// </summary>
        private void FillinIOCInfo(String VehicleName, String ECUName, ECUFunction IOCECUFunction)
        {
            if (IOCECUFunction != null)
            {
                // Selects parameters of the DIAG and PROG units of the SDS service for this ECU,
                // sorted by frame type and byte position.
                String sqlFUNC = @" SELECT  i.ECUVEECUNAME " +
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
                @" ((f.SERUNSNAME = 'DIAG' and g.SERSNAME = 'SDS') " +
                @" or (f.SERUNSNAME = 'PROG' and g.SERSNAME = 'SDS'))" +
                @" and i.ECUVEECUNAME = '" + ECUName?.Replace("'", "''") + "'" +
                @" order by i.ECUVEECUNAME, g.SERSNAME, f.SERUNSNAME, e.SERUNFRTYNAME, a.ISPBYTEPOS ";
                
                try
                {
                    System.Data.DataTable d_Table = null;
                    // A failed query or a null table leaves the function unchanged.
                    if ((DBInstancenamespace.DBInstance.GetDatable(VehicleName, DBInstancenamespace.DSDORGPC.PCDV_DIAGNOSE, sqlFUNC, out d_Table) != 0) || (d_Table == null))
                    {
                        return ;
                    }

                    foreach (System.Data.DataRow row in d_Table.Rows)
                    {
                        String SCNName = row["SCNNAME"].ToString();
                        String PARNAME = row["PARNAME"].ToString();
                        String ISERVPARVALUE = row["ISERVPARVALUE"].ToString();
                        String SERVROLE = row["SERVROLE"].ToString();

                        // Find returns the first request parameter whose name equals the row's
                        // parameter name, or null.
                        RawData_Parameter Parameter = IOCECUFunction.m_RequestRawData.Find(delegate(RawData_Parameter item)
                        {
                            return item.Name.Equals(PARNAME);
                        });

                        // A missing parameter is skipped, and so is a parameter that has no value
                        // list.
                        if ((Parameter != null) && (Parameter.DataValues != null))
                        {
                            DataValue DataValue = Parameter.DataValues.Find(delegate(DataValue item)
                            {
                                return item.Name.Equals(ISERVPARVALUE);
                            });

                            if (DataValue != null)
                            {
                                // The scenario name is written on every match, so when several
                                // rows hit the same value the last one wins.
                                DataValue.IOCName = SCNName;
                                // A value already marked BOTH keeps that role whatever the row
                                // says.
                                if (DataValue.IOCServiceRole != DataValue.ServiceRole.BOTH)
                                {
                                    // A value holding one role becomes BOTH when a row names a
                                    // different role. Example: ACTUATE with a STOP row becomes
                                    // BOTH, while ACTUATE with another ACTUATE row stays ACTUATE.
                                    // Any role other than ACTUATE or STOP is left unchanged here.
                                    switch (DataValue.IOCServiceRole)
                                    {
                                        case (DataValue.ServiceRole.ACTUATE):
                                            if (!(SERVROLE.Equals("ACTUATE")))
                                            {
                                                DataValue.IOCServiceRole = DataValue.ServiceRole.BOTH;
                                            }
                                            break;
                                        case (DataValue.ServiceRole.STOP):
                                            if (!(SERVROLE.Equals("STOP")))
                                            {
                                                DataValue.IOCServiceRole = DataValue.ServiceRole.BOTH;
                                            }
                                            break;
                                    }

                                }

                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }
    }
}
