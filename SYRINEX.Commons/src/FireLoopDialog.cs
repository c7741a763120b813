/*
 * Holds the title and head text keys for one dialog, each equal to its field name.
 */
namespace SYRINEX.Commons
{
    public class FireLoopDialog
    {
        public FireLoopDialog()
        { }
        public static string FireLoopDialog_Title = "FireLoopDialog_Title";
        public static string FireLoopDialog_Head = "FireLoopDialog_Head";
    }
}
