/*
 * Builds and reads offline activation codes. Days, name and password lengths, the name and
 * password padded to fixed widths, four machine-code characters and the start date are packed into
 * one 30-character string. That string is scrambled with ActiveAlgorithm.ConfuseString under a
 * random key, and the key's own scrambled character is put in front. GetReConfuseInformation
 * reverses this, and the Load methods read the fields back by fixed position into the account.
 * Request codes and authorization codes use the same format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Globalization;

namespace GALBERA.VDS.Bussiness.Active
{
    public class ManualActiveAccountV1 : ManualActiveAccount
    {
        public ManualActiveAccountV1()
        {
            // Keeps the last five characters of the machine code and pads it with "0" to five. For
            // example, "ABCDEFG" gives "CDEFG" and "AB" gives "AB000".
            z = ActiveInterface.GetMachingCode();
            while (z.Length > 5)
            {
                z = z.Remove(0, z.Length - 5);
            }
            while (z.Length < 5)
            {
                z += "0";
            }
        }

        internal override string GetManualActiveRequestCode()
        {
            if (!CanGenaralCode())
            {
                return null;
            }
            return GetConfuseInformation();
        }

        private bool CanGenaralCode()
        {
            //用户名不可含有O,I，长度不可超过9
            string userName = UserName.ToUpper();
            if (userName.Contains("O") || userName.Contains("I") || userName.Length > 9)
            {
                return false;
            }
            //密码不可含有O,I，长度不可超过8
            string password = Password.ToUpper();
            if (password.Contains("O") || password.Contains("I") || password.Length > 8)
            {
                return false;
            }
            //授权有效期不可超过1156天，34的2次方
            if (AuthorizationDays > 1156)
            {
                return false;
            }
            return true;
        }

        internal override string GetAuthorizationCode()
        {
            if (!CanGenaralCode())
            {
                return null;
            }

            // An authorization code also needs a non-zero period, which a request code does not.
            if (AuthorizationDays == 0)
            {
                return null;
            }

            return GetConfuseInformation();
        }

        internal override bool LoadAuthorizationCode(string authorizationCode)
        {
            try
            {
                // Fails on any exception, including an empty string, a code too short for the
                // fixed positions, or a month or day that DateTime rejects.
                string reConfuseString = GetReConfuseInformation(authorizationCode);
                if (string.IsNullOrEmpty(reConfuseString))
                {
                    return false;
                }
                GetBaseInformationByCode(reConfuseString);

                // Positions 26 and 27 hold the year offset from 2000 in hex, and 28 and 29 hold
                // the month and day characters. If the hex parse fails the offset is 0, which
                // gives year 2000.
                string startYear = reConfuseString.Substring(26, 2);
                int intStartYear = 0;
                int.TryParse(startYear, NumberStyles.HexNumber, null, out intStartYear);
                int startMonth = ActiveAlgorithm.GetNumberByChar(reConfuseString[28]);
                int startDay = ActiveAlgorithm.GetNumberByChar(reConfuseString[29]);
                _AuthorizationStartDate = new DateTime(intStartYear + 2000, startMonth, startDay);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal override bool LoadActiveCode(string requestCode)
        {
            try
            {
                // Same decoding as LoadAuthorizationCode. Any exception returns false.
                string reConfuseString = GetReConfuseInformation(requestCode);
                if (string.IsNullOrEmpty(reConfuseString))
                {
                    return false;
                }
                GetBaseInformationByCode(reConfuseString);

                string startYear = reConfuseString.Substring(26, 2);
                int intStartYear = 0;
                int.TryParse(startYear, NumberStyles.HexNumber, null, out intStartYear);
                int startMonth = ActiveAlgorithm.GetNumberByChar(reConfuseString[28]);
                int startDay = ActiveAlgorithm.GetNumberByChar(reConfuseString[29]);
                _AuthorizationStartDate = new DateTime(intStartYear + 2000, startMonth, startDay);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void GetBaseInformationByCode(string reConfuseString)
        {
            // The days are two base-34 digits. For example, the digits 2 and 32 give 2*34+32 = 100
            // days.
            int intAuthorizationDays1 = ActiveAlgorithm.GetNumberByChar(reConfuseString[1]);
            int intAuthorizationDays2 = ActiveAlgorithm.GetNumberByChar(reConfuseString[2]);
            _AuthorizationDays = intAuthorizationDays1 * 34 + intAuthorizationDays2;

            int start = 3;
            string userNameLengthStr = reConfuseString.Substring(start, 1);
            int userNameLength = 0;
            // A length character that is not a digit leaves the length at 0, which gives an empty
            // user name or password.
            int.TryParse(userNameLengthStr, out userNameLength);
            string passwordLengthStr = reConfuseString.Substring(start + 1, 1);
            int passwordLength = 0;
            int.TryParse(passwordLengthStr, out passwordLength);
            // The name field starts at position 5 and is 9 wide, the password field starts at 14
            // and is 8 wide, and the machine code takes the 4 characters at 22.
            _UserName = reConfuseString.Substring(start + 2, userNameLength);
            _Password = reConfuseString.Substring(start + 2 + 9, passwordLength);
            z = reConfuseString.Substring(start + 2 + 9 + 8, 4);
        }

        private string GetConfuseInformation()
        {
            // Picks a key from 0 to 33 that differs from _RadomValue, so a code generated after
            // decoding another one is scrambled differently. Its character is scrambled with the
            // fixed key 1, so that the decoder can recover it first.
            Random r = new Random((int)DateTime.Now.ToBinary());
            int radomValue = r.Next(34);
            while (radomValue == _RadomValue)
            {
                radomValue = r.Next(34);
            }
            string radomValueConfuseString = ActiveAlgorithm.ConfuseString(ActiveAlgorithm.GetCharByNumber(radomValue).ToString(), 1);

            // The days are split into base-34 digits. For example, 100 gives 2 and 32.
            int authorizationDays1 = AuthorizationDays / 34;
            int authorizationDays2 = AuthorizationDays % 34;
            string authorizationDaysStr = ActiveAlgorithm.GetCharByNumber(authorizationDays1).ToString() + ActiveAlgorithm.GetCharByNumber(authorizationDays2).ToString();

            string userNamePasswordLengthStr = string.Empty;
            // Each length is a single digit, capped at 9 for the name and 8 for the password.
            if (UserName.Length > 9)
            {
                userNamePasswordLengthStr += "9";
            }
            else
            {
                userNamePasswordLengthStr += UserName.Length.ToString();
            }
            if (Password.Length > 8)
            {
                userNamePasswordLengthStr += "8";
            }
            else
            {
                userNamePasswordLengthStr += Password.Length.ToString();
            }
            // This code uses four machine-code characters, while the constructor's value uses
            // five.
            string machingCode = ActiveInterface.GetMachingCode();

            while (machingCode.Length > 4)
            {
                machingCode = machingCode.Remove(0, machingCode.Length - 4);
            }
            while (machingCode.Length < 4)
            {
                machingCode += "0";
            }

            string time = string.Empty;
            time = GetDateString(AuthorizationStartDate);

            // Both shown callers check CanGenaralCode first, so here the name is at most 9
            // characters and the password at most 8, and only the "0" padding takes effect. The
            // real lengths come from the length digits.
            string userName = UserName;
            while (userName.Length > 9)
            {
                userName = userName.Remove(0, userName.Length - 9);
            }
            while (userName.Length < 9)
            {
                userName += "0";
            }

            string pasword = Password;
            while (pasword.Length > 8)
            {
                pasword = pasword.Remove(0, pasword.Length - 5);
            }
            while (pasword.Length < 8)
            {
                pasword += "0";
            }

            string toCodeInfomation = string.Format("{0}{1}{2}{3}{4}{5}", authorizationDaysStr, userNamePasswordLengthStr, userName, pasword, machingCode, time);
            return radomValueConfuseString + ActiveAlgorithm.ConfuseString(toCodeInfomation, radomValue);
        }

        private string GetReConfuseInformation(string inputString)
        {
            // The first character is unscrambled with key 1 to get the key for the rest. That key
            // is stored in _RadomValue and put back in front, so the positions match the generated
            // layout.
            string radomValueString = ActiveAlgorithm.ReConfuseString(inputString.Substring(0, 1), 1);
            int radomValue = ActiveAlgorithm.GetNumberByChar(radomValueString[0]);
            _RadomValue = radomValue;
            string reConfuseString = ActiveAlgorithm.ReConfuseString(inputString.Substring(1, inputString.Length - 1), radomValue);
            return radomValueString + reConfuseString;
        }

        private string GetDateString(DateTime time)
        {
            // The year is written as a two-digit hex offset from 2000, so an offset of 26 becomes
            // "1A". The month and day are written as single characters.
            string Year = (time.Year - 2000).ToString("X2");
            string Month = ActiveAlgorithm.GetCharByNumber(time.Month).ToString();
            string Day = ActiveAlgorithm.GetCharByNumber(time.Day).ToString();
            return Year + Month + Day;
        }
    }
}
