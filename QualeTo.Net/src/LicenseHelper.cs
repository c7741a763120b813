/*
 * Decides whether the stored activation is still valid and writes status text for the user. Every
 * public method first asks Activation.ACTICheckLocal to verify the four identity fields decrypted
 * from ActiConf, and treats a non-null result with actiResult 0 as verified. It then compares
 * whole days elapsed since strActiDate with the day count that ActiConf.GetDaysCount derives from
 * the returned time span. The variants differ in how they compare, what text they append and
 * whether they stamp the last-check date.
 */
using System;
using System.Linq;
using System.Text;
using QualeTo.Net.Utils;
using VDS.Dico;

namespace QualeTo.Net
{
    public class LicenseHelper
    {
        /// <summary>
        /// ActiConf.ActiObject.AI decrypts the stored record again on every read, so this call
        /// always sees the latest file contents.
        /// </summary>
        private static ACTIActivationInfo ACTICheckLocal()
        {
            ActiInfo ai = ActiConf.ActiObject.AI;
            ACTIActivationInfo retAC = Activation.ACTICheckLocal(ai.strClientName, ai.strPassword, ai.strProductVID, ai.strComputerID);
            return retAC;
        }

        //返回True表示有标定权限
        public static bool CheckLicense()
        {
            bool bVerify = false;
            // The result is true only when the days used are strictly below the total. A span that
            // GetDaysCount cannot recognise gives 0, so it never passes. For example, 10.5 days
            // used of "30DAY" passes.
            ACTIActivationInfo retAC = ACTICheckLocal();
            if (retAC != null && retAC.actiResult == 0)
            {
                uint DaysTotal = ActiConf.GetDaysCount(retAC.strTimeSpan);
                // DateTime.Parse throws on a malformed date. It reads the text with the current
                // culture, which is the same culture UpdateLastDate used to write it.
                DateTime changeTime = DateTime.Parse(ActiConf.ActiObject.AI.strActiDate);
                double dDaysUsed = (DateTime.Now - changeTime).TotalDays;
                if (dDaysUsed < DaysTotal)
                {
                    bVerify = true;
                }
                else
                {
                    bVerify = false;
                }
            }
            return bVerify;
        }

        //检测License,返回True表示有标定权限
        public static bool CheckLicense(StringBuilder strInformation)
        {
            bool bRet = false;
            ACTIActivationInfo retAC = ACTICheckLocal();
            if (retAC == null || retAC.actiResult != 0)
            {
                strInformation.Append(VdsString.GetVdsString(750));
                bRet = false;
            }
            else
            {
                uint DaysTotal = ActiConf.GetDaysCount(retAC.strTimeSpan);
                DateTime changeTime = DateTime.Parse(ActiConf.ActiObject.AI.strActiDate);
                TimeSpan ts = (DateTime.Now - changeTime);
                double dDaysUsed = ts.TotalDays;
                // The comparison uses ">", so usage exactly equal to the total still passes here,
                // unlike in the other methods.
                if (dDaysUsed > DaysTotal)
                {
                    strInformation.Append(VdsString.GetVdsString(751));
                    bRet = false;
                }
                else if (DateTime.Parse(ActiConf.ActiObject.AI.strLastDate) > System.DateTime.Now)
                {
                    strInformation.Append(VdsString.GetVdsString(752));
                    bRet = false;
                }
                else
                {
                    // GetDaysCount returns the 0xFFFFFFFF marker for an "UNLIMITED" span.
                    if (0xFFFFFFFF == DaysTotal)
                    {
                        strInformation.Append(VdsString.GetVdsString(828));
                    }
                    else
                    {
                        // A uint minus a double gives a double that is rounded up. For example, 30
                        // - 10.2 = 19.8 is shown as 20.
                        string strDaysLeft = string.Format(VdsString.GetVdsString(754) + "{0} " + VdsString.GetVdsString(740), Math.Ceiling(DaysTotal - dDaysUsed));
                        strInformation.Append(strDaysLeft);
                    }
                    // This is the only method that rewrites the file. It re-encrypts the whole
                    // record with the current time as the last date.
                    ActiConf.ActiObject.UpdateLastDate();
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// This method has no expiry or clock check, so an expired license still returns true. The
        /// remaining days can be negative: 30 days total with 31.5 used shows Ceiling(-1.5) = -1.
        /// </summary>
        public static bool CheckLicenseForDeactivate(StringBuilder strInformation)
        {
            bool bRet = false;
            ACTIActivationInfo retAC = ACTICheckLocal();
            if (retAC != null && retAC.actiResult == 0)
            {
                uint DaysTotal = ActiConf.GetDaysCount(retAC.strTimeSpan);
                if (0xFFFFFFFF == DaysTotal)
                {
                    strInformation.Append("UNLIMITED");
                }
                else
                {
                    DateTime changeTime = DateTime.Parse(ActiConf.ActiObject.AI.strActiDate);
                    TimeSpan ts = (DateTime.Now - changeTime);
                    double dDaysUsed = ts.TotalDays;
                    string strDaysLeft = string.Format("{0} " + VdsString.GetVdsString(740), Math.Ceiling(DaysTotal - dDaysUsed));
                    strInformation.Append(strDaysLeft);
                }
                bRet = true;
            }
            return bRet;
        }

        public static bool CheckLicenseForActivate(StringBuilder strInformation)
        {
            bool bRet = false;
            ACTIActivationInfo retAC = ACTICheckLocal();
            if (retAC != null && retAC.actiResult == 0)
            {
                // DaysLeft returns 0 while the activation date is still the MinValue default.
                decimal DaysLeft = ActiConf.ActiObject.DaysLeft(retAC.strTimeSpan);
                // The number is shown as is unless, converted to uint, it equals the unlimited
                // marker.
                string strDaysLeft = 0xFFFFFFFF == Convert.ToUInt32(DaysLeft) ? "UNLIMITED" : DaysLeft.ToString();
                strDaysLeft += VdsString.GetVdsString(740); //" Day(s) left.";
                strInformation.Append(strDaysLeft);
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// This uses the same strict test as CheckLicense(). On success it formats text 1284 with
        /// the rounded-up days left. On failure it appends nothing.
        /// </summary>
        public static bool CheckLicenseForActivate2(StringBuilder strInformation)
        {
            bool bLicenseOK = false;

            ACTIActivationInfo retAC = ACTICheckLocal();
            if (retAC != null && retAC.actiResult == 0)
            {
                uint DaysTotal = ActiConf.GetDaysCount(retAC.strTimeSpan);
                DateTime changeTime = DateTime.Parse(ActiConf.ActiObject.AI.strActiDate);
                TimeSpan ts = (DateTime.Now - changeTime);
                double dDaysUsed = ts.TotalDays;
                if (dDaysUsed < DaysTotal)
                {
                    string strDaysLeft = string.Format(VdsString.GetVdsString(1284), Math.Ceiling(DaysTotal - dDaysUsed));
                    strInformation.Append(strDaysLeft);
                    bLicenseOK = true;
                }
            }

            return bLicenseOK;
        }
        
    }
}
