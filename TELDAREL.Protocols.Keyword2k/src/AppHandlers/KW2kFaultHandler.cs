/*
 * Decodes diagnostic trouble codes from KWP2000 fault responses and passes each one to the base
 * decoder's StoreFaultDetails. The constructor sets the record layout: a count byte at offset 1,
 * records from offset 2, and three bytes per record, with status in the high nibble and type in
 * the low nibble of the record's byte at index 2. A nonzero DtcPacketLength replaces the record
 * size when records are located. Each public decode method gets a count from GetFaultCount, checks
 * that the payload is long enough, then walks the records through FaultResponseSegment. A short
 * payload is reported as an error TeldarelResult, and no record is read.
 */
using System;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Node;
using TELDAREL.Messaging;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Results;
using TELDAREL.Support;
using NLog;

namespace TELDAREL.Protocols.Keyword2k.AppHandlers
{
    public class KW2kFaultHandler : FaultCodeDecoder
    {
        #region Constructor
        public KW2kFaultHandler(TeldarelConfig config) : base(config.GetDictionary(config.CurrentCategory))
        {
            //KWP 2000 specific Fault code configuration parameters
            faultCountPosition = 1;
            firstFaultPostion = 2;
            bytesPerFault = 3;
            statusBytePosition = 2;
            typeBytePosition = 2;
            statusMask = 0xF0;
            typeMask = 0x0F;
            base.GetConfigItems();
        }
        #endregion Constructor

        #region Public methods

        /// <summary>
        /// Requires a transaction holding exactly one response. A fault count of zero or less
        /// returns an empty success result without the payload being examined. Zero codes are
        /// skipped unless _displayZeroDtcs is set.
        /// </summary>
        public TeldarelResult DecodeFaultTransaction(CommsDataStream transaction)
        {
            TeldarelResult result = new TeldarelResult();
            int dtcCount = GetFaultCount(transaction);

            if (dtcCount > 0)
            {
                // The length check uses bytesPerFault, so 4 faults need 4*3+2 = 14 bytes.
                if ((transaction.Count != 1) || (transaction.ResponsePayload.Length < (dtcCount * bytesPerFault) + firstFaultPostion))
                {
                    result = new TeldarelResult(new Exception("KW200FaultCodes DecodeFaultTransaction"),
                    ExceptionClassification.ErrProgram, ExceptionNumber.E_PROTOCOL_KW2K,
                    string.Format("Response is less than {0} bytes", dtcCount * bytesPerFault + firstFaultPostion),
                    transaction.ResponsePayload.ToString());
                }
                else
                {
                    for (int i = 0; i < dtcCount; i++)
                    {
                        int fault = ExtractFaultCode(FaultResponseSegment(transaction, i).Data);
                        if (_displayZeroDtcs || (fault != 0))
                        {
                            // Status and type are both read from the same record as the code.
                            StoreFaultDetails(fault, GetDtcStatus(transaction, i), GetDtcType(transaction, i));
                        }
                    }
                }
            }
            return result;
        }



        /// <summary>
        /// Just read the faults out of a status transaction.
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public virtual TeldarelResult DecodeStatusTransaction(CommsDataStream transaction)
        {
            TeldarelResult result = new TeldarelResult();

            int count = GetFaultCount(transaction);

            // A count larger than the payload returns an error before any record is read.
            int recordLength = DtcPacketLength != 0 ? DtcPacketLength : bytesPerFault;
            // With DtcPacketLength 0 and 3 faults, the payload needs 3*3+2 = 11 bytes.
            if (count > 0 && transaction.ResponsePayload.Length < (count * recordLength) + firstFaultPostion)
            {
                return new TeldarelResult(new Exception("KW200FaultCodes DecodeStatusTransaction"),
                    ExceptionClassification.ErrProgram, ExceptionNumber.E_PROTOCOL_KW2K,
                    string.Format("Response is less than {0} bytes", count * recordLength + firstFaultPostion),
                    transaction.ResponsePayload.ToString());
            }
            for (int i = 0; i < count; i++)
            {
                // Unlike the other two decoders, this one stores zero fault codes as well.
                StoreFaultDetails(ExtractFaultCode(FaultResponseSegment(transaction, i).Data), GetDtcStatus(transaction, i), GetDtcType(transaction, i));
            }

            return result;
        }

        /// <summary>
        /// Fault Data that typically don't contain status codes e.g .Keyword 2000
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public TeldarelResult DecodeFaultWithAssignedStatus(CommsDataStream transaction, byte statusValue)
        {
            TeldarelResult result = new TeldarelResult();

            int count = GetFaultCount(transaction);

            int recordLength = DtcPacketLength != 0 ? DtcPacketLength : bytesPerFault;
            if (count > 0 && transaction.ResponsePayload.Length < (count * recordLength) + firstFaultPostion)
            {
                return new TeldarelResult(new Exception("KW200FaultCodes DecodeFaultWithAssignedStatus"),
                    ExceptionClassification.ErrProgram, ExceptionNumber.E_PROTOCOL_KW2K,
                    string.Format("Response is less than {0} bytes", count * recordLength + firstFaultPostion),
                    transaction.ResponsePayload.ToString());
            }
            for (int i = 0; i < count; i++)
            {
                int fault = ExtractFaultCode(FaultResponseSegment(transaction, i).Data);
                if (_displayZeroDtcs || fault != 0)
                {
                // The caller's statusValue takes the place of the status nibble, while the type is
                // still read from the record.
                StoreFaultDetails(fault, statusValue, GetDtcType(transaction, i));
              }
            }
            return result;
        }

        /// <summary>
        /// With IgnoreFaultCount set, the count is worked out from the unwrapped payload length
        /// instead of being read. An 11-byte payload with 3-byte records gives (11-2)/3 = 3, and
        /// integer division drops any trailing partial record. Otherwise the base decoder reads the
        /// count from the full response frame, not from the payload.
        /// </summary>
        public int GetFaultCount(CommsDataStream transaction)
        {
            if (IgnoreFaultCount)
            {
                return (transaction.PayloadUnwrapped.Length - firstFaultPostion) / (DtcPacketLength != 0 ? DtcPacketLength : bytesPerFault);
            }
            else
                return base.GetFaultCount(transaction.FullResponse.Data);
        }

        protected virtual byte GetDtcType(CommsDataStream transaction, int faultNo)
        {
          // Status and type share position 2, so a record byte of 0xA5 gives type 0x05 here and
          // status 0xA0 in GetDtcStatus.
          return (byte)(FaultResponseSegment(transaction, faultNo)[typeBytePosition] & typeMask);
        }

        protected virtual byte GetDtcStatus(CommsDataStream transaction, int faultNo)
        {
          return (byte)(FaultResponseSegment(transaction, faultNo)[statusBytePosition] & statusMask);
        }

        protected CommsMessage FaultResponseSegment(CommsDataStream transaction, int faultNo)
        {
          int theBytesPerFault = DtcPacketLength!=0 ? DtcPacketLength : bytesPerFault;
          // Record n starts at firstFaultPostion + n * record size. For example, with 3-byte
          // records the second record (n = 1) starts at offset 5.
          return transaction.ResponsePayload.SubMessage(firstFaultPostion + (faultNo * theBytesPerFault));
        }

#endregion
  }
}
