/*
 * Registry access-rights flags that combine with bitwise OR. The WOW64 bits select the 32-bit or
 * 64-bit registry view, WOW64_Res is both bits together, and Read and Execute share one value.
 */
using System;

namespace Mitero.Library
{
    [Flags]
    public enum RegSAM
    {
        QueryValue = 0x00000001,
        SetValue = 0x00000002,
        CreateSubKey = 0x00000004,
        EnumerateSubKeys = 0x00000008,
        Notify = 0x00000010,
        CreateLink = 0x00000020,
        WOW64_32Key = 0x00000200,
        WOW64_64Key = 0x00000100,
        WOW64_Res = 0x00000300,
        Read = 131097,
        Write = 131078,
        Execute = 131097,
        AllAccess = 983103,
    }
}
