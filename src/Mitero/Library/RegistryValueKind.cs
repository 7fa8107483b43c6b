/*
 * Registry value kinds whose numbers match the native registry type codes; values 5 and 6 have no
 * member.
 */
using System;

namespace Mitero.Library
{
    internal enum RegistryValueKind
    {
        Unknown = 0,
        String = 1,
        ExpandString = 2,
        Binary = 3, //REG_BINARY
        DWord = 4,  //REG_DWORD+REG_DWORD_LITTLE_ENDIAN, REG_DWORD_BIG_ENDIAN is not supported by framework.
        MultiString = 7,
    }
}
