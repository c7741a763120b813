using System;
using System.Runtime.Caching;

namespace VDS3.Common
{
    /// <summary>
    /// In-memory cache: a value is fetched once and kept for the given time.
    /// </summary>
    public static class CacheHelper
    {
        public static T GetCacheItem<T>(string key, Func<T> getValue, TimeSpan expiry)
        {
            object cached = MemoryCache.Default.Get(key);
            if (cached is T)
            {
                return (T)cached;
            }
            T value = getValue();
            if (value != null)
            {
                MemoryCache.Default.Set(key, value, DateTimeOffset.Now.Add(expiry));
            }
            return value;
        }
    }
}
