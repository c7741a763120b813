/*
 * Groups the values kept for one request: a service number, a LID, the request message, a byte
 * counter and a CommsDataStream transaction. Each is exposed through a plain get/set property with
 * no checks or logic. Nothing is initialised, so the request and transaction start as null and the
 * numbers as zero.
 */
#region Using Directives


#endregion Using Directives

namespace TELDAREL.Messaging.Comms
{
    public class MessageLedger
    {
        #region Private Fields

        int _service;
        int _lid;
        CommsMessage _request;
        byte _msgCntReqPid;
        CommsDataStream _transaction;

        #endregion Private Fields

        #region Public Properties

        public int Service
        {
            get { return _service; }
            set { _service = value; }
        }

        public int LID
        {
            get { return _lid; }
            set { _lid = value; }
        }

        public CommsMessage Request
        {
            get { return _request; }
            set { _request = value; }
        }

        public byte MsgCntReqPid
        {
            get { return _msgCntReqPid; }
            set { _msgCntReqPid = value; }
        }

        public CommsDataStream MsgTransaction
        {
            get { return _transaction; }
            set { _transaction = value; }
        }
        #endregion Public Properties
    }
}
