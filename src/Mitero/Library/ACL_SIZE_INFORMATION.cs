/*
 * Receives the entry count and the used and free byte sizes of an access control list.
 */
namespace Mitero.Library
{
	internal struct ACL_SIZE_INFORMATION
	{
		public uint AceCount; 
		public uint AclBytesInUse; 
		public uint AclBytesFree; 
	}
}
