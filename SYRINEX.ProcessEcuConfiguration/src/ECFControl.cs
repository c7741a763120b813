/*
 * Loads an ECU configuration file through a native parsing library and runs a configuration
 * session for one ECU against it. ImportECSFile opens the native handle and caches the ECU
 * information, feature codes and model designators, then SetWriteScope loads the input DIDs.
 * SetCondition sends the selected items back and fetches the read DIDs and modification
 * parameters. Start reads those DIDs from the ECU through ReadDidEvent, hands the bytes to the
 * parser, fetches the write DIDs and writes them through WriteDidEvent; ValidateECUData reads
 * instead and pairs the bytes read with the values the parser expects. All steps share one handle
 * and one ErrorFlag, and GetLastError and GetLastErrorDopValue translate that flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace SYRINEX.ProcessEcuConfiguration
{
    /// <summary>
    /// Each instance holds at most one native handle plus managed copies of what was read through
    /// it. ImportECSFile must succeed first, because SetCondition, Start, ValidateECUData and
    /// GetConfigurationInfor all use the handle and m_Ecu.
    /// </summary>
    public class ECFControl
    {
        /// <summary>
        /// The library is looked up at the first call into any import below. If it cannot be found,
        /// that call throws DllNotFoundException; constructing the class does not.
        /// </summary>
        private const string ECFParseDllPath = "ECFParse.dll";

        #region Delegate and enum

        /// <summary>
        /// Performs the real ECU read. When it is null, ReadOneDid returns Error, so every read
        /// fails with readDidError.
        /// </summary>
        public ReadDidDelegate ReadDidEvent;
        /// <summary>
        /// Performs the real ECU write and fills the response bytes. When it is null, every write
        /// returns Error, is retried once, and then fails with WriteDidError.
        /// </summary>
        public WriteDidDelegate WriteDidEvent;
        /// <summary>
        /// Invoked only through Log, which drops the message when this is null.
        /// </summary>
        public ReportLogDelegate LogEvent;
        /// <summary>
        /// Start calls it with the number of write DIDs after they are fetched and before the first
        /// write.
        /// </summary>
        public Action<uint> ReportWriteDiDCount;

        /// <summary>
        /// The parser's return codes go straight into ErrorFlag. Values 10 to 13 are assigned only
        /// by the managed code here: ECUIndexError in CompareECUIndex, and readDidError,
        /// WriteDidError and UserStop in the read, write and sleep helpers.
        /// </summary>
        private enum ECSErrorEnum : int
        {
            ERR_ECSFNOTEXIST = 1,
            ERR_ECSFINVALID = 2,
            ERR_ECPHANDLEERROR = 3,
            ERR_FEATURECODEINSUFFICIENTSPACE = 4,
            ERR_MODELDESIGNATORSINSUFFICIENTSPACE = 5,
            ERR_INPUTDATAIDENTIFIERINSUFFICIENTSPACE = 6,
            ERR_INPUTPARAMETERINSUFFICIENTSPACE = 7,
            ERR_NODID = 8,
            ERR_NOWRITE = 9,
            readDidError = 10,
            ECUIndexError = 11,
            WriteDidError = 12,
            UserStop = 13,
        }

        #endregion

        #region DLL Interface

        /// <summary>
        /// A nonzero return means failure. ImportECSFile keeps that return in ErrorFlag and leaves
        /// pHandle unused.
        /// </summary>
        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint OpenHandle(string ECFPath, ref IntPtr pHandle);

        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint CloseECSHandle(IntPtr pHandle);

        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint GetECUInfomation(IntPtr pHandle, ref EcuInformationStruct ecuInfomation);

        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint SetWriteScope(IntPtr pHandle, WriteScopeType writeScope);

        /// <summary>
        /// Every Get...Number call returns an element count. That count sizes the array passed to
        /// the matching Get... call, which writes a count back by ref; the copy loops use the
        /// written-back count.
        /// </summary>
        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint GetFeatureCodeNumber(IntPtr pHandle, ref uint fcNumber);

        /// <summary>
        /// [In, Out] marshals the struct array to native memory and copies the filled entries back
        /// after the call returns.
        /// </summary>
        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint GetFeatureCodes(IntPtr pHandle, [In, Out] FeatureCodeStruct[] fcList, ref uint fcNumber);

        /// <summary>
        /// The Set... calls take an array and its length. When nothing is selected, SetCondition
        /// passes an empty array with length zero.
        /// </summary>
        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint SetFeatureCodes(IntPtr pHandle, [In, Out] FeatureCodeStruct[] fcList, uint fcNumber);

        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint GetModelDesignatorNumber(IntPtr pHandle, ref uint mdNumber);

        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint GetModelDesignators(IntPtr pHandle, [In, Out] ModelDesignatorStruct[] mdList, ref uint mdNumber);

        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint SetModelDesignators(IntPtr pHandle, [In, Out] ModelDesignatorStruct[] mdList, uint mdNumber);

        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint GetInputDidNumber(IntPtr pHandle, ref uint InputDidNumber);

        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint GetInputDids(IntPtr pHandle, [In, Out] DataIdentifierStruct[] didList, ref uint didNumber);

        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint SetInputDids(IntPtr pHandle, [In, Out] DataIdentifierStruct[] didList, uint didNumber);

        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint GetReadDidNumber(IntPtr pHandle, ref uint readDidNumber);

        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint GetReadDidValues(IntPtr pHandle, [In, Out] DataIdentifierStruct[] didList, ref uint didNumber);

        /// <summary>
        /// Both Start and ValidateECUData call this after reading from the ECU and before asking
        /// for the write DIDs.
        /// </summary>
        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint SetReadDidValues(IntPtr pHandle, [In, Out] DataIdentifierStruct[] didList, uint didNumber);

        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint GetWriteDidNumber(IntPtr pHandle, ref uint writeDidNumber);

        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint GetWriteDidValues(IntPtr pHandle, [In, Out] DataIdentifierStruct[] didList, ref uint didNumber);

        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint GetModifyParameterNumber(IntPtr pHandle, ref uint parameterNumber);

        [DllImport(ECFParseDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint GetModifyParameters(IntPtr pHandle, [In, Out] ModifyParameterStruct[] parameterList, ref uint parameterNumber);
 
        #endregion

        #region test parameter

        /// <summary>
        /// Becomes true in Start after CompareECUIndex, and in ValidateECUData after
        /// GetValidateDids. Every later return path in both methods resets it to false.
        /// </summary>
        public bool IsExcuting = false;
        /// <summary>
        /// Stop sets this flag, and Start and ValidateECUData clear it at their beginning.
        /// ReadDidValue and WriteDidValue check it before each ECU access and fail with UserStop
        /// when it is set.
        /// </summary>
        private bool StopFlag = false;
        #endregion

        #region Private parameters

        /// <summary>
        /// Ecs handle
        /// </summary>
        private IntPtr ECFHandle = IntPtr.Zero;

        /// <summary>
        /// Last error value
        /// </summary>
        private uint ErrorFlag = 0;

        /// <summary>
        /// While import ECS , set the HasOpenhandle 
        /// </summary>
        private bool m_HasOpenHandle = false;

        /// <summary>
        /// ECS file data
        /// </summary>
        internal EcuInformationClass m_Ecu = new EcuInformationClass();
        /// <summary>
        /// ImportECSFile appends to this list. The Select flag on each entry decides whether
        /// SetCondition sends it.
        /// </summary>
        internal List<FeatureCodeClass> m_FeatureCodes = new List<FeatureCodeClass>();
        internal List<ModelDesignatorClass> m_ModelDesignators = new List<ModelDesignatorClass>();
        /// <summary>
        /// Starts as All, so the EngineeringOnly request in ImportECSFile counts as a change and
        /// triggers an input DID fetch.
        /// </summary>
        internal WriteScopeType m_WriteScope = WriteScopeType.All;
        /// <summary>
        /// SetWriteScope rebuilds this list. An entry with Select false makes WriteDidValue skip
        /// the write DID with the same number.
        /// </summary>
        internal List<DataIdentifierClass> m_InputDids = new List<DataIdentifierClass>();
        /// <summary>
        /// SetCondition replaces this list, and ReadAllDid fills each entry with ECU bytes during
        /// Start.
        /// </summary>
        internal List<DataIdentifierClass> m_ReadDids = new List<DataIdentifierClass>();
        /// <summary>
        /// Start replaces this list with the parser's write DIDs, and WriteAllDid writes them in
        /// list order.
        /// </summary>
        internal List<DataIdentifierClass> m_WriteDids = new List<DataIdentifierClass>();
        /// <summary>
        /// SetCondition replaces this list, and GetConfigurationInfor groups it by DID number.
        /// </summary>
        internal List<ModifyParameterClass> m_ModifyParameters = new List<ModifyParameterClass>();

        /// <summary>
        /// Set only after an import succeeds completely, so a failed import keeps the previous
        /// path.
        /// </summary>
        private string _FilePath = string.Empty;

        #endregion
        #region Public method
        /// <summary>
        /// Becomes true once OpenHandle succeeds in ImportECSFile, and false again after
        /// CloseHandle.
        /// </summary>
        public bool HasOpenHandle
        {
            get { return m_HasOpenHandle; }
        }

        /// <summary>
        /// Ecu Information
        /// </summary>
        public EcuInformationClass Ecu
        {
            // Null after CloseHandle until the next import gets through GetECUInfomation.
            get { return m_Ecu; }
        }

        /// <summary>
        /// Ecs file path
        /// </summary>
        public string FilePath
        {
            get { return _FilePath; }
        }

        /// <summary>
        /// Import ECS file
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public bool ImportECSFile(string FilePath)
        {
            // Releases any earlier handle and clears the cached lists first, so entries from the
            // previous file are gone before new ones are appended.
            this.CloseHandle();
            //set ecs handle
            ErrorFlag = OpenHandle(FilePath, ref ECFHandle);
            if (ErrorFlag != 0)
            {
                return false;
            }
            // From this point every failure path calls CloseHandle, which closes the handle and
            // empties the partly filled lists.
            m_HasOpenHandle = true;

            //get ecu data
            EcuInformationStruct ecuStruct = new EcuInformationStruct();
            ErrorFlag = GetECUInfomation(ECFHandle, ref ecuStruct);
            if (ErrorFlag != 0)
            {
                CloseHandle();
                return false;
            }
            m_Ecu = new EcuInformationClass();
            m_Ecu.SetValue(ecuStruct);
 
            //get feature codes
            uint featureCodeLength = 0;
            ErrorFlag = GetFeatureCodeNumber(ECFHandle, ref featureCodeLength);
            if (ErrorFlag != 0)
            {
                this.CloseHandle();
                return false;
            }
            // The array is sized from the reported count. A count of zero gives an empty array,
            // and the loop below adds nothing.
            FeatureCodeStruct[] featureCodeList = new FeatureCodeStruct[featureCodeLength];
            ErrorFlag = GetFeatureCodes(ECFHandle, featureCodeList, ref featureCodeLength);
            if (ErrorFlag != 0)
            {
                this.CloseHandle();
                return false;
            }
            // The loop runs to the count returned by GetFeatureCodes, not to the array length, so
            // a returned count larger than the array throws IndexOutOfRangeException.
            for (int i = 0; i < featureCodeLength; i++)
            {
                FeatureCodeClass featureCode = new FeatureCodeClass();
                featureCode.SetValue(featureCodeList[i]);
                m_FeatureCodes.Add(featureCode);
            }          
            //get model designator
            uint modelDesignatorLength = 0;
            ErrorFlag = GetModelDesignatorNumber(ECFHandle, ref modelDesignatorLength);
            if (ErrorFlag != 0)
            {
                this.CloseHandle();
                return false;
            }
            ModelDesignatorStruct[] modelDesignatorList = new ModelDesignatorStruct[modelDesignatorLength];
            ErrorFlag = GetModelDesignators(ECFHandle, modelDesignatorList, ref modelDesignatorLength);
            if (ErrorFlag != 0)
            {
                this.CloseHandle();
                return false;
            }
            for (int i = 0; i < modelDesignatorLength; i++)
            {
                ModelDesignatorClass modelDesignator = new ModelDesignatorClass();
                modelDesignator.SetValue(modelDesignatorList[i]);
                m_ModelDesignators.Add(modelDesignator);
            }
            //default write scope
            m_WriteScope = WriteScopeType.All;
            if (!this.SetWriteScope(WriteScopeType.EngineeringOnly))
            {
                this.CloseHandle();
                return false;
            }
            // The path is recorded only here, after every native step has succeeded.
            this._FilePath = FilePath;
            return true;
        }

        /// <summary>
        /// Set write scope
        /// </summary>
        /// <param name="scope"></param>
        /// <returns></returns>
        public bool SetWriteScope(WriteScopeType scope)
        {
            // Asking for the current scope returns true without calling the parser or touching the
            // input DID list.
            if (scope == m_WriteScope)
            {
                return true;
            }

            // The cached scope changes before any native call, so it stays changed even when a
            // later step returns false.
            m_WriteScope = scope;
            SetWriteScope(ECFHandle, scope);

            uint inputDidLength = 0;
            ErrorFlag = GetInputDidNumber(ECFHandle, ref inputDidLength);
            #region reset input did
            // Keeps the current entries so that values and selections already set can be copied to
            // refetched DIDs with the same number.
            List<DataIdentifierClass> staticDids = new List<DataIdentifierClass>();
            staticDids.AddRange(m_InputDids);
            m_InputDids.Clear();
            #endregion
            // This check runs after the list was cleared, so a failed count leaves m_InputDids
            // empty.
            if (ErrorFlag != 0)
            {
                return false;
            }
            if (inputDidLength != 0)
            {
                DataIdentifierStruct[] InputDidList = new DataIdentifierStruct[inputDidLength];
                ErrorFlag = GetInputDids(ECFHandle, InputDidList, ref inputDidLength);

                if (ErrorFlag != 0)
                {
                    return false;
                }

                for (int i = 0; i < inputDidLength; i++)
                {
                    DataIdentifierClass Did = new DataIdentifierClass();
                    // Each DID is tagged with the ECU name taken from m_Ecu.
                    Did.SetValue(InputDidList[i], m_Ecu.ECUName);

                    #region assign did value
                    // Matches by DidNo without breaking, so if the old list holds the same number
                    // twice, the last match wins. Example: old entries 0x0100 "A" and 0x0100 "B"
                    // give the new DID "B".
                    foreach (DataIdentifierClass oldDid in staticDids)
                    {
                        if (oldDid.DidNo == Did.DidNo)
                        {
                            Did.DidStringValue = oldDid.DidStringValue;
                            Did.Select = oldDid.Select;
                        }
                    }
                    #endregion

                    m_InputDids.Add(Did);
                }
            }
            return true;
        }

        /// <summary>
        /// Get All ModelDesignator as string
        /// </summary>
        /// <returns></returns>
        public List<string> GetModelDesignators()
        {
            List<string> designators = new List<string>();
            foreach (ModelDesignatorClass value in m_ModelDesignators)
            {
                designators.Add(value.Value);
            }
            return designators;
        }

        /// <summary>
        /// Set write condition
        /// </summary>
        public bool SetCondition()
        {
            // Only selected feature codes and model designators are sent, but every input DID is
            // sent. The parser then reports the read DIDs and modification parameters. A failure
            // partway leaves the earlier Set calls in effect and returns false with the native
            // code in ErrorFlag.
            List<FeatureCodeStruct> featureCodeList = new List<FeatureCodeStruct>();
            //set feature code
            foreach (FeatureCodeClass featureCode in m_FeatureCodes)
            {
                if (featureCode.Select == true)
                {
                    FeatureCodeStruct fcStruct = featureCode.ConvertToFeaturecodeStruct();
                    featureCodeList.Add(fcStruct);
                }
            }
         
            FeatureCodeStruct[] fcList = featureCodeList.ToArray();
            uint fcLength = (uint)(fcList.Length);

            ErrorFlag = SetFeatureCodes(ECFHandle, fcList, fcLength);
            if (ErrorFlag != 0)
            {
                return false;
            }
            //set model designator
            List<ModelDesignatorStruct> designatorList = new List<ModelDesignatorStruct>();
            foreach (ModelDesignatorClass designator in m_ModelDesignators)
            {
                if (designator.Select == true)
                {
                    // Model designators also convert through ConvertToFeaturecodeStruct. The
                    // variable fcLength is reused below as the designator count and then the DID
                    // count.
                    ModelDesignatorStruct mdStruct = designator.ConvertToFeaturecodeStruct();
                    designatorList.Add(mdStruct);
                }
            }
            ModelDesignatorStruct[] mdList = designatorList.ToArray();
            fcLength = (uint)(mdList.Length);
            ErrorFlag = SetModelDesignators(ECFHandle, mdList, fcLength);
            if (ErrorFlag != 0)
            {
                return false;
            }
            //set input did
            List<DataIdentifierStruct> didList = new List<DataIdentifierStruct>();
            foreach (DataIdentifierClass did in m_InputDids)
            {
                // Input DIDs go out whether or not Select is set. Select matters only later, in
                // WriteDidValue and in the report.
                DataIdentifierStruct didStruct = did.ConvertToStruct();
                didList.Add(didStruct);
            }
            DataIdentifierStruct[] dList = didList.ToArray();
            fcLength = (uint)(dList.Length);
            ErrorFlag = SetInputDids(ECFHandle, dList, fcLength);
            if (ErrorFlag != 0)
            {
                return false;
            }
            //get readdid
            uint readDidLength = 0;
            ErrorFlag = GetReadDidNumber(ECFHandle, ref readDidLength);
            if (ErrorFlag != 0)
            {
                return false;
            }
            DataIdentifierStruct[] ReadDidValues = new DataIdentifierStruct[readDidLength];
            ErrorFlag = GetReadDidValues(ECFHandle, ReadDidValues, ref readDidLength);
            if (ErrorFlag != 0)
            {
                return false;
            }
            // Cleared only after both read DID calls succeed, so a failure keeps the previous
            // list.
            m_ReadDids.Clear();
            for (int i = 0; i < readDidLength; i++)
            {
                DataIdentifierClass did = new DataIdentifierClass();
                did.SetValue(ReadDidValues[i], m_Ecu.ECUName);
                m_ReadDids.Add(did);
            }
            //get modify para
            uint modifyParaLength = 0;
             ErrorFlag = GetModifyParameterNumber(ECFHandle, ref modifyParaLength);
             if (ErrorFlag != 0)
             {
                 return false;
             }
             ModifyParameterStruct[] modifyParaValues = new ModifyParameterStruct[modifyParaLength];
             ErrorFlag = GetModifyParameters(ECFHandle, modifyParaValues, ref modifyParaLength);
             if (ErrorFlag != 0)
             {
                 return false;
             }
             // The same rule as for the read DIDs applies: the old parameters are dropped only
             // after both native calls succeed.
             m_ModifyParameters.Clear();
             for (int i = 0; i < modifyParaLength; i++)
             {
                 ModifyParameterClass modifyPara = new ModifyParameterClass();
                modifyPara.SetValue(modifyParaValues[i]);
                m_ModifyParameters.Add(modifyPara);
             }
            return true;
        }

        /// <summary>
        /// Close handle
        /// </summary>
        public void CloseHandle()
        {
            // Does nothing when no handle is open, which lets ImportECSFile call it
            // unconditionally.
            if (m_HasOpenHandle == true)
            {
                // The close status is ignored and ErrorFlag is not changed.
                CloseECSHandle(ECFHandle);
                // With m_Ecu null, Ecu and every use of ECUName fail until the next import
                // succeeds.
                m_Ecu = null;
                m_FeatureCodes.Clear();
                m_InputDids.Clear();
                m_ModelDesignators.Clear();
                m_ReadDids.Clear();
                m_WriteDids.Clear();
                // Reset to All so that the next import's EngineeringOnly request counts as a
                // change.
                m_WriteScope = WriteScopeType.All;
                m_HasOpenHandle = false;
            }
            
        }

        /// <summary>
        /// write configuration
        /// </summary>
        public bool Start()
        {
            // Clears a stop left over from an earlier run. A Stop called before this line has no
            // effect on this run.
            StopFlag = false;
            // Sends the current selections and refreshes m_ReadDids, which the steps below depend
            // on.
            if (!SetCondition())
            {
                return false;
            }
            // Checks the configuration index before any write. The read inside it already honours
            // StopFlag.
            if (!CompareECUIndex())
            {
                return false;
            }
            #region check the read did
            IsExcuting = true;
            // Fills each read DID with ECU bytes in list order and stops at the first failure.
            if (!ReadAllDid())
            {
                IsExcuting = false;
                return false;
            }
            List<DataIdentifierStruct> readDids = new List<DataIdentifierStruct>();
            foreach (DataIdentifierClass did in m_ReadDids)
            {
                DataIdentifierStruct didStruct = did.ConvertToStruct();
                readDids.Add(didStruct);
            }
            DataIdentifierStruct[] dList = readDids.ToArray();
            uint fcLength = (uint)(dList.Length);
            // Sends the bytes just read to the parser before the write DIDs are requested.
            ErrorFlag = SetReadDidValues(ECFHandle, dList, fcLength);
            if (ErrorFlag != 0)
            {
                IsExcuting = false;
                return false;
            }
            #endregion
            uint writeDidLength = 0;
            ErrorFlag = GetWriteDidNumber(ECFHandle, ref writeDidLength);
            if (ErrorFlag != 0)
            {
                IsExcuting = false;
                return false;
            }
            DataIdentifierStruct[] WriteDidValues = new DataIdentifierStruct[writeDidLength];
            ErrorFlag = GetWriteDidValues(ECFHandle, WriteDidValues, ref writeDidLength);
            if (ErrorFlag != 0)
            {
                IsExcuting = false;
                return false;
            }
            // Cleared only after both write DID calls have succeeded.
            m_WriteDids.Clear();

            for (int i = 0; i < writeDidLength; i++)
            {
                DataIdentifierClass did = new DataIdentifierClass();
                did.SetValue(WriteDidValues[i], m_Ecu.ECUName);
                m_WriteDids.Add(did);
            }

            // The count includes write DIDs that WriteDidValue will later skip because their input
            // DID is unselected.
            if (ReportWriteDiDCount != null)
            {
                ReportWriteDiDCount((uint)m_WriteDids.Count);
            }
            // Stops at the first failed write. Writes that already succeeded are not undone.
            if (!WriteAllDid())
            {
                IsExcuting = false;
                return false;
            }
            IsExcuting = false;
            return true;
        }

        /// <summary>
        /// Validate the configuration data of the ECU
        /// </summary>
        public List<DidCompare> ValidateECUData()
        {

            // Every early return gives this empty list, and the cause of the failure stays in
            // ErrorFlag.
            List<DidCompare> dValidateRes = new List<DidCompare>();
            StopFlag = false;
            if (!SetCondition())
            {
                return dValidateRes;
            }
            // Combines the read and write DIDs by number, so every DID that will be compared is
            // also read from the ECU.
            List<DataIdentifierClass> validateDids = GetValidateDids();
            IsExcuting = true;
            #region check the read did
            // The bytes go into the validateDids objects themselves, and m_ReadDids is left
            // untouched.
            if (!ReadAllDid(validateDids))
            {
                IsExcuting = false ;
                return dValidateRes;
            }
            List<DataIdentifierStruct> readDids = new List<DataIdentifierStruct>();
            foreach (DataIdentifierClass did in validateDids)
            {
                DataIdentifierStruct didStruct = did.ConvertToStruct();
                readDids.Add(didStruct);
            }
            DataIdentifierStruct[] dList = readDids.ToArray();
            uint fcLength = (uint)(dList.Length);
            // The parser receives every validated DID as a read value, including DIDs that appear
            // only in the write list.
            ErrorFlag = SetReadDidValues(ECFHandle, dList, fcLength);
            if (ErrorFlag != 0)
            {
                IsExcuting = false;
                return dValidateRes;
            }
            #endregion
            List<DataIdentifierClass> writeDidValidtes = new List<DataIdentifierClass>();
            uint writeDidLength = 0;
            ErrorFlag = GetWriteDidNumber(ECFHandle, ref writeDidLength);
            if (ErrorFlag != 0)
            {
                IsExcuting = false;
                return dValidateRes;
            }
            DataIdentifierStruct[] WriteDidValues = new DataIdentifierStruct[writeDidLength];
            ErrorFlag = GetWriteDidValues(ECFHandle, WriteDidValues, ref writeDidLength);
            if (ErrorFlag != 0)
            {
                IsExcuting = false;
                return dValidateRes;
            }
            writeDidValidtes.Clear();

            for (int i = 0; i < writeDidLength; i++)
            {
                DataIdentifierClass did = new DataIdentifierClass();
                did.SetValue(WriteDidValues[i], m_Ecu.ECUName);
                writeDidValidtes.Add(did);
            }
            // Pairs the parser's expected write values with the bytes read for the same DID
            // numbers.
            dValidateRes = CompareDidValue(validateDids, writeDidValidtes);
            IsExcuting = false;
            return dValidateRes;
        }

        /// <summary>
        /// For each write DID, this finds every read entry with the same number and records both
        /// byte lists. A write DID with no read match produces no entry, and the two lists are not
        /// compared for equality here. Example: write {A, B} and read {A} give one DidCompare, for
        /// A.
        /// </summary>
        private List<DidCompare> CompareDidValue(List<DataIdentifierClass> allReadDid, List<DataIdentifierClass> writeDidValidtes)
        {
            List<DidCompare> dValidateRes = new List<DidCompare>();
            foreach (DataIdentifierClass dwrite in writeDidValidtes)
            {
                foreach (DataIdentifierClass dall in allReadDid)
                {
                    if (dwrite.DidNo == dall.DidNo)
                    {
                        DidCompare didCompare = new DidCompare();
                        didCompare.ECUName =Ecu.ECUName;
                        didCompare.DidNo = dwrite.DidNo;
                        didCompare.ReadValue.AddRange(dall.DidValues);
                        didCompare.writeValue.AddRange (dwrite.DidValues);
                        dValidateRes.Add(didCompare);
                    }
                }
            }
            return dValidateRes;
        }

        /// <summary>
        /// Collects all read DIDs, then adds each write DID whose number is not already present. A
        /// native failure returns the entries collected so far, with the native code in ErrorFlag.
        /// </summary>
        private List<DataIdentifierClass> GetValidateDids()
        {
            List<DataIdentifierClass> validateDids = new List<DataIdentifierClass>();
            #region read did
            uint readDidLength = 0;
            ErrorFlag = GetReadDidNumber(ECFHandle, ref readDidLength);
            if (ErrorFlag != 0)
            {
                return validateDids ;
            }
            DataIdentifierStruct[] ReadDidValues = new DataIdentifierStruct[readDidLength];
            ErrorFlag = GetReadDidValues(ECFHandle, ReadDidValues, ref readDidLength);
            if (ErrorFlag != 0)
            {
               return validateDids ;
            }

            for (int i = 0; i < readDidLength; i++)
            {
                DataIdentifierClass did = new DataIdentifierClass();
                did.SetValue(ReadDidValues[i], m_Ecu.ECUName);
                validateDids.Add(did);
            }
            #endregion
            #region write did
            uint writeDidLength = 0;
            ErrorFlag = GetWriteDidNumber(ECFHandle, ref writeDidLength);
            if (ErrorFlag != 0)
            {
                return validateDids ;
            }
            DataIdentifierStruct[] WriteDidValues = new DataIdentifierStruct[writeDidLength];
            ErrorFlag = GetWriteDidValues(ECFHandle, WriteDidValues, ref writeDidLength);
            if (ErrorFlag != 0)
            {
                return validateDids ;
            }
            for (int i = 0; i < writeDidLength; i++)
            {
                DataIdentifierClass did = new DataIdentifierClass();
                did.SetValue(WriteDidValues[i], m_Ecu.ECUName);
                // A write DID whose number is already in the list is dropped, so the read entry's
                // DidLength is used when the DID is read from the ECU.
                bool isDidExist=false;
                foreach (DataIdentifierClass existingDid in validateDids)
                {
                    if (existingDid.DidNo == did.DidNo)
                    {
                        isDidExist = true;
                        break;
                    }
                }
                if (!isDidExist)
                {
                    validateDids.Add(did);
                }
            }
            #endregion
            return validateDids;
        }

        /// <summary>
        /// Only sets the flag. An ECU request already in progress finishes, and the run fails at
        /// its next read or write check.
        /// </summary>
        public void Stop()
        {
            this.StopFlag = true;
        }


        #endregion
        #region Private method

        /// <summary>
        /// Reads 3 bytes of DID 0xF1A5 and compares the first byte with the ECUIndex from the file.
        /// An ECUIndex of 0xFF skips the check. Example: ECUIndex 0x02 with read bytes 02 00 00
        /// passes, while 03 00 00 fails with ECUIndexError.
        /// </summary>
        private bool CompareECUIndex()
        {
            if (m_Ecu.ECUIndex == 0xFF)
            {
                return true;
            }
            List<byte> curIndexByte = new List<byte>();

            // A failed read leaves readDidError or UserStop in ErrorFlag, as set by ReadDidValue.
            if (!ReadDidValue(0xF1A5, 3, out curIndexByte))
            {
                return false;
            }
            // An empty reply counts as a mismatch.
            if (curIndexByte.Count > 0 && curIndexByte[0] == m_Ecu.ECUIndex)
            {
                return true;
            }
            ErrorFlag = (uint)ECSErrorEnum.ECUIndexError;
            return false;

        }

        /// <summary>
        /// Write all did
        /// </summary>
        /// <returns></returns>
        private bool WriteAllDid()
        {
            // A write that WriteDidValue skips counts as success here.
            foreach (DataIdentifierClass Didvalue in m_WriteDids)
            {
                if (!WriteDidValue(Didvalue))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Read all did value
        /// </summary>
        /// <returns></returns>
        private bool ReadAllDid()
        {
            foreach (DataIdentifierClass Didvalue in m_ReadDids)
            {
                List<byte> DidData = new List<byte>();
                if (!ReadDidValue(Didvalue.DidNo, Didvalue.DidLength, out DidData))
                {
                    return false;
                }
                // Old bytes are replaced only after a successful read, so the DID that failed
                // keeps its previous bytes.
                Didvalue.DidValues.Clear();
                Didvalue.DidValues.AddRange(DidData);
            }
            return true;
        }

        /// <summary>
        /// Works like ReadAllDid but fills the given list. DIDs read before a failure keep their
        /// new bytes.
        /// </summary>
        private bool ReadAllDid(List<DataIdentifierClass> dids)
        {
            foreach (DataIdentifierClass Didvalue in dids)
            {
                List<byte> DidData = new List<byte>();
                if (!ReadDidValue(Didvalue.DidNo, Didvalue.DidLength, out DidData))
                {
                    return false;
                }
                Didvalue.DidValues.Clear();
                Didvalue.DidValues.AddRange(DidData);
            }
            return true;
        }

        /// <summary>
        /// Returns 3 for WriteDidError, 2 for readDidError and 1 for everything else, including 0
        /// after a successful run.
        /// </summary>
        public uint GetLastErrorDopValue()
        {
            switch ((ECSErrorEnum)ErrorFlag)
            {
                case ECSErrorEnum.UserStop:
                    return 1;
                case ECSErrorEnum.WriteDidError:
                    return 3;
                case ECSErrorEnum.readDidError:
                    return 2;
                case ECSErrorEnum.ERR_NOWRITE:
                case ECSErrorEnum.ERR_NODID:
                case ECSErrorEnum.ERR_INPUTDATAIDENTIFIERINSUFFICIENTSPACE:
                case ECSErrorEnum.ERR_INPUTPARAMETERINSUFFICIENTSPACE:
                case ECSErrorEnum.ERR_MODELDESIGNATORSINSUFFICIENTSPACE:
                case ECSErrorEnum.ERR_FEATURECODEINSUFFICIENTSPACE:
                case ECSErrorEnum.ERR_ECSFNOTEXIST:
                case ECSErrorEnum.ERR_ECSFINVALID:
                case ECSErrorEnum.ERR_ECPHANDLEERROR:
                case ECSErrorEnum.ECUIndexError:
                    return 1;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Get last error information
        /// </summary>
        /// <returns></returns>
        public string GetLastError()
        {
            // Success (0) and any code outside the enum return an empty string. ERR_NODID and
            // ERR_INPUTDATAIDENTIFIERINSUFFICIENTSPACE share one message.
            switch ((ECSErrorEnum)ErrorFlag)
            {
                case ECSErrorEnum.UserStop:
                    return "Soft_Stop by User";
                case ECSErrorEnum.WriteDidError:
                    return "Soft_RS_ERR_Common_Config_WriteDID";
                case ECSErrorEnum.readDidError:
                    return "Soft_RS_ERR_Common_Config_ReadDID";
                case ECSErrorEnum.ERR_NOWRITE:
                    return "The DataIdentifier can not be written!";
                case ECSErrorEnum.ERR_NODID:
                    return "Get DataIdentifier Error!";
                case ECSErrorEnum.ERR_INPUTDATAIDENTIFIERINSUFFICIENTSPACE:
                    return "Get DataIdentifier Error!";
                case ECSErrorEnum.ERR_INPUTPARAMETERINSUFFICIENTSPACE:
                    return "Get ModificatoinParameter Error!";
                case ECSErrorEnum.ERR_MODELDESIGNATORSINSUFFICIENTSPACE:
                    return "Get ModelDesignator Error!";
                case ECSErrorEnum.ERR_FEATURECODEINSUFFICIENTSPACE:
                    return "Get FeatureCode Error!";
                case ECSErrorEnum.ERR_ECSFNOTEXIST:
                    return "ECS File can not be found!";
                case ECSErrorEnum.ERR_ECSFINVALID:
                    return "ECS File is invalid!";
                case ECSErrorEnum.ERR_ECPHANDLEERROR:
                    return "Sourse code Error!";
                case ECSErrorEnum.ECUIndexError:
                    return "The ECU can not be configured by this ECS File!";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Read did value
        /// </summary>
        /// <param name="DidNo"></param>
        /// <param name="Didlength"></param>
        /// <param name="DidValue"></param>
        /// <returns>if true, the did is read successful</returns>
        private bool ReadDidValue(uint DidNo, uint Didlength, out List<byte> DidValue)
        {
            // Assigned before the stop check, so a stopped read returns an empty list.
            DidValue = new List<byte>();
            if (this.StopFlag)
            {
                ErrorFlag = (uint)ECSErrorEnum.UserStop;
                return false;
            }

            // Only Positive counts as success. Negative and Error both become readDidError.
            ResposneStatusType type = ReadOneDid(DidNo, Didlength, ref DidValue);
            if (type == ResposneStatusType.Positive)
            {
                return true;
            }
            ErrorFlag = (uint)ECSErrorEnum.readDidError;
            return false;
        }


        /// <summary>
        /// Skips the DID when an input DID with the same number is unselected. A Positive reply
        /// waits WriteDelayTime. A Negative reply whose third byte is 0x22 or 0x31 is accepted when
        /// reading the DID back returns exactly the bytes written. Any status other than Positive
        /// or Negative gets one retry.
        /// </summary>
        private bool WriteDidValue(DataIdentifierClass Did)
        {
            if (this.StopFlag)
            {
                ErrorFlag = (uint)ECSErrorEnum.UserStop;
                return false;
            }
            bool NoWriteFlag = false;
            // Scans every input DID without breaking. Any unselected entry with this number skips
            // the write.
            foreach (DataIdentifierClass Dids in m_InputDids)
            {
                if (Dids.DidNo == Did.DidNo && !Dids.Select)
                {
                    NoWriteFlag = true;
                }
            }
            if (NoWriteFlag)
            {
                // A skipped DID returns true with no delay and leaves ErrorFlag unchanged.
                return true;
            }
            List<byte> writeValue = new List<byte>();
            // Passes a copy of the DID bytes to the callback, and the retry below reuses the same
            // copy.
            writeValue.AddRange(Did.DidValues);
            List<byte> WriteResponse = new List<byte>();

            ResposneStatusType type = WriteOneDid(Did.DidNo, writeValue, ref WriteResponse);
            if (type == ResposneStatusType.Positive)
            {
                Sleep(Did.WriteDelayTime);
                return true;
            }
            if (type == ResposneStatusType.Negative)
            {
                // A response shorter than three bytes has no byte at index 2 to inspect, so the
                // write fails.
                if (WriteResponse.Count < 3)
                {
                    ErrorFlag = (uint)ECSErrorEnum.WriteDidError;
                    return false;
                }
                // Example: a response of three bytes ending in 0x22 leads to a read-back. Success
                // requires the same length and the same bytes as Did.DidValues, and no delay
                // follows. A failed read-back ends in WriteDidError, which replaces the
                // readDidError or UserStop set by ReadDidValue.
                if (WriteResponse[2] == 0x22 || WriteResponse[2] == 0x31)
                {
                    List<byte> readdateValue = new List<byte>();
                    if (ReadDidValue(Did.DidNo, Did.DidLength, out readdateValue))
                    {
                        if (CompareList(readdateValue, Did.DidValues))
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
                // A fresh response list is used for the single retry. A Negative reply never
                // reaches this branch, so it is not retried.
                WriteResponse = new List<byte>();
                type = WriteOneDid(Did.DidNo, writeValue, ref WriteResponse);
                if (type == ResposneStatusType.Positive)
                {
                    Sleep(Did.WriteDelayTime);
                    return true;
                }
            }
            ErrorFlag = (uint)ECSErrorEnum.WriteDidError;
            return false;
        }

        /// <summary>
        /// Waits value milliseconds in slices of at most 1000 and checks StopFlag before each
        /// slice. Example: 2500 waits 1000, 1000, then 500. A value of 0 returns at once.
        /// </summary>
        private void Sleep(uint value)
        {
            int sliceTime = 1000;
            int allTime = (int)value;
            while (allTime != 0)
            {
                if (this.StopFlag)
                {
                    ErrorFlag = (uint)ECSErrorEnum.UserStop;
                }
                if (sliceTime > allTime)
                {
                    Thread.Sleep(allTime);
                    allTime = 0;
                }
                else
                {
                    Thread.Sleep(sliceTime);
                    allTime -= sliceTime;
                }
            }
        }

        /// <summary>
        /// if true, the two list are equal, memory size also must be equal
        /// </summary>
        /// <param name="readValue"></param>
        /// <param name="writeValue"></param>
        /// <returns></returns>
        private bool CompareList(List<byte> readValue, List<byte> writeValue)
        {
            // A length mismatch fails before any byte is compared, so two empty lists are equal.
            if (readValue.Count != writeValue.Count)
            {
                return false; 
            }
            for (int i = 0; i < writeValue.Count; i++)
			{
			    if (writeValue[i]!=readValue[i])
			    {
			     	return false ;   
			    }
			}
            return true;
        }

        /// <summary>
        /// Passes the current m_Ecu to the handler along with the DID and its expected length.
        /// Without a handler the result is Error.
        /// </summary>
        private ResposneStatusType ReadOneDid(uint Did, uint DidLength, ref List<byte> DidData)
        {
            if (ReadDidEvent != null)
            {
                return ReadDidEvent(m_Ecu, Did, DidLength, ref  DidData);
            }
            return ResposneStatusType.Error;
        }

        /// <summary>
        /// The handler fills responseData, which WriteDidValue inspects after a Negative reply.
        /// </summary>
        private ResposneStatusType WriteOneDid(uint Did, List<byte> DidData, ref List<byte> responseData)
        {
            if (WriteDidEvent != null)
            {
                return WriteDidEvent(m_Ecu, Did, DidData, ref responseData);
            }
            return ResposneStatusType.Error;
        }

        private void Log(string logInfo)
        {
            if (LogEvent != null)
            {
                LogEvent(logInfo);
            }
        }


        #endregion

        /// <summary>
        /// Builds a text report from the cached ECU data, input DIDs and modification parameters.
        /// It needs m_Ecu, so it only works while a file is loaded, not after CloseHandle.
        /// </summary>
        internal StringBuilder GetConfigurationInfor()
        {
            StringBuilder builder = new StringBuilder();
            string messageInfo = string.Format("**********************ECU: {0}**************************", m_Ecu.ECUName);
            builder.AppendLine(messageInfo);
            builder.AppendLine("ECU Name:               " + m_Ecu.ECUName);
            builder.AppendLine("Baudrate:               " + m_Ecu.Baudrate.ToString());
            // X2 pads to two hex digits; for example, an index of 10 prints as 0A.
            builder.AppendLine("Configuration Index:    " + m_Ecu.ECUIndex.ToString("X2"));
            builder.AppendLine("P2Star:                 " + m_Ecu.P2StarTime.ToString());
            builder.AppendLine("P2:                     " + m_Ecu.P2Time.ToString());
            builder.AppendLine("S3:                     " + m_Ecu.S3Time.ToString());
            builder.AppendLine("SecurityLevel:          " + m_Ecu.SecurityLevel.ToString("X2"));
            // X prints hex without padding; for example, 2016 prints as 7E0.
            builder.AppendLine("ECU Address:            " + m_Ecu.RequestID.ToString("X"));
            builder.AppendLine("Test Address:           " + m_Ecu.ResponseID.ToString("X"));
            builder.AppendLine("AlgorithmNumber:        " + m_Ecu.AlgorithmNumber.ToString("X2"));
            builder.AppendLine();
            if (m_InputDids.Count != 0)
            {
                builder.AppendLine("Input DID Value:");
                foreach (DataIdentifierClass inputDID in m_InputDids)
                {
                    // Skips unselected input DIDs and those whose byte count differs from
                    // DidLength. Example: a DID with DidLength 4 but 2 bytes read is left out.
                    if (!inputDID.Select||inputDID.DidValues.Count!=inputDID.DidLength)
                    {
                        continue;
                    }
                    // {0,30} right-aligns the name within 30 characters, and {1:X} prints the DID
                    // number in hex.
                    string logInfo =string.Format("{0,30}:{1:X}  {2}",inputDID.DidName,inputDID.DidNo,inputDID.DidStringValue);
                    builder.AppendLine(logInfo);
                }
            }
            builder.AppendLine();
            //modification log
            if (m_ModifyParameters.Count != 0)
            {
                builder.AppendLine("Modification Log:");
                // Groups the parameters by DID number, keeping their list order within each group.
                Dictionary<uint, List<ModifyParameterClass>> modifyParameters = new Dictionary<uint, List<ModifyParameterClass>>();
                foreach (ModifyParameterClass modifyParameter in m_ModifyParameters)
                {
                    if (!modifyParameters.ContainsKey(modifyParameter.DidNo))
                    {
                        modifyParameters.Add(modifyParameter.DidNo, new List<ModifyParameterClass>());
                    }
                    modifyParameters[modifyParameter.DidNo].Add( modifyParameter);
                }
                  foreach (uint didNo in modifyParameters.Keys)
                {
                    string logInfo = string.Format( "{0}", didNo.ToString("X"));
                    builder.AppendLine(logInfo);
                    builder.AppendLine("   Parameter                        Conf Start Start Bit  Parameter        Usage");
                    builder.AppendLine("   Name                             Data Byte  Bit   Len  Data             Reason");
                    foreach (ModifyParameterClass modifyPara in modifyParameters[didNo])
                    {
                        string modifyFlg = "F";
                        if (modifyPara.ModifyFlag == true)
                        {
                            modifyFlg = "T";
                        }
                        string modifyValue = "";
                        foreach (byte value in modifyPara.ParameterValue)
                        {
                            // Concatenates the bytes as two-digit hex; for example, bytes 01 and
                            // A0 become 01A0.
                            modifyValue += value.ToString("X2");
                        }
                        // Negative widths left-align each column so the rows line up under the two
                        // header lines above.
                        logInfo = string.Format("   {0,-34}{1,-4}{2,-6}{3,-6}{4,-5}{5,-17}{6}", modifyPara.ParameterName,
                            modifyFlg, modifyPara.ByteStart, modifyPara.BitStart, modifyPara.BitLength, modifyValue, modifyPara.Express);
                        builder.AppendLine(logInfo);
                    }
                }
            }
            builder.AppendLine("********************************************************************");
            return builder;
        }
    }
}
