/*
 * Managed counterparts of Win32 security and registry types. SECURITY_INFORMATION uses a uint base
 * because ProtectedDacl, 0x80000000, does not fit in an int; its flags combine, so Owner | Dacl is
 * 5. RegSAM holds registry access masks: WOW64_Res is the union of the two view flags, and Read
 * and Execute share one value, so that value cannot be turned back into a single name. The structs
 * use C#'s default sequential layout, so their field order must follow the native definitions.
 */
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Runtime.InteropServices;

namespace Mitero.Library
{
    /// <summary>
    /// Options for specifying the security information to set on an object.
    /// </summary>
    [System.Flags]
    public enum SECURITY_INFORMATION :
        uint
    {
        /// <summary>
        /// Setting the owner of an object.
        /// </summary>
        Owner = 1,
        /// <summary>
        /// Setting the group of an object.
        /// </summary>
        Group = 2,
        /// <summary>
        /// Setting the discretionary access control list (DACL) of an
        /// object.
        /// </summary>
        Dacl = 4,
        /// <summary>
        /// Setting the system access control list (SACL) of an object.
        /// </summary>
        Sacl = 8,
        /// <summary>
        /// Setting unprotected DACL information.
        /// </summary>
        UnprotectedDacl = 0x20000000,
        /// <summary>
        /// Setting unprotected SACL information.
        /// </summary>
        UnprotectedSacl = 0x10000000,
        /// <summary>
        /// Setting protected DACL information.
        /// </summary>
        ProtectedDacl = 0x80000000,
        /// <summary>
        /// Setting protected SACL information.
        /// </summary>
        ProtectedSacl = 0x40000000
    }

    /// <summary>
    /// Access rights for registry keys.
    /// </summary>
    [System.Flags]
    public enum RegSAM :
        int
    {
        /// <summary>
        /// Required to query the values of a registry key.
        /// </summary>
        QueryValue = 0x00000001,
        /// <summary>
        /// Required to create, delete, or set a registry value.
        /// </summary>
        SetValue = 0x00000002,
        /// <summary>
        /// Required to create a subkey of a registry key.
        /// </summary>
        CreateSubKey = 0x00000004,
        /// <summary>
        /// Required to enumerate the subkeys of a registry key.
        /// </summary>
        EnumerateSubKeys = 0x00000008,
        /// <summary>
        /// Required to request change notifications for a registry key or
        /// for subkeys of a registry key.
        /// </summary>
        Notify = 0x00000010,
        /// <summary>
        /// Reserved for system use.
        /// </summary>
        CreateLink = 0x00000020,
        /// <summary>
        /// Indicates that an application on 64-bit Windows should operate on
        /// the 32-bit registry view.
        /// </summary>
        WOW64_32Key = 0x00000200,
        /// <summary>
        /// Indicates that an application on 64-bit Windows should operate on
        /// the 64-bit registry view.
        /// </summary>
        WOW64_64Key = 0x00000100,
        /// <summary>
        /// Combines the 32-bit and 64-bit registry view flags.
        /// </summary>
        WOW64_Res = 0x00000300,
        /// <summary>
        /// Combines the STANDARD_RIGHTS_READ, KEY_QUERY_VALUE,
        /// KEY_ENUMERATE_SUB_KEYS, and KEY_NOTIFY values.
        /// </summary>
        Read = 0x00020019,
        /// <summary>
        /// Combines the STANDARD_RIGHTS_WRITE, KEY_SET_VALUE, and
        /// KEY_CREATE_SUB_KEY access rights.
        /// </summary>
        Write = 0x00020006,
        /// <summary>
        /// Equivalent to KEY_READ.
        /// </summary>
        Execute = 0x00020019,
        /// <summary>
        /// Combines the KEY_QUERY_VALUE, KEY_ENUMERATE_SUB_KEYS, KEY_NOTIFY,
        /// KEY_CREATE_SUB_KEY, KEY_CREATE_LINK, and KEY_SET_VALUE access
        /// rights, plus all the standard access rights except
        /// SYNCHRONIZE.
        /// </summary>
        AllAccess = 0x000F003F
    }

    /// <summary>
    /// Values follow the Win32 registry type codes, so 5 and 6 have no member. Inside this
    /// namespace this enum hides Microsoft.Win32.RegistryValueKind, which is imported above, so
    /// unqualified uses here refer to this enum.
    /// </summary>
    internal enum RegistryValueKind
    {
        Unknown = 0,
        String = 1,
        // Summary:
        //     A registry string that contains unexpanded references to environment variables
        //     that are expanded when the value is retrieved.
        ExpandString = 2,
        // Summary:
        //     Binary data in any form.
        Binary = 3,
        // Summary:
        //     A 32-bit binary number.
        DWord = 4,
        // Summary:
        //     An array of null-terminated strings, terminated by two null characters.
        MultiString = 7
    }

    /// <summary>
    /// Matches the Win32 ACL_SIZE_INFORMATION layout: the number of entries in an ACL, plus its
    /// used and free bytes.
    /// </summary>
    internal struct ACL_SIZE_INFORMATION
    {
        public uint AceCount;
        public uint AclBytesInUse;
        public uint AclBytesFree;
    }

    /// <summary>
    /// Trustee is embedded by value, so its five fields sit inline after the three uint fields
    /// rather than behind a pointer.
    /// </summary>
    internal struct EXPLICIT_ACCESS
    {
        /// <summary>
        /// Holds an access mask such as the RegSAM rights; it is stored as uint while RegSAM uses
        /// int, so assigning one needs a cast.
        /// </summary>
        public uint grfAccessPermissions;
        public uint grfAccessMode;
        public uint grfInheritance;
        public TRUSTEE Trustee;
    }

    /// <summary>
    /// Field order follows the native absolute-format security descriptor. The four IntPtr fields
    /// are raw addresses whose memory this struct neither owns nor frees, and their width follows
    /// the process bitness.
    /// </summary>
    internal struct SECURITY_DESCRIPTOR
    {
        public byte revision;
        public byte size;
        public short control;
        public System.IntPtr owner;
        public System.IntPtr group;
        public System.IntPtr sacl;
        public System.IntPtr dacl;
    }

    public struct SidIdentifierAuthority
    {
        /// <summary>
        /// Marshalled inline as six bytes rather than as a pointer to an array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6, ArraySubType = UnmanagedType.I1)]
        public byte[] Value;
    }

    /// <summary>
    /// TrusteeForm tells native code how to read ptstrName: as a name string or as a pointer, such
    /// as a SID.
    /// </summary>
    internal struct TRUSTEE
    {
        public System.IntPtr pMultipleTrustee;
        public int MultipleTrusteeOperation;
        public int TrusteeForm;
        public int TrusteeType;
        public System.IntPtr ptstrName;
    }
}
