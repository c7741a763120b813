/*
 * Holds one flashing module read from a native record. The ID, whether download is required, and
 * the description are fixed at construction, while the path and the stored record follow every
 * later SetModuleData call.
 */
namespace BaseSentences
{
    /// <summary>
    /// 刷写模块对应的数据类
    /// </summary>
    public class ModuleData
    {
        #region Private Fields

        private bool m_IntialFlag = false;
        private uint m_ModuleID = 1;
        private bool m_NeedInput = false;
        private string m_Path = string.Empty;
        private string m_Description = string.Empty;
        internal MODULETYPE ModeRef = new MODULETYPE();

        #endregion

        #region Property

        public uint ModuleID { get { return m_ModuleID; } }

        public bool NeedInput { get { return m_NeedInput; } }

        public string Path {
            get { return m_Path;}
            set { m_Path = value; }
        }

        public string Description { get { return m_Description; } }

        #endregion

        public ModuleData(MODULETYPE inputModule)
        {
            SetModuleData(inputModule);
            m_IntialFlag = true;
        }

        #region Public Methods

        public void SetModuleData(MODULETYPE inputModule)
        {
            // The flag is still false only during the constructor's call, so later refreshes leave
            // ModuleID, NeedInput and Description unchanged.
            if (!m_IntialFlag)
            {
                m_NeedInput = inputModule.NecessarilyDownLoad;
                m_Description = inputModule.Description;
                m_ModuleID = inputModule.ModuleID;
            }

            m_Path = inputModule.Path;

            // ProgramingProcessControl.SetModuleData edits this stored record's Path and passes
            // the record to the native SetModule.
            ModeRef = inputModule;
        }

        #endregion
    }
}
