// Заглушка (stand-in) для Windows Native Wifi API (wlanapi.dll) в том виде, как его называет
// обычная .NET-обёртка (пространство имён NativeWifi), и для Wi-Fi адаптера за ним.
// Написана по вызывающему коду (WiFiManager, MainForm), только с теми членами, что они вызывают.
// Адаптер один. Сети в зоне доступа - строки файла wlan.txt в текущей папке:
//   SSID;сигнал 0-100;1 если подключена, иначе 0
// Файл читается при каждом GetAvailableNetworkList; нет файла - нет сетей.
// Connect отмечает сеть профиля подключённой, остальные - нет, и записывает файл обратно.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace NativeWifi
{
    public class WlanClient
    {
        private WlanInterface[] interfaces = { new WlanInterface() };

        public WlanInterface[] Interfaces
        {
            get { return interfaces; }
        }

        public class WlanInterface
        {
            private const string fileName = "wlan.txt";
            // Профили: имя -> XML
            private Dictionary<string, string> profiles = new Dictionary<string, string>();

            public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(Wlan.WlanGetAvailableNetworkFlags flags)
            {
                if (!File.Exists(fileName)) return new Wlan.WlanAvailableNetwork[0];
                var networks = new List<Wlan.WlanAvailableNetwork>();
                foreach (var line in File.ReadAllLines(fileName))
                {
                    var parts = line.Split(';');
                    if (parts.Length < 3) continue;
                    var bytes = Encoding.UTF8.GetBytes(parts[0]);
                    var network = new Wlan.WlanAvailableNetwork();
                    network.dot11Ssid.SSID = bytes;
                    network.dot11Ssid.SSIDLength = (uint)bytes.Length;
                    network.wlanSignalQuality = uint.Parse(parts[1]);
                    if (parts[2] == "1") network.flags = Wlan.WlanAvailableNetworkFlags.Connected;
                    networks.Add(network);
                }
                return networks.ToArray();
            }

            public void SetProfile(Wlan.WlanProfileFlags flags, string profileXml, bool overwrite)
            {
                var doc = new XmlDocument();
                doc.LoadXml(profileXml);
                profiles[doc.DocumentElement["name"].InnerText] = profileXml;
            }

            public void Connect(Wlan.WlanConnectionMode connectionMode, Wlan.Dot11BssType bssType, string profile)
            {
                var doc = new XmlDocument();
                doc.LoadXml(profiles[profile]);
                var ssid = doc.DocumentElement["SSIDConfig"]["SSID"]["name"].InnerText;
                var lines = File.Exists(fileName) ? File.ReadAllLines(fileName) : new string[0];
                for (int i = 0; i < lines.Length; i++)
                {
                    var parts = lines[i].Split(';');
                    if (parts.Length < 3) continue;
                    parts[2] = parts[0] == ssid ? "1" : "0";
                    lines[i] = string.Join(";", parts);
                }
                File.WriteAllLines(fileName, lines);
            }
        }
    }

    public static class Wlan
    {
        public struct Dot11Ssid
        {
            public uint SSIDLength;
            public byte[] SSID;
        }

        public struct WlanAvailableNetwork
        {
            public Dot11Ssid dot11Ssid;
            public uint wlanSignalQuality;
            public WlanAvailableNetworkFlags flags;
        }

        public enum WlanAvailableNetworkFlags
        {
            Connected = 1
        }

        // WiFiManager передаёт 0
        public enum WlanGetAvailableNetworkFlags
        {
        }

        public enum WlanProfileFlags
        {
            AllUser = 0
        }

        public enum WlanConnectionMode
        {
            Profile = 0
        }

        public enum Dot11BssType
        {
            Any = 3
        }
    }
}
