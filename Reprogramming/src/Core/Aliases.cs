// The one result class of the middleware calls (global GALBERAResult) under the other names the
// download classes give it.
global using GALBERAReturnResult = GALBERAResult;
global using GALBERARes = GALBERAResult;
global using GALBERAOpenVehicleResult = GALBERAResult;
// The success code of the middleware calls under the names the download classes give it.
global using ExecResult = VDS.Utils.EMiddlewareReturn;
global using GALBERAErrors = VDS.Utils.EMiddlewareReturn;
