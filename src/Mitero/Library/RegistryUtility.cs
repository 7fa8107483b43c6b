/*
 * Static helpers for the 64-bit view of the machine-wide registry root. Each method takes the
 * shared root from Registry.LocalMachine and sets its SamDesired access mask: read for queries,
 * all access for changes. It then opens or creates the target key by path, acts on it, and closes
 * both the key and the root. The root object is shared by every call, so each method sets its own
 * mask before opening a key. A missing key never raises an error: reads give false or an empty
 * string, and changes do nothing.
 */
using System;
using Microsoft.Win32;

namespace Mitero.Library
{
    /// <summary>
    /// Registry utility to working with local  machine registry 
    /// </summary>
    public class RegistryUtility
    {

        /// <summary>
        /// Query whether registry key exists
        /// </summary>
        /// <param name="key">Registry key to query</param>
        /// <returns>Returns true if registry key exists</returns>
        public static bool KeyExists(string key)
        {
            var exists = false;
            var rk = Mitero.Library.Registry.LocalMachine;
            rk.SamDesired = RegSAM.WOW64_64Key | RegSAM.Read;

            if (rk != null)
            {
                // Opening read-only is enough for the test, and a null result leaves exists false.
                var sv = rk.OpenSubKey(key, false);

                if (sv != null)
                {
                    // The handle is only needed to prove the key is there, so it is closed at
                    // once.
                    sv.Close();
                    exists = true;
                }

                rk.Close();
            }

            return exists;
        }


        /// <summary>
        /// Get string value from a registry key
        /// </summary>
        /// <param name="key">The registry key</param>
        /// <param name="name">The name of the value</param>
        /// <returns>Returns the value if the key exists, otherwise returns empty string</returns>
        public static string GetStringValue(string key, string name)
        {
            // Stays empty when either the key or the value is missing, so callers cannot tell a
            // missing value from a stored empty string.
            var sret = string.Empty;
            var rk = Mitero.Library.Registry.LocalMachine;

            if (rk != null)
            {
                rk.SamDesired = RegSAM.WOW64_64Key | RegSAM.Read;
                var sv = rk.OpenSubKey(key, false);
                
                if (sv != null)
                {
                    sv.SamDesired = RegSAM.WOW64_64Key | RegSAM.Read;
                    var retObj = sv.GetValue(name);

                    if (retObj != null)
                    {
                        // The value is returned through ToString whatever kind it is stored as.
                        sret = retObj.ToString();
                    }

                    sv.Close();
                }

                rk.Close();
            }

            return sret;
        }


        /// <summary>
        /// Write a string value to the registry
        /// </summary>
        /// <param name="key">The name of the registry key</param>
        /// <param name="name">The name of the value</param>
        /// <param name="value">The value to write</param>
        public static void WriteStringValue(string key, string name, string value)
        {
            var rk = Mitero.Library.Registry.LocalMachine;

            if (rk != null)
            {
                rk.SamDesired = RegSAM.WOW64_64Key | RegSAM.AllAccess;

                // Opened writable, and the key must already exist because this method never
                // creates it; call CreateSubKey first or the write is silently skipped.
                RegistryKey sv = rk.OpenSubKey(key, true);

                if (sv != null)
                {
                    rk.SamDesired = RegSAM.WOW64_64Key | RegSAM.AllAccess;

                    sv.SetValue(name, value, RegistryValueKind.String);

                    sv.Close();
                }

                rk.Close();
            }
        }


        /// <summary>
        /// Writes an unsigned 32-bit value to an existing key; like WriteStringValue it does
        /// nothing when the key is missing.
        /// </summary>
        public static void WriteDWORDValue(string key, string name, UInt32 value)
        {
            var rk = Mitero.Library.Registry.LocalMachine;

            if (rk != null)
            {
                rk.SamDesired = RegSAM.WOW64_64Key | RegSAM.AllAccess;
   
                RegistryKey sv = rk.OpenSubKey(key, true);

                if (sv != null)
                {
                    sv.SamDesired = RegSAM.WOW64_64Key | RegSAM.AllAccess;

                    // Stored with the DWord kind, so any UInt32 from 0 to 4294967295 fits.
                    sv.SetValue(name, value, RegistryValueKind.DWord);

                    sv.Close();
                }

                rk.Close();
            }
        }

        /// <summary>
        /// Create sub key
        /// </summary>
        /// <param name="key">The registry key</param>
        public static void CreateSubKey(string key)
        {
            var rk = Mitero.Library.Registry.LocalMachine;

            if (rk != null)
            {
                 rk.SamDesired = RegSAM.WOW64_64Key | RegSAM.AllAccess;

                // The whole path is created under the root in one call, and the returned handle is
                // only closed.
                var nkey = rk.CreateSubKey(key);

                if (nkey != null)
                {
                    nkey.Close();
                }

                rk.Close();
            }
        }

        /// <summary>
        /// Creates subKey beneath an existing key; unlike the one-argument overload, nothing is
        /// created when key itself is missing.
        /// </summary>
        public static void CreateSubKey(string key, string subKey)
        {
            var rk = Mitero.Library.Registry.LocalMachine;

            if (rk != null)
            {
                rk.SamDesired = RegSAM.WOW64_64Key | RegSAM.AllAccess;

                var mkey = rk.OpenSubKey(key, true);

                if (mkey != null)
                {
                    var nkey = mkey.CreateSubKey(subKey);

                    if (nkey != null)
                    {
                        nkey.Close();
                    }

                    mkey.Close();
                }

                rk.Close();
            }
        }

        /// <summary>
        /// Delete registry key tree
        /// </summary>
        /// <param name="key">The registry key to query</param>
        /// <param name="subKey">The registry key to delete</param>
        public static void DeleteSubKeyTree(string key, string subKey)
        {
            var rk = Mitero.Library.Registry.LocalMachine;

            if (rk != null)
            {
                rk.SamDesired = RegSAM.WOW64_64Key | RegSAM.AllAccess;

                RegistryKey mkey = rk.OpenSubKey(key, true);

                if (mkey != null)
                {
                    mkey.SamDesired = RegSAM.WOW64_64Key | RegSAM.AllAccess;

                    // Removes subKey together with every key beneath it, while the parent key
                    // stays.
                    mkey.DeleteSubKeyTree(subKey);

                    mkey.Close();
                }

                rk.Close();
            }
        }

        /// <summary>
        /// Set permission to a key
        /// </summary>
        /// <param name="key">The registry key to query</param>
        public static void SetPermissions(string key)
        {    
            var rk = Mitero.Library.Registry.LocalMachine;

            if (rk != null)
            {
                rk.SamDesired = RegSAM.WOW64_64Key | RegSAM.AllAccess;
                // Opened writable so that SetSecurity can be applied to it; a missing key is
                // skipped.
                var subkey = rk.OpenSubKey(key, true);
                if (subkey != null)
                {
                    subkey.SamDesired = RegSAM.WOW64_64Key | RegSAM.AllAccess;
                    subkey.SetSecurity();

                    subkey.Close();
                }

                rk.Close();
            }
        }

    }
}
