/*
 * Wraps a native activation API so callers get managed result objects. Each public method creates
 * an API result struct, lets the native call fill it by ref, copies its fields into a new managed
 * object with a Covert helper, writes those fields to the console, and returns the object.
 * ACTIManualActivate and ACTIDeactiAuto also snapshot three files under the entry assembly's
 * folder as .BAK copies before the native call. They copy the snapshots back when the result code
 * is nonzero, then delete them. The helpers keep no shared state and rebuild every path from
 * Assembly.GetEntryAssembly on each call, so the order backup, native call, optional restore,
 * delete is kept only by the callers.
 */
using System;
using System.Text;
using Native_Activation = QualeTo.Net.API.Activation;
using System.Reflection;
using System.IO;
using QualeTo.Net.Utils;
using VDS.Dico;

namespace QualeTo.Net
{
    public class Activation
    {
        #region Private Functions
        /// <summary>
        /// Copies every field of the native activation result into retAC field by field. Computer
        /// ID and random number are cast to ulong on the managed side. retAC must already be
        /// allocated, because fields are assigned through it.
        /// </summary>
        private static void CovertActivationInfo(API.ACTIActivationInfo result, ref ACTIActivationInfo retAC)
        {
            retAC.actiResult = result.iACTIResult;
            retAC.errorCode = result.iErrorCode;
            retAC.ucActivateState = result.ucActivateState;
            retAC.ulComputerID = (ulong)result.ulComputerID;
            retAC.ulRandomNumber = (ulong)result.ulRandomNumber;
            retAC.clientCode = result.strClientCode;
            retAC.activateCode = result.strActivateCode;
            retAC.deActivateCode = result.strDeactivateCode;
            retAC.productVerID = result.strProductVersionID;
            retAC.strTimeSpan = result.strTimeSpan;
        }

        /// <summary>
        /// Copies the five manual-activation fields one to one, with no casts, into the caller's
        /// already allocated object.
        /// </summary>
        private static void CovertManualActiInfo(API.TALRIRIXManualActiInfo result, ref TALRIRIXManualActiInfo retAC)
        {
            retAC.actiResult = result.iACTIResult;
            retAC.clientCode = result.strClientCode;
            retAC.strProductVersionID = result.strProductVersionID;
            retAC.ulCompluterID = result.ulCompluterID;
            retAC.ulRandomNumber = result.ulRandomNumber;
        }

        /// <summary>
        /// Marked unsafe because profiles are read through the native __ptr pointer for exactly
        /// __size entries. For example, __size 2 gives a two-element array built from __ptr[0] and
        /// __ptr[1], each with its strBase and strOption. When __size is zero or negative,
        /// arrayProfils is not assigned here and keeps whatever the new object holds.
        /// </summary>
        private static unsafe void CovertActivationProfilList(API.ACTIActivationProfilList result, ref ACTIActivationProfilList retAC)
        {
            retAC.actiResult = result.iACTIResult;
            retAC.errorCode = result.iErrorCode;
            retAC.clientCode = result.strClientCode;
            if (result.arrayProfils.__size > 0)
            {
                retAC.arrayProfils = new ACTIActiProfil[result.arrayProfils.__size];
                for (int i = 0; i < result.arrayProfils.__size; i++)
                {
                    retAC.arrayProfils[i] = new ACTIActiProfil();
                    retAC.arrayProfils[i].@base = result.arrayProfils.__ptr[i].strBase;
                    retAC.arrayProfils[i].option = result.arrayProfils.__ptr[i].strOption;
                }
            }
        } 

        /// <summary>
        /// Builds one text block: the title prefixed with "&gt;&gt;&gt;&gt;", then one "label :
        /// value" line per field ending in \r\n. The block goes out in a single Console.Write. A
        /// null argument prints nothing.
        /// </summary>
        private static void PrintACTIActivationInfo(string title, ACTIActivationInfo retAC)
        {
            if(retAC == null)
            {
                return;
            }

            StringBuilder strResult = new StringBuilder();
            strResult.AppendLine(">>>>" + title);
            strResult.AppendFormat("Result        : {0}\r\n", retAC.actiResult);
            strResult.AppendFormat("ErrorCode     : {0}\r\n", retAC.errorCode);
            strResult.AppendFormat("ClientCode    : {0}\r\n", retAC.clientCode);
            strResult.AppendFormat("ProductVerID  : {0}\r\n", retAC.productVerID);
            strResult.AppendFormat("ActivateState : {0}\r\n", retAC.ucActivateState);
            strResult.AppendFormat("ActivateCode  : {0}\r\n", retAC.activateCode);
            strResult.AppendFormat("DeactivateCode: {0}\r\n", retAC.deActivateCode);
            strResult.AppendFormat("TimeSpan      : {0}\r\n", retAC.strTimeSpan);
            strResult.AppendFormat("ComputerID    : {0}\r\n", retAC.ulComputerID);
            strResult.AppendFormat("RandomNumber  : {0}\r\n", retAC.ulRandomNumber);
            Console.Write(strResult.ToString());
        }

        /// <summary>
        /// Same layout as the activation printer, limited to the five manual-activation fields. A
        /// null argument prints nothing.
        /// </summary>
        private static void PrintTALRIRIXManualActiInfo(string title, TALRIRIXManualActiInfo retAC)
        {
            if (retAC == null)
            {
                return;
            }

            StringBuilder strResult = new StringBuilder();
            strResult.AppendLine(">>>>" + title);
            strResult.AppendFormat("Result        : {0}\r\n", retAC.actiResult);
            strResult.AppendFormat("ClientCode    : {0}\r\n", retAC.clientCode);
            strResult.AppendFormat("ProductVerID  : {0}\r\n", retAC.strProductVersionID);
            strResult.AppendFormat("ComputerID    : {0}\r\n", retAC.ulCompluterID);
            strResult.AppendFormat("RandomNumber  : {0}\r\n", retAC.ulRandomNumber);
            Console.Write(strResult.ToString());
        }

        /// <summary>
        /// Prints the result, error and client lines. Then it prints a count and two indexed lines
        /// per profile, such as "Profiles[0].Base  :", but only when the array exists.
        /// </summary>
        private static void PrintACTIActivationProfilList(string title, ACTIActivationProfilList retAC)
        {
            if (retAC == null)
            {
                return;
            }

            StringBuilder strResult = new StringBuilder();
            strResult.AppendLine(">>>>" + title);
            strResult.AppendFormat("Result        : {0}\r\n", retAC.actiResult);
            strResult.AppendFormat("ErrorCode     : {0}\r\n", retAC.errorCode);
            strResult.AppendFormat("ClientCode    : {0}\r\n", retAC.clientCode);
            // The array stays unassigned by the converter when the native list is empty, so this
            // check keeps an empty result from failing here.
            if (retAC.arrayProfils != null)
            {
                strResult.AppendFormat("Profiles count: {0}\r\n", retAC.arrayProfils.Length);
                for (int i = 0; i < retAC.arrayProfils.Length; i++)
                {
                    strResult.AppendFormat("Profiles[{0}].Base  : {1}\r\n", i, retAC.arrayProfils[i].@base);
                    strResult.AppendFormat("Profiles[{0}].Option: {1}\r\n", i, retAC.arrayProfils[i].option);
                }
            }
            Console.Write(strResult.ToString());
        } 
        #endregion

        /// <summary>
        /// ulComputerID is a string in this signature and is handed to the native call unchanged.
        /// No files are backed up for this call.
        /// </summary>
        public static ACTIActivationInfo ACTICheckLocal(string strClient, string strPassword, string strProductVID, string ulComputerID)
        {
            API.ACTIActivationInfo result = new API.ACTIActivationInfo();
            Native_Activation.ACTICheckLocal(strClient, strPassword, strProductVID, ulComputerID, ref result);
            ACTIActivationInfo retAC = new ACTIActivationInfo();
            CovertActivationInfo(result, ref retAC);
            PrintACTIActivationInfo("ACTICheckLocal", retAC);
            return retAC;
        }

        /// <summary>
        /// Gets the data for a manual activation for the given profile option. The result is
        /// converted and printed like the other wrappers.
        /// </summary>
        public static TALRIRIXManualActiInfo ACTIGetManualActiInfo(string strClient, string strPassword, string strProductVID, string strProfileOption)
        {
            API.TALRIRIXManualActiInfo result = new API.TALRIRIXManualActiInfo();
            Native_Activation.ACTIGetManualActiInfo(strClient, strPassword, strProductVID, strProfileOption, ref result);
            TALRIRIXManualActiInfo retAC = new TALRIRIXManualActiInfo();
            CovertManualActiInfo(result, ref retAC);
            PrintTALRIRIXManualActiInfo("ACTIGetManualActiInfo", retAC);
            return retAC;
        }
        /// <summary>
        /// Returns the client code and the profile list from the native call. The list may have no
        /// array when it holds no profiles.
        /// </summary>
        public static ACTIActivationProfilList ACTIGetOnlineProfil(string strClient, string strPassword, string strProductVID)
        {
            API.ACTIActivationProfilList result = new API.ACTIActivationProfilList();
            Native_Activation.ACTIGetOnlineProfil(strClient, strPassword, strProductVID, ref result);
            ACTIActivationProfilList retAC = new ACTIActivationProfilList();
            CovertActivationProfilList(result, ref retAC);
            PrintACTIActivationProfilList("ACTIGetOnlineProfil", retAC);
            return retAC;
        }
        /// <summary>
        /// indexProfile is not range-checked here and goes to the native call as given.
        /// </summary>
        public static ACTIActivationInfo ACTIAutoActivate(string strClient, string strPassword, string strProductVID, int indexProfile)
        {
            API.ACTIActivationInfo result = new API.ACTIActivationInfo();
            Native_Activation.ACTIAutoActivate(strClient, strPassword, strProductVID, indexProfile, ref result);
            ACTIActivationInfo retAC = new ACTIActivationInfo();
            CovertActivationInfo(result, ref retAC);
            PrintACTIActivationInfo("ACTIAutoActivate", retAC);
            return retAC;
        }

        /// <summary>
        /// Returns true once the entry assembly is found and no copy throws, even when none of the
        /// three files exist. It returns false when GetEntryAssembly yields null or a copy throws;
        /// the exception message is printed without a trailing newline.
        /// </summary>
        private static bool BackupActivationFiles()
        {
            bool bRet = false;
            try
            {
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                if (entryAssembly != null)
                {
                    string basePath = Path.GetDirectoryName(entryAssembly.Location);
                    string src_file1 = Path.Combine(basePath, "Cid.log");
                    string src_file2 = Path.Combine(basePath, "APPDIAG.SYS");
                    // The nested path uses backslash separators inside one string rather than
                    // separate Path.Combine segments.
                    string src_file3 = Path.Combine(basePath, "Data\\MWAddr\\awroot.xml");
                    string bak_file1 = Path.Combine(basePath, "Cid.log.BAK");
                    string bak_file2 = Path.Combine(basePath, "APPDIAG.SYS.BAK");
                    string bak_file3 = Path.Combine(basePath, "Data\\MWAddr\\awroot.xml.BAK");

                    // A missing source file is skipped, so no .BAK is made for it. Overwrite is
                    // true, so a leftover .BAK from an earlier run is replaced.
                    if (File.Exists(src_file1))
                        File.Copy(src_file1, bak_file1, true);
                    if (File.Exists(src_file2))
                        File.Copy(src_file2, bak_file2, true);
                    if (File.Exists(src_file3))
                        File.Copy(src_file3, bak_file3, true);
                    bRet = true;
                }
            }
            catch (Exception e)
            {
                Console.Write("Exception BackupActivationFiles : " + e.Message);
            }
            return bRet;
        }
        /// <summary>
        /// Mirror of the backup: each .BAK that exists is copied over its original with overwrite.
        /// Returns true under the same conditions as the backup.
        /// </summary>
        private static bool RestoreActivationFiles()
        {
            bool bRet = false;
            try
            {
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                if (entryAssembly != null)
                {
                    string basePath = Path.GetDirectoryName(entryAssembly.Location);
                    string bak_file1 = Path.Combine(basePath, "Cid.log.BAK");
                    string bak_file2 = Path.Combine(basePath, "APPDIAG.SYS.BAK");
                    string bak_file3 = Path.Combine(basePath, "Data\\MWAddr\\awroot.xml.BAK");
                    string src_file1 = Path.Combine(basePath, "Cid.log");
                    string src_file2 = Path.Combine(basePath, "APPDIAG.SYS");
                    string src_file3 = Path.Combine(basePath, "Data\\MWAddr\\awroot.xml");

                    // Only files that had a backup are put back. A file with no .BAK stays as it
                    // is after the native call.
                    if (File.Exists(bak_file1))
                        File.Copy(bak_file1, src_file1, true);
                    if (File.Exists(bak_file2))
                        File.Copy(bak_file2, src_file2, true);
                    if (File.Exists(bak_file3))
                        File.Copy(bak_file3, src_file3, true);

                    bRet = true;
                }
            }
            catch (Exception e)
            {
                Console.Write("Exception RestoreActivationFiles : " + e.Message);
            }

            return bRet;
        }
        /// <summary>
        /// Removes any of the three .BAK files that exist. Errors are printed and swallowed, and
        /// the method has no return value, so callers cannot tell whether cleanup worked.
        /// </summary>
        private static void DeleteBackupFiles()
        {
            try
            {
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                if (entryAssembly != null)
                {
                    string basePath = Path.GetDirectoryName(entryAssembly.Location);
                    string bak_file1 = Path.Combine(basePath, "Cid.log.BAK");
                    string bak_file2 = Path.Combine(basePath, "APPDIAG.SYS.BAK");
                    string bak_file3 = Path.Combine(basePath, "Data\\MWAddr\\awroot.xml.BAK");
                    if (File.Exists(bak_file1))
                        File.Delete(bak_file1);
                    if (File.Exists(bak_file2))
                        File.Delete(bak_file2);
                    if (File.Exists(bak_file3))
                        File.Delete(bak_file3);
                }
            }
            catch (Exception e)
            {
                Console.Write("Exception DeleteBackupFiles : " + e.Message);
            }
        }

        /// <summary>
        /// The backup must run before the native call, because the rollback can only restore what
        /// was saved then.
        /// </summary>
        public static ACTIActivationInfo ACTIManualActivate(string strClient, string strPassword, string strProductVID, string strProfileOption, uint ulComputerID, uint ulRandomNumber, string strActiCode)
        {
            bool bBackup = BackupActivationFiles();
            API.ACTIActivationInfo result = new API.ACTIActivationInfo();
            Native_Activation.ACTIManualActivate(strClient, strPassword, strProductVID, strProfileOption, ulComputerID, ulRandomNumber, strActiCode, ref result);

            // When the backup step failed, nothing is restored or deleted, and any .BAK files it
            // managed to write stay on disk. Example: iACTIResult 0 keeps the new files and
            // deletes the backups. Any nonzero value, such as 3, first copies the backups back and
            // then deletes them.
            if (bBackup)
            {
                if (result.iACTIResult != 0)
                {
                    bBackup = RestoreActivationFiles();
                }
                // Runs after the optional restore whether or not that restore succeeded, so the
                // .BAK copies are gone once the call returns.
                DeleteBackupFiles();
            }

            ACTIActivationInfo retAC = new ACTIActivationInfo();
            CovertActivationInfo(result, ref retAC);
            PrintACTIActivationInfo("ACTIManualActivate", retAC);
            return retAC;
        }
        /// <summary>
        /// Uses the same backup, restore-on-nonzero and delete steps as ACTIManualActivate around
        /// the automatic deactivation call.
        /// </summary>
        public static ACTIActivationInfo ACTIDeactiAuto(string strClient, string strPassword, string strProductVID)
        {
            bool bBackup = BackupActivationFiles();
            API.ACTIActivationInfo result = new API.ACTIActivationInfo();
            Native_Activation.ACTIDeactiAuto(strClient, strPassword, strProductVID, ref result);
            if (bBackup)
            {
                if (result.iACTIResult != 0)
                {
                    bBackup = RestoreActivationFiles();
                }
                DeleteBackupFiles();
            }
            ACTIActivationInfo retAC = new ACTIActivationInfo();
            CovertActivationInfo(result, ref retAC);
            PrintACTIActivationInfo("ACTIDeactiAuto", retAC);
            return retAC;
        }
        /// <summary>
        /// Unlike ACTIDeactiAuto, this wraps the native call with no file backup or rollback.
        /// </summary>
        public static ACTIActivationInfo ACTIDeactiManual(string strClient, string strPassword, string strProductVID)
        {
            API.ACTIActivationInfo result = new API.ACTIActivationInfo();
            Native_Activation.ACTIDeactiManual(strClient, strPassword, strProductVID, ref result);
            ACTIActivationInfo retAC = new ACTIActivationInfo();
            CovertActivationInfo(result, ref retAC);
            PrintACTIActivationInfo("ACTIDeactiManual", retAC);
            return retAC;
        }
    }
}
