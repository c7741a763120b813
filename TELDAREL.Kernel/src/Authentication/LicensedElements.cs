using System;

namespace TELDAREL.Kernel.Authentication
{
    /// <summary>
    /// Answers whether a licensed kernel element may be used. No licence is installed with this
    /// build, so every element is refused.
    /// </summary>
    public sealed class LicensedElements
    {
        private static readonly LicensedElements _instance = new LicensedElements();

        private LicensedElements()
        {
        }

        public static LicensedElements Instance
        {
            get { return _instance; }
        }

        public bool IsLicensedForUse(string element)
        {
            return false;
        }
    }

    public class LicenseEventArgs : EventArgs
    {
    }
}
