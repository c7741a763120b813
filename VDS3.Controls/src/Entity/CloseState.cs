/*
 * Caption and timeout, fixed by the constructor and exposed read-only, that SystemDialog's
 * background closer uses to find and end one message box.
 */
namespace VDS3.Controls.Entity
{
    public class CloseState
    {
        private int _Timeout;

        private string _Caption;

        public int Timeout { get { return _Timeout; } }

        public string Caption { get { return _Caption; } }

        /// <summary>
        ///     构造方法
        /// </summary>
        public CloseState(string caption, int timeout)
        {
            _Timeout = timeout;
            _Caption = caption;
        }
    }
}
