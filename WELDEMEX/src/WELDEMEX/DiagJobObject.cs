/*
 * Hands out diagnostic request lists and evaluates the replies to them for named vehicles and
 * ECUs, leaving the protocol details to the Jobs singleton. Each operation has a get...Request
 * method that checks its arguments and job definition, asks Jobs for the requests, keeps that list
 * in a per-operation field and returns a new list holding the same objects. The matching
 * check...Response method later looks up the caller's Request text in that stored list and, only
 * on a match, asks Jobs to judge the Response. A get call must therefore come before its check
 * call, and each successful get call replaces the list its check method matches against. All
 * public methods and the singleton creation lock on one shared object, so calls run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WELDEMEX
{
    /// <summary>
    /// One process-wide instance, obtained through getInstance; its m_tmp fields are the only state
    /// carried from a get...Request call to the check...Response call that follows it.
    /// </summary>
    public sealed class DiagJobObject
    {
        #region 对象定义
        /// <summary>
        /// volatile so that a thread taking the unlocked fast path in getInstance sees the fully
        /// constructed object rather than a partly published reference.
        /// </summary>
        private static volatile DiagJobObject instance;
        /// <summary>
        /// Shared by getInstance and every public method, so a slow call such as one waiting on a
        /// modal message box holds up all other operations on this object.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Last clear-DTC requests from Jobs; overwritten by each getGALBERAClearDTCRequest call
        /// that gets past its checks, even when Jobs returns null.
        /// </summary>
        List<RawDatawithService> m_tmpClearDTCRequests;
        /// <summary>
        /// Last read-DTC requests; checkGALBERAReadDTCResponse also takes the service and unit name
        /// from the entry it matches.
        /// </summary>
        List<RawDatawithService> m_tmpReadDTCRequests;
        /// <summary>
        /// Last snapshot requests; each entry is tagged with the DTC code and group it was built
        /// for, which checkGALBERAReadSnapshotResponse reads back.
        /// </summary>
        List<RawDatawithService> m_tmpReadSnapshotRequests;
        List<RequestWithFunctionType> m_tmpECUBeforeBeginTransactionRequests;
        /// <summary>
        /// INIT_DIAG requests followed by SPEC_INITDIAG_MESS requests, as assembled by
        /// getSAICECUBeginTransactionRequest.
        /// </summary>
        List<RawDatawithService> m_tmpECUBeginTransactionRequests;
        /// <summary>
        /// Last END_DIAG requests, matched by checkSAICECUEndTransactionResponse.
        /// </summary>
        List<RawDatawithService> m_tmpECUEndTransactionRequests;
        /// <summary>
        /// Last IO control requests, built for a single IOCParameter.
        /// </summary>
        List<RawDatawithService> m_tmpCommandRequests;
        /// <summary>
        /// Last IO control stop requests, kept apart from the start requests.
        /// </summary>
        List<RawDatawithService> m_tmpCommandStopRequests;
        /// <summary>
        /// Last parameter-read requests, built for one RealParameters list.
        /// </summary>
        List<RawDatawithService> m_tmpReadParameterRequests;
        #endregion
        
        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test, made under the lock, stops two threads that both saw null from each creating
        /// an instance.
        /// </summary>
        public static DiagJobObject getInstance()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                        instance = new DiagJobObject();
                }
            }

            return instance;
        }
        /// <summary>
        /// Returns null when ECUName is null or empty, when Jobs is unavailable, or when no
        /// clear-DTC job is defined for the names; VehicleName is not checked and goes to Jobs as
        /// given. Otherwise the result is a fresh list holding the same objects Jobs returned, so
        /// adding to or removing from it leaves the stored list alone.
        /// </summary>
        public List<RequestWithFunctionType> getGALBERAClearDTCRequest(string VehicleName, string ECUName)
        {
            lock (syncRoot)
            {
                List<RequestWithFunctionType> ret = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }

                #endregion
                Jobs jobs = Jobs.getInstance();
                if (jobs != null)
                {
                    // This return comes before the assignment below, so the list stored by an
                    // earlier successful call stays in place for CheckCLEAR_DTCJobsResponse.
                    if (jobs.getGALBERAClearDTCJobs(VehicleName, ECUName) == null)
                    {
                        //没有定义Clear DTC 
                        return null;
                    }
                    // A null from Jobs clears the stored list, after which every
                    // CheckCLEAR_DTCJobsResponse call returns null until the next successful get.
                    m_tmpClearDTCRequests = jobs.getCLEAR_DTCJobsRequest(VehicleName, ECUName);
                    if (m_tmpClearDTCRequests != null)
                    {
                        // An empty list from Jobs gives an empty result, while a null from Jobs
                        // gives null, so callers can tell the two apart.
                        ret = new List<RequestWithFunctionType>();
                        foreach (RawDatawithService item in m_tmpClearDTCRequests)
                        {
                            ret.Add(item);
                        }
                    }
                }

                return ret;
            }
        }
        /// <summary>
        /// The result is either null or a non-empty list. It is null for any empty argument, no
        /// stored list, an unmatched Request, no clear-DTC job or no statuses from Jobs; otherwise
        /// it holds the statuses Jobs reports, in its order. The matched request only gates the
        /// call and is not passed on.
        /// </summary>
        public List<Jobs.ResponseStatus> CheckCLEAR_DTCJobsResponse(string VehicleName, string ECUName, string Request, string Response)
        {
            lock (syncRoot)
            {
                List<Jobs.ResponseStatus> ret = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }

                // Request is the key looked up in the stored list, so without it no match is
                // possible.
                if (Request == null || Request.Length == 0)
                {
                    //无效参数
                    return null;
                }


                if (Response == null || Response.Length == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion
                // Null until getGALBERAClearDTCRequest has stored a list; until then every reply
                // gets null.
                if (m_tmpClearDTCRequests != null)
                {
                    // The Request text must be equal exactly (ordinal, case-sensitive), and with
                    // duplicates the first wins. VehicleName and ECUName play no part in the
                    // match, so the reply is checked against whatever the last
                    // getGALBERAClearDTCRequest call stored.
                    RawDatawithService item = m_tmpClearDTCRequests.Find(delegate(RawDatawithService candidate) { return candidate.Request.Equals(Request); });
                    // A reply to a request that was not among the last stored clear-DTC requests
                    // is not evaluated at all.
                    if (item == null)
                    {
                        return null;
                    }
                    Jobs jobs = Jobs.getInstance();
                    if (jobs != null)
                    {
                        // Checked again because the names passed here can differ from those used
                        // when the requests were built.
                        if (jobs.getGALBERAClearDTCJobs(VehicleName, ECUName) == null)
                        {
                            //没有定义Clear DTC 
                            return null;
                        }
                        List<Jobs.ResponseStatus> results = null;
                        // Jobs judges the reply from the names and the Response text alone.
                        results = jobs.checkCLEAR_DTCJobsResponse(VehicleName, ECUName, Response);
                        if (results != null && results.Count > 0)
                        {
                            foreach (Jobs.ResponseStatus result in results)
                            {
                                // Created lazily so that an empty status list from Jobs gives
                                // null: statuses [A, B] come back as a new list [A, B], while []
                                // comes back as null.
                                if (ret == null)
                                {
                                    ret = new List<Jobs.ResponseStatus>();
                                }
                                ret.Add(result);
                            }
                        }
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Same contract as getGALBERAClearDTCRequest, but gated on the read-DTC job definition and
        /// storing its list in m_tmpReadDTCRequests for checkGALBERAReadDTCResponse.
        /// </summary>
        public List<RequestWithFunctionType> getGALBERAReadDTCRequest(string VehicleName, string ECUName)
        {
            lock (syncRoot)
            {
                List<RequestWithFunctionType> ret = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion

                Jobs jobs = Jobs.getInstance();
                if (jobs != null)
                {
                    // Returning before the assignment keeps any earlier stored read-DTC list.
                    if (jobs.getGALBERAReadDTCJobs(VehicleName, ECUName) == null)
                    {
                        //没有定义Read DTC 
                        return null;
                    }
                    // A null here leaves checkGALBERAReadDTCResponse with nothing to match.
                    m_tmpReadDTCRequests = jobs.getREAD_DTCJobsRequest(VehicleName, ECUName);
                    if (m_tmpReadDTCRequests != null)
                    {
                        ret = new List<RequestWithFunctionType>();
                        foreach (RawDatawithService item in m_tmpReadDTCRequests)
                        {
                            ret.Add(item);
                        }
                    }
                }

                return ret;
            }
        }
        /// <summary>
        /// Besides the statuses, hands back through DTCs whatever Jobs decodes from the reply; DTCs
        /// is null on each early return.
        /// </summary>
        public List<Jobs.ResponseStatus> checkGALBERAReadDTCResponse(string VehicleName, string ECUName, string Request, string Response, out List<Job_DTC> DTCs)
        {
            lock (syncRoot)
            {
                List<Jobs.ResponseStatus> ret = null;
                // An out parameter must be assigned on every path, and assigning it first makes
                // each early return report no DTCs.
                DTCs = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (Request == null || Request.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (Response == null || Response.Length == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion

                // Null until getGALBERAReadDTCRequest stores a list, so a check made before any
                // get returns null.
                if (m_tmpReadDTCRequests != null)
                {
                    // Ordinal, case-sensitive match on the Request text; when request texts
                    // repeat, the first stored entry wins.
                    RawDatawithService item = m_tmpReadDTCRequests.Find(delegate(RawDatawithService candidate) { return candidate.Request.Equals(Request); });
                    if (item == null)
                    {
                        return null;
                    }

                    Jobs jobs = Jobs.getInstance();
                    if (jobs != null)
                    {
                        if (jobs.getGALBERAReadDTCJobs(VehicleName, ECUName) == null)
                        {
                            //没有定义Read DTC 
                            return null;
                        }

                        List<Jobs.ResponseStatus> results = null;
                       
                        // The service and unit names come from the matched request, so the reply
                        // is decoded against the service that produced that request. DTCs is not
                        // reset when no statuses come back, so its value is then whatever Jobs
                        // left in it.
                        results = jobs.checkREAD_DTCJobsResponse(VehicleName, ECUName, item.Service.ServiceName, item.Service.ServiceUnitName,Response, out DTCs);
                        if (results != null && results.Count > 0)
                        {
                            foreach (Jobs.ResponseStatus result in results)
                            {
                                if (ret == null)
                                {
                                    ret = new List<Jobs.ResponseStatus>();
                                }
                                ret.Add(result);
                            }
                        }
                    }
                }
                return ret;
            }
        }
        /// <summary>
        /// Builds snapshot requests for one DTC. After the usual ECUName check it also requires
        /// DTC, while DTCValue goes to Jobs unchecked. It returns null when no snapshot job is
        /// defined or Jobs cannot resolve the DTC, and in both cases the earlier stored snapshot
        /// list is kept.
        /// </summary>
        public List<RequestWithFunctionType> getGALBERAReadSnapshotRequest(string VehicleName, string ECUName,string DTC, string DTCValue)
        {
            lock (syncRoot)
            {
                List<RequestWithFunctionType> ret = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }
                if (DTC == null || DTC.Length == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion

                Jobs jobs = Jobs.getInstance();
                if (jobs != null)
                {
                    if (jobs.getGALBERAReadSnapshotJobs(VehicleName, ECUName) == null)
                    {
                        //没有定义Read Snapshot 
                        return null;
                    }
                    // Jobs resolves the DTC code and value to a DataValue whose group and raw
                    // value seed the Job_DTC below.
                    DataValue value = jobs.getDTCGroupFromDTC(VehicleName, ECUName, DTC, DTCValue);
                    if (value == null)
                    {
                        //没有找到DTC 
                        return null;
                    }
                    // The Job_DTC carries the caller's DTC code plus the group and raw data from
                    // the lookup, and Jobs builds the snapshot request from it.
                    Job_DTC job_DTC = new Job_DTC();
                    job_DTC.DTC_Code = DTC;
                    job_DTC.DTC_Group = value.DTCCodeGroup;
                    job_DTC.DTC_CodeRawData = value.Value;
                    // Passed by ref, so the DTC code and group written onto the items below are
                    // read after Jobs returns and reflect any change it made.
                    m_tmpReadSnapshotRequests = jobs.getDTC_SNAPSHOT_DATAJobsRequest(VehicleName, ECUName, ref job_DTC);
                    if (m_tmpReadSnapshotRequests != null)
                    {
                        ret = new List<RequestWithFunctionType>();
                        foreach (RawDatawithService item in m_tmpReadSnapshotRequests)
                        {
                            // Tagging the stored request objects themselves lets
                            // checkGALBERAReadSnapshotResponse confirm the DTC and recover its
                            // group from the matched request.
                            item.DTC = job_DTC.DTC_Code;
                            item.DTCGroup = job_DTC.DTC_Group;
                            ret.Add(item);
                        }
                    }
                }

                return ret;
            }
        }
        /// <summary>
        /// Evaluates a snapshot reply and returns the decoded snapshot through Snapshot, which
        /// starts as null. Besides matching the Request text, the matched entry must have been
        /// built for the same DTC, so a reply is not decoded under another DTC's group.
        /// </summary>
        public List<Jobs.ResponseStatus> checkGALBERAReadSnapshotResponse(
            string VehicleName, string ECUName, string DTC, string Request, string Response, out Snapshot Snapshot)
        {
            lock (syncRoot)
            {
                List<Jobs.ResponseStatus> ret = null;
                Snapshot = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (DTC == null || DTC.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (Request == null || Request.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (Response == null || Response.Length == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion

                if (m_tmpReadSnapshotRequests != null)
                {
                    // Matching by Request text finds the stored entry that carries its DTC and
                    // group tags.
                    RawDatawithService item = m_tmpReadSnapshotRequests.Find(delegate(RawDatawithService candidate){return candidate.Request.Equals(Request);});
                    if (item == null)
                    {
                        return null;
                    }
                    // Ordinal, case-sensitive comparison with the tag written by
                    // getGALBERAReadSnapshotRequest: a request built for one code is rejected when
                    // the caller passes a different code, even when the Request text matches.
                    if (!item.DTC.Equals(DTC))
                    {
                        return null;
                    }
                    Jobs jobs = Jobs.getInstance();
                    if (jobs != null)
                    {
                        if (jobs.getGALBERAReadDTCJobs(VehicleName, ECUName) == null)
                        {
                            //没有定义Read DTC 
                            return null;
                        }

                        List<Jobs.ResponseStatus> results = null;
                        // The raw value is not set here; Jobs gets only the caller's DTC code and
                        // the group recorded on the matched request.
                        Job_DTC job_DTC = new Job_DTC();
                        job_DTC.DTC_Code = DTC;
                        job_DTC.DTC_Group = item.DTCGroup;
                        // Snapshot comes straight from Jobs, decoded with the matched request's
                        // service and unit names.
                        results = jobs.checkDTC_SNAPSHOT_DATAJobsResponse(VehicleName, ECUName, item.Service.ServiceName, item.Service.ServiceUnitName, Response, job_DTC, out Snapshot);
                        if (results != null && results.Count > 0)
                        {
                            foreach (Jobs.ResponseStatus result in results)
                            {
                                if (ret == null)
                                {
                                    ret = new List<Jobs.ResponseStatus>();
                                }
                                ret.Add(result);
                            }
                        }
                    }
                }
                return ret;
            }
        }
        /// <summary>
        /// Checks the begin-transaction jobs and, when the first job named INIT_DIAG has the ID
        /// "8000", shows a modal prompt. It stores no request list.
        /// </summary>
        public List<RequestWithFunctionType> getSAICECUBeforeBeginTransactionRequest(string VehicleName, string ECUName)
        {
            lock (syncRoot)
            {
                List<RequestWithFunctionType> ret = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion

                Jobs jobs = Jobs.getInstance();
                if (jobs != null)
                {
                    List<JobID> beginTransactionJobs = null;
                    beginTransactionJobs = jobs.getSAICECUBeginTransactionJobs(VehicleName, ECUName);
                    if (beginTransactionJobs == null)
                    {
                        //没有定义BeginTransaction
                        return null;
                    }
                    // Ordinal, case-sensitive name match; only the first INIT_DIAG job is
                    // considered, and if there is none nothing is shown.
                    JobID result_find_diag = beginTransactionJobs.Find(delegate(JobID item) { return item.Name.Equals("INIT_DIAG"); });
                    if (result_find_diag != null)
                    {
                        // An ID of "1051" skips the prompt; of the other IDs, only "8000" triggers
                        // it.
                        if (!result_find_diag.ID.Equals("1051"))
                        {
                            if (result_find_diag.ID.Equals("8000"))
                            {
                                // The text asks the user to turn the ignition key Off, wait ten
                                // seconds, turn it On and click Confirm. The box blocks this
                                // thread until OK is pressed, and because the lock is held
                                // meanwhile, every other call on this object waits too.
                                MessageBox.Show(null, "先将点火钥匙置于Off位置等待10秒，然后置于On，点击<确认>继续", "VDS2提示",
                                        MessageBoxButtons.OK);
                            }
                        }
                    }
                }

                return ret;
            }
        }
        /// <summary>
        /// Returns the INIT_DIAG requests followed by the SPEC_INITDIAG_MESS requests and stores
        /// the same combined sequence for checkSAICECUBeginTransactionResponse. For example,
        /// INIT_DIAG giving [R1] and SPEC_INITDIAG_MESS giving [S1, S2] yields and stores [R1, S1,
        /// S2]; if both give null, the result and the stored list are null.
        /// </summary>
        public List<RequestWithFunctionType> getSAICECUBeginTransactionRequest(string VehicleName, string ECUName)
        {
            lock (syncRoot)
            {
                List<RequestWithFunctionType> ret = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion

                Jobs jobs = Jobs.getInstance();
                if (jobs != null)
                {
                    List<JobID> beginTransactionJobs = null;
                    beginTransactionJobs = jobs.getSAICECUBeginTransactionJobs(VehicleName, ECUName);
                    // Returning here, before any assignment, keeps the earlier stored
                    // begin-transaction list.
                    if (beginTransactionJobs == null)
                    {
                        //没有定义BeginTransaction
                        return null;
                    }
                    // Assigned before the SPEC requests are considered, so a null here is replaced
                    // by a new list only when SPEC requests exist.
                    m_tmpECUBeginTransactionRequests = jobs.getINIT_DIAGJobsRequest(VehicleName, ECUName);
                    if (m_tmpECUBeginTransactionRequests != null)
                    {
                        ret = new List<RequestWithFunctionType>();
                        foreach (RawDatawithService item in m_tmpECUBeginTransactionRequests)
                        {
                            ret.Add(item);
                        }
                    }

                    List<RawDatawithService> otherRequests = null;
                    otherRequests = jobs.getSPEC_INITDIAG_MESSJobsRequest(VehicleName, ECUName);
                    if (otherRequests != null)
                    {
                        // Created here when INIT_DIAG produced nothing, so SPEC requests alone can
                        // still be returned.
                        if (ret == null)
                        {
                            ret = new List<RequestWithFunctionType>();
                        }
                        if (m_tmpECUBeginTransactionRequests == null)
                        {
                            m_tmpECUBeginTransactionRequests = new List<RawDatawithService>();
                        }
                        foreach (RawDatawithService item in otherRequests)
                        {
                            ret.Add(item);
                            // Also added to the stored list, so replies to these requests find a
                            // match in the check method.
                            m_tmpECUBeginTransactionRequests.Add(item);
                        }
                    }
                }

                return ret;
            }
            
        }
        /// <summary>
        /// Evaluates a begin-transaction reply first as an INIT_DIAG reply and, if Jobs reports
        /// UNKONOW for it, as a SPEC_INITDIAG_MESS reply for the matched request's service. The
        /// result is either null or a non-empty status list.
        /// </summary>
        public List<Jobs.ResponseStatus> checkSAICECUBeginTransactionResponse(
           string VehicleName, string ECUName, string Request, string Response)
        {
            lock (syncRoot)
            {
                List<Jobs.ResponseStatus> ret = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (Request == null || Request.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (Response == null || Response.Length == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion

                if (m_tmpECUBeginTransactionRequests != null)
                {
                    // Matches against the combined INIT_DIAG and SPEC list, so a reply to either
                    // kind of request passes this gate.
                    RawDatawithService item = m_tmpECUBeginTransactionRequests.Find(delegate(RawDatawithService candidate) { return candidate.Request.Equals(Request); });
                    if (item == null)
                    {
                        return null;
                    }
                    Jobs jobs = Jobs.getInstance();
                    if (jobs != null)
                    {
                        if (jobs.getSAICECUBeginTransactionJobs(VehicleName, ECUName) == null)
                        {
                            //没有定义BeginTransaction
                            return null;
                        }

                        List<Jobs.ResponseStatus> results = null;
                        // The reply is first judged as INIT_DIAG, whichever stored request it
                        // matched.
                        results = jobs.checkINIT_DIAGJobsResponse(VehicleName, ECUName, Response);
                        if (results != null && results.Count>0)
                        {
                            // The always-true predicate makes Find return the first status; the
                            // list is known to be non-empty here.
                            Jobs.ResponseStatus result_find = results.Find(delegate(Jobs.ResponseStatus status) { return true; });
                            // Only the first status decides the fallback: [UNKONOW, X] discards
                            // both and retries, whereas [X, UNKONOW] is returned unchanged.
                            if (result_find == Jobs.ResponseStatus.UNKONOW)
                            {
                                results.Clear();
                                // Uses the matched request's service and unit names, unlike the
                                // INIT_DIAG check above.
                                List<Jobs.ResponseStatus> specResults = jobs.checkSPEC_INITDIAG_MESSJobsResponse(VehicleName, ECUName, item.Service.ServiceName, item.Service.ServiceUnitName, Response);
                                if (specResults != null && specResults.Count > 0)
                                {
                                    Jobs.ResponseStatus firstSpecResult = specResults.Find(delegate(Jobs.ResponseStatus status) { return true; });
                                    // Only the first SPEC status is kept: SPEC statuses [A, B]
                                    // give [A], while no SPEC statuses leave the list empty and
                                    // the method returns null.
                                    results.Add(firstSpecResult);
                                }
                            }
                        }
                        if (results != null && results.Count > 0)
                        {
                            foreach (Jobs.ResponseStatus result in results)
                            {
                                if (ret == null)
                                {
                                    ret = new List<Jobs.ResponseStatus>();
                                }
                                ret.Add(result);
                            }
                        }
                    }
                }
                return ret;
            }
        }
        /// <summary>
        /// Same contract as getGALBERAClearDTCRequest, gated on the end-transaction job definition
        /// and storing the END_DIAG requests.
        /// </summary>
        public List<RequestWithFunctionType> getSAICECUEndTransactionRequest(string VehicleName, string ECUName)
        {
            lock (syncRoot)
            {
                List<RequestWithFunctionType> ret = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion

                Jobs jobs = Jobs.getInstance();
                if (jobs != null)
                {
                    // The early return keeps the earlier stored END_DIAG list.
                    if (jobs.getSAICECUEndTransactionJobs(VehicleName, ECUName) == null)
                    {
                        //没有定义EndTransaction
                        return null;
                    }
                    m_tmpECUEndTransactionRequests = jobs.getEND_DIAGJobsRequest(VehicleName, ECUName);
                    if (m_tmpECUEndTransactionRequests != null)
                    {
                        ret = new List<RequestWithFunctionType>();
                        foreach (RawDatawithService item in m_tmpECUEndTransactionRequests)
                        {
                            ret.Add(item);
                        }
                    }
                }

                return ret;
            }
        }
        /// <summary>
        /// Matches the Request text against the stored END_DIAG requests and, on a match, returns
        /// the statuses Jobs gives for Response. It returns null in every other case, including an
        /// empty status list.
        /// </summary>
        public List<Jobs.ResponseStatus> checkSAICECUEndTransactionResponse(
           string VehicleName, string ECUName, string Request, string Response)
        {
            lock (syncRoot)
            {
                List<Jobs.ResponseStatus> ret = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (Request == null || Request.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (Response == null || Response.Length == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion

                if (m_tmpECUEndTransactionRequests != null)
                {
                    RawDatawithService item = m_tmpECUEndTransactionRequests.Find(delegate(RawDatawithService candidate) { return candidate.Request.Equals(Request); });
                    if (item == null)
                    {
                        return null;
                    }
                    Jobs jobs = Jobs.getInstance();
                    if (jobs != null)
                    {
                        // Checked again for the names given here, which need not be those used to
                        // build the requests.
                        if (jobs.getSAICECUEndTransactionJobs(VehicleName, ECUName) == null)
                        {
                            //没有定义EndTransaction
                            return null;
                        }

                        List<Jobs.ResponseStatus> results = null;
                        // Only the names and Response reach Jobs; the matched request serves only
                        // as a gate.
                        results = jobs.checkEND_DIAGJobsResponse(VehicleName, ECUName, Response);
                        if (results != null && results.Count > 0)
                        {
                            foreach (Jobs.ResponseStatus result in results)
                            {
                                if (ret == null)
                                {
                                    ret = new List<Jobs.ResponseStatus>();
                                }
                                ret.Add(result);
                            }
                        }
                    }
                }
                return ret;
            }
        }
        /// <summary>
        /// Builds IO control requests for one IOCParameter, which must be non-empty, and stores
        /// them for checkGALBERACommandResponse. It returns null when the command job is undefined,
        /// keeping the earlier stored list.
        /// </summary>
        public List<RequestWithFunctionType> getGALBERACommandRequest(string VehicleName, string ECUName, string IOCParameter)
        {
            lock (syncRoot)
            {
                List<RequestWithFunctionType> ret = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (IOCParameter == null || IOCParameter.Length == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion

                Jobs jobs = Jobs.getInstance();
                if (jobs != null)
                {
                    if (jobs.getGALBERACommandJobs(VehicleName, ECUName) == null)
                    {
                        //没有定义
                        return null;
                    }
                    // IOCParameter goes to Jobs, which decides what requests it yields; a null
                    // result clears the stored list.
                    m_tmpCommandRequests = jobs.getIO_CONTROL_GENERIC_GALBERACommandJobsRequest(VehicleName, ECUName, IOCParameter);
                    if (m_tmpCommandRequests != null)
                    {
                        ret = new List<RequestWithFunctionType>();
                        foreach (RawDatawithService item in m_tmpCommandRequests)
                        {
                            ret.Add(item);
                        }
                    }
                }

                return ret;
            }
        }
        /// <summary>
        /// Requires a non-empty IOCParameter and passes it to Jobs with the reply. Only the Request
        /// text is matched against the stored requests; this IOCParameter is not compared with the
        /// one used to build them.
        /// </summary>
        public List<Jobs.ResponseStatus> checkGALBERACommandResponse(
           string VehicleName, string ECUName, string IOCParameter, string Request, string Response)
        {
            lock (syncRoot)
            {
                List<Jobs.ResponseStatus> ret = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (IOCParameter == null || IOCParameter.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (Request == null || Request.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (Response == null || Response.Length == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion

                if (m_tmpCommandRequests != null)
                {
                    RawDatawithService item = m_tmpCommandRequests.Find(delegate(RawDatawithService candidate) { return candidate.Request.Equals(Request); });
                    if (item == null)
                    {
                        return null;
                    }
                    Jobs jobs = Jobs.getInstance();
                    if (jobs != null)
                    {
                        if (jobs.getGALBERACommandJobs(VehicleName, ECUName) == null)
                        {
                            //没有定义
                            return null;
                        }

                        List<Jobs.ResponseStatus> results = null;
                        // The arguments go in the order names, Response, then IOCParameter.
                        results = jobs.checkIO_CONTROL_GENERIC_GALBERACommandJobsResponse(VehicleName, ECUName, Response, IOCParameter);
                        if (results != null && results.Count > 0)
                        {
                            foreach (Jobs.ResponseStatus result in results)
                            {
                                if (ret == null)
                                {
                                    ret = new List<Jobs.ResponseStatus>();
                                }
                                ret.Add(result);
                            }
                        }
                    }
                }
                return ret;
            }
        }
        /// <summary>
        /// Same shape as getGALBERACommandRequest, but gated on the command-stop job and storing
        /// into m_tmpCommandStopRequests. Because that field is separate from the start list, start
        /// and stop replies are checked independently.
        /// </summary>
        public List<RequestWithFunctionType> getGALBERACommandStopRequest(string VehicleName, string ECUName, string IOCParameter)
        {
            lock (syncRoot)
            {
                List<RequestWithFunctionType> ret = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (IOCParameter == null || IOCParameter.Length == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion

                Jobs jobs = Jobs.getInstance();
                if (jobs != null)
                {
                    if (jobs.getGALBERACommandStopJobs(VehicleName, ECUName) == null)
                    {
                        //没有定义
                        return null;
                    }
                    m_tmpCommandStopRequests = jobs.getIO_CONTROL_GENERIC_GALBERACommandStopJobsRequest(VehicleName, ECUName, IOCParameter);
                    if (m_tmpCommandStopRequests != null)
                    {
                        ret = new List<RequestWithFunctionType>();
                        foreach (RawDatawithService item in m_tmpCommandStopRequests)
                        {
                            ret.Add(item);
                        }
                    }
                }

                return ret;
            }
        }
        /// <summary>
        /// Checks a stop reply against the stored stop requests only, so a reply to a start request
        /// finds no match here and returns null.
        /// </summary>
        public List<Jobs.ResponseStatus> checkGALBERACommandStopResponse(
            string VehicleName, string ECUName, string IOCParameter, string Request, string Response)
        {
            lock (syncRoot)
            {
                List<Jobs.ResponseStatus> ret = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (IOCParameter == null || IOCParameter.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (Request == null || Request.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (Response == null || Response.Length == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion

                if (m_tmpCommandStopRequests != null)
                {
                    RawDatawithService item = m_tmpCommandStopRequests.Find(delegate(RawDatawithService candidate) { return candidate.Request.Equals(Request); });
                    if (item == null)
                    {
                        return null;
                    }
                    Jobs jobs = Jobs.getInstance();
                    if (jobs != null)
                    {
                        if (jobs.getGALBERACommandStopJobs(VehicleName, ECUName) == null)
                        {
                            //没有定义
                            return null;
                        }

                        List<Jobs.ResponseStatus> results = null;
                        results = jobs.checkIO_CONTROL_GENERIC_GALBERACommandStopJobsResponse(VehicleName, ECUName, Response, IOCParameter);
                        if (results != null && results.Count > 0)
                        {
                            foreach (Jobs.ResponseStatus result in results)
                            {
                                if (ret == null)
                                {
                                    ret = new List<Jobs.ResponseStatus>();
                                }
                                ret.Add(result);
                            }
                        }
                    }
                }
                return ret;
            }
        }
        /// <summary>
        /// Requires a non-empty RealParameters list, which Jobs uses to build the read requests.
        /// The list itself is not stored, so the check method needs it passed again.
        /// </summary>
        public List<RequestWithFunctionType> getGALBERAReadParameterRequest(string VehicleName, string ECUName,List<string> RealParameters)
        {
            lock (syncRoot)
            {
                List<RequestWithFunctionType> ret = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }
                if (RealParameters == null || RealParameters.Count == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion

                Jobs jobs = Jobs.getInstance();
                if (jobs != null)
                {
                    if (jobs.getGALBERAReadParameterJobs(VehicleName, ECUName) == null)
                    {
                        //没有定义Read Parameter 
                        return null;
                    }
                    // A null from Jobs clears the stored list, so every later check returns null
                    // until the next successful get.
                    m_tmpReadParameterRequests = jobs.getREAD_PARAM_GENERICJobsRequest(VehicleName, ECUName, RealParameters);
                    if (m_tmpReadParameterRequests != null)
                    {
                        ret = new List<RequestWithFunctionType>();
                        foreach (RawDatawithService item in m_tmpReadParameterRequests)
                        {
                            ret.Add(item);
                        }
                    }
                }

                return ret;
            }
        }
        /// <summary>
        /// Returns statuses and, through RealTimeParameterValues, the values Jobs decodes for
        /// RealParameters; RealTimeParameterValues starts as null, so every early return leaves it
        /// null.
        /// </summary>
        public List<Jobs.ResponseStatus> checkGALBERAReadParameterResponse(string VehicleName, string ECUName, List<string> RealParameters, string Request, string Response, out List<RealTimeParameter> RealTimeParameterValues)
        {
            lock (syncRoot)
            {
                List<Jobs.ResponseStatus> ret = null;
                RealTimeParameterValues = null;
                //参数检查
                #region 参数检查
                if (ECUName == null || ECUName.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (RealParameters == null || RealParameters.Count == 0)
                {
                    //无效参数
                    return null;
                }

                if (Request == null || Request.Length == 0)
                {
                    //无效参数
                    return null;
                }

                if (Response == null || Response.Length == 0)
                {
                    //无效参数
                    return null;
                }
                #endregion

                if (m_tmpReadParameterRequests != null)
                {
                    // Ordinal, case-sensitive match on the Request text; when request texts
                    // repeat, the first stored entry wins.
                    RawDatawithService item = m_tmpReadParameterRequests.Find(delegate(RawDatawithService candidate) { return candidate.Request.Equals(Request); });
                    if (item == null)
                    {
                        return null;
                    }

                    Jobs jobs = Jobs.getInstance();
                    if (jobs != null)
                    {
                        if (jobs.getGALBERAReadParameterJobs(VehicleName, ECUName) == null)
                        {
                            //没有定义Read Parameter 
                            return null;
                        }

                        List<Jobs.ResponseStatus> results = null;

                        // Decoded with the matched request's service and unit names and the
                        // caller's RealParameters. RealTimeParameterValues is not reset when no
                        // statuses come back, so it keeps whatever Jobs set.
                        results = jobs.checkREAD_PARAM_GENERICJobsResponse(VehicleName, ECUName, item.Service.ServiceName, item.Service.ServiceUnitName,  Response, RealParameters, out RealTimeParameterValues);
                        if (results != null && results.Count > 0)
                        {
                            foreach (Jobs.ResponseStatus result in results)
                            {
                                if (ret == null)
                                {
                                    ret = new List<Jobs.ResponseStatus>();
                                }
                                ret.Add(result);
                            }
                        }
                    }
                }
                return ret;
            }
        }
    }

    /// <summary>
    /// A plain holder of five public string fields with no behaviour; nothing in this file creates
    /// or reads it.
    /// </summary>
    public class DiscreteDisplay
    {
        public string ECUName;
        public string ParaName;
        public string ParaLabelCode;
        public string ParaStringValue;
        public string ParaValue;
    }
}
