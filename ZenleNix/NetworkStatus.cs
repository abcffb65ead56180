using System;
using System.Net.NetworkInformation;

namespace ZenleNix
{
    public delegate void NetworkStatusChangedHandler(object sender, NetworkStatusChangedArgs e);

    /// <summary>
    /// Network availability and its changes. The test is the form's IsNetworkConnectionAvailable,
    /// handed in when the form is built.
    /// </summary>
    public static class NetworkStatus
    {
        public static Func<bool> AvailabilityTest;

        public static bool IsAvailable
        {
            get { return AvailabilityTest(); }
        }

        public static event NetworkStatusChangedHandler AvailabilityChanged;

        static NetworkStatus()
        {
            NetworkChange.NetworkAvailabilityChanged += (sender, e) => SignalAvailabilityChange(sender);
            NetworkChange.NetworkAddressChanged += (sender, e) => SignalAvailabilityChange(sender);
        }

        private static void SignalAvailabilityChange(object sender)
        {
            NetworkStatusChangedHandler changed = AvailabilityChanged;
            if (changed != null)
            {
                changed(sender, new NetworkStatusChangedArgs(IsAvailable));
            }
        }
    }

    /// <summary>
    /// Send events from main thread class
    /// 
    /// </summary>
    public class NetworkStatusChangedArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and exposed read-only, so handlers cannot change the
        /// reported state.
        /// </summary>
        private bool isAvailable;

        public NetworkStatusChangedArgs(bool isAvailable)
        {
            this.isAvailable = isAvailable;
        }

        public bool IsAvailable
        {
            get { return this.isAvailable; }
        }
    }
}
