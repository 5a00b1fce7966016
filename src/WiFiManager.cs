using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using NativeWifi;

namespace SmartDistiller
{
    /// <summary>
    /// Wi-Fi of this computer through the Native Wifi API. The list of networks in reach and
    /// SmartConnected are as of the last UpdateNetworks; GetConnectedNetwork asks the adapters
    /// each time.
    /// </summary>
    public class WiFiManager
    {
        // Начало SSID собственной точки доступа контроллера
        public const string SmartSsidPrefix = "SmartDistiller";

        /// <summary>
        /// A network in reach; ToString is its SSID, which HomeWiFiForm shows and saves.
        /// </summary>
        public class SsidItem
        {
            public string Ssid;
            public bool Connected;

            public override string ToString()
            {
                return Ssid;
            }
        }

        private WlanClient client;
        private List<SsidItem> ssids = new List<SsidItem>();

        public WiFiManager()
        {
            Initialize();
        }

        /// <summary>
        /// This computer is joined to a controller's own access point.
        /// </summary>
        public bool SmartConnected
        {
            get { return ssids.Any(s => s.Connected && s.Ssid.StartsWith(SmartSsidPrefix)); }
        }

        public void Initialize()
        {
            client = new WlanClient();
            UpdateNetworks();
        }

        /// <summary>
        /// One item per SSID: the API lists a network once per profile and once without one.
        /// </summary>
        public void UpdateNetworks()
        {
            var list = new List<SsidItem>();
            foreach (var network in GetNetworks())
            {
                var ssid = SsidToString(network.dot11Ssid);
                var connected = (network.flags & Wlan.WlanAvailableNetworkFlags.Connected) != 0;
                var item = list.FirstOrDefault(s => s.Ssid == ssid);
                if (item == null) list.Add(new SsidItem { Ssid = ssid, Connected = connected });
                else item.Connected |= connected;
            }
            ssids = list;
        }

        public List<SsidItem> GetSSidList()
        {
            return ssids;
        }

        public Wlan.WlanAvailableNetwork[] GetConnectedNetwork()
        {
            return GetNetworks().Where(n => (n.flags & Wlan.WlanAvailableNetworkFlags.Connected) != 0).ToArray();
        }

        public string SsidToString(Wlan.Dot11Ssid ssid)
        {
            return Encoding.UTF8.GetString(ssid.SSID, 0, (int)ssid.SSIDLength);
        }

        /// <summary>
        /// Saves a WPA2-Personal profile named as the SSID (replacing one of that name) and
        /// connects with it on every adapter.
        /// </summary>
        public void ConnectToNetwork(string ssid, string key)
        {
            var profileXml = String.Format(
                "<?xml version=\"1.0\"?>"
                + "<WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\">"
                + "<name>{0}</name>"
                + "<SSIDConfig><SSID><name>{0}</name></SSID></SSIDConfig>"
                + "<connectionType>ESS</connectionType><connectionMode>auto</connectionMode>"
                + "<MSM><security>"
                + "<authEncryption><authentication>WPA2PSK</authentication><encryption>AES</encryption><useOneX>false</useOneX></authEncryption>"
                + "<sharedKey><keyType>passPhrase</keyType><protected>false</protected><keyMaterial>{1}</keyMaterial></sharedKey>"
                + "</security></MSM>"
                + "</WLANProfile>",
                SecurityElement.Escape(ssid), SecurityElement.Escape(key));
            foreach (WlanClient.WlanInterface wlanIface in client.Interfaces)
            {
                wlanIface.SetProfile(Wlan.WlanProfileFlags.AllUser, profileXml, true);
                wlanIface.Connect(Wlan.WlanConnectionMode.Profile, Wlan.Dot11BssType.Any, ssid);
            }
        }

        // Сети в зоне доступа всех адаптеров
        private List<Wlan.WlanAvailableNetwork> GetNetworks()
        {
            var networks = new List<Wlan.WlanAvailableNetwork>();
            foreach (WlanClient.WlanInterface wlanIface in client.Interfaces)
            {
                networks.AddRange(wlanIface.GetAvailableNetworkList(0));
            }
            return networks;
        }
    }
}
