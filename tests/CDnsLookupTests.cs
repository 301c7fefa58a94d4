using Allador.Net;
using Xunit;

namespace Allador.Net.Tests {
    public class CDnsLookupTests {
        [Fact]
        public void GetHostnameFromIp_ResolvesOrGivesErrorText() {
            Assert.Equal("localhost", CDnsLookup.GetHostnameFromIp("127.0.0.1"));
            Assert.StartsWith("DNS error ", CDnsLookup.GetHostnameFromIp("192.0.2.1"));
        }

        [Fact]
        public void GetIpFromHostname_JoinsAddressesOrGivesErrorText() {
            Assert.Contains("127.0.0.1", CDnsLookup.GetIpFromHostname("localhost").Split(';'));
            Assert.StartsWith("DNS error ", CDnsLookup.GetIpFromHostname("nosuch.invalid"));
        }
    }
}
