using System;
using System.IO;
using System.Xml;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

/*
 * Libraries for serialisation and validation
 */
using System.Xml.Serialization;
using System.Xml.Schema;

/**  Assembly tree structure
    +AssemblyFamily
        -featureApplic
            +Assemblies
                -IURevison
                - HomologationNumbers
                -FileDetails
            --------  default exsisting Assembly numbers and part number for legacy

**/

// +ELCLibrary 
namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// Summary description for ELC.
    /// </summary>
    public class ELC
    {
        /**
         * Class contains Serializer methods
         * that are used to generate CVF
         */
        public ELC()
        {
        }
        private static string AttributeNamePartNumber = "partNumber";
        private static string AttributeNameFileName = "filename";

        private string _currentFunctionDebugInfo;

        private string _volcanoXMLConfigFile = ""; // Phisitions the criteria defineing the Volcano Input file
        public string VolcanoXMLConfigFile
        {
            get
            {
                return _volcanoXMLConfigFile;
            }
            set
            {
                _volcanoXMLConfigFile = value;
            }
        }
        public string CurrentFunctionDebugInfo
        {
            get
            {
                return _currentFunctionDebugInfo;
            }
        }

        public enum searchType
        {
            Hardware = 0,
            Feature = 1,
            AssemblyNumber = 2

        }

        public int convertToShortVin(string VIN)
        {
            int shortVin;
            try
            {
                // Keeps only the last six characters and parses them as an integer. For example
                // "SARRJLM40325716" gives 325716. Input shorter than six characters, input that
                // isn't numeric, or a null makes the call throw, and the catch returns 0 instead.
                shortVin = Convert.ToInt32(VIN.Remove(0, (VIN.Length - 6)));

            }
            catch
            {
                shortVin = 0;
            }
            return shortVin;
        }

        public bool ValidateXmlDoc(string xmlFileName, string xsdFileName)
        {
            // isValid is a static field. Concurrent calls on any instance share it, and a
            // validation error in one call can mark another call as invalid.
            isValid = true;
            try
            {
                //Retrieve File to Validate
                Reader = new XmlTextReader(xmlFileName); //This is your XML document to validate
                // With no resolver, external DTDs and entities referenced by the document are not
                // fetched during validation.
                Reader.XmlResolver = null;

                //Create and Retrieve Schema information in File (which is the Schema to apply)
                StreamReader SchemaReader = new StreamReader(xsdFileName); // This is your schema to validate the document above against
                XmlSchema Schema = new XmlSchema();
                // Schema read errors go to the same handler, so a faulty schema also clears
                // isValid.
                Schema = XmlSchema.Read(SchemaReader, new ValidationEventHandler(ReaderSettings_ValidationEventHandler));
                XmlReaderSettings ReaderSettings = new XmlReaderSettings();
                ReaderSettings.ValidationType = ValidationType.Schema;
                ReaderSettings.Schemas.Add(Schema);
                ReaderSettings.ValidationEventHandler += new ValidationEventHandler(ReaderSettings_ValidationEventHandler);
                XmlReader Validator = XmlReader.Create(Reader, ReaderSettings);
                // Reading to the end is what drives validation. Each schema error raises the
                // handler instead of throwing, because a ValidationEventHandler is attached.
                while (Validator.Read())
                {
                    // Not important what's in here, but you could do things such as
                    // read up all the XML elements in the document to retrieve the values
                    // inside them.
                }
                Validator.Close(); // Make sure we're good and closed
                SchemaReader.Close();
            }
            catch
            {
                // Missing files, malformed XML and an unreadable schema all end up here as "not
                // valid". The readers opened before the failure are not closed on this path.
                isValid = false; // Whoops
            }

            if (isValid)
                return true;
            else
                return false;
        }

        private static bool isValid;
        private XmlTextReader Reader;
        private void ReaderSettings_ValidationEventHandler(object sender, ValidationEventArgs args)
        {
            isValid = false;
        }

        public assemblyFamilies DeSerialize(string xmlFileName)
        {
            XmlSerializer deSer = new XmlSerializer(typeof(assemblyFamilies));
            assemblyFamilies families;
            StreamReader reader = new StreamReader(xmlFileName);
            families = (assemblyFamilies)deSer.Deserialize(reader);
            reader.Close();
            return families;
        }

        public volcanoAssemblies Deserialize(string xmlFileName)
        {
            XmlSerializer deSer = new XmlSerializer(typeof(volcanoAssemblies));
            volcanoAssemblies volCfg;
            StreamReader reader = new StreamReader(xmlFileName);
            volCfg = (volcanoAssemblies)deSer.Deserialize(reader);
            reader.Close();
            return volCfg;
        }

        /// <summary>
        /// Method used for validating code mapping output (CVF)
        /// </summary>
        public List<string> getHwFromFeature(assemblyFamilies assy2, string sysTyp, string featureKey)
        {
            List<string> hwPartNumList = new List<string>();
            CodingManager CM = new CodingManager();
            CM.SMCSSetup(@"C:\Projects\GALBERADiagnostics\StagingArea\Data\Dataset\750\");

            foreach (assemblyFamily assyFam in assy2.AssemblyFamily) //  Iteriate through all assembly families
            {
                if (sysTyp == assyFam.SystemType && CM.IsApplicable(featureKey, assyFam.FeatureApplic))  // Check that the Family is of the required ECU type and that the supplied feature are applicable
                {
                    hwPartNumList.Add(assyFam.HardwarePartNum);
                } // End if SystemTyp = EMS & IsApplicable
            } // Emd Foreach
            return hwPartNumList;
        }

        /// <summary>
        /// Retrieves the file details for a given assembly number
        /// </summary>
        public string getFilesFromAssemblyNum(assemblyFamilies assy2, string assemblyNum)
        {
            string outputString = "";

            foreach (assemblyFamily assyFam in assy2.AssemblyFamily) //  Iteriate through all assembly families
            {
                foreach (assemblies Assemblies in assyFam.Assemblies)//iterate through assemblies element
                {
                    foreach (assembly assy in Assemblies.Assembly)
                    {
                        if (assy.AssemblyNumber == assemblyNum)
                        {
                            // Only the last matching assembly number across all families is kept.
                            // An empty string means there was no match.
                            outputString = getFileDetails(assyFam, assy);
                        }
                    }
                }
            }
            return outputString;
        }

        /// <summary>
        /// Function used to evaluate applicablity (IsApplicable) of given feature
        /// </summary>
        public void getEcUSoftware(assemblyFamilies assy2, string ecuPartNum, string featureKey, int VIN, out string eHomologation, out string EMCHomologation, out string fileList)
        {


            string outputString = "";
            eHomologation = "";
            EMCHomologation = "";
            CodingManager CM = new CodingManager();
            CM.SMCSSetup(@"C:\Projects\GALBERADiagnostics\StagingArea\Data\Dataset\750\");

            foreach (assemblyFamily assyFam in assy2.AssemblyFamily) //  Iteriate through all assembly families
            {
                if (ecuPartNum == assyFam.HardwarePartNum && (CM.IsApplicable(featureKey, assyFam.FeatureApplic)))  // Check that the Part Number is in the Family and that the supplied feature are applicable
                {
                    foreach (assemblies Assemblies in assyFam.Assemblies)//iterate through assemblies element
                    {
                        foreach (assembly assy in Assemblies.Assembly)
                        {
                            // Operator precedence matters here. The non-short-circuit & binds
                            // tighter than |, so the test reads (from <= VIN and to >= VIN) or
                            // VinFrom is null. An assembly with no VinFrom matches any VIN. The &&
                            // release check then applies to both branches.
                            if (((convertToShortVin(assy.VinFrom) <= VIN) & (convertToShortVin(assy.VinTo) >= VIN) | assy.VinFrom == null)// Check for VINs from and to
                                && (assy.ReleaseStatus == assembly.st_releaseStatusType.released)) // check for release status
                            {
                                // Each matching assembly overwrites both homologation outputs, so
                                // the last match in document order wins. The file list accumulates
                                // every match.
                                eHomologation = assy.EmmisionsHomologationNumber;
                                EMCHomologation = assy.EmcHomologationNumber;
                                // return all passed ECU datat within the file list
                                outputString = outputString + "Assembly Number: " + assy.AssemblyNumber + "\n";
                                outputString = outputString + (getFileDetails(assyFam, assy));
                            }
                        }
                    }
                } // End if IsApplicable
            } // Emd Foreach
            fileList = outputString;
        }

        /// <summary>
        /// Function used to evaluate applicablity (IsApplicable) of given feature
        /// </summary>
        public void getEcUSoftwareUseDate(assemblyFamilies assy2, string ecuPartNum, string featureKey, int VIN, int Date, out string eHomologation, out string EMCHomologation, out string fileList)
        {
            string outputString = "";
            eHomologation = "";
            EMCHomologation = "";
            CodingManager CM = new CodingManager();
            CM.SMCSSetup(@"C:\Projects\GALBERADiagnostics\StagingArea\Data\Dataset\750\");

            foreach (assemblyFamily assyFam in assy2.AssemblyFamily) //  Iteriate through all assembly families
            {
                if (ecuPartNum == assyFam.HardwarePartNum && (CM.IsApplicable(featureKey, assyFam.FeatureApplic)))  // Check that the Part Number is in the Family and that the supplied feature are applicable
                {
                    foreach (assemblies Assemblies in assyFam.Assemblies)//iterate through assemblies element
                    {
                        foreach (assembly assy in Assemblies.Assembly)
                        {
                            // Unlike the method above, a null VinFrom is not treated as
                            // open-ended. It converts to 0 through the catch in convertToShortVin.
                            // A null VinTo also becomes 0, so the range test fails.
                            // Convert.ToInt32 on a null EffectiveFrom or EffectiveTo gives 0, but
                            // a non-numeric date throws out of this method.
                            if ((convertToShortVin(assy.VinFrom) <= VIN) & (convertToShortVin(assy.VinTo) >= VIN)
                                && (Convert.ToInt32(assy.EffectiveFrom) <= Date) & (Convert.ToInt32(assy.EffectiveTo) >= Date) // new bit for effectivedate
                                 && (assy.ReleaseStatus == assembly.st_releaseStatusType.released))// Check for VINs from and to and that the assembly is released
                            {
                                eHomologation = assy.EmmisionsHomologationNumber;
                                EMCHomologation = assy.EmcHomologationNumber;
                                // The result is overwritten rather than appended. When several
                                // assemblies match, only the last one's file details are returned,
                                // along with its homologation numbers.
                                outputString = (getFileDetails(assyFam, assy));
                            }
                        }
                    }
                } // End if IsApplicable
            } // Emd Foreach
            fileList = outputString;

        }

        public void SelectECUVolcanoFromHardware(string volcanoFileName, string ecuPartNum, string requiredVolcanoPartNum, out string outVCFName)
        {
            string outputString = "";
            string[] abc = null;
            string innerStr = "";
            _currentFunctionDebugInfo = "";
            try
            {
                // get a list of required volcano file names 
                abc = getVcfFromVol(volcanoFileName, _volcanoXMLConfigFile, ecuPartNum, requiredVolcanoPartNum, out innerStr);
                // A failure inside getVcfFromVol, such as a missing or unparsable config file, is
                // caught below and reported as an invalid config file.
                if (abc.Length > 0)
                {
                    foreach (string pQ in abc)
                    {
                        outputString = outputString + pQ + ",";
                    }
                    if (outputString.EndsWith(","))
                        outputString = outputString.Remove((outputString.Length - 1), 1); // Truncate the trailing comma
                    _currentFunctionDebugInfo = innerStr;
                    outVCFName = (outputString);
                }
                else
                    outVCFName = "No matching data found in volcano config file.  You should obtain the latest version of the ELC package";
            }

            catch
            {
                outVCFName = "Volcano config file is not valid.  You should obtain the latest version of the ELC package";
            }


        }


        /// <summary>
        /// Get the assmebly number(s) for a given part number and network config number
        /// </summary>
        public string[] getVcfFromVol(string volcanoFilename, string volConfigFileName, string ecuPartNum, string requiredVolanoHarwareNum, out string outStr)
        {
            string outString = "";
            List<string> volcanoFileList = new List<string>();

            // Reads the config file given as a parameter, not the VolcanoXMLConfigFile property.
            // SelectECUVolcanoFromHardware passes the property in.
            volcanoAssemblies volAssies = Deserialize(volConfigFileName);

            List<string> foundAssyNums = new List<string>();

            foreach (volcanoAssembly volAssy in volAssies.VolcanoAssembly)// Find the assembly tag for the Volcano part number
            {
                foreach (volcanoAssemblyFiles VolAssyFile in volAssy.VolcanoAssemblyFiles) // iterate through file section of config
                {
                    foreach (volcanoFile volFile in VolAssyFile.VolcanoFile)
                    {
                        if (ecuPartNum == volFile.ecuPartNumber && volFile.volcanoFileName == volcanoFilename)
                        {
                            // The same assembly number can be added more than once if several
                            // files in it match. The second pass then reports its files again,
                            // once per duplicate.
                            foundAssyNums.Add(volAssy.VolcanoAssemblyNumber);
                        }

                    }
                }
            }
            // Second pass: for every assembly that holds the given ECU/file pair, this collects
            // the files belonging to the required hardware number.
            foundAssyNums.ForEach(delegate(string s)
            {
                foreach (volcanoAssembly volAssy in volAssies.VolcanoAssembly)// Find the assembly tag for the Volcano part number
                {
                    if (s == volAssy.VolcanoAssemblyNumber)
                    {
                        foreach (volcanoAssemblyFiles VolAssyFile in volAssy.VolcanoAssemblyFiles)// iterate through file section of config
                        {
                            foreach (volcanoFile volFile in VolAssyFile.VolcanoFile)
                            {
                                if (requiredVolanoHarwareNum == volFile.ecuPartNumber)
                                {
                                    // found it
                                    outString = outString + "Assembly Num: \t" + volAssy.VolcanoAssemblyNumber + "\n";
                                    outString = outString + "Volcano FileName: \t" + volFile.volcanoFileName + "\nVolcano PartNum: \t" + volFile.volcanoPartNumber + "\n";
                                    outString = outString + "\n";
                                    volcanoFileList.Add(volFile.volcanoFileName);
                                }
                            } // Inner loop
                        }
                    }
                } // Outer loop    
            });

            outStr = outString;
            return volcanoFileList.ToArray();
        }

        /// <summary>
        /// Function used to evaluate applicablity (IsApplicable) of given feature
        /// </summary>
        public void SelectECUHardwareFromCodes(assemblyFamilies assy2, string sysTyp, string HWtyp, string featureKeywords, string volCfgFileName, out string outStr)
        {
            string outputString = "";
            _currentFunctionDebugInfo = "";
            try
            {
                searchAndOutput(assy2, sysTyp, HWtyp, featureKeywords, volCfgFileName, out outputString);
            }
            catch
            {
                outputString = "ERROR";
            }
            outStr = outputString;
        }

        public void searchAndOutput(assemblyFamilies assy2, string sysTyp, string HWtyp, string featureCodes, string volCfgFileName, out string outStr)
        {
            string outputString = "";
            CodingManager CM = new CodingManager();
            CM.SMCSSetup(@"C:\Projects\GALBERADiagnostics\StagingArea\Data\Dataset\750\");

            foreach (assemblyFamily assyFam in assy2.AssemblyFamily) //  Iteriate through all assembly families
            {
                if (sysTyp == assyFam.SystemType && assyFam.HardwarePartNum == HWtyp && CM.IsApplicable(featureCodes, assyFam.FeatureApplic))  // Check that the Family is of the required ECU type and that the supplied feature are applicable
                {
                    outputString = getAssemblies(outputString, assyFam);
                } // End if SystemTyp = EMS & IsApplicable
            } // Emd Foreach
            outStr = outputString;
        }

        private string getAssemblies(string outputString, assemblyFamily assyFam)
        {
            foreach (assemblies Assemblies in assyFam.Assemblies)//iterate through assemblies element
            {
                foreach (assembly assy in Assemblies.Assembly)
                {
                    if (assy.ReleaseStatus == assembly.st_releaseStatusType.released)
                    {
                        // Overwrites on each released assembly, so only the last released
                        // assembly's details are kept. The outputString passed in is discarded
                        // whenever at least one assembly is released.
                        outputString = getFileDetails(assyFam, assy);
                    }
                }
            }
            return outputString;
        }

        private string getFileDetails(assemblyFamily assyFam, assembly assy)
        {
            bool volReturnValue = false;
            string outputString = "";
            foreach (assemblyFiles AssemblyFiles in assy.AssemblyFiles)
            {
                // Output looks like "<Assembly Num: A>, software=<x.hex>,data=<y.hex>". The
                // trailing comma is trimmed at the end.
                outputString = outputString + "<Assembly Num: " + assy.AssemblyNumber + ">, ";
                foreach (file File in AssemblyFiles.File)
                {
                    outputString = outputString + File.fileType + "=<" + File.filename + ">,";
                    if (File.fileType == file.st_fileType.network)
                    {
                        string innerStr = "";

                        // Call SC ActCfg method
                        volReturnValue = checkVolcanoDetails(assyFam.HardwarePartNum, File.filename, VolcanoXMLConfigFile, assy.VolcanoAssemblyNumber, out innerStr);
                        if (!volReturnValue)
                            outputString = "Volcano File is NOT valid entry in Network Configuration\n\n";
                    }

                } // inner loop
            } // outer loop
            if (outputString.EndsWith(","))
                outputString = outputString.Remove((outputString.Length - 1), 1); // Truncate the trailing comma
            return outputString;
        }

        /// <summary>
        /// Retreives and checks the specified ECU hardware number and vcf file name against the volcano configuration file
        /// returns the assoiated network configuration number (if found) and a volcano Part Number
        /// </summary>
        public bool checkVolcanoDetails(string ecuPartNum, string volcanoFileName, string volConfigFileName, string volAssyNum, out string outStr)
        {

            string outputString = "";
            bool found = false;
            volcanoAssemblies volAssies = Deserialize(volConfigFileName);

            // Find the assosiated Volcano Assmbly Number for this ECU Hardware and VCF

            foreach (volcanoAssembly volAssy in volAssies.VolcanoAssembly) // one assembly in vol config file
            {
                if (volAssyNum == volAssy.VolcanoAssemblyNumber)
                {
                    outputString = outputString + "\nChecking Volcano File is valid for Network Configuration Number: " + volAssyNum + "\n";
                    foreach (volcanoAssemblyFiles VolAssyFile in volAssy.VolcanoAssemblyFiles) // one volcano assy file
                    {
                        foreach (volcanoFile volFile in VolAssyFile.VolcanoFile) // vol file may have 2 entries as the EMS ECU may run on both M7.4 and SKE
                        {
                            if (ecuPartNum == volFile.ecuPartNumber && volFile.volcanoFileName == volcanoFileName)
                            {
                                outputString = outputString + volFile.volcanoFileName + "\n"
                                    + volFile.volcanoPartNumber + "\n";

                                outputString = outputString + "\n";
                                found = true;
                            }
                        }

                    }
                }
            }
            outStr = outputString;
            return found;
        }

        /// <summary>
        /// ************** Retreives and checks the specified ECU hardware number and vcf file name against the volcano configuration file
        /// returns the assoiated network configuration number (if found) and a volcano Part Number
        /// </summary>
        public Hashtable getVolcanoDetails(string ecuHardwareNum, string volcCfgFileName, string volCfgXsdFileName, out string outStr)
        {
            Hashtable foundNetConfNum = new Hashtable();
            string outputString = "";
            bool volReturnValue = false;

            // First Validate the input file against it's associated xsd.

            volReturnValue = ValidateXmlDoc(volcCfgFileName, volCfgXsdFileName);

            // When validation fails, this returns an empty table and an empty outStr.
            if (volReturnValue)
            {

                // deserialize the validated volcano file
                volcanoAssemblies volAssies = Deserialize(volcCfgFileName);

                // Find the assosiated Volcano Filee Name and Assmbly Number for this ECU Hardware
                foreach (volcanoAssembly volAssy in volAssies.VolcanoAssembly) // one assembly in vol config file
                {
                    outputString = outputString + volAssy.VolcanoAssemblyNumber + "\n";
                    foreach (volcanoAssemblyFiles VolAssyFile in volAssy.VolcanoAssemblyFiles) // one volcano assy file
                    {
                        foreach (volcanoFile volFile in VolAssyFile.VolcanoFile) // vol file may have 2 entries as the EMS ECU may run on both M7.4 and SKE
                        {
                            if (ecuHardwareNum == volFile.ecuPartNumber)
                            {
                                // Two matches that share a DateAdded, including two files in the
                                // same assembly, are joined under one key with a comma. A null
                                // DateAdded throws.
                                if (foundNetConfNum.ContainsKey(volAssy.DateAdded))
                                    foundNetConfNum[volAssy.DateAdded] = foundNetConfNum[volAssy.DateAdded] + "," + volFile.volcanoFileName;
                                else
                                    foundNetConfNum.Add(volAssy.DateAdded, volFile.volcanoFileName); // we have found a match so report on it
                                outputString = outputString + volFile.ecuPartNumber + "\n" + volFile.volcanoFileName + "\n"
                                    + volFile.volcanoPartNumber + "\n";
                            }
                        }

                    }
                }
            }
            outStr = outputString;
            return foundNetConfNum;
        }

        /// <summary>
        /// Retreives the file details for a given network config number with the ecu and volfilename
        /// </summary>
        public string getFilesFromNetworkConfig(assemblyFamilies assy2, string networkConfigNum, string ecuPartNum, string volFileName)
        {
            string outputString = "";
            string requiredAssemblyNum = "";

            // First find our required assembly number from the volcano network config number
            foreach (assemblyFamily assyFam in assy2.AssemblyFamily)
            {
                if (assyFam.HardwarePartNum == ecuPartNum)
                {
                    foreach (assemblies Assemblies in assyFam.Assemblies)//iterate through assemblies element
                    {
                        foreach (assembly assy in Assemblies.Assembly)
                        {
                            if (assy.VolcanoAssemblyNumber == networkConfigNum)
                            {
                                // The previous value is passed through, so the last matching
                                // network file across all assemblies wins. If there is no match,
                                // the result stays empty and getFilesFromAssemblyNum then returns
                                // "".
                                requiredAssemblyNum = getRequiredAssemblyNum(volFileName, assy, requiredAssemblyNum);
                            }
                        }
                    }
                }
            }
            // Then retireve the file details for the required assmebly number
            outputString = getFilesFromAssemblyNum(assy2, requiredAssemblyNum);
            return outputString;
        }

        /// <summary>
        /// Gets the assosiated assembly number if the name of the file is used to program the ECU
        /// </summary>
        private static string getRequiredAssemblyNum(string volFileName, assembly assy, string outputString)
        {
            foreach (assemblyFiles AssemblyFiles in assy.AssemblyFiles)
            {
                foreach (file File in AssemblyFiles.File)
                {
                    if (File.fileType == file.st_fileType.network && File.filename == volFileName)
                    {
                        outputString = assy.AssemblyNumber; //output the matched assembly number
                    } // Check for network file and the specific file name

                } // inner loop
            } // outer loop
            return outputString;
        }

        /// <summary>
        /// Give the network configuration number this method will get the associated volcano file nam
        /// </summary>
        public string getVolcanoFileFromNetworkConfig(volcanoAssemblies volassies, string networkConfigNum, string ECUPartNumber)
        {
            string outputString = "";
            foreach (volcanoAssembly volAssy in volassies.VolcanoAssembly) // one assembly in vol config file
            {
                if (volAssy.VolcanoAssemblyNumber == networkConfigNum)
                {
                    foreach (volcanoAssemblyFiles VolAssyFile in volAssy.VolcanoAssemblyFiles) // one volcano assy file
                    {
                        foreach (volcanoFile volFile in VolAssyFile.VolcanoFile) // vol file may have 2 entries as the EMS ECU may run on both M7.4 and SKE
                        {
                            if (volFile.ecuPartNumber == ECUPartNumber)
                                outputString = outputString + volFile.volcanoFileName;
                        }

                    }
                }
            }
            return outputString;
        }



        /// <summary>
        /// Get the maximum release status for a given feature for chosen ECU
        /// </summary>
        public assembly getMaxCompatableFeature(assemblyFamilies assy2, string featureKey, string ecuType)
        {

            Hashtable applicAssy = new Hashtable();
            int lengthVar = 0;
            int maxLen = 0;
            // If nothing is released and applicable, this returns a blank assembly rather than
            // null.
            assembly tmpAssy = new assembly();
            CodingManager CM = new CodingManager();
            CM.SMCSSetup(@"C:\Projects\GALBERADiagnostics\StagingArea\Data\Dataset\750\");
            // first get the assembly with feature applicability
            foreach (assemblyFamily assyFam in assy2.AssemblyFamily)
            {
                if (CM.IsApplicable(featureKey, assyFam.FeatureApplic) && assyFam.SystemType == ecuType)  // Check supplied feature are applicable and sysType
                {
                    foreach (assemblies Assemblies in assyFam.Assemblies)//iterate through assemblies element
                    {
                        foreach (assembly Assy in Assemblies.Assembly)
                        {
                            if (Assy.ReleaseStatus == assembly.st_releaseStatusType.released) //check release
                            {
                                // The score depends only on the family, so every released assembly
                                // in the same family gets the same value. The enumeration order of
                                // the Hashtable then decides among them.
                                lengthVar = CM.IsApplicableMax(featureKey, assyFam.FeatureApplic);
                                // The assembly object is the key. Adding the same instance twice
                                // would throw.
                                applicAssy.Add(Assy, lengthVar);
                            }
                        }
                    }
                }
            }
            // the find the maximum compatible as per SAICVOL-236
            foreach (DictionaryEntry Assy in applicAssy)
            {
                // Only values strictly greater than 0 are taken, so assemblies scoring 0 or less
                // are never chosen. Convert.ToInt16 throws for scores above 32767.
                if (Convert.ToInt16(Assy.Value) > maxLen)
                {
                    maxLen = Convert.ToInt32(Assy.Value);
                    tmpAssy = (assembly)Assy.Key;
                }
            }
            return tmpAssy;
        }

        /// <summary>
        /// This method generates the example output of the ELC.
        /// It is used in the example ELC App so that example files are automatically generated
        /// </summary>
        public void generateOutputFiles(string volFileName, string rptFileName)
        {
            assemblyFamilies produceReport = GenerateObjects();
            XmlSerializer ser = new XmlSerializer(typeof(assemblyFamilies));
            StreamWriter writer = new StreamWriter(rptFileName);
            ser.Serialize(writer, produceReport);
            writer.Close();


            volcanoAssemblies volAssies = new volcanoAssemblies();
            // populate with data
            volcanoAssembly volAssy = PopulateVolAssy();

            volAssies.VolcanoAssembly = new volcanoAssembly[] { volAssy };

            // Serialize Volcano file           
            XmlSerializer volSer = new XmlSerializer(typeof(volcanoAssemblies));
            StreamWriter volWriter = new StreamWriter(volFileName);
            volSer.Serialize(volWriter, volAssies);
            volWriter.Close();

        }


        /// <summary>
        /// Builds the example assembly families.
        /// </summary>
        private assemblyFamilies GenerateObjects()
        {
            assemblyFamilies families = new assemblyFamilies();
            // Populate EMS221-01 family info
            assemblyFamily emsAssyFam = PopulateEMSAssyFam();

            // Populate AutoTrans221-01 family info
            assemblyFamily autoAssyFam = PopulateAutoAssyFam();

            // add completed assy test to list
            families.AssemblyFamily = new assemblyFamily[] { emsAssyFam, autoAssyFam };
            return families;
        }

        private assemblyFamily PopulateEMSAssyFam()
        {
            // create the family
            assemblyFamily emsAssyFam = new assemblyFamily("EMS61", "KV6", "AIRBAG_ITS+RD16C+ENGLISH_UK+ALARM_NO_US+K_PETROL25+LHD+ATC_AIRCON+AUTOMATIC+MEM_DRIVER_SEAT+RAINSENSOR+ELEC_SUNROOF");
            // create the family level assembly holder
            assemblies famAssemblies = new assemblies();

            // create the assembly level and populate
            assembly assembly = new assembly("ASSY_12345", assembly.st_releaseStatusType.released, "volAssy_123456");
            // Only the last six digits are used for range checks: 325716 to 326800.
            assembly.VinFrom = "SARRJLM40325716";
            assembly.VinTo = "SARRJLM40326800";
            assembly.EmmisionsHomologationNumber = "0123456";
            assembly.EmcHomologationNumber = "001010";

            // create the image of the assembly set
            assemblyFiles assFiles = new assemblyFiles();

            //populate it with some files
            NameValueCollection fileNVC1 = new NameValueCollection();
            fileNVC1.Add(AttributeNamePartNumber, "AAA123456");
            fileNVC1.Add(AttributeNameFileName, "AAA1234456.hex");

            NameValueCollection fileNVC2 = new NameValueCollection();
            fileNVC2.Add(AttributeNamePartNumber, "CCC123456");
            fileNVC2.Add(AttributeNameFileName, "CCC123456.hex");

            NameValueCollection fileNVC3 = new NameValueCollection();
            fileNVC3.Add(AttributeNamePartNumber, "VVV123456");
            fileNVC3.Add(AttributeNameFileName, "VVV123456.vcf");

            assFiles.File = new file[] { new file("EMS_App", fileNVC1, file.st_fileType.software), new file("EMS_Calib", fileNVC2, file.st_fileType.data), new file("EMS_Volcano", fileNVC3, file.st_fileType.network) };

            // assign the inner level and build the structure
            assembly.AssemblyFiles = new assemblyFiles[] { assFiles };
            famAssemblies.Assembly = new assembly[] { assembly };
            emsAssyFam.Assemblies = new assemblies[] { famAssemblies };

            // return the family produced
            return emsAssyFam;
        }

        private assemblyFamily PopulateAutoAssyFam()
        {
            // create the family
            assemblyFamily autoAssyFam = new assemblyFamily("ATCU", "ASIN123", "AIRBAG_ITS+RD16C+ENGLISH_UK+ALARM_NO_US+K_PETROL25+LHD+ATC_AIRCON+AUTOMATIC+MEM_DRIVER_SEAT+RAINSENSOR+ELEC_SUNROOF");
            // create the family level assembly holder
            assemblies famAssemblies = new assemblies();

            // create first assembly level and populate
            assembly assembly1 = new assembly("ASSY_23456", assembly.st_releaseStatusType.released, "volAssy_123456");

            // create second assmbly level
            assembly assembly2 = new assembly("ASSY_12", assembly.st_releaseStatusType.superceeded, "volAssy_123456");
            // Both assemblies share the same assemblyFiles instance.
            assembly2.SuperceededBy = "ASSY_23456";   //only superceded by 

            // create the image of the assembly set
            assemblyFiles assFiles = new assemblyFiles();

            //populate it with some files
            NameValueCollection fileNVC1 = new NameValueCollection();

            fileNVC1.Add(AttributeNamePartNumber, "BBB654321");
            fileNVC1.Add(AttributeNameFileName, "BBB654321.mot");

            assFiles.File = new file[] { new file("TCM_TuneFile", fileNVC1, file.st_fileType.software) };

            // assign the inner level and build the structure
            assembly1.AssemblyFiles = new assemblyFiles[] { assFiles };
            assembly2.AssemblyFiles = new assemblyFiles[] { assFiles };
            famAssemblies.Assembly = new assembly[] { assembly1, assembly2 };
            autoAssyFam.Assemblies = new assemblies[] { famAssemblies };

            // return the family produced
            return autoAssyFam;
        }

        private volcanoAssembly PopulateVolAssy()
        {
            volcanoAssembly volAssy = new volcanoAssembly("volAssy_123456");
            // This becomes a Hashtable key in getVolcanoDetails, so it must be unique for each
            // matching entry.
            volAssy.DateAdded = "120107";

            volcanoAssemblyFiles volAssyFam = new volcanoAssemblyFiles();

            //populate it with some files
            volcanoFile volFile1 = new volcanoFile("KV6"); // Linking both the legacy and 6AT ECU part numbers to the same CVF
            volFile1.volcanoPartNumber = "VVV123456";
            volFile1.volcanoFileName = "VVV123456.vcf";

            // Has no file name or part number, so WriteXml leaves those attributes out.
            volcanoFile volFile2 = new volcanoFile("ASIN123");

            volAssyFam.VolcanoFile = new volcanoFile[] { volFile1, volFile2 };
            // assign the inner level and build the structure
            volAssy.VolcanoAssemblyFiles = new volcanoAssemblyFiles[] { volAssyFam };
            return volAssy;
        }
    }

}
