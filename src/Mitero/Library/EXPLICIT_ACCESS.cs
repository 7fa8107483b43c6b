/*
 * Pairs access rights, access mode and inheritance flags with one embedded TRUSTEE.
 */
namespace Mitero.Library
{
    internal struct EXPLICIT_ACCESS
    {
        public uint grfAccessPermissions;
        public uint grfAccessMode;
        public uint grfInheritance;
        public TRUSTEE Trustee;
    }
}
