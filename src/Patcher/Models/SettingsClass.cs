/*
 * Registers the patcher in the current user's 32-bit registry view and lists the subkeys under the
 * application's key. The constructor runs ReadSetting, which calls Save, so creating an instance
 * already writes the patcher's version, executable location and name under a Patcher subkey. Guids
 * reads the registry again on every access and keeps no cache. Registry failures are swallowed
 * throughout, so callers get an empty array or nothing happens, and no exception reaches them.
 */
namespace Garlarel.SubLinker.Patcher.Models
{
    using System;
    using System.Reflection;
    using Microsoft.Win32;

    internal class SettingsClass
    {

        #region Constructors
        public SettingsClass()
        {
            this.ReadSetting();
        }
        #endregion

        #region Public properties
        public string[] Guids
        {
            get
            {
                try
                {
                    var rootRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
                    var path = $"Software\\Fendaren\\SubLinker";
                    var regKey = rootRegistryKey.OpenSubKey(path);
                    // A missing key means nothing is registered yet, so an empty array is returned
                    // rather than null.
                    if (regKey == null)
                    {
                        return new string[] { };
                    }
                    // Returns subkey names, not values; after Save has run, the Patcher subkey is
                    // among them.
                    return regKey.GetSubKeyNames();
                }
                catch (Exception)
                {
                    return new string[] { };
                }
            }
        }

        #endregion

        #region Public methods

        public void Save()
        {
            try
            {
                var rootRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
                var path = $"Software\\Fendaren\\SubLinker\\Patcher";
                // The key is opened writable; when it is absent, CreateSubKey builds the whole
                // path, including any missing parent keys.
                var regKey = rootRegistryKey.OpenSubKey(path, true);
                if (regKey == null)
                {
                    regKey = rootRegistryKey.CreateSubKey(path);
                }
                regKey.SetValue("version", Assembly.GetExecutingAssembly().GetName().Version.ToString());
                regKey.SetValue("path", Assembly.GetExecutingAssembly().Location);
                regKey.SetValue("name", "Patcher");
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Private methods

        private void ReadSetting()
        {
            try
            {
                this.Save();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Booleans pass through and strings match true or false ignoring case; anything else,
        /// including null, blank text or text such as "1", yields false.
        /// </summary>
        private bool GetBool(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj is bool)
            {
                return (bool)obj;
            }
            if (obj is bool?)
            {
                var nullableBool = obj as bool?;
                if (nullableBool.HasValue)
                {
                    return nullableBool.Value;
                }
            }
            if (obj is string)
            {
                var text = obj as string;
                if (string.IsNullOrWhiteSpace(text))
                {
                    return false;
                }
                if (string.Compare(text, "false", true) == 0)
                {
                    return false;
                }
                if (string.Compare(text, "true", true) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
