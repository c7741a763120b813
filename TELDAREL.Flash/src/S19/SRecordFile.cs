using System;
using System.Text.RegularExpressions;
using TELDAREL.Messaging.Results;

// This class is used to parse Motorola S19 srecord files, reading the data records (S1, S2, S3) in order to re-flash.
// File syntax...

//SSNNAAAAXXXXXXXXXXXXXXXXCC  (see Motorola Documentation)
//SS = Srecord Type 
//NN = Record Length 
//AAAA = 2,3, or 4-byte address (the length is based on SRec type) 
//XX = Code/Data 
//CC = Checksum 

namespace TELDAREL.Flash.S19
{
    /// <summary>
    /// Reads a text file line by line and turns each line holding an S-record pattern into a typed
    /// record.
    /// </summary>
    public class SRecordFile : FlashFile
    {


        /// <summary>
        /// The class also accepts commas as the type digit; only S0 to S3, S5 and S7 to S9 are
        /// listed, with hex digits after them.
        /// </summary>
        private readonly Regex RECORD_REGEX = new Regex(@"S[0,1,2,3,5,7,8,9][a-fA-F0-9]+");


        // take all of the block extractors applicable to this Filetype and build the appropriate extractor
        public SRecordFile(string filePath, FlashExtractors.FlashBlockExtractor extractor)
            : base(filePath, extractor)
        {
        }


        // find the next record 
        protected bool MatchRecord(string line, out Match match)
        {

            if (line != null)
            {
                // Only the matching part is used, so text around the record on the line is
                // dropped.
                match = RECORD_REGEX.Match(line);
                return match.Success;
            }
            else
            {
                match = Match.Empty;
                return false;
            }
        }

        // reads the next record in the stream
        public SRecord NextRecord()
        {

            string line;

            // Lines without a record are skipped; null comes back only when the file runs out.
            while ((line = _reader.ReadLine()) != null)
            {
                Match match;

                if (MatchRecord(line, out match))
                {
                    return SRecord.Create(match.ToString());
                }
            }

            // no more records
            return null;
        }
    }
}
