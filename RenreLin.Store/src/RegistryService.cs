/*
 * Keeps per-user settings in the registry under Software\RenreLin: the selected environment id,
 * and one UsePaging flag for each environment. Readers return null or false instead of throwing,
 * so a missing key, a missing value or a value of the wrong type all read as an unset setting.
 */
using Microsoft.Win32;
using System;

namespace RenreLin.Store
{
    /// <summary>
    /// Values live under HKEY_CURRENT_USER\Software\RenreLin, so each Windows user has their
    /// own settings. Every failure is swallowed.
    /// </summary>
    public static class RegistryService
    {
        /// <summary>
        /// Opens HKCU\Software writable, then creates RenreLin or opens it if it already exists;
        /// returns null when either step throws.
        /// </summary>
        private static RegistryKey CreateKey()
        {
            try
            {
                RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software", true);
                regKey = regKey.CreateSubKey("RenreLin");
                return regKey;
            }
            catch (Exception) { }
            return null;
        }

        public static void SetCurrentEnvironment(int environmentId)
        {
            try
            {
                RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software", true);
                regKey = regKey.OpenSubKey("RenreLin", true);
                if (regKey == null) {
                    regKey = CreateKey();
                }

                // An int is written as a DWORD value; if CreateKey returned null, the resulting
                // exception is caught and nothing is stored.
                regKey.SetValue("Environment", environmentId);
            }
            catch (Exception) { }
        }

        public static int? GetCurrentEnvironment()
        {
            try
            {
                RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software", true);
                regKey = regKey.OpenSubKey("RenreLin", true);
                if (regKey == null) {
                    return null;
                }

                // Unboxing needs a DWORD: a missing value (null) or one stored as text throws, and
                // the catch turns that into null.
                return (int)regKey.GetValue("Environment");
            }
            catch (Exception) { }
            return null;
        }

        public static bool GetEnvironmentUsePaging(int environmentId)
        {
            try
            {
                RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software", true);
                regKey = regKey.OpenSubKey("RenreLin", true);
                // Each environment has its own subkey named by its id, so environmentId 7 reads
                // Software\RenreLin\7.
                regKey = regKey.OpenSubKey($"{environmentId}", true);
                if (regKey == null)
                {
                    return false;
                }

                // bool.Parse accepts only "True" or "False" in any letter case; other text or a
                // missing value throws and yields false.
                return bool.Parse(regKey.GetValue("UsePaging").ToString());
            }
            catch (Exception) { }
            return false;
        }
    }
}
