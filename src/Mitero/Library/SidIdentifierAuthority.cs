/*
 * Identifier authority of a SID, marshalled inline as a fixed six-byte array.
 */
using System.Runtime.InteropServices;


namespace Mitero.Library
{
	public struct SidIdentifierAuthority
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6, ArraySubType = UnmanagedType.I1)]
		public byte[] Value;
	}
}
