/*
 * Checks that a licence file's fields are parsed but that activation and status both fail, writing
 * no settings file. It also checks that, with neither a licence nor a demo, the commands get the
 * no-licence message.
 */
using System.IO;
using Mitero.Licensing;
using Mitero.RevitXT;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    public class LicensingTests
    {
        [Fact]
        public void LicenceFileIsReadButActivationIsRefused()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var file = Path.Combine(dir, "license.lic");
            // The serial line has spaces around '=', and the parsed Serial comes back without
            // them.
            File.WriteAllLines(file, new[] { "Name=Jo Doe", "Email=jo@example.com", "Company=Acme", "Serial = ABCD-1234" });

            var model = Licenca.ReadLicenseFile(file, Msg.REVIT_MODULE_ID);
            Assert.Equal("ABCD-1234", model.Serial);
            Assert.Equal("Acme", model.Company);

            var lic = new Licenca { Url = Msg.SERVER_URL, Path = Path.Combine(dir, "Settings_tools.xml") };
            Assert.False(lic.TryActivateLic(file, Msg.VALIDATION_KEY, Msg.DEMO_KEY_REVIT_15, Msg.REVIT_MODULE_ID));
            Assert.False(lic.Status(Msg.VALIDATION_KEY, Msg.DEMO_KEY_REVIT_15, Msg.REVIT_MODULE_ID));
            Assert.False(File.Exists(lic.Path));
        }

        [Fact]
        public void NoLicenceAndNoDemoMeansTheCommandsAreRefused()
        {
            Assert.False(Msg.License);
            Assert.False(Msg.LicLib.IsDemoLicense);
            Assert.Equal("No license for Mitero Toolkit for Revit. Please contact your dealer.", Msg.NoLicenseMsg());
        }
    }
}
