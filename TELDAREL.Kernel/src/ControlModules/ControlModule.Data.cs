using System;
using System.Collections.Generic;
using System.Reflection;
using TELDAREL.Kernel.Services;
using TELDAREL.Messaging;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.DataFormats;
using TELDAREL.Messaging.EcuIdent;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Kernel.ControlModules
{
    /// <summary>
    /// The data items and fault memory of the control module, read and written with the
    /// diagnostic services of its protocol.
    /// </summary>
    public partial class ControlModule
    {
        private const byte DtcReportNumberByStatusMask = 0x01;
        private const byte DtcReportByStatusMask = 0x02;
        private const byte DtcAllStatusBits = 0xFF;

        /// <summary>
        /// Reads the identification item whose description is shortName.
        /// </summary>
        public TeldarelResult ReadDataItem(string shortName, out EncodedDataType dataItem)
        {
            dataItem = null;
            foreach (EcuIdentData item in EcuIdentificationData.ScanList.Values)
            {
                if (item.DataIdentifierDescription == shortName && item.Data != null)
                {
                    dataItem = item.Data;
                    return ReadDataIdentifier(dataItem);
                }
            }
            return new TeldarelResult(null, ExceptionClassification.Error, ExceptionNumber.FeatureNotAvailable, "Unknown data item " + shortName, string.Empty);
        }

        public TeldarelResult ReadVin(out VinDataType vin)
        {
            vin = new VinDataType();
            return ReadDataIdentifier(vin);
        }

        public TeldarelResult WriteVin(VinDataType vin)
        {
            return WriteDataIdentifier(vin);
        }

        public TeldarelResult ReadFeatureKey(out VehicleBitmapDataType featureKey)
        {
            featureKey = new VehicleBitmapDataType();
            return ReadDataIdentifier(featureKey);
        }

        public TeldarelResult WriteFeatureKey(VehicleBitmapDataType featureKey)
        {
            return WriteDataIdentifier(featureKey);
        }

        /// <summary>
        /// The number of stored trouble codes (report number of DTC by status mask).
        /// </summary>
        public TeldarelResult ReadFaultCount(out int faultCount)
        {
            faultCount = 0;
            CommsDataStream stream = _services.DoServiceTransaction(ServiceID.ReadDTCInformation, DtcReportNumberByStatusMask, DtcAllStatusBits);
            if (stream.ErrorOccurred)
                return stream.ExceptionDetails;
            byte[] reply = stream.ResponsePayload.Data;
            if (reply.Length < 6)
                return new TeldarelResult(null, ExceptionClassification.PROTOCOL_ERROR, ExceptionNumber.InvalidResponseFormat, "Fault count reply is too short", stream.ResponsePayload.ToString());
            faultCount = (reply[4] << 8) | reply[5];
            return new TeldarelResult();
        }

        /// <summary>
        /// Reads the stored trouble codes and decodes them with the protocol's fault code handler.
        /// </summary>
        public TeldarelResult ReadFaults(out List<TroubleCodeDataType> dtcList)
        {
            dtcList = new List<TroubleCodeDataType>();
            FaultCodeDecoder decoder = _services.FaultCodes;
            CommsDataStream stream = _services.DoServiceTransaction(ServiceID.ReadDTCInformation, DtcReportByStatusMask, DtcAllStatusBits);
            if (stream.ErrorOccurred)
                return stream.ExceptionDetails;
            decoder.ClearFaults();
            // Each handler declares its own DecodeFaultTransaction for its protocol's reply.
            MethodInfo decode = decoder.GetType().GetMethod("DecodeFaultTransaction", new Type[] { typeof(CommsDataStream) });
            TeldarelResult result = decode == null ? null : (TeldarelResult)decode.Invoke(decoder, new object[] { stream });
            dtcList.AddRange(decoder.Faults);
            return result ?? new TeldarelResult();
        }

        public TeldarelResult ClearFaults()
        {
            return _services.DoServiceTransaction(ServiceID.ClearDiagnosticInformation, DtcAllStatusBits, DtcAllStatusBits, DtcAllStatusBits).ExceptionDetails;
        }

        private TeldarelResult ReadDataIdentifier(EncodedDataType item)
        {
            ushort did = item.DiagnosticDataIdentifier;
            CommsDataStream stream = _services.DoServiceTransaction(ServiceID.ReadDataByIdentifier, (byte)(did >> 8), (byte)did);
            if (stream.ErrorOccurred)
                return stream.ExceptionDetails;
            try
            {
                // The reply echoes the service and the identifier before the data.
                item.RawData = stream.ResponsePayload.SubMessage(3).Data;
            }
            catch (Exception ex)
            {
                return new TeldarelResult(GenericTeldarelExceptions.DataDecodeException(ex));
            }
            return new TeldarelResult();
        }

        private TeldarelResult WriteDataIdentifier(EncodedDataType item)
        {
            ushort did = item.DiagnosticDataIdentifier;
            byte[] parameters = new byte[item.RawData.Length + 2];
            parameters[0] = (byte)(did >> 8);
            parameters[1] = (byte)did;
            Array.Copy(item.RawData, 0, parameters, 2, item.RawData.Length);
            return _services.DoServiceTransaction(ServiceID.WriteDataByIdentifier, parameters).ExceptionDetails;
        }
    }
}
