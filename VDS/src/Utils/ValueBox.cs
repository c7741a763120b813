namespace VDS.Utils
{
    /// <summary>
    /// A dialog's answer of a known type. For a yes/no confirmation (bool) the answer is the
    /// dialog's IsTrue.
    /// </summary>
    public class ValueBox<T> : ValueBox
    {
        public new T Value
        {
            get
            {
                if (base.Value is T)
                {
                    return (T)base.Value;
                }
                return typeof(T) == typeof(bool) ? (T)(object)IsTrue : default(T);
            }
            set { base.Value = value; }
        }
    }
}
