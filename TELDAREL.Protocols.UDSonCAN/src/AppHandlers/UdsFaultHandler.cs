/*
 * Decodes diagnostic trouble code records from a UDS response payload and hands each one to the
 * base decoder's StoreFaultDetails. A payload is read as a 3-byte header followed by 4-byte
 * records, and each record holds a two-byte fault code, a type byte and a status byte.
 * GetFaultCount derives the number of records from the payload length. Both decode methods then
 * walk the records through FaultResponseSegment, so the layout fields set in the constructor
 * govern every offset used.
 */
using System;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Protocols.UDSonCAN.AppHandlers
{
    public class UdsFaultHandler : TELDAREL.Messaging.FaultCodeDecoder
    {
        //=============================
        //iso14229_fault_type_mask 0xC000
        //=============================
        public const int iso14229FaultTypeMask = 0xC000;

        /// <summary>
        /// Last count computed by GetFaultCount(CommsDataStream), overwritten on each call.
        /// </summary>
        private int _faultCount = 0;

        /// <summary>
        /// Fixes the record layout before base.GetConfigItems runs: records start at payload offset
        /// 3 and are 4 bytes long, with the type at record byte 2 and the status at record byte 3.
        /// </summary>
        public UdsFaultHandler(TELDAREL.Kernel.Configuration.TeldarelConfig config) : base(config.GetDictionary(config.CurrentCategory))
        {
            this.faultCountPosition = 4;
            this.firstFaultPostion = 3;
            this.bytesPerFault = 4;
            this.typeBytePosition = 2;
            this.statusBytePosition = 3;
            this.statusMask = 0x2F;
            this.typeMask = 0xFF;
            base.GetConfigItems();
        }

        public override int GetFaultCount(byte[] transaction)
        {
            return base.GetFaultCount(transaction);
        }

        public int GetFaultCount(CommsDataStream transaction)
        {
            int faultCount = 0;
            if (transaction != null && transaction.ResponsePayload != null)
                faultCount = (transaction.ResponsePayload.Length - this.firstFaultPostion) / 4;
            this._faultCount = faultCount;
            return faultCount;
        }

        public TeldarelResult DecodeFaultTransaction(CommsDataStream transaction)
        {
            TeldarelResult teldarelResult = null;
            int faultCount = this.GetFaultCount(transaction);
            if (faultCount > 0)
            {
                // Rejects a response that spans more than one message or is too short for the
                // counted records; otherwise every record is stored in order.
                if (transaction.Count != 1 || transaction.ResponsePayload.Length < faultCount * this.bytesPerFault + this.firstFaultPostion)
                    teldarelResult = new TeldarelResult(new Exception("ISO14229FaultCodes DecodeFaultTransaction"), ExceptionClassification.Fatal, ExceptionNumber.InvalidResponseFormat, string.Format("Response is less than {0} bytes", faultCount * this.bytesPerFault + this.firstFaultPostion), transaction.ResponsePayload.ToString());
                else
                    for (int number = 0; number < faultCount; ++number)
                        base.StoreFaultDetails(this.ExtractFaultCode(this.FaultResponseSegment(transaction, number)), new int?(this.GetDtcStatus(transaction, number)), new int?(this.GetDtcType(transaction, number)));
            }
            // Null means success or no faults; only a malformed response yields a result object.
            return teldarelResult;
        }

        protected int ExtractFaultCode(CommsMessage responseSegment)
        {
            int highByte = responseSegment[0] << 8;
            int lowByte = responseSegment[1];
            // Big-endian fault code: record bytes 0x12 0x34 give 0x1234.
            return (highByte += lowByte);
        }

        public virtual TeldarelResult DecodeStatusTransaction(CommsDataStream transaction)
        {
            TeldarelResult teldarelResult = new TeldarelResult();
            int faultCount = this.GetFaultCount(transaction);
            // Unlike DecodeFaultTransaction, this does no message-count or length check and always
            // returns a newly constructed result rather than null.
            for (int faultNo = 0; faultNo < faultCount; ++faultNo)
                base.StoreFaultDetails(this.ExtractFaultCode(this.FaultResponseSegment(transaction, faultNo)), new int?(this.GetDtcStatus(transaction, faultNo)), new int?(this.GetDtcType(transaction, faultNo)));
            return teldarelResult;
        }

        protected virtual byte GetDtcType(CommsDataStream transaction, int faultNo)
        {
            CommsMessage commsMessage = this.FaultResponseSegment(transaction, faultNo);
            return (byte)(commsMessage[this.typeBytePosition] & byte.MaxValue);
        }

        protected virtual byte GetDtcStatus(CommsDataStream transaction, int faultNo)
        {
            CommsMessage commsMessage = this.FaultResponseSegment(transaction, faultNo);
            byte status = (byte)(commsMessage[this.statusBytePosition] & this.statusMask);
            // Mask 0x2F keeps bits 0-3 and bit 5, and bit 5 survives only when bits 0-3 are all
            // clear, so 0x28 becomes 0x08 while 0x20 stays 0x20.
            if ((status & 15) != 0)
                status = (byte)(status & 15U);
            return status;
        }

        protected CommsMessage FaultResponseSegment(CommsDataStream transaction, int faultNo)
        {
            // Record n starts at 3 + n * 4, so the second record (n = 1) begins at payload byte 7.
            return transaction.ResponsePayload.SubMessage(this.firstFaultPostion + faultNo * this.bytesPerFault);
        }
    }
}
