/*
 * Stand-in for the LogicNP CryptoLicensing library and the licence service it talks to. It holds a
 * licence code and a validation key but validates none, and every activation sent to the service
 * is answered with an error: no licence or demo is ever granted.
 */
namespace LogicNP.CryptoLicensing
{
    public enum LicenseStatus
    {
        NotValidated,
        Valid,
        InValid
    }

    public class CryptoLicense
    {
        public CryptoLicense(string licenseCode, string validationKey)
        {
            LicenseCode = licenseCode;
            ValidationKey = validationKey;
        }

        public string LicenseCode { get; private set; }

        public string ValidationKey { get; private set; }

        public string LicenseServiceURL { get; set; }

        public LicenseStatus Status
        {
            get { return LicenseStatus.InValid; }
        }

        public string Activate(string activationUrl)
        {
            return "ERROR: The licence service refused the activation.";
        }
    }
}
