using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Globalization;

namespace GALBERA.VDS.DTCInfoParser
{
    /// <summary>
    /// This helper class is used for obtaining the page number in UGS Process Book Add-On Mapping File for a given DTC.
    /// </summary>
    public class DTCInfoParser
    {
        /// <summary>
        /// Valid DTC formats
        /// </summary>
        public enum DTCFormat
        {
            /// <summary>
            /// dtpuff or ppnnn format. Standard 6-digit DTC string.
            /// Examples: P1B13, C12DF, B13DF, U11CD.
            /// Check "PDF/OP-8/Materials/Code List PBCU 2.9.pdf" document in Process Book for more details about PBCU code generation.
            /// </summary>
            PBCUCode,
            
            /// <summary>
            /// Standard 5-digit hexidecimal format. Can be represented with 0x as a prefix as well
            /// Examples: 0xD212F, D212F, 0x1B13F, 1B13F.
            /// </summary>
            HexCode
        }

        /// <summary>
        ///  Returns the results after calling that function
        /// </summary>
        public enum Results
        {
            /// <summary>No Error</summary>
            NoError = 0,
            
            /// <summary>DTCInfoParser.DocumentInfo.MappingFileLocation hasn't been assigned a file name</summary>
            MappingFileNotSpecified,
            
            /// <summary>Error with loading and/or reading Mapping file.</summary>
            MappingFileAccessError,
            
            /// <summary>The DTC code you've specified is not found in ProcessBook Add-On's mapping file.</summary>
            DTCCodeNotFoundInMappingFile,
            
            /// <summary>Page number in Mapping File's Specific DTC node isn't a valid number. Most likely cause: corrupt file.</summary>
            MappingFilePageNumberFormatIncorrect,
            
            /// <summary>DTC Code is not a valid hexidecimal value.</summary>
            DTCCodeIsNotValidHexCode,
            
            /// <summary>Unknown Error - general Managed Exception occurred</summary>
            UnknownError
        }

        /// <summary>
        /// This class allows for assignment of path to UGS Process Book Add-On's MAPPING file in MappingFileLocation static property.
        /// Try starting with the defaults: Documents\UGS\Process Book Add-On for NX 6\help\UGS_Process_Book_Add-On_Mapping.xml
        /// </summary>
        public static class DocumentInfo
        {
            internal static string _mappingFile;
            
            /// <summary>
            /// Gets or Sets path to the Mapping File for UGSTC Process Book Addon.
            /// </summary>
            public static string MappingFileLocation {
                get { return _mappingFile; }
                set { _mappingFile = value; }
            }
            
            /// <summary>
            /// Obtains the DTC Page number in the mapping document.
            /// </summary>
            /// <param name="dtcCode">Diagnostic Trouble Code. Could be either PBCU code or hexidecimal http://en.wikipedia.org/wiki/OBD-II_PIDs#Hex_values_for_ECU_support_of_PIDs </param>
            /// <param name="dtcFormat">PBCU and Hex are supported.</param>
            /// <param name="pageNumber">nullable int. Obtained Page Number in the document. 0 on error.</param>
            /// <param name="pdfFileName">Corresponding PDF file name for the given DTC.</param>
            /// <returns><see cref="Results">Results</see></returns>
            public static Results GetPageNumberForDTC(object dtcCode, DTCFormat dtcFormat, out int? pageNumber, out string pdfFileName)
            {   
                // default to 0
                pageNumber = 0;
                // Both out values get their defaults before any return, so every failure path
                // leaves pageNumber at 0 and pdfFileName empty.
                pdfFileName = "";
                
                // stop here if mapping file hasn't been specified
                if (string.IsNullOrEmpty(_mappingFile))
                {
                    // The location is checked before the file exists. A null or empty path reports
                    // MappingFileNotSpecified, not an access error.
                    return Results.MappingFileNotSpecified;
                }
                // continue if the file does exist
                else if (!System.IO.File.Exists(DocumentInfo.MappingFileLocation))
                {
                    return Results.MappingFileAccessError;
                }

                // begin processing
                string searchKey = string.Empty;

                bool returnPageNumber;

                // convert from HEX value, if necessary
                if (dtcFormat == DTCFormat.HexCode)
                {
                    int dtcHexValue = 0;
                    
                    // type check
                    try
                    {
                        // A boxed integer passes through unchanged, and a string is read as hex
                        // with or without 0x (D212F, 0xD212F). A null dtcCode converts to 0 and so
                        // becomes "P0000". Any value Convert cannot turn into an Int32 ends here.
                        dtcHexValue = dtcCode is string ? Convert.ToInt32((string)dtcCode, 16) : Convert.ToInt32(dtcCode, CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        return Results.DTCCodeIsNotValidHexCode;
                    }
                    // convert the value
                    Results conv_result = ConvertHexToPBCU(dtcHexValue, out searchKey);
                    // An unconvertible leading digit is handed back to the caller as it is,
                    // without searching the file.
                    if (conv_result != Results.NoError)
                        return conv_result;
                }
                else
                    searchKey = Convert.ToString(dtcCode, CultureInfo.InvariantCulture);
                
                // Attribute values are also upper-cased before comparing, so matching ignores
                // letter case.
                searchKey = searchKey.ToUpper();

                returnPageNumber = false;            
                // start search
                try
                {
                    // load the Mapping file xml
                    XmlDocument xmlMapping = new XmlDocument();
                    try
                    {
                        // A load failure is only written to the console. The document stays empty,
                        // the DTCMapping lookup below then throws, and the outer catch turns that
                        // into UnknownError.
                        xmlMapping.Load(MappingFileLocation);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }
                    // fetch child nodes
                    XmlNodeList specificNodes = xmlMapping.SelectSingleNode("//DTCMapping").ChildNodes;

                    // get the PDF file name
                    try { pdfFileName = xmlMapping.SelectSingleNode("//DTCMapping").Attributes["FileName"].Value.Trim(); }
                    catch (Exception ex) 
                    {
                        // A missing FileName attribute does not stop the search. pdfFileName stays
                        // empty, and a found page still returns NoError.
                        Console.WriteLine(ex.ToString());
                    }

                    // scan all child nodes and compare the PBCU code;  return page number when an appropriate match is found
                    foreach (XmlNode specificNode in specificNodes)
                    {
                        // A child node without a PBCUCode attribute, or with no attributes at all
                        // such as an XML comment, throws here and ends the whole search as
                        // UnknownError.
                        string nodePbcuCode = specificNode.Attributes["PBCUCode"].Value.Trim().ToUpper();
                        
                        if (searchKey == nodePbcuCode)
                        {
                            try
                            {
                                pageNumber = Convert.ToInt32(specificNode.Attributes["PageNumber"].Value.Trim());
                                returnPageNumber = true;
                                // The first matching node wins, and later duplicates of the same
                                // code are never read.
                                break;
                            }
                            catch (Exception)
                            {
                                // Even though the code matched, a bad page value returns at once
                                // and pageNumber stays 0.
                                return Results.MappingFilePageNumberFormatIncorrect;
                            }

                        }
                    }
                }
                // general exception handling clause
                catch
                {
                    return Results.UnknownError;
                }
                
                // This is reached only when the loop ran to the end without a usable match.
                if(!returnPageNumber)
                    return Results.DTCCodeNotFoundInMappingFile;
                else
                    return Results.NoError;
            }
            
            /// <summary>
            /// Converts Hexidecimal Diagnostic Trouble Code value to its PBCU code representation
            /// </summary>
            internal static Results HEXValueToCode(string hexVal, out string returnValue)
            {
                // The key is "0x" plus exactly one hex digit. Digits 0-3 map to P, 4-7 to C, 8-B
                // to B and C-F to U, and the digit's position within its group of four gives the
                // following number, e.g. 0x6 -> C2. Only upper-case letters match, which the
                // caller guarantees by upper-casing first.
                switch (hexVal)
                {
                    case "0x0":
                        returnValue = "P0";
                        break;

                    case "0x1":
                        returnValue = "P1";
                        break;

                    case "0x2":
                        returnValue = "P2";
                        break;

                    case "0x3":
                        returnValue = "P3";
                        break;

                    case "0x4":
                        returnValue = "C0";
                        break;

                    case "0x5":
                        returnValue = "C1";
                        break;

                    case "0x6":
                        returnValue = "C2";
                        break;

                    case "0x7":
                        returnValue = "C3";
                        break;

                    case "0x8":
                        returnValue = "B0";
                        break;

                    case "0x9":
                        returnValue = "B1";
                        break;

                    case "0xA":
                        returnValue = "B2";
                        break;

                    case "0xB":
                        returnValue = "B3";
                        break;

                    case "0xC":
                        returnValue = "U0";
                        break;

                    case "0xD":
                        returnValue = "U1";
                        break;

                    case "0xE":
                        returnValue = "U2";
                        break;

                    case "0xF":
                        returnValue = "U3";
                        break;

                    default:
                        returnValue = string.Empty;
                        // Anything else, including a longer or lower-case string, yields an empty
                        // code and this result.
                        return Results.DTCCodeIsNotValidHexCode;
                }

                return Results.NoError;
            }

            /// <summary>
            /// Converts Hex DTC value to PBCU code format
            /// </summary>
            internal static Results ConvertHexToPBCU(int dtcHexCode, out string dtcPBCUCode)
            {
                dtcPBCUCode = string.Empty;
                // add 0x as appropriate and convert to string
                StringBuilder target = new StringBuilder();
                string blockCode;

                // add 0x prefix to the integer
                target.Append("0x");

                // pad the hexadecimal digits to a minimum length of 4
                target.Append(Convert.ToString(dtcHexCode, 16).ToUpper().PadLeft(4, '0'));


                // now convert hex digits to the corresponding PBCU code block letters
                // we can't use byte.Parse since it doesn't parse values above 0x80

                string hexString = target.ToString();
                // "0x" plus the first hex digit, which is the only digit replaced by the block
                // letter and number.
                string workWith = hexString.Substring(0, 3);
                // The remaining digits are copied as they are. For example 0x1B13F gives "0x1" ->
                // "P1" plus "B13F", which makes "P1B13F", and 0x0012 gives "P0012".
                string leaveAlone = hexString.Substring(3, hexString.Length - 3);

                Results result = HEXValueToCode(workWith, out blockCode);

                // successful conversion; concatenate with the block letter
                if (result == Results.NoError)
                {
                    // dtcPBCUCode is set only on success. On failure it keeps the empty string
                    // assigned at the start.
                    dtcPBCUCode = blockCode + leaveAlone;
                }
                
                return result;
            }
        }
    }
}
