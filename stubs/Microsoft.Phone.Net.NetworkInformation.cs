// Stand-in for the Windows Phone device's API: the phone's network state is read from the
// environment (PHONE_OPERATOR, PHONE_NETWORK, PHONE_WIFI, PHONE_INTERFACES) when it is asked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace Microsoft.Phone.Net.NetworkInformation
{
    public enum ConnectState
    {
        Disconnected,
        Connected
    }

    /// <summary>
    /// This stub has only five subtypes, while the Windows Phone enum has more, such as
    /// Cellular_HSPA and Cellular_LTE. A PHONE_INTERFACES entry that names one of those makes
    /// Enum.Parse throw here.
    /// </summary>
    public enum NetworkInterfaceSubType
    {
        Unknown,
        Cellular_GPRS,
        Cellular_EDGE,
        Cellular_3G,
        WiFi
    }

    public static class DeviceNetworkInformation
    {
        public static string CellularMobileOperator
        {
            get
            {
                return Environment.GetEnvironmentVariable("PHONE_OPERATOR");
            }
        }

        public static bool IsNetworkAvailable
        {
            get
            {
                return Environment.GetEnvironmentVariable("PHONE_NETWORK") == "true";
            }
        }

        public static bool IsWiFiEnabled
        {
            get
            {
                return Environment.GetEnvironmentVariable("PHONE_WIFI") == "true";
            }
        }
    }

    public class NetworkInterfaceInfo
    {
        private string[] _Parts;

        /// <summary>
        /// Takes one interface as "name:type:subtype:state".
        /// </summary>
        internal NetworkInterfaceInfo(string text)
        {
            this._Parts = text.Split(':');
        }

        public string InterfaceName
        {
            get
            {
                return this._Parts[0];
            }
        }

        public NetworkInterfaceType InterfaceType
        {
            get
            {
                return Enum.Parse<NetworkInterfaceType>(this._Parts[1]);
            }
        }

        public NetworkInterfaceSubType InterfaceSubtype
        {
            get
            {
                return Enum.Parse<NetworkInterfaceSubType>(this._Parts[2]);
            }
        }

        public ConnectState InterfaceState
        {
            get
            {
                return Enum.Parse<ConnectState>(this._Parts[3]);
            }
        }
    }

    public class NetworkInterfaceList : IEnumerable<NetworkInterfaceInfo>
    {
        /// <summary>
        /// Each enumeration reads the phone's interfaces, separated by ';', anew.
        /// </summary>
        public IEnumerator<NetworkInterfaceInfo> GetEnumerator()
        {
            string interfaces = Environment.GetEnvironmentVariable("PHONE_INTERFACES") ?? "";
            return interfaces.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(text => new NetworkInterfaceInfo(text)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
