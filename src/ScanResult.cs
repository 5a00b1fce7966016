/*
 * Value types for network scanning. ScanResult pairs an address with its reverse-DNS host name,
 * looked up once in the constructor. Subnet turns one host address into a host value plus a range
 * whose last octet runs from 1 to 255, stored as ints through IPAddressUtils with string views.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SmartDistiller {
    public class ScanResult {
        string ipAddress;
        string name;
        public string IpAddress { get { return ipAddress; } }
        public string Name { get { return name; } }
        /// <summary>
        /// The lookup blocks the constructor. A SocketException sets the name to "Unknown"; other
        /// exceptions are not caught.
        /// </summary>
        public ScanResult(string ip) {
            ipAddress = ip;
            try {
                IPHostEntry entry = Dns.GetHostEntry(ipAddress);
                if (entry != null) {
                    name = entry.HostName;
                }
            } catch (SocketException) {
                name = "Unknown";
            }
        }
        public override string ToString() {
            return string.Format("{0} {1}", ipAddress, name);
        }
    }
    public class Subnet {
        public int startIp { get; }
        public string StartIp { get { return IPAddressUtils.IntToIp(startIp); } }
        public int endIp { get; }
        public string EndIp { get { return IPAddressUtils.IntToIp(endIp); } }
        public int hostIp { get; }
        public string HostIp { get { return IPAddressUtils.IntToIp(hostIp); } }

        public bool IsUsed;
        private string GetStartNet(string net) {
            string[] ip = net.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            ip[3] = "1";
            return string.Join(".", ip);
        }
        private string GetEndNet(string net) {
            string[] ip = net.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            ip[3] = "255";
            return string.Join(".", ip);
        }
        public Subnet(string ip) {
            IsUsed = false;
            // The host value keeps the given address itself, while startIp and endIp share only
            // its first three octets.
            hostIp = IPAddressUtils.IpToInt(ip);
            string startIpString = GetStartNet(ip);
            startIp = IPAddressUtils.IpToInt(startIpString);
            string endIpString = GetEndNet(ip);
            endIp = IPAddressUtils.IpToInt(endIpString);
        }
        public override string ToString() {
            return HostIp;
        }
    }
}
