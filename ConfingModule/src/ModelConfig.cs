/*
 * Reads model definitions from an embedded XML configuration string into a static list, then
 * creates business objects by reflection, either from a given assembly or from the DLL that a
 * definition names. Callers set the static Identifier and XmlNodeName first, because every created
 * object receives those two strings as its constructor arguments. SentenceClassName must be set
 * before BuildStep is called. InitialModule must succeed before BuildStepByNodeName can return
 * anything, because lookups search only the loaded list and construction also checks the init
 * flag. All state is static and shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SIPS.ProcessConfiguration;
using System.Xml;

namespace ConfingModule
{
    public class ModelConfig
    {      
        /// <summary>
        /// The type name that BuildStep instantiates; a null or empty value makes BuildStep return
        /// null.
        /// </summary>
        private static string m_SentenceClassName = string.Empty;
        //句子处理业务模块
        public static string SentenceClassName
        {
            get { return m_SentenceClassName; }
            set { m_SentenceClassName = value; }
        }

        /// <summary>
        /// Set only after a complete parse, so later InitialModule calls return true without
        /// parsing again and the definition list is filled once.
        /// </summary>
        private static bool InitFlag = false;

        /// <summary>
        /// 模块标识，业务封袋箱条码。
        /// </summary>
        private static string m_Identifier = string.Empty;
        public static string Identifier
        {
            get { return m_Identifier; }
            set { m_Identifier = value; }
        }

        /// <summary>
        /// 当前步骤在配置文件中的节点
        /// </summary>
        private static string m_XmlNodeName = string.Empty;
        public static string XmlNodeName
        {
            get { return m_XmlNodeName; }
            set { m_XmlNodeName = value; }
        }


        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns></returns>
        public static bool InitialModule()
        {
            if (InitFlag == true)
            {
                return true;
            }
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(Resource.configuration);
                XmlNode rootNode = xmlDoc.DocumentElement;
                // If the ModelConfiguration element is absent, this yields null and the foreach
                // throws, which the catch turns into a false result.
                XmlNode StepDefineNode = rootNode.SelectSingleNode("ModelConfiguration");
                foreach (XmlNode node in StepDefineNode)
                {
                    // Children with any other name, such as comments or other elements, are
                    // skipped.
                    if (node.Name == "Model")
                    {

                        ConfigurationData configData = new ConfigurationData();
                        // A missing attribute throws here; definitions added before it stay in the
                        // list while InitFlag remains false.
                        configData.NodeName = node.Attributes["NodeName"].Value;
                        configData.DllName = node.Attributes["DllName"].Value;
                        configData.BussinessName = node.Attributes["BussinessName"].Value;
                        StepsDefinition.Add(configData);
                    }
                }
                InitFlag = true;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 根据程序集和类名，构造实例化对象
        /// </summary>
        /// <param name="StepAssembly"></param>
        /// <returns></returns>
        public static object BuildStep(Assembly StepAssembly)
        {
            if (SentenceClassName == null || SentenceClassName == string.Empty)
            {
                return null;
            }
            // The order matters: the created type needs a constructor that accepts Identifier
            // first and XmlNodeName second.
            List<object> parms = new List<object>();
            parms.Add(m_Identifier);
            parms.Add(m_XmlNodeName);
            // Returns null rather than throwing when the assembly has no type with this exact,
            // case-sensitive name.
            object BussinessObject = StepAssembly.CreateInstance(SentenceClassName,
                                                                   false,
                                                                   BindingFlags.Default,
                                                                   null,
                                                                   parms.ToArray(),
                                                                   null,
                                                                   null);
            return BussinessObject;
        }

        /// <summary>
        /// 根据节点名称，返回处理对象
        /// </summary>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public static object BuildStepByNodeName(string NodeName)
        {

            ConfigurationData configData = FindConfigurationData(NodeName);
            if (configData == null)
            {
                return null;
            }
            object BussinessObject = null;
            // Even when a definition was found, nothing is built unless a full parse has
            // completed, so definitions left over from a failed InitialModule produce null.
            if (InitFlag == true)
            {
                List<object> parms = new List<object>();
                parms.Add(m_Identifier);
                parms.Add(m_XmlNodeName);
                // Loads the DLL named in the definition on every call and passes the same two
                // constructor arguments as BuildStep.
                BussinessObject = Assembly.LoadFrom(configData.DllName).CreateInstance(configData.BussinessName,
                                                                        false,
                                                                        BindingFlags.Default,
                                                                        null,
                                                                        parms.ToArray(),
                                                                        null,
                                                                        null);
            }

            return BussinessObject;
        }


        #region 步骤节点定义

        /// <summary>
        /// 步骤DLL集合
        /// </summary>
        private static Dictionary<string, Assembly> StepAssemblyDic = new Dictionary<string, Assembly>();

        private static List<ConfigurationData> StepsDefinition = new List<ConfigurationData>();


        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public static ConfigurationData FindConfigurationData(string NodeName)
        {
            // Both sides are lowercased, so "Seal" matches "SEAL". The first matching definition
            // in file order wins, and a null NodeName throws.
            foreach (ConfigurationData configurationData in StepsDefinition)
            {
                if (NodeName.ToLower() == configurationData.NodeName.ToLower())
                {
                    return configurationData;
                }
            }
            return null;
        }

        #endregion

    }


    /// <summary>
    /// Holds the three attributes of one Model element: the lookup name, the DLL to load and the
    /// type to create from it.
    /// </summary>
    public class ConfigurationData
    {
        private string m_NodeName = string.Empty;
        /// <summary>
        /// 节点名称
        /// </summary>
        public string NodeName
        {
            get { return m_NodeName; }
            set { m_NodeName = value; }
        }

        private string m_DllName = string.Empty;
        /// <summary>
        /// DLL名称
        /// </summary>
        public string DllName
        {
            get { return m_DllName; }
            set { m_DllName = value; }
        }

        private string m_BussinessName = string.Empty;
        /// <summary>
        /// 执行类名
        /// </summary>
        public string BussinessName
        {
            get { return m_BussinessName; }
            set { m_BussinessName = value; }
        }
    }
}
