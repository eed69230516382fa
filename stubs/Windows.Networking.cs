// Stand-in for the Windows Phone device's API: the phone's addresses are read from PHONE_IP,
// separated by ';', one host name with IP information for each.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Windows.Networking
{
    public class HostName
    {
        private string _DisplayName;

        internal HostName(string displayName)
        {
            this._DisplayName = displayName;
        }

        public string DisplayName
        {
            get
            {
                return this._DisplayName;
            }
        }

        public Connectivity.IPInformation IPInformation
        {
            get
            {
                return new Connectivity.IPInformation();
            }
        }
    }
}

namespace Windows.Networking.Connectivity
{
    public class IPInformation
    {
    }

    public static class NetworkInformation
    {
        public static IReadOnlyList<HostName> GetHostNames()
        {
            string addresses = Environment.GetEnvironmentVariable("PHONE_IP") ?? "";
            return addresses.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(address => new HostName(address)).ToList();
        }
    }
}
