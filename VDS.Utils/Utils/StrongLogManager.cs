using System.Collections.Generic;
using VDS.LogComponent;
using VDS.LogComponent.ComplexLogProcesser;

namespace VDS.Utils
{
    /// <summary>
    /// The diagnosis log of VDSCore: VDS.LogComponent's log manager, and the record processors of live data
    /// (Processe) and IO control (IOControlProcesser) with their settings.
    /// </summary>
    public class StrongLogManager
    {
        private ILogManager logManager;

        /// <summary>1 when the record being handled is a file of IO-control data.</summary>
        public int filetype;
        /// <summary>1 while a record is read back, 0 while one is saved.</summary>
        public int readorsave;
        public bool Log_Read;
        public bool DoIOcontrol;
        public bool RTD_Enable;
        public long RTD_MaxItems;
        public IComplexLogProcesser Processe = ComplexLogManager.CreatComplexLogManager();
        public IComplexLogProcesser IOControlProcesser = ComplexLogManager.CreatComplexLogManager();
        public IDataBuffer dataBufferC = DataBufferManager.CreatDataBuffer();

        private ILogManager Manager
        {
            get { return logManager ?? (logManager = LogManagerFactory.CreateLogManager(null)); }
        }

        /// <summary>Loads the ECU address mapping at path and takes the log manager.</summary>
        public void CreateLogManager(string path)
        {
            logManager = LogManagerFactory.CreateLogManager(path);
        }

        public int CreateXMLLog(string path, Header header) { return Manager.CreateXMLLog(path, header); }
        public int StartLog(FunctionType funType, string triggler) { return Manager.StartLog(funType, triggler); }
        public int AppendData(ECUInfo ecuInfo) { return Manager.AppendData(ecuInfo); }
        public int AppendData(ICollection<ECUInfo> ecuInfoList) { return Manager.AppendData(ecuInfoList); }
        public int AppendData(string key, string value) { return Manager.AppendData(key, value); }
        public int AppendData(Dictionary<string, string> dict) { return Manager.AppendData(dict); }
        public int AppendData(ECUInfo ecuInfo, ICollection<Parameter> parameters) { return Manager.AppendData(ecuInfo, parameters); }
        public int AppendData(string family, string name, ICollection<Parameter> parameters) { return Manager.AppendData(family, name, parameters); }
        public int AppendRawData(string family, string name, ICollection<string> data) { return Manager.AppendRawData(family, name, data); }
        public int AppendRawData(string path) { return Manager.AppendRawData(path); }
        public int StopLog(bool result) { return Manager.StopLog(result); }
        public int StopLog(bool result, bool saveLog) { return Manager.StopLog(result, saveLog); }
        public int Save() { return Manager.Save(); }
    }
}
