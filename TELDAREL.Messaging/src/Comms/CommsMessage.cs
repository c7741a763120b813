/*
 * Holds a byte payload in a List<byte> with flags for addressing mode, whether a response is
 * expected, and emptiness. Payloads come from a byte array, a byte array with a count, or a hex
 * string, and each path calls SetAllEmpty first so it starts from the same empty state. Readers
 * get copies or new messages rather than the list itself, and the indexer returns 0 past the end.
 * Equality and hashing use only the bytes.
 */
#region

using System;
using System.Collections.Generic;
using System.Text;

#endregion

namespace TELDAREL.Messaging.Comms
{
    public class CommsMessage
    {
        #region Public Properties

        public bool IsResponseRequired { get; set; }

        public AddressingMode AddressingType { get; set; }

        public bool IsEmptyMessage { get; private set; }

        /// <summary>
        /// Builds a new instance on every access, so changing the returned message does not affect
        /// later uses of Empty.
        /// </summary>
        public static CommsMessage Empty
        {
            get
            {
                CommsMessage retMessage = new CommsMessage();
                retMessage._data = new List<byte>();
                retMessage.AddressingType = AddressingMode.Physical;
                retMessage.IsResponseRequired = true;
                retMessage.IsEmptyMessage = true;
                return retMessage;
            }
        }

        #endregion Public Properties

        #region Private Instance Variables   

        // This is to enable setting of properties
        // without resorting to setter methods    
        /// <summary>
        /// Sets all empty.
        /// </summary>
        private void SetAllEmpty()
        {
            _data = new List<byte>();
            AddressingType = AddressingMode.Physical;
            IsEmptyMessage = true;
            IsResponseRequired = true;
        }

        #endregion Private Instance Variables

        #region Public Instance Methods

        // Can be overridden by derived classes for
        // additional processing if necessary
        public virtual void SetMessage(byte[] someData)
        {
            // Resetting first puts AddressingType and IsResponseRequired back to Physical and true
            // even when data is given; null or zero-length input leaves the message empty.
            SetAllEmpty();
            if (null == someData)
            {
                return;
            }
            if (someData.Length != 0)
            {
                _data = new List<byte>(someData.Length);
                _data.AddRange(someData);
                IsEmptyMessage = false;
            }
        }

        // Returns the transmitted data
        // Can be overridden if you wish to append a checksum
        // or other figure to the transmitted data
        public virtual byte[] GetData()
        {
            return _data.ToArray();
        }

        /// <summary>
        /// The last byte counts as the checksum only when there are at least two bytes: 10 22 5A
        /// gives 5A, while a lone 7F gives 0.
        /// </summary>
        public virtual byte Checksum
        {
            get
            {
                if (_data.Count > 1)
                {
                    return _data[_data.Count - 1];
                }
                return 0;
            }
        }

        #endregion Public Instance Methods

        #region Protected Instance Variables

        protected List<byte> _data = new List<byte>();

        #endregion Protected Instance Variables

        #region Public Instance Constructors

        public CommsMessage()
        {
            SetAllEmpty();
        }

        /// <summary>
        /// Copies the first length bytes; a length of zero or less gives an empty message, and a
        /// length larger than messageData throws IndexOutOfRangeException.
        /// </summary>
        public CommsMessage(byte[] messageData, int length)
        {
            SetAllEmpty();
            if (length > 0)
            {
                _data = new List<byte>(length);
                for (int i = 0; i < length; i++)
                {
                    _data.Add(messageData[i]);
                }
                IsEmptyMessage = false;
            }
        }

        /// <summary>
        /// Accepts spaced hex tokens or one unbroken run of digits: "10 2 FF" gives 10 02 FF,
        /// "1A2B" gives 1A 2B, and "7" is padded to "07". In the unbroken form an odd length above
        /// one drops the last digit, so "ABC" gives AB, and an empty string gives an empty message.
        /// </summary>
        public CommsMessage(string messageData)
        {
            SetAllEmpty();
            string[] parts = messageData.Split(" ".ToCharArray());
            if (parts.Length == 1)
            {
                if (parts[0].Length == 1)
                {
                    messageData = "0" + messageData;
                }
                parts = new string[messageData.Length/2];
                for (int i = 0; i < messageData.Length/2; i++)
                {
                    parts[i] = messageData.Substring(i*2, 2);
                }
            }
            try
            {
                foreach (string hexByte in parts)
                {
                    // Empty tokens from repeated or edge spaces are skipped.
                    if (hexByte != string.Empty)
                    {
                        _data.Add(byte.Parse(hexByte, System.Globalization.NumberStyles.AllowHexSpecifier));
                    }
                }
                IsEmptyMessage = _data.Count == 0;
            }
            catch (FormatException e)
            {
                // Only FormatException is translated; a spaced token too large for a byte, such as
                // "1FF", raises OverflowException unchanged.
                throw new ArgumentException("String must be int the format \"XX XX XX\" where XX is a hex number", e);
            }
        }

        #endregion Public Instance Constructors

        #region Public Instance Properties

        /// <summary>
        /// An index at or past the end returns 0 instead of throwing; a negative index still throws
        /// from the list.
        /// </summary>
        public byte this[int index]
        {
            get
            {
                if (_data.Count > index)
                    return _data[index];
                return 0;
            }
        }

        public byte[] Data
        {
            get { return _data.ToArray(); }
        }

        public int Length
        {
            get { return _data.Count; }
        }

        #endregion Public Instance Properties

        #region Public Methods

        /// <summary>
        /// An empty source returns Empty whatever startPosition is. Otherwise a startPosition equal
        /// to Length gives an empty message, and a larger one throws from GetRange.
        /// </summary>
        public CommsMessage SubMessage(int startPosition)
        {
            if (_data.Count < 1)
            {
                return Empty;
            }
            List<byte> subData = _data.GetRange(startPosition, _data.Count - startPosition);
            CommsMessage rtnMsg = new CommsMessage(subData.ToArray(), subData.Count);
            return rtnMsg;
        }

        public CommsMessage SubMessage(int startPosition, int numBytes)
        {
            if (_data.Count < 1)
            {
                return Empty;
            }
            // Clamps numBytes to the bytes left after startPosition: with 5 bytes, start 3 and
            // numBytes 4, the loop stops at 2 and returns bytes 3 and 4.
            while (numBytes > _data.Count - startPosition)
            {
                numBytes--;
            }
            List<byte> subData = _data.GetRange(startPosition, numBytes);
            CommsMessage rtnMsg = new CommsMessage(subData.ToArray(), subData.Count);
            return rtnMsg;
        }

        /// <summary>
        /// AddressingType and IsResponseRequired are not compared, and an instance of any
        /// CommsMessage subclass can match.
        /// </summary>
        public override bool Equals(object obj)
        {
            CommsMessage msgObj = obj as CommsMessage;
            if (msgObj == null) return false;
            if (Length != msgObj.Length) return false;
            for (int i = 0; i < Length; i++)
            {
                if (this[i] != msgObj[i]) return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Hash the bytes, matching what Equals compares.
            unchecked
            {
                // An empty message hashes to 17; a single byte 01 gives 17*31+1 = 528.
                int hash = 17;
                for (int i = 0; i < Length; i++)
                    hash = hash * 31 + this[i].GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits and a space, then removes the last space at
        /// index 3n-1, so 01 AB gives "01 AB". An empty array returns null, which makes ToString
        /// and ToLogMessage of an empty message null.
        /// </summary>
        protected string ConvertToStr(byte[] data)
        {
            StringBuilder dataStr = new StringBuilder(data.Length * 3);
            if (data.Length == 0) return null;
            for (int i = 0; i < data.Length; i++)
            {
                dataStr.Append(data[i].ToString("X2"));
                dataStr.Append(" ");
            }
            dataStr.Remove((data.Length * 3) - 1, 1);
            return dataStr.ToString();
        }

        public override string ToString()
        {
            return ConvertToStr(_data.ToArray());
        }

        public string ToLogMessage()
        {
            string strMessage = string.Empty;
            strMessage = ConvertToStr(_data.ToArray());
            return strMessage;
        }

        #endregion Public Methods
    }
}
