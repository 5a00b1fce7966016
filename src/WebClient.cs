// SKELETON (to be replaced)
using System;
namespace SmartDistiller {
    public delegate void PingControllerComplete(string uid, string ip);
    public static class WebClient {
        public static void Ping(string ip, PingControllerComplete callback) { }
        public static void Ssid(string ip, string ssid, string password) { }
    }
}
