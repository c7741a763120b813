using System.Collections.Generic;

namespace VDS.Pages_Shortcut
{
    public partial class KeyMatch
    {
        /// <summary>
        /// The key states last read per model ("n#state,date"). They are static, like AP11's, and
        /// stay empty until a read fills them, which tells the page that its table holds a read.
        /// </summary>
        static List<string> stateListForZP11 = new List<string>();
        static List<string> stateListForAP12 = new List<string>();
        static List<string> stateListForEP11 = new List<string>();

        /// <summary>Marshals a radio button's checked state onto the UI thread.</summary>
        private delegate void ChangeControlTrueCallback(bool isTrue);
    }
}
