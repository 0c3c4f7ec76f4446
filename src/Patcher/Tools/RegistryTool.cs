/*
 * Reads and writes single named values under per-GUID subkeys of the application's key in the
 * current user's 32-bit registry view. Both methods share one root key, opened once for the type.
 * A missing key ends in null or no write, and exceptions go to the supplied logger.
 */
namespace Garlarel.SubLinker.Patcher.Tools
{
    using Microsoft.Win32;
    using log4net;
    internal static class RegistryTool
    {
        #region Private Fields

        private static readonly RegistryKey rootRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
        private static readonly string partialKey = "Software\\Fendaren\\SubLinker";

        #endregion

        #region Public Methods

        public static object ReadValue(string guid, string name, ILog logger)
        {
            try
            {
                // The format puts partialKey first, so guid "abc" gives partialKey\abc.
                var regpath = string.Format(@"{1}\{0}", guid, partialKey);
                var registryKey = rootRegistryKey.OpenSubKey(regpath, true);
                if (registryKey == null)
                {
                    return null;
                }
                return registryKey.GetValue(name);
            }
            catch (System.Exception ex)
            {
                logger.LogException(ex, "");
                return null;
            }
        }

        public static void SetValue(string guid, string name, object value, ILog logger)
        {
            try
            {
                var regpath = string.Format(@"{1}\{0}", guid, partialKey);
                var registryKey = rootRegistryKey.OpenSubKey(regpath, true);
                // A missing subkey is not created, so a value is written only for a GUID whose key
                // already exists.
                if (registryKey == null)
                {
                    return;
                }
                registryKey.SetValue(name, value);
            }
            catch (System.Exception ex)
            {
                logger.LogException(ex, "");
                return;
            }
        }
        #endregion
    }
}
