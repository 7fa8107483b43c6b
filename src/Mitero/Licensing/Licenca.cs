/*
 * The licence client. A module's licence code, once activated, is kept in the settings file at
 * Path; Status validates it through CryptoLicensing. Activation reads the licence file (Name=,
 * Email=, Company=, Serial= lines), sends it to the licence server at Url and keeps the code that
 * the server answers. A demo runs only while the demo key validates.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LogicNP.CryptoLicensing;
using Mitero.LicService.Library;

namespace Mitero.Licensing
{
    public class Licenca
    {
        public string Url { get; set; }

        /// <summary>
        /// The settings file that keeps the activated licence codes; %AppDomainAppPath% stands for
        /// the application's base folder.
        /// </summary>
        public string Path { get; set; }

        public bool IsDemoLicense { get; private set; }

        /// <summary>
        /// True only when a code stored for this module exists in the settings file and
        /// CryptoLicensing reports it Valid against validationKey; a missing path, file or license
        /// element gives false.
        /// </summary>
        public bool Status(string validationKey, string demoKey, int moduleId)
        {
            var code = ReadLicenseCode(moduleId);
            return code != null && IsValid(code, validationKey);
        }

        /// <summary>
        /// The demo state is the validity of demoKey itself: daysLeft is always set to 0, and
        /// isExpired is the inverse of the result, which is also kept in IsDemoLicense.
        /// </summary>
        public bool CheckDemo(string validationKey, string demoKey, out int daysLeft, out bool isExpired)
        {
            IsDemoLicense = IsValid(demoKey, validationKey);
            daysLeft = 0;
            isExpired = !IsDemoLicense;
            return IsDemoLicense;
        }

        public bool TryActivateLic(string licenseFile, string validationKey, string demoKey, int moduleId)
        {
            var model = ReadLicenseFile(licenseFile, moduleId);
            // Activation needs an existing licence file, a serial that Utils.IsValidSerialCode
            // accepts and a server Url; otherwise nothing is sent.
            if (model == null || !Utils.IsValidSerialCode(model.Serial) || string.IsNullOrEmpty(Url))
            {
                return false;
            }

            // The activation path plus the escaped serial is resolved against Url as a relative
            // URI, so whether Url ends in a slash decides if its last path segment is kept.
            var activationUrl = new Uri(new Uri(Url), Config.GetActivationUrl() + Uri.EscapeDataString(model.Serial)).ToString();
            var reply = ActivationDto.Create(new CryptoLicense(null, validationKey) { LicenseServiceURL = Url }.Activate(activationUrl));
            // The server's answer is checked locally with the same validationKey; only a valid
            // code is stored, and only then is the demo flag cleared.
            if (reply.HasErrors || !IsValid(reply.LicenseCode, validationKey))
            {
                return false;
            }

            SaveLicenseCode(moduleId, reply.LicenseCode);
            IsDemoLicense = false;
            return true;
        }

        private static bool IsValid(string code, string validationKey)
        {
            return new CryptoLicense(code, validationKey).Status == LicenseStatus.Valid;
        }

        internal static LicenseFileModel ReadLicenseFile(string licenseFile, int moduleId)
        {
            if (!File.Exists(licenseFile))
            {
                return null;
            }

            var model = new LicenseFileModel(moduleId);
            // Lines are trimmed and matched by prefix in the order name, email, company, then any
            // serial prefix; the text after the prefix is the value, and a later line for the same
            // field overwrites an earlier one.
            foreach (var line in File.ReadAllLines(licenseFile).Select(l => l.Trim()))
            {
                if (line.StartsWith(LicenseEnums.NAME_FIELD)) model.Name = line.Substring(LicenseEnums.NAME_FIELD.Length).Trim();
                else if (line.StartsWith(LicenseEnums.EMAIL_FIELD)) model.Email = line.Substring(LicenseEnums.EMAIL_FIELD.Length).Trim();
                else if (line.StartsWith(LicenseEnums.COMPANY_FIELD)) model.Company = line.Substring(LicenseEnums.COMPANY_FIELD.Length).Trim();
                else
                {
                    var prefix = LicenseEnums.SERIAL_STRINGS.FirstOrDefault(s => line.StartsWith(s));
                    if (prefix != null) model.Serial = line.Substring(prefix.Length).Trim();
                }
            }
            return model;
        }

        private string SettingsFile()
        {
            // Null when Path is empty; otherwise the placeholder is replaced with the
            // application's base folder.
            return string.IsNullOrEmpty(Path) ? null : Path.Replace("%AppDomainAppPath%", AppDomain.CurrentDomain.BaseDirectory);
        }

        private XElement LicenseElement(XDocument settings, int moduleId)
        {
            // Compares the module attribute as text with moduleId; with duplicate elements only
            // the first counts.
            return settings.Root.Elements("license").FirstOrDefault(e => (string)e.Attribute("module") == moduleId.ToString());
        }

        private string ReadLicenseCode(int moduleId)
        {
            var file = SettingsFile();
            if (file == null || !File.Exists(file))
            {
                return null;
            }
            var element = LicenseElement(XDocument.Load(file), moduleId);
            return element == null ? null : element.Value;
        }

        private void SaveLicenseCode(int moduleId, string code)
        {
            var file = SettingsFile();
            // A missing settings file starts as an empty settings root; an existing element for
            // the module has its text replaced instead of a second one being added.
            var settings = File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("settings"));
            var element = LicenseElement(settings, moduleId);
            if (element == null)
            {
                element = new XElement("license", new XAttribute("module", moduleId));
                settings.Root.Add(element);
            }
            element.Value = code;
            // Creates the folder first so that Save works on a first activation.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            settings.Save(file);
        }
    }
}
