/*
 * Holds shared handles to the machine-wide and per-user registry roots, built once when the type
 * is initialised and used by RegistryUtility. Also declares an ACL header layout for native
 * interop.
 */
using System;
using System.Security.AccessControl;
using System.Runtime.InteropServices;

namespace Mitero.Library
{
    /// <summary>
    /// Represents a key-level node in the Windows registry. This class is a registry
    /// encapsulation.
    /// </summary>
    internal sealed class Registry
    {
        /// <summary>
        /// The private constructor leaves only the static root fields for use.
        /// </summary>
        private Registry()
        {
        }

        /// <summary>
        /// A single instance is shared by all callers, so a SamDesired value set by one call stays
        /// on it for the next.
        /// </summary>
        public static readonly RegistryKey LocalMachine = new RegistryKey(0x80000002, "HKEY_LOCAL_MACHINE", true, true);
        public static readonly RegistryKey CurrentUser = new RegistryKey(0x80000001, "HKEY_CURRENT_USER", true, true);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ACL
    {
        public byte AclRevision;   // Revision of the ACL format. Use ACL_REVISION.
        public byte Sbz1;          // Zero (padding to align the next field on a DWORD boundary).
        public UInt16 AclSize;     // Size in bytes of this ACL structure.
        public UInt16 AceCount;    // The number of ACEs in the ACL.
        public UInt16 Sbz2;        // Zero (padding to make this structure 32 bits).
        /// <summary>
        /// Computed once from the marshalled layout of the fields above.
        /// </summary>
        public static readonly int SizeOf = Marshal.SizeOf(typeof(ACL));
    }
}
