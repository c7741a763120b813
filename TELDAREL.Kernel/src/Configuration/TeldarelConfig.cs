using System;
using System.Collections;
using System.Collections.Generic;
using NLog;

using TELDAREL.Support;
using TELDAREL.Support.Conversion;

using TELDAREL.Messaging.Results;
using TELDAREL.Kernel.Configuration.Validation;

namespace TELDAREL.Kernel.Configuration
{
    /// <summary>
    /// This class handles storing configuration items in categories and allows for multiple sessions to have their
    /// own set of configuration items.
    /// When a config item is set through the indexer, it will be stored in the default category.
    /// When a config item is gotten, it will first look for the config item in the current category, 
    /// and return this if it is found.
    /// If it is not found in the current category, then it will look for the config item in the 
    /// default category.  If it is found with a value it will be returned, otherwise null is returned.
    /// </summary>
    public class TeldarelConfig
    {
        internal static Logger logger = LogManager.GetCurrentClassLogger();

        private const string DefaultCategoryName = "Default";
        /// <summary>
        /// Category names are matched ignoring case. A config dictionary passed to a constructor or
        /// to ChangeConfiguration replaces this map and carries its own comparer.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _config =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        private string _currentCategory = DefaultCategoryName;

   

        #region Constructors

        public TeldarelConfig(Dictionary<string, Dictionary<string, string>> config)
        {
            if (ConfigData.IsDataValid(config))
            {
                // Invalid data is ignored without any error, leaving the instance with an empty
                // configuration.
                _config = config;
            }
        }

        public TeldarelConfig()
        {
        }
        
        /// <summary>
        /// Initialises a new instance of thd TeldarelConfig class with a map of configuration items in the specified category.
        /// </summary>
        /// <param name="Category">Name of the category</param>
        /// <param name="configItems">Config Items</param>
        public TeldarelConfig(string Category, Dictionary<string, string> configItems)
        {
            if (ConfigData.IsDataValid(configItems))
            {
                // If validation fails, the category is never added. An unknown category later
                // falls back to Default on reads.
                _config.Add(Category, configItems);
            }
        }

        /// <summary>
        /// Initialises a new instance of thd TeldarelConfig class with a map of configuration items in the default category.
        /// </summary>
        /// <param name="defaultConfig">Config Items</param>
        public TeldarelConfig(Dictionary<string, string> defaultConfig)
        {
            if (ConfigData.IsDataValid(defaultConfig))
            {
                _config.Add(DefaultCategoryName, defaultConfig);
            }
        }

        #endregion

        /// <summary>
        /// Gets and sets the current category for this configuration.  
        /// Config items are looked up in the current category first, 
        /// and then in the default category.
        /// </summary>
        public string CurrentCategory
        {
            get
            {
                return _currentCategory;
            }
            set
            {
                // The category is not checked for existence. An unknown name makes every read go
                // straight to the Default fallback.
                _currentCategory = value;
            }
        }

        public string this[string ConfigurationItem]
        {
            get
            {
                return GetConfigurationItem( ConfigurationItem );
            }
            set
            {
                SetConfigurationItem( ConfigurationItem, value );
            }
        }

        /// <summary>
        /// Sets a configuration item - setting this item will set it in the default category.
        /// </summary>
        /// <param name="ConfigurationItem"></param>
        /// <param name="value"></param>
        private void SetConfigurationItem(string ConfigurationItem, string value)
        {
            // The indexer always writes into Default, never into the current category. Per-session
            // values have to be added through Add.
            if (!_config.ContainsKey( DefaultCategoryName ))
            {
                // This lazily created Default matches keys by the current culture ignoring case.
                // Dictionaries supplied from outside use whatever comparer they were built with.
                _config.Add( DefaultCategoryName, new Dictionary<string, string>( StringComparer.CurrentCultureIgnoreCase ) );
            }

            // If the config is not valid, just return
            if (!ConfigData.IsDataValid(ConfigurationItem, value))
            {
                return;
            }

            if (!_config[DefaultCategoryName].ContainsKey(ConfigurationItem))
            {
                logger.Warn("Config Item [{0}] has been added with value [{1}]", ConfigurationItem, value);
                _config[DefaultCategoryName].Add(ConfigurationItem, value);
            }
            else
            {
                // A change is logged only when the stored value was non-empty and differs.
                // Replacing an empty or null value is logged separately, and only when the new
                // value is non-empty.
                if (!string.IsNullOrEmpty(_config[DefaultCategoryName][ConfigurationItem]))
                {
                    string configItemValue = _config[DefaultCategoryName][ConfigurationItem];
                    if (configItemValue != value)
                    {
                        logger.Warn("Value of config Item [{0}] has been modified from [{1}] to [{2}]", ConfigurationItem, configItemValue, value);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        logger.Warn("Value of null config Item [{0}] has been set to [{1}]", ConfigurationItem, value);
                    }
                }

                _config[DefaultCategoryName][ConfigurationItem] = value;
            }
        }

        /// <summary>
        /// Gets the specified configuration item, or null if it doesn't exist.
        /// </summary>
        /// <param name="ConfigurationItem"></param>
        /// <returns></returns>
        private string GetConfigurationItem(string ConfigurationItem)
        {
            if (_currentCategory == DefaultCategoryName)
            {
                return GetDefaultConfigItem(null, ConfigurationItem);
            }
            return GetDefaultConfigItem(_currentCategory.ToString(), ConfigurationItem);
        }

        /// <summary>
        /// Gets the configuration item for a specified category name.
        /// </summary>
        /// <param name="category"></param>
        /// <param name="configurationItem"></param>
        /// <returns></returns>
        private string GetDefaultConfigItem(string category, string configurationItem)
        {
            string baseItem = null;
            string catItem = null;

            try
            {
                // A category entry wins even when its value is null or empty. This lets a session
                // blank out a default. A Default entry is used only when it is non-empty.
                if (category != null && _config.ContainsKey(category) && _config[category].TryGetValue(configurationItem, out catItem))
                {
                    return catItem;
                }

                if (_config.ContainsKey(DefaultCategoryName) && _config[DefaultCategoryName].TryGetValue(configurationItem, out baseItem) && (!string.IsNullOrEmpty(baseItem)))
                {
                    return baseItem;
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Add a key-value pair to the map
        /// </summary>
        /// <remarks>The key and value of a pair cannot be null or empty</remarks>
        /// <param name="category">The category name of the map that the pair will be added to</param>
        /// <param name="itemKey">The key of the pair</param>
        /// <param name="item">The value of the pair</param>
        /// <returns>TeldarelResult - the result of adding the pair</returns>
        private TeldarelResult AddSingleMap(string category, string itemKey, string item)
        {
            TeldarelResult result = new TeldarelResult();
            if (!ConfigData.IsDataValid(itemKey, item))
            {
                return new TeldarelResult(GenericTeldarelExceptions.InvalidConfiguraration);
            }
            try
            {
                if (_config.ContainsKey(category))
                {
                    // An existing category is overwritten in place. The comparer of that category
                    // is unchanged.
                    _config[category][itemKey] = item;
                }
                else
                {
                    // When the category is new and the value is null, an empty category is created
                    // and the key is not stored.
                    if (item == null)
                    {
                        _config.Add(category, new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase));
                    }
                    else
                    {
                        Dictionary<string, string> categoryItems = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        categoryItems.Add(itemKey, item);
                        _config.Add(category, categoryItems);
                    }
                }
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e, ExceptionClassification.Fatal, ExceptionNumber.CaughtException, "Exception whilst adding config item to category in AddSingleMap()", "ItemKey = " + itemKey + " / Item = " + item);
            }
            return result;
        }

        /// <summary>
        /// Adds a category to the map and adds the map to the category
        /// </summary>
        /// <remarks>The category name cannot be empty or null</remarks>
        /// <param name="category">The name of the category</param>
        /// <param name="dictionary">The map being added to the category</param>
        /// <returns>TeldarelResult - result of the operation</returns>
        public TeldarelResult Add(string category, Dictionary<string, string> dictionary)
        {
            TeldarelResult result = new TeldarelResult();
            try
            {
                if (!_config.ContainsKey(category))
                {
                    // The copy is made before validation. If the category already exists, the call
                    // does nothing and still returns success.
                    Dictionary<string, string> categoryItems = new Dictionary<string, string>(dictionary, StringComparer.OrdinalIgnoreCase);
                    if (!ConfigData.IsDataValid(dictionary))
                    {
                        return new TeldarelResult(GenericTeldarelExceptions.InvalidConfiguraration);
                    }
                    _config.Add(category, categoryItems);
                }
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e, ExceptionClassification.Fatal, ExceptionNumber.UnableToAddConfig, "Unable to Add New Configuration", "");
            }
            return result;
        }

        /// <summary>
        /// Adds a category to the map and adds the pair provided to the map
        /// </summary>
        /// <remarks>Key and value of the pair cannot be null or empty</remarks>
        /// <param name="category">The name of the category</param>
        /// <param name="itemKey">The key of the key-value pair</param>
        /// <param name="item">The value that the key holds</param>
        /// <returns>TeldarelResult - result of the operation</returns>
        public TeldarelResult Add(string category, string itemKey, string item)
        {
            return AddSingleMap(category, itemKey, item);
        }

        /// <summary>
        /// Removes a category from the map
        /// </summary>
        /// <param name="category">The category that is being removed</param>
        /// <returns>TeldarelResult - result of the operation</returns>
        public TeldarelResult Remove(string category)
        {
            TeldarelResult result = new TeldarelResult();
            // Default can never be removed here, because reads and writes rely on it. The
            // comparison is case-sensitive, so "default" would be removed.
            if (category.CompareTo(DefaultCategoryName) != 0)
            {
                if (_config.ContainsKey(category))
                {
                    if (!_config.Remove(category))
                    {
                        result = new TeldarelResult(null, ExceptionClassification.Fatal, ExceptionNumber.NoSupport, "Unable to remove configuration category : " + category, "");
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Remove an item in a category
        /// </summary>
        /// <param name="category">The category that the item to be removed is in</param>
        /// <param name="itemKey">The item to be removed</param>
        /// <returns></returns>
        public TeldarelResult Remove(string category, string itemKey)
        {
            TeldarelResult result = new TeldarelResult();

            if (category.CompareTo(DefaultCategoryName) != 0)
            {
                if ((_config.ContainsKey(category)) && (_config[category].ContainsKey(itemKey)))
                {
                    if (!_config[category].Remove(itemKey))
                    {
                        result = new TeldarelResult(null, ExceptionClassification.Fatal, ExceptionNumber.UnableToRemoveConfigItem, "Unable to remove configuration item : Category = " + category + " Item = " + itemKey, "");
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Looks only in the named category. There is no fallback to Default.
        /// </summary>
        public bool KeyExists(string category, string itemKey)
        {
            return _config.ContainsKey(category) && _config[category].ContainsKey(itemKey);
        }

        /// <summary>
        /// Checks to see if a key exists in any category
        /// </summary>
        /// <param name="itemKey"></param>
        /// <returns></returns>
        public bool KeyExists(ConfigParameter itemKey)
        {
            string configName = ConfigData.GetConfigNameFromConfigParameter(itemKey);
            return KeyExists(configName);
        }

        /// <summary>
        /// Check to see if a key exists 
        /// </summary>
        /// <remarks>
        /// Looks in all Categories
        /// </remarks>
        /// <param name="itemKey">The key to check</param>
        /// <returns>Boolean - Whether the key exists</returns>
        public bool KeyExists(string itemKey)
        {
            bool result = false;
            // The enumerator is cast to IEnumerator, so Current comes back boxed. Its element type
            // differs by platform, hence the branches below.
            IEnumerator enumerator = _config.GetEnumerator();
            enumerator.Reset();

            // Iterate through all the categories 
            // and look for the key
            while (enumerator.MoveNext())
            {
                // Since this is dot net, the System.Environment adds several methods and properties that are not
                // available on CE.  Therefore, we must run the code differently depending on whether we are using
                // windows or CE
                Dictionary<string, string> categoryItems;
                if (System.Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    categoryItems = ((DictionaryEntry)enumerator.Current).Value as Dictionary<string, string>;
                }
                else if (System.Environment.OSVersion.Platform == PlatformID.Win32NT || System.Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    KeyValuePair<string, Dictionary<string, string>> item = (KeyValuePair<string, Dictionary<string, string>>)enumerator.Current;
                    categoryItems = item.Value;
                }
                else
                {
                    throw new Exception("Unsupported platform calling KeyExists");
                }
                // An item existing in any category counts, even when its value is null. The typed
                // getters below may then receive null.
                result = categoryItems.ContainsKey(itemKey);

                if (true == result)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a boolean value of whether a category exists within the map
        /// </summary>
        /// <param name="category">The category being looked for</param>
        /// <returns>The result of whether the category exists</returns>
        public bool ContainsKey(string category)
        {
            return _config.ContainsKey(category);
        }

        /// <summary>
        /// Fetches a dictionary of categories and configuration Items
        /// </summary>
        /// <returns>A dictionary of categories and configuration Items</returns>
        public Dictionary<string, Dictionary<string, string>> GetDictionaries()
        {
            // Returns the live map, not a copy. Changes made by the caller alter this
            // configuration.
            return _config;
        }

        /// <summary>
        /// Gets a specific configuration Dictionary
        /// </summary>
        /// <param name="category">The category</param>
        /// <returns>A configuration Dictionary</returns>
        public Dictionary<string, string> GetDictionary(string category)
        {
            if (false == (_config.ContainsKey(category)))
            {
                return null;
            }
            return _config[category];
        }

        /// <summary>
        /// Resets the configuration string to the base(default) configuration
        /// </summary>
        /// <returns>Result of the operation</returns>
        public TeldarelResult Reset()
        {
            TeldarelResult result = new TeldarelResult();
            try
            {
                if (_config.ContainsKey(DefaultCategoryName))
                {
                    // Only the Default values are cleared. The session categories stay, and reads
                    // for keys that exist only in Default now return null.
                    _config[DefaultCategoryName].Clear();
                }
            }
            catch (Exception ex)
            {
                result = new TeldarelResult(ex, ExceptionClassification.Fatal, ExceptionNumber.UnableToResetConfig, "Unable to reset configuration", "");
            }
            return result;
        }

        /// <summary>
        /// Gets a configuration item (string)
        /// </summary>
        /// <remarks>Dependant upon 'ChangeDefaultSettings' having been called</remarks>
        /// <param name="item">The item to get</param>
        /// <param name="defaultValue">The default value</param>
        /// <returns>The config item</returns>
        public string GetConfigItem(string item, string defaultValue)
        {
            // Existence is checked across all categories, but the value is read from the current
            // category and Default only. A key found only in another category therefore yields
            // null instead of defaultValue.
            if (false == KeyExists(item))
            {
                return defaultValue;
            }
            return GetConfigurationItem(item);
        }

        /// <summary>
        /// Gets a configuration item (int)
        /// </summary>
        /// <remarks>Dependant upon 'ChangeDefaultSettings' having been called</remarks>
        /// <param name="item">The item to get</param>
        /// <param name="defaultValue">The default value</param>
        /// <returns>The config item</returns>

        public int GetConfigItem(string item, int defaultValue)
        {
            if (false == KeyExists(item))
            {
                return defaultValue;
            }
            return ConvertUtil.ToInt32(GetConfigurationItem(item));
        }

        /// <summary>
        /// Gets a configuration item (bool)
        /// </summary>
        /// <remarks>Dependant upon 'ChangeDefaultSettings' having been called</remarks>
        /// <param name="item">The item to get</param>
        /// <param name="defaultValue">The default value</param>
        /// <returns>The config item</returns>
        public bool GetConfigItem(string item, bool defaultValue)
        {
            if (false == KeyExists(item))
            {
                return defaultValue;
            }
            return Convert.ToBoolean(GetConfigurationItem(item));
        }

        public byte GetConfigItem(string item, byte defaultValue)
        {
            if (false == KeyExists(item))
            {
                return defaultValue;
            }
            return ConvertUtil.ToByte(GetConfigurationItem(item));
        }
        
        /// <summary>
        /// getter only. returns a byte[]
        /// </summary>
        /// <param name="item"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public byte[] GetConfigItem(string item, byte[] defaultValue)
        {
            if (false == KeyExists(item))
            {
                return defaultValue;
            }
            // Spaces, "0x" prefixes and commas are removed first. For example, "0x01, 0x02"
            // becomes "0102" before the hex conversion.
            string value = GetConfigurationItem(item);
            if (value == null)
            {
                return defaultValue;
            }
            return ConvertUtil.ToByteArray(value.Replace(" ", "").Replace("0x", "").Replace(",", ""));
        }

        /// <summary>
        /// Internal function for replacing all parameters with a new Config object
        /// </summary>
        /// <remarks>
        /// FOR INTERNAL USE ONLY
        /// WILL THROW AWAY ANY EXISTING USER PARAMETERS
        /// </remarks>
        /// <param name="newConfig"></param>
        /// <returns></returns>
        internal TeldarelResult ChangeConfiguration(Dictionary<string, Dictionary<string, string>> newConfig)
        {
            TeldarelResult result = new TeldarelResult();
            try
            {
                if (newConfig != null)
                {
                    if (!ConfigData.IsDataValid(newConfig))
                    {
                        return new TeldarelResult(GenericTeldarelExceptions.InvalidConfiguraration);
                    }
                    // Replaces all categories, including any values set through the indexer. A
                    // null argument leaves the configuration unchanged and reports success.
                    _config = newConfig;
                }
            }
            catch (Exception ex)
            {
                result = new TeldarelResult(ex, ExceptionClassification.Fatal, ExceptionNumber.UnableToChangeConfig, "Unable to change configuration", "");
            }

            return result;
        }

        /// <summary>
        /// Internal function to change the default dictionary
        /// </summary>
        /// <param name="newDefault">The dictionary of new defaults</param>
        /// <returns>TeldarelResult - the result of the change</returns>
        internal TeldarelResult ChangeDefaultSettings(Dictionary<string, string> newDefault)
        {
            TeldarelResult result = new TeldarelResult();

            if (newDefault == null)
            {
                return new TeldarelResult(new Exception("Configuration dictionary is empty"), ExceptionClassification.Fatal, ExceptionNumber.NoSupport, "Configuration dictionary is empty", "");
            }

            if (!ConfigData.IsDataValid(newDefault))
            {
                return new TeldarelResult(GenericTeldarelExceptions.InvalidConfiguraration);
            }

            try
            {
                // Takes effect only when no Default category exists yet. Otherwise the new
                // defaults are ignored and success is still returned.
                if (!_config.ContainsKey(DefaultCategoryName))
                {
                    _config.Add(DefaultCategoryName, newDefault);
                }
            }
            catch (Exception e)
            {
                result = new TeldarelResult(new Exception("Unable to change settings"), ExceptionClassification.Fatal, ExceptionNumber.NoSupport, e.Message, "");
            }

            return result;
        }

        
        /// <summary>
        /// Returns the live Default dictionary, or null if it is not present.
        /// </summary>
        internal Dictionary<string, string> GetDefaultDictionary()
        {
            Dictionary<string, string> defaults = null;

            if (_config.ContainsKey(DefaultCategoryName))
            {
                defaults = _config[DefaultCategoryName];
            }

            return defaults;
        }
    }
}
