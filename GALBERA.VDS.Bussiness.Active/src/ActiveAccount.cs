using System;

namespace GALBERA.VDS.Bussiness.Active
{
    /// <summary>
    /// An activated user: name, password, machine code and the authorization period.
    /// </summary>
    [Serializable]
    public class ActiveAccount
    {
        protected string _UserName = string.Empty;
        protected string _Password = string.Empty;
        protected int _AuthorizationDays;
        protected DateTime _AuthorizationStartDate = DateTime.Now;
        protected ActiveTypeEnum _ActiveType;
        /// <summary>
        /// The machine code (or the part of it carried in a code).
        /// </summary>
        protected string z = string.Empty;

        public string UserName { get { return _UserName; } set { _UserName = value; } }

        public string Password { get { return _Password; } set { _Password = value; } }

        public int AuthorizationDays { get { return _AuthorizationDays; } set { _AuthorizationDays = value; } }

        public DateTime AuthorizationStartDate { get { return _AuthorizationStartDate; } set { _AuthorizationStartDate = value; } }

        public ActiveTypeEnum ActiveType { get { return _ActiveType; } set { _ActiveType = value; } }

        public string MachineCode { get { return z; } set { z = value; } }

        /// <summary>
        /// Days of the authorization left today; zero or less when it has run out.
        /// </summary>
        public int OverplusAuthorizationDays()
        {
            return AuthorizationDays - (DateTime.Now.Date - AuthorizationStartDate.Date).Days;
        }
    }
}
