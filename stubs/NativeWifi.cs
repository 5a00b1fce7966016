// SKELETON (to be replaced)
namespace NativeWifi {
    public static class Wlan {
        public struct Dot11Ssid { public uint SSIDLength; public byte[] SSID; }
        public struct WlanAvailableNetwork { public Dot11Ssid dot11Ssid; public uint wlanSignalQuality; }
    }
}
