/*
 * Builds the UDS DiagnosticSessionControl request for a chosen session and checks whether the
 * ECU's reply is positive. Each public call validates its inputs and reloads the protocol and
 * other basic data from the SYMELOR item into the instance fields through Utility.A5BasicInfo. It
 * then hands the protocol to a protected method that forms or checks the hex message. Only the UDS
 * protocol is handled, and any other protocol returns NullParameter.
 */
using System.Windows.Forms;
using SYMELOR.Support.Error;
using SYMELOR.Application.Definition;
using NLog;

namespace SYMELOR.Application.Interface
{
    public class Service
    {
        /// <summary>
        /// Overwritten from the item on every public call. Only DiagProtocol steers the messages
        /// here.
        /// </summary>
        private string EcuName = null;
        private string DiagProtocol = null;
        private string DTCCodeType = null;
        private string DTCStatusType = null;
        private string DTCReadType = null;
        private string MaxNumberOfDIDPackage = null;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// ComSession selects the session. The protocol is read from the SYMELOR item into the
        /// instance fields on each call. On failure TxMsg is null.
        /// </summary>
        public ErrorContain Msg_Tx_DiagSession(A5Item A5FileItem, string ComSession, out string TxMsg)
        {
            if (A5FileItem == null || ComSession == null || ComSession =="")
            {
                TxMsg = null;
                return new ErrorContain(true, ErrorNumberType.NullParameter);
            }
            ErrorContain err = Utility.A5BasicInfo(A5FileItem,out EcuName,out DiagProtocol,out DTCCodeType,out DTCStatusType,out DTCReadType,out MaxNumberOfDIDPackage);
            if(err.ErrorOccurred==true)
            {
                TxMsg = null;
                return new ErrorContain(true, err.ReturnCode);
            }

            err = Diag_Tx_DiagSession(DiagProtocol,ComSession,out TxMsg);
            if (err.ErrorOccurred == true)
            {
                TxMsg = null;
                return new ErrorContain(true, err.ReturnCode);
            }
            return new ErrorContain();
        }

        public ErrorContain Msg_Rx_DiagSession(A5Item A5FileItem, string RxMsg)
        {
            if (A5FileItem == null || RxMsg ==null || RxMsg =="")
            {
                return new ErrorContain(true, ErrorNumberType.NullParameter);
            }

            ErrorContain err = Utility.A5BasicInfo(A5FileItem, out EcuName, out DiagProtocol, out DTCCodeType, out DTCStatusType, out DTCReadType,out MaxNumberOfDIDPackage);
            if (err.ErrorOccurred == true)
            {
                return new ErrorContain(true, err.ReturnCode);
            }

            //Response Message check
            err = Diag_Rx_DiagSession(DiagProtocol,RxMsg);
            if (err.ErrorOccurred == true)
            {
                return new ErrorContain(true, err.ReturnCode);
            }
            return new ErrorContain();
        }


        /// <summary>
        /// Maps ComSession to a two-byte request made of service 10 and a session byte: "03" gives
        /// "1003" and "02" gives "1002". A value that no branch matches gives "1001", so an unknown
        /// session string still yields a request instead of an error.
        /// </summary>
        protected ErrorContain Diag_Tx_DiagSession(string DiagProtocol, string ComSession, out string TxMsg)
        {
            // A null protocol passes this check and reaches the default case, which returns the
            // same NullParameter error.
            if (DiagProtocol == "")
            {
                TxMsg = null;
                return new ErrorContain(true, ErrorNumberType.NullParameter);
            }
            
            switch (DiagProtocol)
            {
                case "UDS":
                    if (ComSession == "03")
                    {
                        TxMsg = "1003";
                        return new ErrorContain();
                    }
                    else if (ComSession == "02")
                    {
                        TxMsg = "1002";
                        return new ErrorContain();
                    }
                    
                    else if(ComSession =="01")
                    {
                        TxMsg = "1003";
                        return new ErrorContain();
                    }
                    else
                    {
                        TxMsg = "1001";
                        return new ErrorContain();
                    }
                default:
                    TxMsg = null;
                    return new ErrorContain(true, ErrorNumberType.NullParameter);
            }

        }

	/// <summary>
	/// Checks only the reply's first byte. The session and timing bytes that follow in a positive
	/// reply are not read.
	/// </summary>
	protected ErrorContain Diag_Rx_DiagSession(string DiagProtocol, string RxMsg)
	{            
		if (DiagProtocol == "")
		{
		    return new ErrorContain(true, ErrorNumberType.NullParameter);
		}
             
                  
		switch (DiagProtocol)
		{                
			case "UDS":
				// "50" is the UDS positive response ID for service 10 (0x10 + 0x40). A negative
				// response starting "7F", or anything else, returns NoDSResponse.
				if(RxMsg.Substring(0,2) == "50")				
				{
				       return new ErrorContain();
				}
				else
				{
					return new ErrorContain(true,ErrorNumberType.NoDSResponse);
				}
			default:
				return new ErrorContain(true, ErrorNumberType.NullParameter);
		}
        }
	}
}
