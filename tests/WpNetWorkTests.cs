/*
 * Tests the WpNetWork class by setting the PHONE_* environment variables that the stubs read,
 * building a WpNetWork, and checking its properties against expected strings. The environment is
 * shared across the whole process, so a value set by one test stays set for the tests that follow.
 * The settings test captures console output to see which page the stub's Show printed.
 */
using System;
using System.IO;
using Microsoft.Phone.Tasks;
using WindowsPhoneInfo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Every test sets the phone's state in the environment, so they stay in this one class and
    /// do not run in parallel.
    /// </summary>
    public class WpNetWorkTests
    {
        /// <summary>
        /// The environment is written before the constructor runs. A null value removes the
        /// variable, so the stub falls back to "" and gives no entries.
        /// </summary>
        private static WpNetWork Snapshot(string interfaces, string ip)
        {
            Environment.SetEnvironmentVariable("PHONE_INTERFACES", interfaces);
            Environment.SetEnvironmentVariable("PHONE_IP", ip);
            return new WpNetWork();
        }

        [Fact]
        public void SnapshotReadsThePhoneState()
        {
            // These values are never cleared, so they persist into later tests.
            Environment.SetEnvironmentVariable("PHONE_OPERATOR", "Orange");
            Environment.SetEnvironmentVariable("PHONE_NETWORK", "true");
            Environment.SetEnvironmentVariable("PHONE_WIFI", "false");
            WpNetWork netWork = Snapshot("Cell 1:Wwanpp:Cellular_3G:Connected;Cell 2:Wwanpp:Cellular_GPRS:Connected;Wlan:Wireless80211:WiFi:Connected", "10.0.0.5;fe80::1");
            Assert.Equal("Orange", netWork.MobileOperator);
            Assert.True(netWork.Networkavailable);
            Assert.False(netWork.IsWiFiEnabled);
            // Expected form: names, then types, then subtypes, each joined by commas, with the
            // three groups separated by '|'. The subtype loses its "Cellular_" prefix, so
            // Cellular_3G appears as 3G.
            Assert.Equal("Cell 1,Cell 2,Wlan|Wwanpp,Wwanpp,Wireless80211|3G,GPRS,WiFi", netWork.NetworkInterface);
            // Only the first address in PHONE_IP is expected; fe80::1 is dropped.
            Assert.Equal("10.0.0.5", netWork.IpAddress);
        }

        [Fact]
        public void SetNetWorkShowsTheChosenSettingsPage()
        {
            // The original writer is restored in finally, so a throwing call can't leave the
            // console redirected for other tests.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                new WpNetWork().SetNetWork(ConnectionSettingsType.Cellular);
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("Cellular", output.ToString());
        }

        [Fact]
        public void SnapshotLeavesOutDisconnectedUnknownAndOtherSubtypes()
        {
            // Off is disconnected, Odd has type Unknown, and Edge has subtype Cellular_EDGE, so
            // only Wlan is expected to remain.
            WpNetWork netWork = Snapshot("Off:Wireless80211:WiFi:Disconnected;Odd:Unknown:Unknown:Connected;Edge:Wwanpp:Cellular_EDGE:Connected;Wlan:Wireless80211:WiFi:Connected", null);
            Assert.Equal("Wlan|Wireless80211|WiFi", netWork.NetworkInterface);
        }

        [Fact]
        public void SnapshotWithNoQualifyingInterfaceOrAddressIsEmpty()
        {
            // EDGE alone does not qualify, and PHONE_IP is removed, which is why IpAddress is
            // expected to be null.
            WpNetWork netWork = Snapshot("Edge:Wwanpp:Cellular_EDGE:Connected", null);
            Assert.Equal(string.Empty, netWork.NetworkInterface);
            Assert.Null(netWork.IpAddress);
        }
    }
}
