/*
 * Converts dotted IP strings to and from 32-bit integers whose highest byte is the first octet,
 * for stepping and ordering addresses.
 */
using System;
using System.Linq;
using System.Net;

namespace SmartDistiller
{
    public static class IPAddressUtils
    {
        public static bool IpValid(string ipAddress)
        {
            IPAddress addr;
            return IPAddress.TryParse(ipAddress, out addr);
        }

        public static int IpToInt(string ipAddress)
        {
            IPAddress addr;
            // An unparsable string gives 0, the value of 0.0.0.0.
            if (!IPAddress.TryParse(ipAddress, out addr)) return 0;
            byte[] bytes = addr.GetAddressBytes().Reverse().ToArray();
            return BitConverter.ToInt32(bytes, 0);
        }

        public static string IntToIp(int intIp)
        {
            var bytes = BitConverter.GetBytes(intIp);
            return String.Join(".", bytes.Reverse());
        }

        public static string GetNextIpAddress(string ipAddress, int increment)
        {
            int val = IpToInt(ipAddress);
            return IntToIp(val + increment);
        }

        // ipAddress1 < ipAddress2 - возвращает 1
        // ipAddress1 = ipAddress2 - возвращает 0
        // ipAddress1 > ipAddress2 - возвращает -1
        public static int Compare(string ipAddress1, string ipAddress2)
        {
            uint digit1 = (uint)IpToInt(ipAddress1);
            uint digit2 = (uint)IpToInt(ipAddress2);
            if (digit2 > digit1) return 1;
            else
                if (digit2 < digit1) return -1;
                else
                    return 0;
        }
    }
}
