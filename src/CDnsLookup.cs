using System.Net;

namespace Allador.Net {
    /// <summary>
    /// Methods for resolving linked IP addresses with their DNS records.
    /// </summary>
    public static class CDnsLookup {
        /// <summary>
        /// Returns the HostEntry.HostName corresponding to a given IP address.
        /// </summary>
        /// <param name="sIpAddress">The IP address to look up.</param>
        /// <returns>The linked DNS hostname.</returns>
        public static string GetHostnameFromIp(string sIpAddress) {
            // Returns the error text instead of throwing, so callers cannot tell a failed lookup
            // from a host name by type alone.
            try {
                IPHostEntry ipHostEntry = Dns.GetHostEntry(sIpAddress);
                return ipHostEntry.HostName;
            } catch (System.Net.Sockets.SocketException ex) {
                return string.Format(Properties.Resources.IDS_DNS_ERROR, ex.ErrorCode, ex.Message);
            }
        }

        /// <summary>
        /// Returns an ADDRESS_LIST corresponding to a given hostname.
        /// </summary>
        /// <param name="sHostname">The hostname to look up.</param>
        /// <returns>The linked DNS IP addresses.</returns>
        public static string GetIpFromHostname(string sHostname) {
            try {
                IPHostEntry ipHostEntry = Dns.GetHostEntry(sHostname);
                var sIps = "";
                foreach (var ip in ipHostEntry.AddressList) {
                    sIps += ip.ToString() + ";";
                }
                // Drops the trailing separator; an empty address list leaves an empty string.
                if (sIps.EndsWith(";")) {
                    sIps = sIps.Substring(0, sIps.Length - 1);
                }
                return sIps;
            } catch (System.Net.Sockets.SocketException ex) {
                return string.Format(Properties.Resources.IDS_DNS_ERROR, ex.ErrorCode, ex.Message);
            }
        }

        /// <summary>
        /// Checks if there exists a DNS blacklist entry for an IP address.
        /// </summary>
        /// <param name="sIpAddress">The IP address to check.</param>
        /// <param name="sDnsServer">The blacklist server to use.</param>
        /// <returns></returns>
        public static bool LookupIpAddress(string sIpAddress, string sDnsServer) {
            var bLookupSuccessful = false;
            var sCompletedIP = "";
            IPAddress hostAddress;
            if (IPAddress.TryParse(sIpAddress, out hostAddress)) {
                var aryIP = hostAddress.GetAddressBytes();
                // Only four-byte addresses are checked, so IPv6 input always returns false.
                if (aryIP.Length == 4) //IPv4 vs Ipv6 is probably a bad idea because who knows how many Ipv6 dns servers exist.
                {
                    sCompletedIP = string.Format("{0}.{1}.{2}.{3}.{4}", aryIP[3], aryIP[2], aryIP[1], aryIP[0], sDnsServer);
                    // Any resolved record counts as a listing; every exception, including a
                    // not-found answer, yields false.
                    try {
                        Dns.GetHostEntry(sCompletedIP);
                        bLookupSuccessful = true;
                    } catch { }
                }
            }
            return bLookupSuccessful;
        }

        /// <summary>
        /// Checks if there exists a DNS blacklist entry for a host name.
        /// </summary>
        /// <param name="sHostname">The host name to check.</param>
        /// <param name="sDnsServer">The blacklist server to use.</param>
        /// <returns></returns>
        public static bool LookupHostname(string sHostname, string sDnsServer) {
            var bLookupSuccessful = false;
            // Host names are queried as-is, prefixed to the blacklist zone without reversal.
            var sCompletedHostname = string.Format("{0}.{1}", sHostname, sDnsServer);

            // Any failure to resolve is treated as not listed.
            try {
                Dns.GetHostEntry(sCompletedHostname);
                bLookupSuccessful = true;
            } catch { }

            return bLookupSuccessful;
        }
    }
}
