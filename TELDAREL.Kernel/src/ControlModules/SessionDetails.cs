/*
 * Holds a diagnostic session number, security mode and last seed and key, exposed through
 * read-only properties and replaced only by the Update methods.
 */
namespace TELDAREL.Kernel.ControlModules
{
    public class SessionDetails
    {
        private byte _session;
        private byte _saMode;
        private int _lastSeed;
        private int _lastKey;

        public byte CurrentSession { get { return _session; } }
        public byte CurrentSecurityMode { get { return _saMode; } }
        public int LastSecuritySeed { get { return _lastSeed; } }
        public int LastSecurityKey { get { return _lastKey; } }

        /// <summary>
        /// A new instance starts in session 1, security mode 0, seed and key 0.
        /// </summary>
        public SessionDetails()
        {
            _saMode = 0;
            _session = 1;
            _lastKey = 0;
            _lastSeed = 0;
        }

        /// <summary>
        /// Any byte is stored as given, with no range or transition check.
        /// </summary>
        public void UpdateSession(byte session)
        {
            _session = session;
        }

        public void UpdateSecurityMode(byte saMode)
        {
            _saMode = saMode;
        }

        public void UpdateSeed(int seed)
        {
            _lastSeed = seed;
        }

        public void UpdateKey(int key)
        {
            _lastKey = key;
        }
    }
}
