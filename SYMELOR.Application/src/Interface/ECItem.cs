/*
 * Public fields for an index, PID and rx/tx strings; rx and tx start null.
 */
namespace SYMELOR.Application.Interface
{
    public class ECItem 
    {
        #region Module Â«Public FieldÂ»

        public int index = 0;
        public string PID = string.Empty;
        public string rx = null;
        public string tx = null;

        #endregion
    }
}
