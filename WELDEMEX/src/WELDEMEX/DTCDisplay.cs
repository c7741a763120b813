/*
 * Holds one diagnostic trouble code row of an ECU as strings, filled from the database and label
 * dictionary by Displays.GetECUDTCDisplays.
 */
namespace WELDEMEX
{
    public class DTCDisplay
    {
        public string ECUName;

        public string DTCName;

        public string DTCCode;

        public string DTCValue;

        public string DTCValueLabelCode;

        public string DTCNameValue;

        public string DTCNameValueLabelCode;
        public DTCDisplay()
        {
        }
    }
}
