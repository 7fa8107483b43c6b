/*
 * Security descriptor layout: revision and size bytes, control bits, then owner, group, SACL and
 * DACL pointers.
 */
using System;

namespace Mitero.Library
{
	internal struct SECURITY_DESCRIPTOR
	{
		public byte revision;
		public byte size;
		public short control; 
		public IntPtr owner; 
		public IntPtr group; 
		public IntPtr sacl; 
		public IntPtr dacl;
	}
}
