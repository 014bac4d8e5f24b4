// Stand-in for Xamarin.Essentials' Connectivity, whose served package throws off a phone.
// NetworkAccess reports the value named by the environment variable NETWORK_ACCESS when it is set,
// else Internet when the machine has a network interface up, else None.
using System;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess
        {
            get
            {
                var setting = Environment.GetEnvironmentVariable("NETWORK_ACCESS");
                if (!string.IsNullOrEmpty(setting))
                    return (NetworkAccess)Enum.Parse(typeof(NetworkAccess), setting, true);
                return NetworkInterface.GetIsNetworkAvailable() ? NetworkAccess.Internet : NetworkAccess.None;
            }
        }
    }
}
