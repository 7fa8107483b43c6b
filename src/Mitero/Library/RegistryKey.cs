/*
 * A registry key opened in the view that its SamDesired mask asks for (the 64-bit view unless
 * WOW64_32Key is set), on top of the framework's registry classes. Registry holds the two roots.
 */
using System.Security.AccessControl;
using System.Security.Principal;
using Win32 = Microsoft.Win32;

namespace Mitero.Library
{
    /// <summary>
    /// Holds a hive value, a path and a lazily opened framework key; the path is used only to build
    /// child paths, while handles come from Open or from the parent's OpenSubKey and CreateSubKey.
    /// </summary>
    internal sealed class RegistryKey
    {
        private readonly uint _hkey;
        private readonly string _name;
        private readonly bool _writable;
        private readonly bool _isRoot;
        private Win32.RegistryKey _key;

        public RegistryKey(uint hkey, string name, bool writable, bool isRoot)
        {
            _hkey = hkey;
            _name = name;
            _writable = writable;
            _isRoot = isRoot;
        }

        public RegSAM SamDesired { get; set; }

        public RegistryKey OpenSubKey(string name, bool writable)
        {
            var key = Open().OpenSubKey(name, writable);
            // A missing subkey gives null instead of a wrapper; a found one carries the parent's
            // view mask and already holds its handle, so Open does not open the base key for it.
            return key == null ? null : new RegistryKey(_hkey, _name + "\\" + name, writable, false) { SamDesired = SamDesired, _key = key };
        }

        public RegistryKey CreateSubKey(string name)
        {
            // Opens the subkey for writing, creating it when absent, and hands that handle to the
            // new wrapper.
            return new RegistryKey(_hkey, _name + "\\" + name, true, false) { SamDesired = SamDesired, _key = Open().CreateSubKey(name) };
        }

        public void DeleteSubKeyTree(string name)
        {
            Open().DeleteSubKeyTree(name, false);
        }

        public object GetValue(string name)
        {
            return Open().GetValue(name);
        }

        public void SetValue(string name, object value, RegistryValueKind kind)
        {
            Open().SetValue(name, value, (Win32.RegistryValueKind)kind);
        }

        /// <summary>
        /// Gives every user full control of this key.
        /// </summary>
        public void SetSecurity()
        {
            var security = new RegistrySecurity();
            // WorldSid is the everyone group; ContainerInherit lets subkeys created under this key
            // take the same rule.
            security.AddAccessRule(new RegistryAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), RegistryRights.FullControl,
                InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow));
            Open().SetAccessControl(security);
        }

        public void Close()
        {
            // Releases the handle once; a second call finds null and does nothing.
            if (_key != null)
            {
                _key.Close();
                _key = null;
            }
        }

        private Win32.RegistryKey Open()
        {
            if (_key == null)
            {
                // The hive is CurrentUser only for 0x80000001 and LocalMachine for any other
                // value; the view is the 32-bit one only when the WOW64_32Key bit is set in
                // SamDesired.
                var hive = _hkey == 0x80000001 ? Win32.RegistryHive.CurrentUser : Win32.RegistryHive.LocalMachine;
                var view = (SamDesired & RegSAM.WOW64_32Key) == RegSAM.WOW64_32Key ? Win32.RegistryView.Registry32 : Win32.RegistryView.Registry64;
                _key = Win32.RegistryKey.OpenBaseKey(hive, view);
            }
            return _key;
        }
    }
}
