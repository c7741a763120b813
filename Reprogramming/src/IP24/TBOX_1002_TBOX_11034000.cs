/*
 * Runs the IP24 common download unchanged and only passes 105 to KeyAlgorithm.
 */
namespace Reprogramming.IP24
{
    class TBOX_1002_TBOX_11034000 : IP24CommonDownload
    {
        public TBOX_1002_TBOX_11034000()
        {
            KeyAlgorithm(105);
        }
    }
}
