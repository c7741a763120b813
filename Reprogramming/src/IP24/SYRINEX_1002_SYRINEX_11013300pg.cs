/*
 * Downloads through IP24CommonDownload unchanged, except that seed-key algorithm number 49 is
 * selected.
 */
using Vector.Vts.ApiWrapper;
using Vector.Vts.Edf;
using VDS.Common;
using VDS.Utils;


namespace Reprogramming.IP24
{
    class SYRINEX_1002_SYRINEX_11013300pg : IP24CommonDownload
    {
        public SYRINEX_1002_SYRINEX_11013300pg()
        {
            KeyAlgorithm(49);
        }

    }
}
