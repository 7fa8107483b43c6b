/*
 * Carries the name, email, company and serial for a license file, together with an activation id
 * fixed at construction.
 */
namespace Mitero.Licensing
{
    public class LicenseFileModel
    {
        private int _activationId;
        public LicenseFileModel(int activationId) 
        {
            this._activationId = activationId;
        }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Company { get; set; }
        public string Serial { get; set; }
    }
}
