/*
 * Checks CDnsLookup against the fixed resolver setup. Failed reverse and forward lookups come back
 * as text starting with "DNS error " rather than as exceptions. Several forward addresses are
 * joined with semicolons, and both blacklist checks answer true only for entries listed in
 * bl.test.
 */
using Allador.Net;
using Xunit;

namespace Allador.Net.Tests {
    // Run through stubs/run, whose hosts file holds the bl.test zone and two.test.
    public class CDnsLookupTests {
        [Fact]
        public void GetHostnameFromIp_ResolvesOrGivesErrorText() {
            Assert.Equal("localhost", CDnsLookup.GetHostnameFromIp("127.0.0.1"));
            Assert.StartsWith("DNS error ", CDnsLookup.GetHostnameFromIp("192.0.2.1"));
        }

        [Fact]
        public void GetIpFromHostname_JoinsAddressesOrGivesErrorText() {
            // localhost may map to several addresses, so only membership is checked.
            Assert.Contains("127.0.0.1", CDnsLookup.GetIpFromHostname("localhost").Split(';'));
            Assert.Equal("127.0.0.4;127.0.0.5", CDnsLookup.GetIpFromHostname("two.test"));
            // The .invalid domain is reserved and never resolves.
            Assert.StartsWith("DNS error ", CDnsLookup.GetIpFromHostname("nosuch.invalid"));
        }

        /// <summary>
        /// IPv6 and unparsable input give false rather than an exception.
        /// </summary>
        [Theory]
        [InlineData("127.0.0.2", true)]
        [InlineData("127.0.0.3", false)]
        [InlineData("::1", false)]
        [InlineData("no address", false)]
        public void LookupIpAddress_FindsListedIPv4Only(string sIpAddress, bool bExpected) {
            Assert.Equal(bExpected, CDnsLookup.LookupIpAddress(sIpAddress, "bl.test"));
        }

        [Theory]
        [InlineData("spam.test", true)]
        [InlineData("ham.test", false)]
        public void LookupHostname_FindsListedName(string sHostname, bool bExpected) {
            Assert.Equal(bExpected, CDnsLookup.LookupHostname(sHostname, "bl.test"));
        }
    }
}
