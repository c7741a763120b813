using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using Newtonsoft.Json;

namespace GALBERA.VDS.Bussiness.Active
{
    /// <summary>
    /// What the program calls for activation: the machine code, online (auto) activation through
    /// the login service, manual request and authorization codes, and the account file, which is
    /// bound to the machine that saved it.
    /// </summary>
    public static class ActiveInterface
    {
        public static string AccountFile = Path.Combine(AutoActiveAccountV1.FristOutFileDir, "Data", "ActiveAccount.dat");

        /// <summary>
        /// The hardware address of the first network adapter that has one, as hex.
        /// </summary>
        public static string GetMachingCode()
        {
            NetworkInterface adapter = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length > 0)
                .OrderBy(n => n.Name).FirstOrDefault();
            return adapter == null ? "000000000000" : adapter.GetPhysicalAddress().ToString().ToUpper();
        }

        public static AutoActiveCodeEnum ValidAutoActiveUser(string userName, string password, string verificationCode, out ActiveAccount account)
        {
            AutoActiveAccountV1 autoAccount = new AutoActiveAccountV1();
            autoAccount.UserName = userName;
            autoAccount.Password = password;
            autoAccount.VerificationCode = verificationCode;
            autoAccount.MacAddress = GetMachingCode();
            AutoActiveCodeEnum code = autoAccount.ActiveFunction();
            account = code == AutoActiveCodeEnum.Success ? autoAccount : null;
            return code;
        }

        /// <summary>
        /// operat 1 logs in again (with the SNW check), operat 2 logs out.
        /// </summary>
        public static AutoActiveCodeEnum ValidAutoActiveUser(string userName, string password, out ActiveAccount account, out string sessionID, out string workshopName, int operat)
        {
            AutoActiveAccountV1 autoAccount = new AutoActiveAccountV1();
            autoAccount.UserName = userName;
            autoAccount.Password = password;
            autoAccount.MacAddress = GetMachingCode();
            workshopName = string.Empty;
            AutoActiveCodeEnum code = autoAccount.ActiveFunction(operat, ref workshopName);
            sessionID = AutoActiveAccountV1.SeesionID;
            account = code == AutoActiveCodeEnum.Success ? autoAccount : null;
            return code;
        }

        public static string GetManualActiveRequestCode(string userName, string password)
        {
            ManualActiveAccountV1 manual = new ManualActiveAccountV1();
            manual.UserName = userName;
            manual.Password = password;
            manual.AuthorizationStartDate = DateTime.Now;
            return manual.GetManualActiveRequestCode();
        }

        public static ActiveAccount GetUserInformationByRequestCode(string requestCode)
        {
            ManualActiveAccountV1 manual = new ManualActiveAccountV1();
            return manual.LoadActiveCode(requestCode) ? manual : null;
        }

        /// <summary>
        /// The account an authorization code gives, or null when it holds no days or was made for
        /// another machine.
        /// </summary>
        public static ActiveAccount GetUserInformationByAuthorizationCode(string authorizationCode)
        {
            ManualActiveAccountV1 manual = new ManualActiveAccountV1();
            if (!manual.LoadAuthorizationCode(authorizationCode) || manual.AuthorizationDays == 0 || !IsThisMachine(manual.MachineCode))
            {
                return null;
            }
            return manual;
        }

        public static bool IsAuthorizationCodeMatchRequestCode(string requestCode, string authorizationCode)
        {
            ManualActiveAccountV1 request = new ManualActiveAccountV1();
            ManualActiveAccountV1 authorization = new ManualActiveAccountV1();
            return request.LoadActiveCode(requestCode) && authorization.LoadAuthorizationCode(authorizationCode)
                && request.Match(authorization) && request.MachineCode == authorization.MachineCode && IsThisMachine(request.MachineCode);
        }

        private static bool IsThisMachine(string codeMachine)
        {
            string machine = GetMachingCode();
            return machine.Substring(Math.Max(0, machine.Length - 4)) == codeMachine;
        }

        public static bool SaveActiveUserToFile(ActiveAccount account, string fileName)
        {
            try
            {
                ActiveAccount saved = new ActiveAccount();
                saved.UserName = account.UserName;
                saved.Password = account.Password;
                saved.AuthorizationDays = account.AuthorizationDays;
                saved.AuthorizationStartDate = account.AuthorizationStartDate;
                saved.ActiveType = account.ActiveType;
                saved.MachineCode = GetMachingCode();
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                File.WriteAllText(fileName, JsonConvert.SerializeObject(saved));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The saved account, or null when there is none or it was saved on another machine.
        /// </summary>
        public static ActiveAccount LoadActiveUserByFile(string fileName)
        {
            try
            {
                ActiveAccount account = JsonConvert.DeserializeObject<ActiveAccount>(File.ReadAllText(fileName));
                return account != null && account.MachineCode == GetMachingCode() ? account : null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
