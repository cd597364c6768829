using CysaVik;
using Decryption.Version4;
using Xunit;

namespace Tests
{
    public class LicenseTests
    {
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void WithoutKeyTheDemoPeriodRunsAndTheUsedDaysAreCounted()
        {
            string app = "Tests " + Guid.NewGuid().ToString("N");
            var manager = new AEPLManager();

            manager.ReadLicenseFilesAndNotify(NewFolder());

            Assert.False(manager.Valid);
            Assert.True(manager.IsValidOrInDemoPeriod(app, DateTime.Now.AddDays(-10).AddHours(-1)));
            Assert.Equal(10, manager.GetDaysUsed(app, DateTime.Now.AddDays(-10).AddHours(-1)));
            // The GUI counts under the program's registry key: the same days as the runner.
            Assert.Equal(10, manager.GetDaysUsed("", DateTime.Now.AddDays(-10).AddHours(-1), true, @"HKEY_CURRENT_USER\Software\SollaRia\" + app));
            Assert.False(manager.IsValidOrInDemoPeriod(app, DateTime.Now.AddDays(-31)));
        }

        [Fact]
        public void KeyThatDoesNotDecodeIsRejected()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, LManager4.cLicenseKeyFileName), "0A1B2C3D4E5F");
            File.WriteAllText(Path.Combine(folder, LManager4.cLicenseInfoFileName), "{\"LicenseKeyHash\":\"x\"}");
            var manager = new AEPLManager { Valid = true };
            bool notified = false;
            manager.LicenseChanged += (_, _) => notified = true;

            manager.ReadLicenseFilesAndNotify(folder);

            Assert.True(notified);
            Assert.False(manager.Valid);
            Assert.Equal(0, manager.FullLInfo.Quantity);
        }

        [Fact]
        public void LicenseKeyHashBelongsToItsKeyOnly()
        {
            string hash = HashProvider.GetLicenseKeyHash("AB12CD");

            Assert.True(HashProvider.VerifyHash("AB12CD", hash.ToUpperInvariant()));
            Assert.False(HashProvider.VerifyHash("AB12CE", hash));
            Assert.False(HashProvider.VerifyHash("AB12CD", ""));
        }
    }
}
