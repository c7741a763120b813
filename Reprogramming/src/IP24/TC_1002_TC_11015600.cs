/*
 * Runs the IP24 hybrid download unchanged and only passes 55 to KeyAlgorithm.
 */
namespace Reprogramming.IP24
{
    class TC_1002_TC_11015600 : IP24HybridDownload
    {
        public TC_1002_TC_11015600()
        {
            KeyAlgorithm(55);
        }
    }
}
