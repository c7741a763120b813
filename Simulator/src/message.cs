/*
 * Serves as the base message type, holding send and receive text, a status, and separate send and
 * receive RawData objects.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
namespace Simulator
{
    public class Message
    {
        public enum Message_Status
        {
            Positive,
            Negative,
            Timeout,
            Communication_Error
        }
        public enum ReadType
        {
            Single,
            Sequential,
            Section
        }
      
        string m_TxMessage, m_RxMessage;
        /// <summary>
        /// Holds Positive, the enum's zero value, until MessageStatus is set.
        /// </summary>
        Message_Status RxMessageStatus;
       
        /// <summary>
        /// Each message gets its own RawData instances, created through the internal constructor
        /// with an empty head.
        /// </summary>
        public RawData TxRawData = new RawData("");              // message send
        public RawData RxRawData = new RawData("");              // message receive

        public string SendMessage
        {
            set { m_TxMessage = value; }
            get { return m_TxMessage; }
        }

        public string ReceiveMessage
        {
            set { m_RxMessage = value; }
            get { return m_RxMessage; }
        }

        public Message_Status MessageStatus
        {
            set { RxMessageStatus = value; }
            get { return RxMessageStatus; }
        }


    }
}
