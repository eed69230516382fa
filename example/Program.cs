using System;
using Microsoft.Phone.Tasks;
using WindowsPhoneInfo;

namespace Example
{
    public class Program
    {
        /// <summary>
        /// Prints the phone's network snapshot, read from the stand-in's PHONE_* variables
        /// (PHONE_IP: the addresses), and, given a settings kind, opens its settings page.
        /// </summary>
        public static void Main(string[] args)
        {
            WpNetWork netWork = new WpNetWork();
            Console.WriteLine("MobileOperator: " + netWork.MobileOperator);
            Console.WriteLine("Networkavailable: " + netWork.Networkavailable);
            Console.WriteLine("IsWiFiEnabled: " + netWork.IsWiFiEnabled);
            Console.WriteLine("NetworkInterface: " + netWork.NetworkInterface);
            Console.WriteLine("IpAddress: " + netWork.IpAddress);
            if (args.Length == 0)
            {
                return;
            }
            if (Enum.IsDefined(typeof(ConnectionSettingsType), args[0]))
            {
                netWork.SetNetWork(Enum.Parse<ConnectionSettingsType>(args[0]));
                return;
            }
            Console.WriteLine("Unknown settings kind: " + args[0]);
        }
    }
}
