/*
 * Base class for manual activation. It marks the account type as Manual, and its virtual code
 * methods return empty or false until a subclass overrides them.
 */
namespace GALBERA.VDS.Bussiness.Active
{
    public class ManualActiveAccount : ActiveAccount
    {
        /// <summary>
        /// ManualActiveAccountV1 stores here the random value read from the last decoded code, and
        /// a newly generated code must use a different one.
        /// </summary>
        public int _RadomValue;

        public ManualActiveAccount()
        {
            this._ActiveType = ActiveTypeEnum.Manual;
        }

        internal virtual string GetManualActiveRequestCode()
        {
            return "";
        }

        internal virtual string GetAuthorizationCode()
        {
            return "";
        }

        internal virtual bool LoadAuthorizationCode(string authorizationCode)
        {
            return false;
        }

        internal virtual bool LoadActiveCode(string requestCode)
        {
            return false;
        }

        /// <summary>
        /// True when the user name and password equal the passed account's and that account's
        /// AuthorizationDays is non-zero.
        /// </summary>
        internal virtual bool Match(ManualActiveAccount authorizationAccount)
        {
            return UserName == authorizationAccount.UserName
                && Password == authorizationAccount.Password
                && AuthorizationStartDate.Year == AuthorizationStartDate.Year
                && AuthorizationStartDate.Month == AuthorizationStartDate.Month
                && AuthorizationStartDate.Day == AuthorizationStartDate.Day
                && authorizationAccount.AuthorizationDays != 0;
        }
    }
}
