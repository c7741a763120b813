/*
 * Maps each FunctionType to a new writer object for XMLLogStorage.Write to queue. The writer
 * decides where in the block XML the entry lands; for example, ClearDTC goes under
 * BasicDiagnostic/DTC/ClearDTC. A value with no case gives null, which Write reports as 1.
 */
namespace VDS.LogComponent.LogStorage
{
    /// <summary>
    /// 创建XMLWriter的工厂
    /// </summary>
    class XMLWriterFactory
    {
        /// <summary>
        /// Each call returns a fresh instance, so the dictionary and lists added in one Write call
        /// never reach another.
        /// </summary>
        public static XMLWriter CreateWriter(FunctionType type)
        {
            XMLWriter writer=null;
            switch (type)
            {
                case FunctionType.SemiAutomaticIdentify:
                    writer = new XMLWriters.SemiAutomaticWriter();
                    break;

                case FunctionType.ManualIdentify:
                    writer = new XMLWriters.ManualWriter();
                    break;

                case FunctionType.ScanVehicle:
                    writer = new XMLWriters.ScanWriter();
                    break;

                // Written under BasicDiagnostic/VehicleScan/ClearAllDTC.
                case FunctionType.ClearAllDTC:
                    writer = new XMLWriters.ClearAllDTCWriter();
                    break;

                case FunctionType.ReadDTC:
                    writer = new XMLWriters.ReadDTCWriter();
                    break;

                // Written under BasicDiagnostic/DTC/ClearDTC.
                case FunctionType.ClearDTC:
                    writer = new XMLWriters.ClearDTCWriter();
                    break;

                case FunctionType.ReadSnapshot:
                    writer = new XMLWriters.ReadSnapshotWriter();
                    break;

                case FunctionType.RealtimeDisplay:
                    writer = new XMLWriters.RealtimeDisplayWriter();
                    break;

                case FunctionType.IOControl:
                    writer = new XMLWriters.IOControlWriter();
                    break;

                // Written under BasicDiagnostic/ECUInformation, which is only two levels deep.
                case FunctionType.ECUInformation:
                    writer = new XMLWriters.ECUInformationWriter();
                    break;

                case FunctionType.ReadConfiguration:
                    writer = new XMLWriters.ReadConfigurationWriter();
                    break;

                case FunctionType.ModifyConfiguration:
                    writer = new XMLWriters.ModifyConfigurationWriter();
                    break;

                case FunctionType.SaveConfiguration:
                    writer = new XMLWriters.SaveConfigurationWriter();
                    break;

                case FunctionType.ImportConfiguration:
                    writer = new XMLWriters.ImportConfigurationWriter();
                    break;

                case FunctionType.Replacement:
                    writer = new XMLWriters.ReplacementWriter();
                    break;

                case FunctionType.ReadKey:
                    writer = new XMLWriters.ReadKeyWriter();
                    break;

                // The key cases share the Reprogram/KeyMatch path; this one ends in an Add
                // element.
                case FunctionType.AddKey:
                    writer = new XMLWriters.AddKeyWriter();
                    break;

                // Written under Reprogram/KeyMatch/Disable.
                case FunctionType.DisableKey:
                    writer = new XMLWriters.DisableKeyWriter();
                    break;

                // Written under Reprogram/KeyMatch/Active.
                case FunctionType.ActiveKey:
                    writer = new XMLWriters.ActiveKeyWriter();
                    break;

                case FunctionType.SearchCalibration:
                    writer = new XMLWriters.SearchCalibrationWriter();
                    break;
                
                // Written under Reprogram/Reprogramming/Calibrate.
                case FunctionType.Calibrate:
                    writer = new XMLWriters.CalibrateWriter();
                    break;

                // Written under Reprogram/Reprogramming/Authorization.
                case FunctionType.Authorize:
                    writer = new XMLWriters.AuthorizeWriter();
                    break;

                case FunctionType.ImportAuthorization:
                    writer = new XMLWriters.ImportAuthorizationWriter();
                    break;

                case FunctionType.PDI:
                    writer = new XMLWriters.PDIWriter();
                    break;

                case FunctionType.Maintenance:
                    writer = new XMLWriters.MaintenanceWriter();
                    break;

                case FunctionType.ResetAdaptions:
                    writer = new XMLWriters.ResetAdaptionsWriter();
                    break;

                case FunctionType.Others:
                    writer = new XMLWriters.OthersWriter();
                    break;

                // Written under BasicDiagnostic/VehicleScan/ScanReport, a sibling path of
                // ClearAllDTC.
                case FunctionType.ScanReport:
                    writer = new XMLWriters.ScanReportWriter();
                    break;
                // ReadRemotetWriter writes under Reprogram/Remote/Read.
                case FunctionType.ReadRemote:
                    writer = new XMLWriters.ReadRemotetWriter();
                    break;
                case FunctionType.TestRemote:
                    writer = new XMLWriters.TestRemoteWriter();
                    break;
                // The remote cases use Reprogram/Remote in place of Reprogram/KeyMatch; this one
                // ends in Disable.
                case FunctionType.DisableRemote:
                    writer = new XMLWriters.DisableRemoteWriter();
                    break;
                // Written under Reprogram/Remote/Active.
                case FunctionType.ActiveRemote:
                    writer = new XMLWriters.ActiveRemoteWriter();
                    break;
                // Written under Reprogram/Remote/Add.
                case FunctionType.AddRemote:
                    writer = new XMLWriters.AddRemoteWriter();
                    break;
                // Any other value, including an integer cast outside the enum, returns null, so
                // Write returns 1 and queues nothing.
                default:
                    writer = null;
                    break;
            }

            return writer;
        }
    }
}
