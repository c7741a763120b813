/*
 * Holds a range's maximum and minimum as strings that start empty rather than null, so callers
 * must parse them and handle the empty value themselves.
 */
namespace SYMELOR.Application.Interface
{
    public class ValueRange
    {
        private string _MaxValue_Num = string.Empty;

        private string _MinValue_Num = string.Empty;

        public string MaxValue_Num
        {
            get
            {
                return this._MaxValue_Num;
            }
            set
            {
                this._MaxValue_Num = value;
            }
        }

        public string MinValue_Num
        {
            get
            {
                return this._MinValue_Num;
            }
            set
            {
                this._MinValue_Num = value;
            }
        }
    }



}
