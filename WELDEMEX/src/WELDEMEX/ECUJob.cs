/*
 * Maps an ECU's job names to job IDs and builds, caches and looks up the ECU functions for a job.
 * createECUJobMapbyECUName must run first: it loads the name-to-ID map from the vehicle-model
 * database and records the ECU name. createFunctionsbyJobName returns cached functions for the
 * job, or turns the job's ID into one of the ECUFunction_ loader classes and adds the loaded
 * functions to the cache. The two getFunctionsbyJobName overloads only search that cache and do
 * not query the database.
 */
using System;
using System.Collections.Generic;
using System.Data;

using BaseConfig;
using DBInstancenamespace;


namespace WELDEMEX
{
    /// <summary>
    /// Job list of one ECU type, filled once in the constructor.
    /// </summary>
    public class ECUJobMap: ApplicationConfig
    {
        /// <summary>
        /// Stays null when no job was read, so null here means the ECU had no jobs or the query
        /// failed.
        /// </summary>
        public String m_ECUName = null;
        public List<JobID> m_JobIDs = new List<JobID>();

        /// <summary>
        /// Reads every function name and ID linked to the ECU type. When several ECU or family rows
        /// share that type, they produce identical rows, which DISTINCT collapses into one.
        /// </summary>
        public ECUJobMap(String VehicleName, String ECUName)
        {
            m_JobIDs.Clear();
            String sql = @" SELECT distinct ECUTYPE.ECUNAME, ECUTYPE.ECULIBNAME, FUNC.FUNCNAME, FUNC.FUNCID " +
                @" FROM VEHICULE " +
                @" inner join FAMILY on FAMILY.VEHID = VEHICULE.VEHID " +
                @" inner join ECU on ECU.FAMID = FAMILY.FAMID " +
                @" inner join ECUTYPE on ECUTYPE.ECUTYID = ECU.ECUTYID " +
                @" inner join I_ECUFUN on I_ECUFUN.ECUTYID = ECUTYPE.ECUTYID " +
                @" inner join FUNC on FUNC.FUNCID = I_ECUFUN.FUNCID " +
                @" where ECUTYPE.ECUNAME = '" + ECUName?.Replace("'", "''") + "' " +
                @" order by ECUTYPE.ECUNAME, ECUTYPE.ECULIBNAME, FUNC.FUNCNAME, FUNC.FUNCID ";

            try
            {
                DataTable d_Table = null;

                // A failed query or a null table returns early, leaving m_JobIDs empty and
                // m_ECUName null.
                if ((DBInstance.GetDatable(VehicleName, DSDORGPC.PCDV_VMD, sql, out d_Table) != 0) || (d_Table == null))
                {
                    return;
                }

                foreach (DataRow row in d_Table.Rows)
                {
                    JobID JB = new JobID();
                    
                    JB.Name = row["FUNCNAME"].ToString();
                    JB.ID = row["FUNCID"].ToString();
                    m_JobIDs.Add(JB);
                }
            }
            catch (Exception ex)
            {
            }

            // Set whenever at least one job was read, including when an exception stopped the loop
            // after some rows.
            if (m_JobIDs.Count > 0)
            {
                this.m_ECUName = ECUName;
            }
        }

        /// <summary>
        /// Scans every entry without stopping, so if a name occurs twice, the later entry's ID is
        /// returned. Returns null when the name is absent. Names are compared exactly, case
        /// included.
        /// </summary>
        public String getIDbyName(String JobName)
        {
            String JobID = null;

            // Get Job ID
            foreach (JobID item in m_JobIDs)
            {
                if (item.Name.Equals(JobName))
                {
                    JobID = item.ID;
                }
            }

            return JobID;
        }
    }

    /// <summary>
    /// One job: its function name and its ID as text; ECUJob compares the ID as a string to choose
    /// a loader.
    /// </summary>
    public class JobID
    {
        public String Name;
        public String ID;

        public JobID()
        {
        }
    }
    /// <summary>
    /// Holds the job map of one ECU and a cache of every function created through it, searched by
    /// job name.
    /// </summary>
    public class ECUJob : ApplicationConfig
    {
        public String m_ECUName = null;
        public ECUJobMap m_ECUJobMap = null;
        /// <summary>
        /// Null until the first cache miss in createFunctionsbyJobName; the lookups treat null and
        /// empty alike and return null.
        /// </summary>
        public List<ECUFunction> m_Functions = null;

        /// <summary>
        /// Returns null and changes nothing when either name is null. Otherwise it replaces the
        /// current map and ECU name; functions already in m_Functions are kept.
        /// </summary>
        public ECUJobMap createECUJobMapbyECUName(String VehicleName, String ECUName)
        {
            // Input Parameters Validation
            if ((VehicleName == null) || (ECUName == null))
            {
                return null;
            }

            /* Create an ECU Job Map*/
            m_ECUJobMap = new ECUJobMap(VehicleName, ECUName);
            m_ECUName = ECUName;

            return m_ECUJobMap;
        }

        /// <summary>
        /// Returns a new list of the cached functions whose job name equals JobName, or null if
        /// there are none.
        /// </summary>
        public List<ECUFunction> getFunctionsbyJobName(String VehicleName, String JobName)
        {
            List<ECUFunction> Functions = null;

            if ((m_Functions != null) && (m_Functions.Count > 0))
            {
                foreach (ECUFunction function in m_Functions)
                {
                    if (function.m_JobName.Equals(JobName))
                    {
                        if (Functions == null)
                        {
                            Functions = new List<ECUFunction>();
                        }
                        Functions.Add(function);
                    }
                }
            }

            return Functions;
        }

        /// <summary>
        /// Checks the cache first: if any cached function has this job name, those are returned and
        /// nothing is loaded. Otherwise the job's ID picks a loader class, and its functions become
        /// the result and are added to the cache. A miss reads m_ECUJobMap, so
        /// createECUJobMapbyECUName must have run before.
        /// </summary>
        public List<ECUFunction> createFunctionsbyJobName(String VehicleName, String JobName)
        {
            List<ECUFunction> Functions = null;

            if ((m_Functions != null) && (m_Functions.Count > 0))
            {
                foreach (ECUFunction function in m_Functions)
                {
                    if (function.m_JobName.Equals(JobName))
                    {
                        if (Functions == null)
                        {
                            Functions = new List<ECUFunction>();
                        }
                        Functions.Add(function);
                    }
                }
            }

            // Empty results are never cached, so a job whose load gave no rows misses again and is
            // queried again on each call.
            if (Functions == null)
            {
                // Null when the job name is not in the map; then no loader runs and the result is
                // null.
                String JobID = m_ECUJobMap.getIDbyName(JobName);

                if (JobID != null)
                {
                    // IDs are compared as strings. Several IDs share a loader: 1051 and 8000, 67
                    // and 167, 2005 and 3000, and four IDs for ECUFunction_1056. ID 1003, or any
                    // ID not listed, gives null.
                    if (JobID.Equals("1051") || (JobID.Equals("8000")))
                    {
                        Functions = new ECUFunction_1051(VehicleName, m_ECUName, JobName);
                    }
                    else if (JobID.Equals("1003"))
                    {
                        Functions = null;
                    }
                    else if (JobID.Equals("1001"))
                    {
                        Functions = new ECUFunction_1001(VehicleName, m_ECUName, JobName);
                    }
                    else if (JobID.Equals("1002"))
                    {
                        Functions = new ECUFunction_1002(VehicleName, m_ECUName, JobName);
                    }
                    else if (JobID.Equals("32"))
                    {
                        Functions = new ECUFunction_32(VehicleName, m_ECUName, JobName);
                    }
                    else if (JobID.Equals("67") || JobID.Equals("167"))
                    {
                        Functions = new ECUFunction_67(VehicleName, m_ECUName, JobName);
                    }
                    else if ((JobID.Equals("2005") || JobID.Equals("3000")))
                    {
                        Functions = new ECUFunction_2005(VehicleName, m_ECUName, JobName);
                    }
                    else if (JobID.Equals("2006") )
                    {
                        Functions = new ECUFunction_2006(VehicleName, m_ECUName, JobName);
                    }
                    else if (JobID.Equals("3333"))
                    {
                        Functions = new ECUFunction_3333(VehicleName, m_ECUName, JobName);
                    }
                    else if (JobID.Equals("1010"))
                    {
                        Functions = new ECUFunction_1010(VehicleName, m_ECUName, JobName);
                    }
                    else if(JobID.Equals("3336"))
                    {
                        Functions = new ECUFunction_3336(VehicleName, m_ECUName, JobName);
                    }
                    else if (JobID.Equals("1052"))
                    {
                        Functions = new ECUFunction_1052(VehicleName, m_ECUName, JobName);
                    }
                    else if (JobID.Equals("8001"))
                    {
                        Functions = new ECUFunction_8001(VehicleName, m_ECUName, JobName);
                    }
                    else if (JobID.Equals("1056") || JobID.Equals("3001") || JobID.Equals("2007") || JobID.Equals("1053"))
                    {
                        Functions = new ECUFunction_1056(VehicleName, m_ECUName, JobName);
                    }
                    else if (JobID.Equals("145"))
                    {
                        Functions = new ECUFunction_145(VehicleName, m_ECUName, JobName);
                    }
                    else if (JobID.Equals("142"))
                    {
                        Functions = new ECUFunction_142(VehicleName, m_ECUName, JobName);
                    }
                }

                // The cache list is created on the first miss even when nothing was loaded, so
                // later lookups see an empty list rather than null.
                if (m_Functions == null)
                {
                    m_Functions = new List<ECUFunction>();
                }

                // Only a non-empty result is copied into the cache.
                if((Functions != null) && (Functions.Count > 0))
                {
                    foreach (ECUFunction function in Functions)
                    {
                        m_Functions.Add(function);
                    }
                }
            }

            // After a fresh load, the returned list is the loader object itself. Its items are the
            // same objects now held in the cache.
            return Functions;
        }

        /// <summary>
        /// Searches the cache for functions matching the job, service and unit names, all compared
        /// exactly. Returns null when nothing matches or the cache is empty.
        /// </summary>
        public List<ECUFunction> getFunctionsbyJobName(String VehicleName, String JobName, String ServiceName, String ServiceUnitName)
        {
            List<ECUFunction> Functions = null;

            if ((m_Functions != null) && (m_Functions.Count > 0))
            {
                foreach (ECUFunction function in m_Functions)
                {
                    if (function.m_JobName.Equals(JobName) && function.ServiceName.Equals(ServiceName) && function.ServiceUnitName.Equals(ServiceUnitName))
                    {
                        if (Functions == null)
                        {
                            Functions = new List<ECUFunction>();
                        }
                        Functions.Add(function);
                    }
                }
            }

            return Functions;
        }
    }
}
