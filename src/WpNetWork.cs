/*
 * Collects a snapshot of the phone's network state (operator, availability, Wi-Fi switch, IP
 * address and active connections) once, in the constructor, and exposes it through read-only
 * properties. Nothing refreshes the fields afterwards, so a caller needing current values must
 * create a new instance. SetNetWork is separate from the snapshot and only opens a system settings
 * page.
 */
using System;
using System.Linq;
using Microsoft.Phone.Net.NetworkInformation;
using Microsoft.Phone.Tasks;
using Windows.Networking.Connectivity;

namespace WindowsPhoneInfo
{
    public class WpNetWork
    {
        private string _MobileOperator;
        private bool _Networkavailable;
        private string _NetworkInterface;
        private bool _IsWiFiEnabled;
        private string _IpAddress;

        public WpNetWork()
        {
            _MobileOperator = DeviceNetworkInformation.CellularMobileOperator;
            _Networkavailable = DeviceNetworkInformation.IsNetworkAvailable;
            _IsWiFiEnabled = DeviceNetworkInformation.IsWiFiEnabled;
            // Takes the display name of the first host name that carries IP information; if none
            // does, FirstOrDefault yields null and the address stays null.
            _IpAddress = NetworkInformation.GetHostNames().FirstOrDefault(hostName => hostName.IPInformation != null)?.DisplayName;
            NetworkInterfaceList networkInterfaceList = new NetworkInterfaceList();
            string interfaceNames = "";
            string interfaceTypes = "";
            string interfaceSubtypes = "";
            bool hasConnection = false;
            // Each accepted interface appends one entry to all three lists, so entries at the same
            // position describe the same interface.
            foreach (NetworkInterfaceInfo networkInterfaceInfo in networkInterfaceList)
            {
                // Only connected interfaces with a known subtype count, and of those only 3G, GPRS
                // and Wi-Fi are recorded; any other subtype is skipped without setting
                // hasConnection.
                if (networkInterfaceInfo.InterfaceState == ConnectState.Connected && networkInterfaceInfo.InterfaceSubtype != NetworkInterfaceSubType.Unknown)
                {
                    if (networkInterfaceInfo.InterfaceSubtype == NetworkInterfaceSubType.Cellular_3G)
                    {
                        hasConnection = true;
                        interfaceNames = interfaceNames + networkInterfaceInfo.InterfaceName + ",";
                        // Concat over objects turns the InterfaceType enum into its name before
                        // appending.
                        interfaceTypes = string.Concat(new object[]
                        {
                            interfaceTypes,
                            networkInterfaceInfo.InterfaceType,
                            ","
                        });
                        interfaceSubtypes += "3G,";
                    }
                    else if (networkInterfaceInfo.InterfaceSubtype == NetworkInterfaceSubType.Cellular_GPRS)
                    {
                        hasConnection = true;
                        interfaceNames = interfaceNames + networkInterfaceInfo.InterfaceName + ",";
                        interfaceTypes = string.Concat(new object[]
                        {
                            interfaceTypes,
                            networkInterfaceInfo.InterfaceType,
                            ","
                        });
                        interfaceSubtypes += "GPRS,";
                    }
                    else if (networkInterfaceInfo.InterfaceSubtype == NetworkInterfaceSubType.WiFi)
                    {
                        hasConnection = true;
                        interfaceNames = interfaceNames + networkInterfaceInfo.InterfaceName + ",";
                        interfaceTypes = string.Concat(new object[]
                        {
                            interfaceTypes,
                            networkInterfaceInfo.InterfaceType,
                            ","
                        });
                        interfaceSubtypes += "WiFi,";
                    }
                }
            }
            if (hasConnection)
            {
                // The lists are joined as names|types|subtypes after dropping the trailing commas;
                // for example, a 3G and a Wi-Fi interface give a subtype part of "3G,WiFi".
                this._NetworkInterface = string.Format("{0}|{1}|{2}", interfaceNames.TrimEnd(','), interfaceTypes.TrimEnd(','), interfaceSubtypes.TrimEnd(','));
                return;
            }
            // Empty rather than null when no interface qualified, so callers can test for an empty
            // string.
            this._NetworkInterface = string.Empty;
        }

        /// <summary>
        /// Opens the system connection settings page chosen by type; it does not update any of the
        /// stored values.
        /// </summary>
        public void SetNetWork(ConnectionSettingsType type)
        {
            ConnectionSettingsTask connectionSettingsTask = new ConnectionSettingsTask();
            connectionSettingsTask.ConnectionSettingsType = type;
            connectionSettingsTask.Show();
        }

        public string MobileOperator
        {
            get
            {
                return this._MobileOperator;
            }
        }

        public bool Networkavailable
        {
            get
            {
                return this._Networkavailable;
            }
        }

        public string NetworkInterface
        {
            get
            {
                return this._NetworkInterface;
            }
        }

        public string IpAddress
        {
            get
            {
                return this._IpAddress;
            }
        }

        public bool IsWiFiEnabled
        {
            get
            {
                return this._IsWiFiEnabled;
            }
        }
    }
}
