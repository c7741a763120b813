using System;
using TELDAREL.Kernel;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Services;
using TELDAREL.Messaging.EcuIdent;
using TELDAREL.Messaging.Results;
using TELDAREL.Messaging.Results.Feedback;

namespace TELDAREL.Kernel.ControlModules
{
    /// <summary>
    /// Interface to the TELDAREL.Kernel's Control Module.
    /// </summary>
    public interface IControlModule : IControlModuleData, IControlModuleFunctions, IDisposable
    {
        /// <summary>
        ///Occurs when the subordinate layer detects a comms error.
        /// </summary>
        event EventHandler<TeldarelExceptionEventArgs> CommsErrorEvent;

        /// <summary>
        ///Occurs when the subordinate layer produces message feedback.
        /// </summary>
        event EventHandler<FeedbackEventArgs> EcuSystemFeedbackEvent;

        /// <summary>
        /// Gets a value indicating whether the sub-system comms are running.
        /// </summary>
        bool IsCommsRunning { get; }

        /// <summary>
        /// Gets a value indicating whether the sub-system is open to process messages.
        /// </summary>
        bool IsSystemOpen { get; }

        /// <summary>
        /// Gets a value indicating whether the sub-system is in an error condition.
        /// </summary>
        bool IsSystemInError { get; }

        /// <summary>
        /// Gets the ECU common name.
        /// </summary>
        string FriendlyName { get; }

        /// <summary>
        /// Gets or sets a user string for storing data with this control module.
        /// </summary>
        string UserScratchPad { get; set; }

        /// <summary>
        /// Gets an object containing the TELDAREL.Kernel's configuration data.
        /// </summary>
        TeldarelConfig Config { get; }

        /// <summary>
        /// Gets an object containing the available TELDAREL.Kernel services.
        /// </summary>
        ComponentService Services { get; }

        /// <summary>
        /// Returns an object containing the current session details.
        /// </summary>
        /// <value>The current session details.</value>
        SessionDetails CurrentDiagnosticSession { get; }

        /// <summary>
        /// Returns an object containing the previous session details.
        /// </summary>
        /// <value>The last session details.</value>
        SessionDetails LastDiagnosticSession { get; }

        /// <summary>
        /// Closes this control module.
        /// </summary>
        /// <returns>Returns the operation result.</returns>
        TeldarelResult Close();

        /// <summary>
        /// Opens this control module.
        /// <para>This control module is ready for use when this method
        /// returns successful.</para>
        /// </summary>
        /// <param name="startComms">If true, automatically starts the diagnostic communications.</param>
        /// <returns>Returns the operation result.</returns>
        TeldarelResult Open(bool startComms);

        /// <summary>
        /// Close the comms link, then open the comms link.
        /// </summary>
        /// <returns>Returns the operation result.</returns>
        TeldarelResult ResetComms();

        /// <summary>
        /// Resets the diagnostic controller.
        /// </summary>
        /// <returns>Returns the operation result.</returns>
        new TeldarelResult ResetController();
    }

    /// <summary>
    /// Defines TELDAREL.Kernel functions, for obtaining data from the diagnostic ECU
    /// API - Class - Name Prefix:  IControlModuleData:
    /// Prefix:  ReadData, ReadFault, ReadFeature, ReadVin,
    /// Prefix:  WriteData, WritePeriodicData, WriteFeatureKey.
    /// </summary>
    public interface IControlModuleData
    {
        /// <summary>
        /// Gets a pointer to the ECU identification data.
        /// </summary>
        EcuIdentification EcuIdentificationData { get; }

        /// <summary>
        /// Reads the data item value for the given data item.
        /// <para>See ControlModuleData.IdentificationData for available ECU data.</para>
        /// </summary>
        /// <param name="shortName">Data item short name to read.</param>
        /// <param name="dataItem">Data item value.</param>
        /// <returns>Returns the operation result.</returns>
        TeldarelResult ReadDataItem(string shortName, out Messaging.DataFormats.EncodedDataType dataItem);

        /// <summary>
        /// Returns the ECU fault count.
        /// </summary>
        /// <param name="faultCount">The fault count.</param>
        /// <returns>Returns the operation result.</returns>
        TeldarelResult ReadFaultCount(out int faultCount);

        /// <summary>
        /// Reads the ECU 'DTC' faults.
        /// </summary>
        /// <param name="dtcList">The DTC list.</param>
        /// <returns>Returns the operation result.</returns>
        TeldarelResult ReadFaults(out System.Collections.Generic.List<TELDAREL.Messaging.TroubleCodeDataType> dtcList);

        /// <summary>
        /// Reads the vehicle feature key.
        /// </summary>
        /// <param name="featureKey">The feature key.</param>
        /// <returns>Returns the operation result.</returns>
        TeldarelResult ReadFeatureKey(out TELDAREL.Messaging.DataFormats.VehicleBitmapDataType featureKey);

        /// <summary>
        /// Reads the vehicle vin.
        /// </summary>
        /// <param name="vin">The VIN.</param>
        /// <returns>Returns the operation result.</returns>
        TeldarelResult ReadVin(out TELDAREL.Messaging.DataFormats.VinDataType vin);

        /// <summary>
        /// Writes to the ECU - the specified vin.
        /// </summary>
        /// <param name="vin">The VIN.</param>
        /// <returns>Returns the operation result.</returns>
        TeldarelResult WriteVin(TELDAREL.Messaging.DataFormats.VinDataType vin);

        /// <summary>
        /// Writes the vehicle feature key.
        /// </summary>
        /// <param name="featureKey">The feature key.</param>
        /// <returns>Returns the operation result.</returns>
        TeldarelResult WriteFeatureKey(TELDAREL.Messaging.DataFormats.VehicleBitmapDataType featureKey);
    }

    /// <summary>
    /// Defines TELDAREL.Kernel base functions API - Class - Name Prefix:  IControlModuleFunctions:
    /// Prefix:  Execute, ReadIdentification.
    /// </summary>
    public interface IControlModuleFunctions
    {
        /// <summary>
        /// Resets the diagnostic controller using the default methodology - either 'ECU Reset - Key Off On' or 'Comms Reset'.
        /// <para>LastDiagnosticSession and CurrentDiagnosticsessions are reset to NA.</para>
        /// </summary>
        /// <returns>Returns the operation result.</returns>
        TeldarelResult ResetController();

        /// <summary>
        /// Clears faults on the ECU.
        /// </summary>
        /// <returns>Returns the operation result.</returns>
        TeldarelResult ClearFaults();

        /// <summary>
        /// Command to read the ECU's identification data (polling).
        /// </summary>
        /// <param name="identData">List of EncodedDataType items with the ECU's response to the
        /// request for ECU information.</param>
        /// <returns>Returns the operation result.</returns>
        TeldarelResult ReadEcuIdentification(out System.Collections.Generic.List<Messaging.DataFormats.EncodedDataType> identData);
    }
}
