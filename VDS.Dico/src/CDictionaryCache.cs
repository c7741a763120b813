namespace VDS.Dico
{
    using System.Collections.Generic;

    /// <summary>
    /// Cache class can get dictionary value based on  Id Number.
    /// </summary>
    internal class CDictionaryCache
    {
        /// <summary>
        /// Every read and write of this map takes a lock on the map itself, so one instance can be
        /// shared by several threads.
        /// </summary>
        private Dictionary<uint, string> m_htID2String = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CDictionaryCache()
        {
            m_htID2String = new Dictionary<uint, string>();
        }

        /// <summary>
        /// Add item to cache.
        /// </summary>
        /// <param name="line">The dictionary id.</param>
        /// <param name="strMessage">The dictionary value.</param>
        /// <returns>True if value added to cache; false if value exists in cache.</returns>
        public bool Add(uint line, string strMessage)
        {
            bool bAdd = false;

            lock (m_htID2String)
            {
                // The first value stored for an id is kept and later adds for it are refused, so a
                // cached text never changes after it is set.
                if (false == m_htID2String.ContainsKey(line))
                {
                    m_htID2String.Add(line, strMessage);

                    bAdd = true;
                }
            }

            return bAdd;
        }

        /// <summary>
        /// Gets the value of dictionary item.
        /// </summary>
        /// <param name="line">The dictionary id.</param>
        /// <returns>The dictionary value.</returns>
        public string Get(uint line)
        {
            // An empty string means the id is not cached. Callers cannot tell a missing id apart
            // from a stored empty value.
            string strTranslation = "";

            lock (m_htID2String)
            {
                if (m_htID2String.ContainsKey(line))
                {
                    strTranslation = m_htID2String[line];
                }
            }

            return strTranslation;
        }
    }
}
