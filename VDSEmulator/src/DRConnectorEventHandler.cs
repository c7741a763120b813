/*
 * Declares the handler type for DRConnector.OnLogging, which takes a source and message text.
 */
namespace VDSEmulator
{
    public delegate void DRConnectorLoggingEventHandler(object src, string msg);
}
