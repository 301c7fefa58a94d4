/*
 * Checks CIpHelper's external address query, private-range test and four-octet validation.
 */
using Allador.Net;
using Xunit;

namespace Allador.Net.Tests {
    public class CIpHelperTests {
        [Fact]
        public void GetMyExternalIp_AsksTheService() {
            // stubs/run points the service's name at stubs/whatismyip.py on this machine.
            Assert.Equal("127.0.0.1", CIpHelper.GetMyExternalIp());
        }

        [Theory]
        [InlineData("10.1.2.3", false)]
        [InlineData("172.15.0.1", true)]
        [InlineData("172.16.0.1", false)]
        [InlineData("172.31.255.255", false)]
        [InlineData("172.32.0.1", true)]
        [InlineData("192.168.1.1", false)]
        public void IsRoutable_PrivateRangesAreNot(string sIpAddress, bool bExpected) {
            Assert.Equal(bExpected, CIpHelper.IsRoutable(sIpAddress));
        }

        /// <summary>
        /// Each false case breaks one rule: three octets, an octet above 255, or a non-digit.
        /// </summary>
        [Theory]
        [InlineData("192.168.0.1", true)]
        [InlineData("1.2.3", false)]
        [InlineData("1.2.3.256", false)]
        [InlineData("1.2.a.4", false)]
        public void ValidateIpAddress_NeedsFourOctets(string sIpAddress, bool bExpected) {
            Assert.Equal(bExpected, CIpHelper.ValidateIpAddress(sIpAddress));
        }
    }
}
