/*
 * Holds the per-user connection values and the polling interval in ApplicationSettingsBase's
 * property table. Each property reads and writes one entry under a string key, and the getter
 * casts it back to its type.
 */
using System.Configuration;

namespace CRM.Solution.Import.Status.Properties
{
    /// <summary>
    /// User settings kept between runs by Save(). CheckInterval is in milliseconds.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one shared instance so that reads and writes through Default are
        /// locked, and every caller sees the same values.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string OrgUrl
        {
            // The key must match the property name, because the base class looks the setting up by
            // that name and throws when none is found.
            get { return (string)this["OrgUrl"]; }
            set { this["OrgUrl"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Domain
        {
            get { return (string)this["Domain"]; }
            set { this["Domain"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Login
        {
            get { return (string)this["Login"]; }
            set { this["Login"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Password
        {
            get { return (string)this["Password"]; }
            set { this["Password"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("5000")]
        public int CheckInterval
        {
            // The default text "5000" is converted to an int when first read, so this cast gets a
            // number even before anything is saved.
            get { return (int)this["CheckInterval"]; }
            set { this["CheckInterval"] = value; }
        }
    }
}
