using System.Collections.Generic;

namespace TELDAREL.Messaging.DataFormats
{
    /// <summary>
    /// For data types where data is received in mixed formats, we need a generic structure to hold some 
    /// similar infrmation to the ISO22901 MCDML format, this is a C# representation of that.
    /// </summary>
    public class EncodedDataSection
    {
        protected internal int DataStartPosition { get; private set; }

        protected internal int DataLength { get; private set; }

        protected internal DataEncodingFormat DataEncoding { get; private set; }

        protected internal string DataSubject { get; private set; }

        /// <summary>
        /// Starts empty, but the full constructor replaces it with the caller's dictionary, which
        /// may be null.
        /// </summary>
        protected internal Dictionary<string, string> DataEncodingMap = new Dictionary<string, string>();

        /// <summary>
        /// A section of binary data that relates to an ISO22901 Diagnostic Data Encoding Description
        /// Should the encoding be unknown or not Ascii, BCD or NumericInteger, then we will hex dump it,
        /// because its either undefined or too complex to decode at this level.
        /// </summary>
        /// <param name="offset">StartPosition from from 0 position</param>
        /// <param name="length">Length of the section</param>
        /// <param name="encoding">ASCII, BCD, NumericInteger etc</param>
        protected internal EncodedDataSection(int offset, int length, DataEncodingFormat encoding)
        {
            DataStartPosition = offset;
            DataLength = length;
            DataEncoding = encoding;
            // The minimal constructor labels the subject "NotDefined" and keeps an empty encoding
            // map.
            DataSubject = "NotDefined";
        }

        /// <summary>
        /// A broader version of the minimal constructor doesnt use ENUM, but text instead
        /// </summary>
        /// <param name="offset">Offset</param>
        /// <param name="length">Length</param>
        /// <param name="encoding">Encoding name</param>
        /// <param name="subject">Subject for example Bit Wise status, unsigned led state data</param>
        /// <param name="encodingMap">Optional bit setting encoding descriptions</param>
        protected internal EncodedDataSection(int offset, int length, DataEncodingFormat encoding, string subject, Dictionary<string, string> encodingMap)
        {
            DataStartPosition = offset;
            DataLength = length;
            DataEncoding = encoding;
            DataSubject = subject;
            DataEncodingMap = encodingMap;
        }
    }
}
