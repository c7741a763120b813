// Stand-in for the C5 generic collection library, old 1.x API (not served as a package): the
// members Brinetra.GALBERA.SMCS calls, in the plain `C5` namespace it imports, backed by the BCL.
using System;
using System.Collections.Generic;
using System.Linq;

namespace C5
{
    public delegate void Act<A>(A x);

    public delegate R Fun<A, R>(A x);

    public interface ICollection<T> : IEnumerable<T>
    {
        int Count { get; }

        bool Add(T item);

        void AddAll(IEnumerable<T> items);

        void RetainAll(IEnumerable<T> items);

        bool Contains(T item);

        void Apply(Act<T> action);

        bool Find(Fun<T, bool> predicate, out T item);
    }

    /// <summary>The collections below keep their items in a BCL collection and share these members.</summary>
    public abstract class CollectionBase<T> : ICollection<T>
    {
        protected readonly System.Collections.Generic.ICollection<T> items;

        protected CollectionBase(System.Collections.Generic.ICollection<T> store) { items = store; }

        public int Count { get { return items.Count; } }

        public virtual bool Add(T item)
        {
            int before = items.Count;
            items.Add(item);
            return items.Count != before;
        }

        public void AddAll(IEnumerable<T> toAdd)
        {
            foreach (T item in toAdd.ToList())
                Add(item);
        }

        public virtual void RetainAll(IEnumerable<T> keep)
        {
            var set = new System.Collections.Generic.HashSet<T>(keep);
            foreach (T item in items.Where(i => !set.Contains(i)).ToList())
                items.Remove(item);
        }

        public bool Contains(T item) { return items.Contains(item); }

        public void Apply(Act<T> action)
        {
            foreach (T item in items.ToList())
                action(item);
        }

        public bool Find(Fun<T, bool> predicate, out T item)
        {
            foreach (T candidate in items)
                if (predicate(candidate)) { item = candidate; return true; }
            item = default(T);
            return false;
        }

        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>An unordered set: adding an item equal to one present leaves it unchanged.</summary>
    public class HashSet<T> : CollectionBase<T>
    {
        public HashSet() : base(new System.Collections.Generic.HashSet<T>()) { }
    }

    /// <summary>A list in insertion order.</summary>
    public class ArrayList<T> : CollectionBase<T>
    {
        public ArrayList() : base(new List<T>()) { }

        public T this[int index] { get { return ((List<T>)items)[index]; } }
    }

    /// <summary>A list kept in the items' natural order.</summary>
    public class SortedArray<T> : CollectionBase<T>
    {
        public SortedArray() : base(new List<T>()) { }

        public T this[int index] { get { return ((List<T>)items)[index]; } }

        public override bool Add(T item)
        {
            List<T> list = (List<T>)items;
            int at = list.BinarySearch(item);
            if (at >= 0)
                return false;
            list.Insert(~at, item);
            return true;
        }
    }

    /// <summary>A read-only copy of another collection: changing it throws.</summary>
    public class GuardedCollection<T> : CollectionBase<T>
    {
        public GuardedCollection(ICollection<T> inner) : base(inner.ToList().AsReadOnly()) { }

        public override bool Add(T item) { throw new ReadOnlyCollectionException(); }

        public override void RetainAll(IEnumerable<T> keep) { throw new ReadOnlyCollectionException(); }
    }

    public class ReadOnlyCollectionException : Exception
    {
    }

    public class DuplicateNotAllowedException : Exception
    {
    }

    public interface IDictionary<K, V>
    {
        ICollection<V> Values { get; }

        void Add(K key, V value);
    }

    /// <summary>A hash dictionary; Add of an existing key throws.</summary>
    public class HashDictionary<K, V> : IDictionary<K, V>
    {
        private readonly Dictionary<K, V> _items = new Dictionary<K, V>();

        public ICollection<V> Values
        {
            get
            {
                ArrayList<V> values = new ArrayList<V>();
                values.AddAll(_items.Values);
                return values;
            }
        }

        public void Add(K key, V value)
        {
            if (_items.ContainsKey(key))
                throw new DuplicateNotAllowedException();
            _items.Add(key, value);
        }
    }
}
