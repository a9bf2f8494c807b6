using DeployLX.Licensing.v4;
using Xunit;

namespace Elrivik.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void RefusedLicenceIsPassedOnAndLeavesTrialWithoutSerial()
        {
            var licence = new LicenseHelper();

            Assert.Throws<NoLicenseException>(() => licence.Check(true));
            Assert.True(licence.IsTrial);
            Assert.Equal(string.Empty, licence.GetSerialNumber());
            Assert.Throws<NoLicenseException>(() => licence.ReShowRegistrationForm());
        }
    }
}
