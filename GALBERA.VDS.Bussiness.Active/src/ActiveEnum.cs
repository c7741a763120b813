/*
 * Defines the activation kinds and the result codes that the login and activation code returns.
 * Succeed has the same value as Success, so the two compare equal.
 */
namespace GALBERA.VDS.Bussiness.Active
{
    public enum ActiveTypeEnum
    {
        Auto=1,
        Manual=2,
        Project=3,
    }

    /// <summary>
    /// Values 0 to 16 are this program's own codes. Server reply codes are mapped onto them, so the
    /// numbers do not match the server's codes: server code 11 becomes UserError, which is 1.
    /// </summary>
    public enum AutoActiveCodeEnum
    {
        Success = 0,
        UserError = 1,
        PasswordError = 2,
        HasLogin = 3,
        NotMatchMachine = 4,
        NetException = 5,
        ReInputVerificationCode = 6,
        ErrorVerificationCode = 7,
        NeedInputVerificationCode = 8,
        UserInformationIsEmpty = 9,
        AccountPasswordError = 10,
        UserNoPermission = 11,
        UserAuthorizationTimeout = 12,
        AccountLocked = 13,
        MachineVerificationCodeTimeout = 14,
        MachineVerificationCodeError = 15,
        MachineVerificationCodeIsEmpty = 16,
        Succeed = Success,
    }
}
