namespace GALBERA.VDS.Bussiness.Active
{
    /// <summary>
    /// An account activated online through the login service.
    /// </summary>
    public class AutoActiveAccount : ActiveAccount
    {
        public string MacAddress { get; set; } = string.Empty;

        public string VerificationCode { get; set; } = string.Empty;

        public AutoActiveAccount()
        {
            this._ActiveType = ActiveTypeEnum.Auto;
        }

        internal virtual AutoActiveCodeEnum ActiveFunction()
        {
            return AutoActiveCodeEnum.NetException;
        }
    }
}
