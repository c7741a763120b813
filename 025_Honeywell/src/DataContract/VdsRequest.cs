using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Honeywell.DataContract
{
    /// <summary>
    /// Body of galbera/vsr/: the symptoms of a new fault case and the vehicle they were read on.
    /// </summary>
    [DataContract]
    public class VdsRequest
    {
        [DataMember(Name = "serviceCenterName")]
        public string ServiceCenterName { get; set; }
        [DataMember(Name = "primarySymptom")]
        public VdsSymptom PrimarySymptom { get; set; }
        [DataMember(Name = "vdsSymptoms")]
        public List<VdsSymptom> VdsSymptoms { get; set; }
        [DataMember(Name = "assetMetadata")]
        public AssetMetadataModel AssetMetadata { get; set; }

        [DataContract]
        public class VdsSymptom
        {
            [DataMember(Name = "variableIdentifier")]
            public string VariableIdentifier { get; set; }
            [DataMember(Name = "identifierValue")]
            public string IdentifierValue { get; set; }
            [DataMember(Name = "variableValue")]
            public string VariableValue { get; set; }
        }

        [DataContract]
        public class AssetMetadataModel
        {
            [DataMember(Name = "vin")]
            public string Vin { get; set; }
            [DataMember(Name = "bodyType")]
            public string BodyType { get; set; }
            [DataMember(Name = "engineModel")]
            public string EngineModel { get; set; }
            [DataMember(Name = "engineType")]
            public string EngineType { get; set; }
            [DataMember(Name = "model")]
            public string Model { get; set; }
            [DataMember(Name = "modelYear")]
            public string ModelYear { get; set; }
            [DataMember(Name = "vehicleMaker")]
            public string VehicleMaker { get; set; }
            [DataMember(Name = "mileage")]
            public int Mileage { get; set; }
            [DataMember(Name = "electronicControlSystem")]
            public string ElectronicControlSystem { get; set; }
            [DataMember(Name = "controlPartNo")]
            public string ControlPartNo { get; set; }
        }
    }

    /// <summary>
    /// Reply of galbera/vsr/: the fault cases opened (as the emulator's DR connector reads them) and
    /// the codes the service does not know.
    /// </summary>
    [DataContract]
    public class VdsResponse
    {
        [DataMember(Name = "vin")]
        public string Vin { get; set; }
        [DataMember(Name = "vsrFcStatuses")]
        public List<VsrFcStatus> VsrFcStatuses { get; set; }
        [DataMember(Name = "invalidSymptoms")]
        public List<string> InvalidSymptoms { get; set; }

        [DataContract]
        public class VsrFcStatus
        {
            [DataMember(Name = "fcAction")]
            public string FcAction { get; set; }
            [DataMember(Name = "fcId")]
            public int FcId { get; set; }
        }
    }
}
