/*
 * NewDownload flash job whose only customization is key algorithm 66.
 */
using VDS.Common;
using VDS.Utils;

namespace Reprogramming.EP11
{
    class IPK_1002_EP11_IPK_Prog : NewDownload
    {
        public IPK_1002_EP11_IPK_Prog()
        {
            KeyAlgorithm(66);
        }
    }
}
