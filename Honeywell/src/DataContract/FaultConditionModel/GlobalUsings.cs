// The services and the list page name the fault case contracts as FaultConditionModel.X with only
// Honeywell.DataContract imported; this alias lets that name reach the namespace.
global using FaultConditionModel = Honeywell.DataContract.FaultConditionModel;
