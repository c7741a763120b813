/*
 * Extends CommsMessage with a timestamp and display strings for logging. Each constructor copies
 * the raw bytes through SetMessage, records the time, and caches the hex text, the
 * printable-character text and a formatted timestamp. SetProcessedData adds a second byte sequence
 * with its own cached hex and character text. The remaining properties carry values such as
 * message type, PCI type, target address, service and frame ids, which callers set after
 * construction, and equality covers the timestamp and raw bytes.
 */
#region

using System;
using System.Collections.Generic;
using System.Text;

#endregion

namespace TELDAREL.Messaging.Comms
{
    public class LoggedMessage : CommsMessage
    {
        #region Public Enumerations

        public enum LoggedMessageType
        {
            Unknown = 0,
            Request,
            Response,
            NegativeResponse,
            Error
        } ;

        #endregion Public Enumerations

        #region Private Instance Variables   

        #region Public Instance Methods

        /// <summary>
        /// Stamps the message with DateTime.Now. The cached Message and AsciiText strings are
        /// computed only here, so a later SetMessage call changes the bytes but not these strings.
        /// </summary>
        public LoggedMessage(IEnumerable<byte> rawData)
        {
            List<byte> someData = new List<byte>();
            someData.AddRange(rawData);

            SetMessage(someData.ToArray());
            tgtAddr = null;
            serviceID = null;
            frameID = null;
            dt = new DateTime();
            dt = System.DateTime.Now;
            // Appends the milliseconds as three digits after the culture-dependent
            // DateTime.ToString text, so 7 ms gives ".007".
            strDateTime = dt.ToString() + "." + dt.Millisecond.ToString("D3");
            strMessage = ConvertToStr(_data.ToArray());
            strAsciiText = ConvertToAscii(_data.ToArray());
        }

        /// <summary>
        /// Same as the first constructor but keeps the caller's timestamp, which Equals and
        /// GetHashCode then use.
        /// </summary>
        public LoggedMessage(IEnumerable<byte> rawData, DateTime dt)
        {
            List<byte> someData = new List<byte>();
            someData.AddRange(rawData);

            SetMessage(someData.ToArray());
            tgtAddr = null;
            serviceID = null;
            frameID = null;
            this.dt = dt;
            strDateTime = dt.ToString() + "." + dt.Millisecond.ToString("D3");
            strMessage = ConvertToStr(_data.ToArray());
            strAsciiText = ConvertToAscii(_data.ToArray());
        }

        /// <summary>
        /// Stores a copy of the bytes and caches their strings; until this runs, ProcessedData
        /// throws because the list is null, and ProcessedMessage and ProcessedAsciiText are null.
        /// </summary>
        public void SetProcessedData(IEnumerable<byte> processedData)
        {
            this.processedData = new List<byte>();
            this.processedData.AddRange(processedData);
            strProcessedMessage = ConvertToStr(this.processedData.ToArray());
            strProcessedAsciiText = ConvertToAscii(this.processedData.ToArray());
        }

        /// <summary>
        /// Builds one character per byte with a space between neighbours, 2n-1 bytes in all, and
        /// turns bytes outside 0x20 to 0x7E into '.'. Example: 41 0A 7F gives "A . .". An empty
        /// array returns an empty string, whereas ConvertToStr returns null.
        /// </summary>
        public string ConvertToAscii(byte[] msg)
        {
            if (msg.Length != 0)
            {
                byte[] asciiBytes = new byte[msg.Length*2 - 1];
                for (int i = 0; i < msg.Length; i++)
                {
                    if ((msg[i] < 0x20) || (msg[i] > 0x7E))
                        asciiBytes[i*2] = 0x2e;
                    else
                        asciiBytes[i*2] = msg[i];
                    if (i < msg.Length - 1)
                        asciiBytes[i*2 + 1] = 0x20;
                }
                return Encoding.ASCII.GetString(asciiBytes, 0, asciiBytes.Length);
            }
            return string.Empty;
        }

        /// <summary>
        /// Two logged messages are equal only when both the timestamp and the raw bytes match;
        /// processed data, message type and the other set values are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            LoggedMessage msgObj = obj as LoggedMessage;
            if (msgObj == null)
                return false;
            if (dt != msgObj.dt)
                return false;
            if (Length != msgObj.Length)
                return false;
            for (int i = 0; i < Length; i++)
            {
                if (this[i] != msgObj[i])
                    return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Hash the byte contents and the timestamp, matching what Equals compares.
            unchecked
            {
                int hash = dt.GetHashCode();
                for (int i = 0; i < Length; i++)
                    hash = hash * 31 + this[i].GetHashCode();
                return hash;
            }
        }
       
        #endregion Public Instance Methods

        #endregion Private Instance Variables

        #region Protected Instance Variables

        // To allow for pre/post processing of logged messages
        // Used for UDS and CCP
        private List<byte> processedData;

        #endregion Protected Instance Variables

        #region Public Enumerations

        public enum PCIType
        {
            SingleFrame = 0,
            FirstFrame = 1,
            ConsecutiveFrame = 2,
            FlowControl = 3,
            Invalid = 4
        } ;

        #endregion Public Enumerations

        #region Public Instance Properties

        // Used for UDS Processing
        public byte[] ProcessedData
        {
            get { return processedData.ToArray(); }
        }

        /// <summary>
        /// Null for a message with no bytes, because ConvertToStr returns null for an empty array.
        /// </summary>
        public string Message
        {
            get { return strMessage; }
        }

        public string ProcessedMessage
        {
            get { return strProcessedMessage; }
        }

        public LoggedMessageType MessageType
        {
            get { return messageType; }
            set { messageType = value; }
        }

        public string AsciiText
        {
            get { return strAsciiText; }
        }

        public string ProcessedAsciiText
        {
            get { return strProcessedAsciiText; }
        }

        public int? TgtAddr
        {
            get { return tgtAddr; }
            set { tgtAddr = value; }
        }

        public int? ServiceID
        {
            get { return serviceID; }
            set { serviceID = value; }
        }

        public string DateTime
        {
            get { return strDateTime; }
        }

        public string TagText
        {
            get { return strTagText; }
            set { strTagText = value; }
        }

        public PCIType MessagePCIType
        {
            get
            {
                return pciType;
            }
            set
            {
                pciType = value;
            }
        }

        public int? FrameID
        {
            get { return frameID; }
            set { frameID = value; }
        }

        #endregion Public Instance Properties

        #region Private Fields

        private int? tgtAddr; // ecu diagram and lindiagmessage.targetaddress
        private int? serviceID; // uds diagram, lindiagmessage.LGMSID and kwplindiagmessage.LGMSID
        private int? frameID; // uds diagram
        private DateTime dt;
        private string strDateTime;
        private string strMessage;
        private string strProcessedMessage;
        private string strAsciiText;
        private string strProcessedAsciiText;
        private string strTagText;
        /// <summary>
        /// Stays SingleFrame, the zero value of PCIType, until set.
        /// </summary>
        private PCIType pciType;

        private LoggedMessageType messageType = LoggedMessageType.Unknown;

        #endregion Private Fields
    }
}
