/*
 * Flags choosing which parts of a security descriptor a call reads or sets; the high bits govern
 * protection from inherited entries.
 */
using System;

namespace Mitero.Library
{
	[Flags]
	public enum SECURITY_INFORMATION : uint 
	{
		Owner = 0x00000001, 
		Group = 0x00000002, 
		Dacl = 0x00000004, 
		Sacl = 0x00000008, 
		ProtectedDacl = 0x80000000, 
		ProtectedSacl = 0x40000000, 
		UnprotectedDacl = 0x20000000, 
		UnprotectedSacl = 0x10000000
	}
}
