// GALBERAErrorCode, the codes of VDS.Utils, is named by files that import GALBERA and not VDS.Utils.
global using GALBERAErrorCode = VDS.Utils.GALBERAErrorCode;

// Namespaces that the immobiliser files name in their using directives and that hold nothing they use.
namespace sidekick_sdk.base_interface { }
namespace VDS.Utils.VDSComm { }
namespace VDS.Common { }
