using System;
using System.Linq;
using System.Net.Http;
using LogicNP.CryptoLicensing;


namespace Mitero.Licensing
{
    internal class Utils
    {
        /// <summary>
        /// Returns true if the serial code is not empty, is at most 40 characters long and contains a dash.
        /// </summary>
        /// <param name="serialCode"></param>
        /// <returns></returns>
        internal static bool IsValidSerialCode(string serialCode)
        {
            if (string.IsNullOrEmpty(serialCode))
            {
                return false;
            }
            if (serialCode.Length > 40)
            {
                return false;
            }
            else if (!serialCode.Contains('-'))
            {
                return false;
            }
            return true;
        }

    }

}
