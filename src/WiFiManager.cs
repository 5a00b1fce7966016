// SKELETON (to be replaced)
using System;
using System.Collections.Generic;
using NativeWifi;
namespace SmartDistiller {
    public class WiFiManager {
        public class SsidItem { public bool Connected; }
        public bool SmartConnected { get { throw new NotImplementedException(); } }
        public void Initialize() { throw new NotImplementedException(); }
        public void UpdateNetworks() { throw new NotImplementedException(); }
        public List<SsidItem> GetSSidList() { throw new NotImplementedException(); }
        public Wlan.WlanAvailableNetwork[] GetConnectedNetwork() { throw new NotImplementedException(); }
        public string SsidToString(Wlan.Dot11Ssid ssid) { throw new NotImplementedException(); }
        public void ConnectToNetwork(string ssid, string key) { throw new NotImplementedException(); }
    }
}
