// Stand-in for LibUsbDotNet's device notifier (not served): the notifier the main window subscribes
// to for the VCI's USB arrival and removal. No USB device is watched here, so no event is raised.
using System;

namespace LibUsbDotNet.DeviceNotify
{
    public interface IDeviceNotifier
    {
        event EventHandler<DeviceNotifyEventArgs> OnDeviceNotify;
    }

    public static class DeviceNotifier
    {
        public static IDeviceNotifier OpenDeviceNotifier()
        {
            return new Notifier();
        }

        private class Notifier : IDeviceNotifier
        {
            public event EventHandler<DeviceNotifyEventArgs> OnDeviceNotify;
        }
    }

    /// <summary>One arrival or removal; its text names the event type and the device's Vid and Pid.</summary>
    public class DeviceNotifyEventArgs : EventArgs
    {
        private readonly string text;

        public DeviceNotifyEventArgs(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
