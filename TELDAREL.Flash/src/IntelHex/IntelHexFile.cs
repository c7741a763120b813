/*
 * Reads Intel HEX records one at a time from the file's reader, turning each matching line into a
 * HexRecord.
 */
using System;
using TELDAREL.Support.Extensions;
using TELDAREL.Support.Functions;
using TELDAREL.Messaging.Results;
using System.Text.RegularExpressions;

namespace TELDAREL.Flash.IntelHex
{
    public class IntelHexFile : FlashFile
	{
		/// <summary>
		/// Matches the first colon followed by hex digits anywhere in a line, so surrounding text
		/// such as a trailing carriage return is left out of the record.
		/// </summary>
		private readonly Regex RECORD_REGEX = new Regex(":[a-fA-F0-9]+");

		public IntelHexFile(string filePath, FlashExtractors.FlashBlockExtractor extractor)
            : base(filePath,extractor)
        {

        }

        private bool MatchRecord(string line, out Match match)
        {
            if (line != null)
            {
                match = RECORD_REGEX.Match(line);
                return (match.Success);
            }
            else
            {
                match = RECORD_REGEX.Match(line);
                return (false);
            }
        }

        public TeldarelResult NextRecord(out HexRecord record)
        {
            TeldarelResult result = new TeldarelResult();
            record = null;

            try
            {
                string HexLine;

                // Lines with no match, or for which HexRecord.Create returns null, are skipped and
                // reading goes on.
                while ((HexLine = _reader.ReadLine()) != null)
                {
                    Match match;

                    if (this.MatchRecord(HexLine, out match))
                    {
                        record = HexRecord.Create(match.ToString());

                        if (record != null)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e, ExceptionClassification.Error, ExceptionNumber._09_B0_1010, "Exception obtaining next record", "");
            }

            // Running out of lines also lands here, so end of input comes back as an error result
            // with record null; HexRecordExtractor stops its loop on that.
            if (record == null) { result = new TeldarelResult(null, ExceptionClassification.Error, ExceptionNumber._09_B0_1010, "Unable to obtain next record", ""); }

            return (result);

        }
    }
}
