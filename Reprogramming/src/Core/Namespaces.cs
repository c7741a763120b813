// Namespaces that the download classes import and from which this build uses no type.
namespace VDS.Common { }
namespace VDS.Common.VehicleInfo { }
namespace VDS.Common.FlashHexFile { }
namespace VDS.Common.Status { }
namespace VDS.Common.FileRead { }
namespace VDS.Reprogramming { }
namespace VDS.Reprogramming.Algorithm { }
namespace VDS.Hex { }
namespace VDS.Log { }
namespace VDS.Event { }
namespace VDS.Utils.Log { }
namespace VDS.Utils.CommFunc { }
namespace VDS.Utils.Constant { }
namespace VDS.Utils.CsWrapFunc { }
namespace VDS.Utils.Type { }
namespace VDS.Utils.DataStruct { }
namespace GALBERA.VDS.Reprogramming.ECU { }
namespace GALBERA.VDS.DataTypes { }
namespace VDSAPI { }
namespace GALBERA.zLib { }
namespace GALBERA.MetaSystem.Util { }
namespace Reprogramming.IP21_HU_IP2X_30000034.TransferProgramme { }
namespace IP21_Esc_Reprogramming.IP21_Esc_11000100.TransferProgramme { }

// Classes whose members the IP21/IP22 download classes import (using static); they use none.
namespace Reprogramming.IP21_BCM_11000200 { static class TransferProgramme { } }
namespace Reprogramming.IP21_BCM_10020218 { static class TransferProgramme { } }
namespace Reprogramming.IP21_ESCL_ECU { static class TransferProgramme { } }
namespace Reprogramming.IP21_MCE_1002_DC { static class Vehicle { } }
namespace Reprogramming.IP21MCE { static class Vehicle { } }
