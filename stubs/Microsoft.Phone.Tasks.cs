// Stand-in for the Windows Phone device's API: Show() writes the settings page it stands for
// to standard output instead of opening it.
using System;

namespace Microsoft.Phone.Tasks
{
    public enum ConnectionSettingsType
    {
        WiFi,
        Cellular
    }

    public class ConnectionSettingsTask
    {
        private ConnectionSettingsType _ConnectionSettingsType;

        public ConnectionSettingsType ConnectionSettingsType
        {
            get
            {
                return this._ConnectionSettingsType;
            }
            set
            {
                this._ConnectionSettingsType = value;
            }
        }

        public void Show()
        {
            Console.WriteLine("Connection settings page: " + this._ConnectionSettingsType);
        }
    }
}
