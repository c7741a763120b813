// Stand-in for the C5 generic collection library (not served as a package): the interfaces and
// classes the kernel calls, in the namespace the kernel imports them from, backed by the BCL.
using System.Collections.Generic;
using System.Linq;

namespace TELDAREL.Support.C5
{
    public interface IList<T> : IEnumerable<T>
    {
        T this[int index] { get; }

        bool Add(T item);

        T[] ToArray();
    }

    public interface IDictionary<K, V>
    {
        V this[K key] { get; }

        IEnumerable<K> Keys { get; }

        bool Contains(K key);

        void Add(K key, V value);
    }

    /// <summary>
    /// A list that keeps insertion order and refuses duplicates (Add returns false for them).
    /// </summary>
    public class HashedArrayList<T> : IList<T>
    {
        private readonly List<T> _items = new List<T>();
        private readonly HashSet<T> _set = new HashSet<T>();

        public T this[int index] { get { return _items[index]; } }

        public bool Add(T item)
        {
            if (!_set.Add(item))
                return false;
            _items.Add(item);
            return true;
        }

        public T[] ToArray() { return _items.ToArray(); }

        public IEnumerator<T> GetEnumerator() { return _items.GetEnumerator(); }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// A hash dictionary; Add of an existing key throws, as C5's does.
    /// </summary>
    public class HashDictionary<K, V> : IDictionary<K, V>
    {
        private readonly Dictionary<K, V> _items = new Dictionary<K, V>();

        public V this[K key] { get { return _items[key]; } }

        public IEnumerable<K> Keys { get { return _items.Keys.ToList(); } }

        public bool Contains(K key) { return _items.ContainsKey(key); }

        public void Add(K key, V value) { _items.Add(key, value); }
    }
}
