/*
 * Loads per-ECU display descriptions from a vehicle database and keeps them in static dictionaries
 * keyed by ECU name. Each Get method can hand back a list already in its dictionary; otherwise it
 * builds a SQL query filtered on the ECU name, turns each returned row into a display object with
 * null columns replaced by defaults, sends all non-empty label codes in one batch to
 * SM32Wrapper.GetLabelValues, and writes the returned texts back by position. After labelling, the
 * list is added to the matching dictionary, so later calls for that ECU get the same list
 * instance. Parameters and discrete values have a live-screen and a freeze-frame variant; DTCs and
 * DTC statuses have one loader each.
 */
using DBInstancenamespace;
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Linq;

using VDS.Dico;


namespace WELDEMEX
{
    /// <summary>
    /// All state here is static, so every caller in the process shares the same dictionaries and a
    /// list loaded by one caller is returned to all later callers for that ECU.
    /// </summary>
    public static class Displays
    {
        /// <summary>
        /// Read once, when the class is first used, from the "VdsMode" app setting; "VDS2" is used
        /// when the key is absent.
        /// </summary>
        static string VDSMode = System.Configuration.ConfigurationManager.AppSettings["VdsMode"]??"VDS2";
        /// <summary>
        /// Live-parameter lists keyed by ECU name alone; VehicleName is used only for the query, so
        /// two vehicles with the same ECU name share one entry. Stays null until the first load
        /// creates it.
        /// </summary>
        public static Dictionary<string, List<ParameterDisplay>> ParameterDisplays = null;
        /// <summary>
        /// Freeze-frame parameter lists keyed by ECU name, filled by
        /// GetECUSnapShotParameterDisplays; null until first created.
        /// </summary>
        public static Dictionary<string, List<ParameterDisplay>> SSDParameterDisplays = null;
        /// <summary>
        /// DTC lists keyed by ECU name, filled by GetECUDTCDisplays; null until first created.
        /// </summary>
        public static Dictionary<string, List<DTCDisplay>> DTCDisplays = null;

        /// <summary>
        /// DTC status lists keyed by ECU name, filled by GetECUDTCStatusDisplays; null until first
        /// created.
        /// </summary>
        public static Dictionary<string, List<DTCStatusDisplay>> DTCStatusDisplays = null;

        /// <summary>
        /// Discrete values from live parameter screens keyed by ECU name, filled by
        /// GetECUDiscreteRTDDisplays; null until first created.
        /// </summary>
        public static Dictionary<string, List<DiscreteDisplay>> ECUDiscreteRTDDisplays = null;

        /// <summary>
        /// Discrete values from freeze-frame screens keyed by ECU name, filled by
        /// GetECUDiscreteSSDDisplays; null until first created.
        /// </summary>
        public static Dictionary<string, List<DiscreteDisplay>> ECUDiscreteSSDDisplays = null;




        /// <summary>
        /// Returns the parameters of the ECU's live screens with resolved label and unit texts. If
        /// the database call fails it returns an empty list that is not stored, so the next call
        /// queries again. Any exception while reading or labelling is swallowed: the rows built so
        /// far are returned but not stored.
        /// </summary>
        public static List<ParameterDisplay> GetECUParameterDisplays(string VehicleName, string ECUName)
        {

            //ECU Paras Created
            List<ParameterDisplay> pds = null;
            if (ParameterDisplays != null )
            {
                try
                {
                    if(ParameterDisplays!= null && ParameterDisplays.Count > 0)
                    {
                        // First throws InvalidOperationException when no key equals ECUName, which
                        // includes a null ECUName; the empty catch below turns that into a cache
                        // miss and control falls through to the query.
                        pds = ParameterDisplays.First(item => item.Key.Equals(ECUName)).Value;
                        if (pds != null)
                        {
                           
                            // The cached list instance itself is returned, so changes a caller
                            // makes to it are seen by every later caller for this ECU.
                            return pds;
                        }
                    }
                   
                }
                catch (Exception ex)
                {

                }
                
            }

                // Selects the parameters placed on the 'ECU_All_Parameters' and
                // 'ECU_ID_Information' screens of this ECU type, joined up to the vehicle;
                // distinct collapses a parameter appearing on both screens with identical columns.
                // Single quotes in the ECU name are doubled so it stays one string literal, and a
                // null name is queried as an empty string.
                string sql = " select distinct "
               + " VEHICULE.VEHCOMTYPE, ECUTYPE.ECUNAME"
               + ", PARAM.PARNAME, PARAM.PARFORMAT  "
               + " , PARAM.PARLIBMP, PARAM.PARLIBUNIT "
                + " from PARAM join  I_SCRPAR on (PARAM.PARID = I_SCRPAR.PARID) "
                + " join SCREEN on (SCREEN.SCRID = I_SCRPAR.SCRID) "
               + " join ECU on (ECU.ECUID = SCREEN.ECUID) "
               + " join ECUTYPE on (ECUTYPE.ECUTYID = ECU.ECUTYID) "
                + " join FAMILY on (ECU.FAMID = FAMILY.FAMID) "
                + " join VEHICULE on (FAMILY.VEHID = VEHICULE.VEHID) "
                + " where SCREEN.SCRNAME in ('ECU_All_Parameters', 'ECU_ID_Information') "
               + " and ECUTYPE.ECUNAME = '"+ (ECUName ?? "").Replace("'", "''") + "'";
                try
                {
                    pds = new List<ParameterDisplay>();
                    DataTable dataTable = null;
                    // Any nonzero result or a missing table is treated as failure below.
                    uint res = DBInstance.GetDatable(VehicleName, DSDORGPC.ORG, sql, out (dataTable));

                    if (res != 0 || dataTable == null)
                    {
                        // Failure returns an empty list without storing it in ParameterDisplays.
                        return pds;
                    }

                    pds = new List<ParameterDisplay>();

                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        ParameterDisplay paraDisplay = new ParameterDisplay();

                        // Null columns become empty strings so the Length checks in the labelling
                        // pass below never meet a null.
                        if (dataRow.IsNull("ECUNAME"))
                        {
                            paraDisplay.ECUName = "";
                        }
                        else
                        {
                            paraDisplay.ECUName = dataRow["ECUNAME"].ToString();
                        }

                        if (dataRow.IsNull("PARNAME"))
                        {
                            paraDisplay.ParaName = "";
                        }
                        else
                        {
                            paraDisplay.ParaName = dataRow["PARNAME"].ToString();
                        }

                        if (dataRow.IsNull("PARLIBMP"))
                        {
                            paraDisplay.ParaLabelCode = "";
                        }
                        else
                        {
                            paraDisplay.ParaLabelCode = dataRow["PARLIBMP"].ToString();
                        }

                        if (dataRow.IsNull("PARLIBUNIT"))
                        {
                            paraDisplay.ParaUnitLabelCode = "";
                        }
                        else
                        {
                            paraDisplay.ParaUnitLabelCode = dataRow["PARLIBUNIT"].ToString();
                        }

                        if (dataRow.IsNull("PARFORMAT"))
                        {
                            paraDisplay.ParaFormat = "0";
                        }
                        else
                        {
                            // Keeps everything after the first two characters of the stored
                            // format; a null format becomes "0". A non-null value shorter than two
                            // characters throws ArgumentOutOfRangeException, which the catch at
                            // the end stops row reading with.
                            paraDisplay.ParaFormat = dataRow["PARFORMAT"].ToString().Substring(2);
                        }

                        pds.Add(paraDisplay);
                    }

                    //let's connect to dico
                    if (pds != null)
                    {
                        // Codes are gathered in row order, label before unit for each row,
                        // skipping empty ones, so that one dictionary call resolves the whole
                        // list.
                        List<string> labelCodes = new List<string>();

                        foreach (ParameterDisplay paraDisplay in pds)
                        {
                            if (paraDisplay.ParaLabelCode.Length > 0)
                            {
                                labelCodes.Add(paraDisplay.ParaLabelCode);
                            }

                            if (paraDisplay.ParaUnitLabelCode.Length > 0)
                            {
                                labelCodes.Add(paraDisplay.ParaUnitLabelCode);
                            }
                        }

                        if (labelCodes.Count > 0)
                        {
                            // One batched lookup; the code relies on the result holding one value
                            // per code in the same order as the codes sent.
                            string[] paraLabelValues = VDS.Dico.SM32Wrapper.GetLabelValues(labelCodes.ToArray());

                            if (paraLabelValues != null && paraLabelValues.Length > 0)
                            {
                                // Walks the rows in the same order used to build labelCodes,
                                // advancing index only for non-empty codes. E.g. row A with label
                                // L1 and unit U1, then row B with label L2 and no unit, sends [L1,
                                // U1, L2]; value 0 goes to A's ParaStringValue, 1 to A's
                                // ParaUnitStringValue, 2 to B's ParaStringValue. Fewer values than
                                // codes makes index run past the end and throw
                                // IndexOutOfRangeException, caught below.
                                int index = 0;
                                foreach (ParameterDisplay paraDisplay in pds)
                                {
                                    if (paraDisplay.ParaLabelCode.Length > 0)
                                    {
                                        paraDisplay.ParaStringValue = paraLabelValues[index];
                                        index++;
                                    }

                                    if (paraDisplay.ParaUnitLabelCode.Length > 0)
                                    {
                                        paraDisplay.ParaUnitStringValue = paraLabelValues[index];
                                        index++;
                                    }
                                }
                            } //end null
                        } //end count

                        // The dictionary is created lazily by the first load.
                        if (Displays.ParameterDisplays == null)
                        {
                            Displays.ParameterDisplays = new Dictionary<string, List<ParameterDisplay>>();
                        }

                        // Reached only after labelling succeeded; Add throws ArgumentException for
                        // a key already present or ArgumentNullException for a null ECUName, and
                        // the catch below swallows either, leaving the list returned but not
                        // stored.
                        Displays.ParameterDisplays.Add(ECUName, pds);
                    } //overall pds is not null
                }
                catch (Exception ex)
                {

                }

            // Result is the loaded list, a partial list after an exception, or an empty list after
            // a database failure; never null.
            return pds;
		
		}
        /// <summary>
        /// Same pipeline as GetECUParameterDisplays, but for parameters on freeze-frame screens,
        /// stored in SSDParameterDisplays. Database failure returns an unstored empty list;
        /// exceptions are swallowed and return the rows built so far.
        /// </summary>
        public static List<ParameterDisplay> GetECUSnapShotParameterDisplays(string VehicleName, string ECUName)
        {

            //ECU Paras Created
            List<ParameterDisplay> pds = null;

            if (ParameterDisplays != null)
            {
                try
                {
                    if (SSDParameterDisplays != null && SSDParameterDisplays.Count > 0)
                    {
                        // No matching key throws InvalidOperationException, which the empty catch
                        // turns into a cache miss.
                        pds = SSDParameterDisplays.First(item => item.Key.Equals(ECUName)).Value;
                        if (pds != null)
                        {

                            return pds;
                        }
                    }
                }
                catch(Exception ex)
                {

                }
               
            }

            // Differs from the live query only in the screen filter: every screen whose name
            // starts with 'FREEZEFRAME' is included.
            string sql = " select distinct "
               + " VEHICULE.VEHCOMTYPE, ECUTYPE.ECUNAME"
               + ", PARAM.PARNAME, PARAM.PARFORMAT  "    
               + " , PARAM.PARLIBMP, PARAM.PARLIBUNIT "
                + " from PARAM join  I_SCRPAR on (PARAM.PARID = I_SCRPAR.PARID) " 
               + " join SCREEN on (SCREEN.SCRID = I_SCRPAR.SCRID) "
               + " join ECU on (ECU.ECUID = SCREEN.ECUID) "
               + " join ECUTYPE on (ECUTYPE.ECUTYID = ECU.ECUTYID) "
               + " join FAMILY on (ECU.FAMID = FAMILY.FAMID) "
               + " join VEHICULE on (FAMILY.VEHID = VEHICULE.VEHID) "
               + " where SCREEN.SCRNAME like 'FREEZEFRAME%' "
               + " and ECUTYPE.ECUNAME = '" + (ECUName ?? "").Replace("'", "''") + "'";
            try
            {
                pds = new List<ParameterDisplay>();
                DataTable dataTable = null;
                uint res = DBInstance.GetDatable(VehicleName, DSDORGPC.ORG, sql, out (dataTable));

                // Nonzero result or missing table counts as failure and returns the empty list
                // created above.
                if (res != 0 || dataTable == null)
                {
                    return pds;
                }

                pds = new List<ParameterDisplay>();

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    ParameterDisplay paraDisplay = new ParameterDisplay();

                    if (dataRow.IsNull("ECUNAME"))
                    {
                        paraDisplay.ECUName = "";
                    }
                    else
                    {
                        paraDisplay.ECUName = dataRow["ECUNAME"].ToString();
                    }

                    if (dataRow.IsNull("PARNAME"))
                    {
                        paraDisplay.ParaName = "";
                    }
                    else
                    {
                        paraDisplay.ParaName = dataRow["PARNAME"].ToString();
                    }

                    if (dataRow.IsNull("PARLIBMP"))
                    {
                        paraDisplay.ParaLabelCode = "";
                    }
                    else
                    {
                        paraDisplay.ParaLabelCode = dataRow["PARLIBMP"].ToString();
                    }

                    if (dataRow.IsNull("PARLIBUNIT"))
                    {
                        paraDisplay.ParaUnitLabelCode = "";
                    }
                    else
                    {
                        paraDisplay.ParaUnitLabelCode = dataRow["PARLIBUNIT"].ToString();
                    }

                    if (dataRow.IsNull("PARFORMAT"))
                    {
                        paraDisplay.ParaFormat = "0";
                    }
                    else
                    {
                        // Same rule as the live loader: drops the first two characters, "0" for
                        // null, and a shorter value throws into the catch below.
                        paraDisplay.ParaFormat = dataRow["PARFORMAT"].ToString().Substring(2);
                    }

                    pds.Add(paraDisplay);
                }

                //let's connect to dico
                if (pds != null)
                {
                    List<string> labelCodes = new List<string>();

                    foreach (ParameterDisplay paraDisplay in pds)
                    {
                        if (paraDisplay.ParaLabelCode.Length > 0)
                        {
                            labelCodes.Add(paraDisplay.ParaLabelCode);
                        }

                        if (paraDisplay.ParaUnitLabelCode.Length > 0)
                        {
                            labelCodes.Add(paraDisplay.ParaUnitLabelCode);
                        }
                    }

                    if (labelCodes.Count > 0)
                    {
                        // Values are consumed positionally below, so they must come back one per
                        // code in the order sent.
                        string[] paraLabelValues = VDS.Dico.SM32Wrapper.GetLabelValues(labelCodes.ToArray());

                        if (paraLabelValues != null && paraLabelValues.Length > 0)
                        {
                            // Index advances once per non-empty label code and once per non-empty
                            // unit code, mirroring how labelCodes was built.
                            int index = 0;
                            foreach (ParameterDisplay paraDisplay in pds)
                            {
                                if (paraDisplay.ParaLabelCode.Length > 0)
                                {
                                    paraDisplay.ParaStringValue = paraLabelValues[index];
                                    index++;
                                }

                                if (paraDisplay.ParaUnitLabelCode.Length > 0)
                                {
                                    paraDisplay.ParaUnitStringValue = paraLabelValues[index];
                                    index++;
                                }
                            }
                        } //end null
                    } //end count

                    if (Displays.SSDParameterDisplays == null)
                    {
                        Displays.SSDParameterDisplays = new Dictionary<string, List<ParameterDisplay>>();
                    }

                    // If ECUName is already a key, Add throws and the catch swallows it, so the
                    // freshly built list is returned while the stored one stays unchanged.
                    Displays.SSDParameterDisplays.Add(ECUName, pds);
                } //overall pds is not null
            }
            catch (Exception ex)
            {

            }

            // Never null: the list is created before the database call.
            return pds;
        }

		
		/// <summary>
		/// Returns the DTCs linked to this ECU type with resolved label texts, stored in
		/// DTCDisplays. Unlike the parameter loaders, a database failure returns null. Exceptions
		/// are swallowed; rows read so far are returned but not stored.
		/// </summary>
		public static List<DTCDisplay> GetECUDTCDisplays(string VehicleName, string ECUName)
        {

            //ECU DTC Created
            List<DTCDisplay> dds = null;

            if (DTCDisplays != null)
            {
                try
                {
                    if (DTCDisplays != null && DTCDisplays.Count > 0)
                    {
                        // No matching key throws InvalidOperationException; the empty catch turns
                        // it into a cache miss.
                        dds = DTCDisplays.First(item => item.Key.Equals(ECUName)).Value;
                        if (dds != null)
                        {

                            return dds;
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }

            try
            {
                // Selects code, name and label code of each DTC linked to an ECU of this type
                // through I_ECUDTC; the vehicle joins only restrict rows to ECUs whose family has
                // a vehicle. The ECU name has its single quotes doubled, and null becomes an empty
                // string.
                string sql = " select distinct "
              + " ECUTYPE.ECUNAME "
              + " , DTC.DTCCODE, DTC.DTCNAME, DTC.DTCLABEL  "
              + " from DTC "
              + " join I_ECUDTC on (I_ECUDTC.DTCID = DTC.DTCID) "
              + " join ECU on (ECU.ECUID = I_ECUDTC.ECUID) "
              + " join ECUTYPE on (ECUTYPE.ECUTYID = ECU.ECUTYID) "
              + " join FAMILY on (ECU.FAMID = FAMILY.FAMID) "
              + " join VEHICULE on (FAMILY.VEHID = VEHICULE.VEHID) "
              + " where "

              + " ECUTYPE.ECUNAME = '"+(ECUName ?? "").Replace("'", "''")+"' ";

                DataTable dataTable = null;
                uint res = DBInstance.GetDatable(VehicleName, DSDORGPC.ORG, sql, out (dataTable));

                if (res != 0 || dataTable == null)
                {
                    // dds is still null here, so a failed query returns null rather than an empty
                    // list, and nothing is stored.
                    return dds;
                }

                dds = new List<DTCDisplay>();

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    DTCDisplay dtcDisplay = new DTCDisplay();
                    
                    if (dataRow.IsNull("ECUNAME"))
                    {
                        dtcDisplay.ECUName = "";
                    }
                    else
                    {
                        dtcDisplay.ECUName = dataRow["ECUNAME"].ToString();
                    }

                    // Column-to-field mapping as coded: DTCCODE goes into DTCValue, DTCLABEL into
                    // DTCNameValueLabelCode, and DTCNAME into DTCCode below; null columns become
                    // empty strings.
                    if (dataRow.IsNull("DTCCODE"))
                    {
                        dtcDisplay.DTCValue = "";
                    }
                    else
                    {
                        dtcDisplay.DTCValue = dataRow["DTCCODE"].ToString();
                    }

                    if (dataRow.IsNull("DTCLABEL"))
                    {
                        dtcDisplay.DTCNameValueLabelCode = "";
                    }
                    else
                    {
                        dtcDisplay.DTCNameValueLabelCode = dataRow["DTCLABEL"].ToString();
                    }

                    if (dataRow.IsNull("DTCNAME"))
                    {
                        dtcDisplay.DTCCode = "";
                    }
                    else
                    {
                        dtcDisplay.DTCCode = dataRow["DTCNAME"].ToString();
                    }

                    dds.Add(dtcDisplay);
                }

                if (dds != null)
                {
                    List<string> labelCodes = new List<string>();

                    foreach (DTCDisplay dtcDisplay in dds)
                    {
                        // Only non-empty label codes are sent, in row order.
                        if (dtcDisplay.DTCNameValueLabelCode.Length > 0)
                        {
                            labelCodes.Add(dtcDisplay.DTCNameValueLabelCode);
                        }
                    }

                    if (labelCodes.Count > 0)
                    {
                        // One batched lookup for all DTC labels of this ECU.
                        string[] dtcLabelValues = VDS.Dico.SM32Wrapper.GetLabelValues(labelCodes.ToArray());

                        if (dtcLabelValues != null && dtcLabelValues.Length > 0)
                        {
                            int index = 0;
                            foreach (DTCDisplay dtcDisplay in dds)
                            {
                                if (dtcDisplay.DTCNameValueLabelCode.Length > 0)
                                {
                                    // Index advances only for rows that contributed a code, so the
                                    // nth value lands on the nth row with a non-empty label code;
                                    // fewer values than codes throws IndexOutOfRangeException into
                                    // the catch.
                                    dtcDisplay.DTCNameValue = dtcLabelValues[index];
                                    index++;
                                }
                            }
                        } //end null
                    } //end count

                    if (DTCDisplays == null)
                    {
                        DTCDisplays = new Dictionary<string, List<DTCDisplay>>();
                    }

                    // Add throws for a duplicate or null key and the catch swallows it; the list
                    // is still returned.
                    DTCDisplays.Add(ECUName, dds);
                } // overall dds not null
            }
            catch (Exception ex)
            {

            }

            // Null after a database failure or an exception before the list was created; otherwise
            // the loaded or partial list.
            return dds;
        }

		
		
		
		
		/// <summary>
		/// Returns the distinct DTC status values of this ECU with their resolved label texts,
		/// stored in DTCStatusDisplays. A database failure returns an unstored empty list;
		/// exceptions are swallowed and return the rows built so far.
		/// </summary>
		public static List<DTCStatusDisplay> GetECUDTCStatusDisplays(string VehicleName, string ECUName)
        {

            //ECU DTC's Created
            List<DTCStatusDisplay> dds = null;

            if (DTCStatusDisplays != null)
            {
                try
                {
                    if (DTCStatusDisplays != null && DTCStatusDisplays.Count > 0)
                    {
                        // First throws InvalidOperationException when the ECU is not a key, which
                        // the empty catch treats as a cache miss.
                        var ecuEntry = DTCStatusDisplays.First(item => item.Key.Equals(ECUName));

                        dds = ecuEntry.Value;
                        if (dds != null)
                        {

                            return dds;
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }



            // Created before the query so that a database failure returns an empty list instead of
            // null.
            dds = new List<DTCStatusDisplay>();

            // Walks from each status value through its DTC property and the DTCs carrying that
            // property to the ECUs of this type, keeping only properties with a PRODSDNAME;
            // distinct removes the repeats produced by the many DTCs sharing a property value.
            string sql = " select distinct "
              + " ECUTYPE.ECUNAME "
              + " , DTCPROPERTYVALUE.PROVALNAME, DTCPROPERTYVALUE.PROVALLABEL "
              + " , DTCPROPERTY.PRODSDNAME, DTCPROPERTY.PROLABEL "
              + " from DTCPROPERTYVALUE "
              + " join I_PROVAL on (I_PROVAL.PROVALID = DTCPROPERTYVALUE.PROVALID) "
              + " join DTCPROPERTY on (DTCPROPERTY.PROID = I_PROVAL.PROID) "
              + " join I_DTCPRO on (DTCPROPERTY.PROID = I_DTCPRO.PROID) "
              + " join DTC on (DTC.DTCID = I_DTCPRO.DTCID) "
              + " join I_ECUDTC on (I_ECUDTC.DTCID = DTC.DTCID) "
              + " join ECU on (ECU.ECUID = I_ECUDTC.ECUID) "
              + " join ECUTYPE on (ECUTYPE.ECUTYID = ECU.ECUTYID) "
              + " join FAMILY on (ECU.FAMID = FAMILY.FAMID) "
              + " join VEHICULE on (FAMILY.VEHID = VEHICULE.VEHID) "
              + " where DTCPROPERTY.PRODSDNAME is not null "

              + " and ECUTYPE.ECUNAME = '"+(ECUName ?? "").Replace("'", "''")+"' ";

            try
            {


                DataTable dataTable = null;
                uint res = DBInstance.GetDatable(VehicleName, DSDORGPC.ORG, sql, out (dataTable));

                if (res != 0 || dataTable == null)
                {
                    return dds;
                }

                dds = new List<DTCStatusDisplay>();

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    DTCStatusDisplay dtcStatusDisplay = new DTCStatusDisplay();

                    if (dataRow.IsNull("ECUNAME"))
                    {
                        dtcStatusDisplay.ECUName = "";
                    }
                    else
                    {
                        dtcStatusDisplay.ECUName = dataRow["ECUNAME"].ToString();
                    }

                    // PROVALNAME becomes the status name and PROVALLABEL its label code; nulls
                    // become empty strings so the Length checks below are safe from null.
                    if (dataRow.IsNull("PROVALNAME"))
                    {
                        dtcStatusDisplay.DTCStatusName = "";
                    }
                    else
                    {
                        dtcStatusDisplay.DTCStatusName = dataRow["PROVALNAME"].ToString();
                    }

                    if (dataRow.IsNull("PROVALLABEL"))
                    {
                        dtcStatusDisplay.DTCStatusNameLabelCode = "";
                    }
                    else
                    {
                        dtcStatusDisplay.DTCStatusNameLabelCode = dataRow["PROVALLABEL"].ToString();
                    }
                    dds.Add(dtcStatusDisplay);
                }

                if (dds != null)
                {
                    List<string> labelCodes = new List<string>();

                    foreach (DTCStatusDisplay dtcStatusDisplay in dds)
                    {
                        if (dtcStatusDisplay.DTCStatusNameLabelCode.Length > 0)
                        {
                            labelCodes.Add(dtcStatusDisplay.DTCStatusNameLabelCode);
                        }
                    }

                    if (labelCodes.Count > 0)
                    {
                        // Label codes of all statuses are resolved in one call and consumed by
                        // position below.
                        string[] dtcStatusLabelValues = VDS.Dico.SM32Wrapper.GetLabelValues(labelCodes.ToArray());

                        if (dtcStatusLabelValues != null && dtcStatusLabelValues.Length > 0)
                        {
                            int index = 0;
                            foreach (DTCStatusDisplay dtcStatusDisplay in dds)
                            {
                                if (dtcStatusDisplay.DTCStatusNameLabelCode.Length > 0)
                                {
                                    // Index advances only for rows with a non-empty code, keeping
                                    // values aligned with the codes sent; too few values throws
                                    // into the catch.
                                    dtcStatusDisplay.DTCStatusNameLabel = dtcStatusLabelValues[index];
                                    index++;
                                }
                            }
                        } //end null
                    } //end count

                    if (DTCStatusDisplays == null)
                    {
                        DTCStatusDisplays = new Dictionary<string, List<DTCStatusDisplay>>();
                    }

                    // Add throws on a duplicate or null key; the catch swallows it and the list is
                    // still returned.
                    DTCStatusDisplays.Add(ECUName,dds);
                } //end overall not null
            }
            catch (Exception ex)
            {

            }



            // Never null: an empty list is created before the query.
            return dds;
        }

		
		/// <summary>
		/// Returns the discrete values defined for parameters on this ECU's live screens, each with
		/// its numeric value as text and a resolved label, stored in ECUDiscreteRTDDisplays. A
		/// failed query returns null. Unlike the other loaders, labelling and storing happen
		/// outside the try, so an exception there reaches the caller.
		/// </summary>
		public static List<DiscreteDisplay> GetECUDiscreteRTDDisplays(string VehicleName, string ECUName)
        {

            //ECU Paras Created
            List<DiscreteDisplay> pds = null;

            if (ECUDiscreteRTDDisplays != null)
            {
                try
                {
                    if (ECUDiscreteRTDDisplays != null && ECUDiscreteRTDDisplays.Count > 0)
                    {
                        // No matching key throws InvalidOperationException; the empty catch turns
                        // it into a cache miss.
                        pds = ECUDiscreteRTDDisplays.First(item => item.Key.Equals(ECUName)).Value;
                        if (pds != null)
                        {

                            return pds;
                        }
                    }
                }
                catch (Exception ex)
                {

                }

            }

            // Lists every discrete value (DISCVALLIB, DISCVALCOM) of each parameter on the
            // 'ECU_All_Parameters' or '_IOC_trip_c_switch' screens of this ECU type. Single quotes
            // in the name are doubled; null becomes empty.
            string sql = " SELECT distinct "
                       + " c.ECUNAME "
                       + " , e.PARNAME "
                       + " , g.DISCVALLIB, g.DISCVALCOM "
                       + " FROM ECU a "
                       + " inner join ECUTYPE c on a.ECUTYID = c.ECUTYID "
                       + " inner join SCREEN b on a.ECUID = b.ECUID "
                       + " inner join I_SCRPAR d on b.SCRID = d.SCRID "
                       + " inner join PARAM e on d.PARID = e.PARID "
                       + " inner join I_PARDIS f on d.PARID = f.PARID "
                       + " inner join DISCVAL g on f.DISCID = g.DISCID "
                       + " where b.scrname in ('ECU_All_Parameters', '_IOC_trip_c_switch') "
                       + " and c.ECUNAME = '" + (ECUName ?? "").Replace("'", "''") + "' ";
            try
            {
                DataTable dataTable = null;
                uint res = DBInstance.GetDatable(VehicleName, DSDORGPC.ORG, sql, out (dataTable));

                if (res != 0 || dataTable == null)
                {
                    // pds is still null here, so a failed query returns null and nothing is
                    // stored.
                    return pds;
                }

                // Created only after a successful query, which is why the failure path above
                // yields null.
                pds = new List<DiscreteDisplay>();

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    DiscreteDisplay paraDisplay = new DiscreteDisplay();

                    if (dataRow.IsNull("ECUNAME"))
                    {
                        paraDisplay.ECUName = "";
                    }
                    else
                    {
                        paraDisplay.ECUName = dataRow["ECUNAME"].ToString();
                    }

                    if (dataRow.IsNull("PARNAME"))
                    {
                        paraDisplay.ParaName = "";
                    }
                    else
                    {
                        paraDisplay.ParaName = dataRow["PARNAME"].ToString();
                    }

                    if (dataRow.IsNull("DISCVALLIB"))
                    {
                        paraDisplay.ParaLabelCode = "";
                    }
                    else
                    {
                        paraDisplay.ParaLabelCode = dataRow["DISCVALLIB"].ToString();
                    }

                    if (dataRow.IsNull("DISCVALCOM"))
                    {
                        paraDisplay.ParaValue = "";
                    }
                    else
                    {
                        // Whatever numeric type the column comes back as is converted to Int32 and
                        // then to decimal text, e.g. a stored 3.0 becomes "3". A value that cannot
                        // convert throws; the catch ends row reading but keeps the rows already
                        // added.
                        paraDisplay.ParaValue = Convert.ToInt32(dataRow["DISCVALCOM"]).ToString();
                    }

                    pds.Add(paraDisplay);
                }
            }
            catch (Exception ex)
            {

            }


            // Runs after the try, so it labels and stores whatever rows were collected, including
            // a list cut short by an exception; it is skipped only when the query failed or threw
            // before the list existed.
            if (pds != null)
            {
                List<string> labelCodes = new List<string>();

                foreach (DiscreteDisplay paraDisplay in pds)
                {
                    if (paraDisplay.ParaLabelCode.Length > 0)
                    {
                        labelCodes.Add(paraDisplay.ParaLabelCode);
                    }
                }

                if (labelCodes.Count > 0)
                {
                    // One batched lookup; values are assigned by position to rows with a non-empty
                    // label code.
                    string[] paraLabelValues = VDS.Dico.SM32Wrapper.GetLabelValues(labelCodes.ToArray());

                    if (paraLabelValues != null && paraLabelValues.Length > 0)
                    {
                        int index = 0;
                        foreach (DiscreteDisplay paraDisplay in pds)
                        {
                            if (paraDisplay.ParaLabelCode.Length > 0)
                            {
                                paraDisplay.ParaStringValue = paraLabelValues[index];
                                index++;
                            }
                        }
                    } //end null
                } //end count

                if (ECUDiscreteRTDDisplays == null)
                {
                    ECUDiscreteRTDDisplays = new Dictionary<string, List<DiscreteDisplay>>();
                }

                // Outside any try: a duplicate or null key makes Add throw to the caller.
                ECUDiscreteRTDDisplays.Add(ECUName, pds);
            } //overall pds is not null


            // Null after a failed query or an exception before the list was created.
            return pds;
        }

		
		
        /// <summary>
        /// Freeze-frame counterpart of GetECUDiscreteRTDDisplays, stored in ECUDiscreteSSDDisplays.
        /// A failed query returns an unstored empty list, and unlike the other loaders any
        /// exception in loading or labelling is rethrown to the caller.
        /// </summary>
        public static List<DiscreteDisplay> GetECUDiscreteSSDDisplays(string VehicleName, string ECUName)
        {

            //ECU Paras Created
            List<DiscreteDisplay> pds = null;

            if (ParameterDisplays != null)
            {
                try
                {
                    if (ECUDiscreteSSDDisplays != null && ECUDiscreteSSDDisplays.Count > 0)
                    {
                        // No matching key throws InvalidOperationException, which the empty catch
                        // turns into a cache miss.
                        pds = ECUDiscreteSSDDisplays.First(item => item.Key.Equals(ECUName)).Value;
                        if (pds != null)
                        {

                            return pds;
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }

            try
            {


                // Created before the query so a database failure returns an empty list rather than
                // null.
                pds = new List<DiscreteDisplay>();

                // Same discrete-value query as the live variant, but over every screen whose name
                // starts with 'FREEZEFRAME'.
                string sql = " SELECT distinct "
                          + " c.ECUNAME "
                          + " , e.PARNAME "
                          + " , g.DISCVALLIB, g.DISCVALCOM "
                          + " FROM ECU a "
                          + " inner join ECUTYPE c on a.ECUTYID = c.ECUTYID "
                          + " inner join SCREEN b on a.ECUID = b.ECUID "
                          + " inner join I_SCRPAR d on b.SCRID = d.SCRID "
                          + " inner join PARAM e on d.PARID = e.PARID "
                          + " inner join I_PARDIS f on d.PARID = f.PARID "
                          + " inner join DISCVAL g on f.DISCID = g.DISCID "
                          + " where b.scrname like 'FREEZEFRAME%' "
                          + " and c.ECUNAME = '" + (ECUName ?? "").Replace("'", "''") + "' ";

                DataTable dataTable = null;
                uint res = DBInstance.GetDatable(VehicleName, DSDORGPC.ORG, sql, out (dataTable));

                if (res != 0 || dataTable == null)
                {
                    // Empty list, not stored, so a later call queries again.
                    return pds;
                }

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    DiscreteDisplay paraDisplay = new DiscreteDisplay();

                    if (dataRow.IsNull("ECUNAME"))
                    {
                        paraDisplay.ECUName = "";
                    }
                    else
                    {
                        paraDisplay.ECUName = dataRow["ECUNAME"].ToString();
                    }

                    if (dataRow.IsNull("PARNAME"))
                    {
                        paraDisplay.ParaName = "";
                    }
                    else
                    {
                        paraDisplay.ParaName = dataRow["PARNAME"].ToString();
                    }

                    if (dataRow.IsNull("DISCVALLIB"))
                    {
                        paraDisplay.ParaLabelCode = "";
                    }
                    else
                    {
                        paraDisplay.ParaLabelCode = dataRow["DISCVALLIB"].ToString();
                    }

                    if (dataRow.IsNull("DISCVALCOM"))
                    {
                        paraDisplay.ParaValue = "";
                    }
                    else
                    {
                        paraDisplay.ParaValue = Convert.ToInt32(dataRow["DISCVALCOM"]).ToString();
                    }

                    pds.Add(paraDisplay);
                }

                if (pds == null) { return pds; }



                List<string> labelCodes = new List<string>();

                foreach (DiscreteDisplay paraDisplay in pds)
                {
                    // Only codes that are neither null nor empty are sent, and the same test is
                    // used when assigning values so positions stay aligned.
                    if (paraDisplay.ParaLabelCode != null && paraDisplay.ParaLabelCode.Length > 0)
                    {
                        labelCodes.Add(paraDisplay.ParaLabelCode);
                    }
                }

                if (labelCodes.Count > 0)
                {
                    string[] paraLabelValues = VDS.Dico.SM32Wrapper.GetLabelValues(labelCodes.ToArray());

                    // The result is indexed by position, so it must hold one value per code sent;
                    // a null result or too few values throws and is rethrown by the catch.
                    if (paraLabelValues.Length > 0)
                    {
                        int index = 0;
                        foreach (DiscreteDisplay paraDisplay in pds)
                        {
                            if (paraDisplay.ParaLabelCode != null && paraDisplay.ParaLabelCode.Length > 0)
                            {
                                paraDisplay.ParaStringValue = paraLabelValues[index];
                                index++;
                            }
                        }
                    }
                }

                if (ECUDiscreteSSDDisplays == null)
                {
                    ECUDiscreteSSDDisplays = new Dictionary<string, List<DiscreteDisplay>>();
                }

                // ContainsKey guards the Add, so an existing entry is kept and the new list is
                // returned without replacing it.
                if (!ECUDiscreteSSDDisplays.ContainsKey(ECUName))
                {
                    ECUDiscreteSSDDisplays.Add(ECUName, pds);
                }
            }
            catch (Exception ex)
            {
                // Rethrows to the caller; nothing is stored when loading or labelling fails.
                throw ex;
            }





            // The labelled list, or an empty list after a database failure.
            return pds;
        }

	}
}
