using Decryption.Version4;
using Xunit;

namespace Tests
{
    public class LicenseTests
    {
        private sealed class Manager : LManager4 { }

        [Fact]
        public void KeyThatDoesNotDecodeIsRejected()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, LManager4.cLicenseKeyFileName), "0A1B2C3D4E5F");
            File.WriteAllText(Path.Combine(folder, LManager4.cLicenseInfoFileName), "{\"LicenseKeyHash\":\"x\"}");
            var manager = new Manager { Valid = true };

            manager.ReadLicenseFiles(folder);

            Assert.False(manager.Valid);
            Assert.Equal(0, manager.FullLInfo.Quantity);
        }

        [Fact]
        public void DaysUsedCountFromTheEarlierDate()
        {
            string app = "Tests " + Guid.NewGuid().ToString("N");
            var manager = new Manager();

            Assert.Equal(10, manager.GetDaysUsed(app, DateTime.Now.AddDays(-10).AddHours(-1)));
            Assert.Equal(0, manager.GetDaysUsed(app, DateTime.Now.AddDays(1)));
        }
    }
}
