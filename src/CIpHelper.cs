using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Allador.Net {
    /// <summary>
    /// A handful of methods for dealing with IP addresses.
    /// </summary>
    public static class CIpHelper {
        /// <summary>
        /// Gets the HTTP response of http://www.whatismyip.com/automation/n09230945.asp which 
        /// relates to the clients external IP address.
        /// </summary>
        /// <returns>The client's external IP address as reported to the service or an empty string if no IP was found.</returns>
        public static string GetMyExternalIp() {
            var sMyExternalIp = "";
            string sWhatIsMyIpAutomationService = "http://www.whatismyip.com/automation/n09230945.asp";
            // The pattern accepts empty or out-of-range octets, so the first dotted match is
            // returned unchecked.
            string sIpMatchPattern = @"\d*\.\d*\.\d*\.\d*";
            using WebClient wcClient = new WebClient();
            UTF8Encoding utfEncoding = new UTF8Encoding();
            var sResultText = "";
            // Only WebException is caught; other failures propagate to the caller.
            try {
                sResultText = utfEncoding.GetString(wcClient.DownloadData(sWhatIsMyIpAutomationService));
                Regex reIPMatcher = new Regex(sIpMatchPattern);
                var mMatches = reIPMatcher.Match(sResultText);
                if (mMatches.Success) {
                    sMyExternalIp = mMatches.Value;
                }
            } catch (WebException ex) {
                Console.Write(ex.ToString());
            }
            return sMyExternalIp;
        }

        /// <summary>
        /// Determines if an external address is routable.
        /// </summary>
        /// <param name="sIpAddress">The IpAddress to evaluate.</param>
        /// <returns>True if routable and false if not.</returns>
        public static bool IsRoutable(string sIpAddress) {
            // Unparseable input is not routable.
            var bRoutable = false;
            IPAddress hostAddress;
            if (IPAddress.TryParse(sIpAddress, out hostAddress)) {
                bRoutable = true;
                var aryIP = hostAddress.GetAddressBytes();
                // Checks the private ranges 10/8, 172.16/12 and 192.168/16; for an IPv6 address
                // these compare its first two bytes.
                if (aryIP[0] == 10)
                    bRoutable = false;
                else if (aryIP[0] == 172 && aryIP[1] >= 16 && aryIP[1] <= 31)
                    bRoutable = false;
                else if (aryIP[0] == 192 && aryIP[1] == 168)
                    bRoutable = false;
            }
            return bRoutable;
        }

        /// <summary>
        /// Looks to see if a given IPAddress is valid or not.
        /// </summary>
        /// <param name="sIpAddress">The IP to validate.</param>
        /// <returns>True if valid and false if not.</returns>
        public static bool ValidateIpAddress(string sIpAddress) {
            var bValid = false;
            var aryOctets = sIpAddress.Split('.');
            if (aryOctets.Length == 4) {
                bValid = true;
                foreach (var octet in aryOctets) {
                    // All parts are parsed even after a failure, and the result stays false once
                    // any part fails.
                    bValid &= byte.TryParse(octet, out _);
                }
            }
            return bValid;
        }
    }
}
