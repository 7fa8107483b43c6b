/*
 * Names the user or group in an EXPLICIT_ACCESS; TrusteeForm says how ptstrName is to be read.
 */
using System;


namespace Mitero.Library
{
    internal struct TRUSTEE
    {
        public IntPtr pMultipleTrustee;
        public int MultipleTrusteeOperation;
        public int TrusteeForm;
        public int TrusteeType;
        public IntPtr ptstrName;
    }
}
