/*
 * Holds one DTC status value of an ECU, with its label code and the label text resolved from it.
 */
namespace WELDEMEX
{
    public class DTCStatusDisplay
    {
        public string ECUName;

        public string DTCStatusName;

        public string DTCStatusNameLabel;

        public string DTCStatusNameLabelCode;
    }
}
