/*
 * Holds three per-user values (a last update check date, a last backup date and an integer mode),
 * read and written through ApplicationSettingsBase's string indexer. Each getter casts the stored
 * object, so a property's key and its type must match those of its attribute.
 */
using System;
using System.Configuration;

namespace EasyAccounting.Properties
{
    /// <summary>
    /// The user's settings, kept by the framework in the user's configuration file; Save writes
    /// them there.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one shared instance, so calls to it from several threads are
        /// serialized.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("2000-01-01")]
        public DateTime LastCheckUpdate
        {
            get { return (DateTime)this["LastCheckUpdate"]; }
            set { this["LastCheckUpdate"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("2000-01-01")]
        public DateTime LastBackup
        {
            get { return (DateTime)this["LastBackup"]; }
            set { this["LastBackup"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int InactiveMode
        {
            get { return (int)this["InactiveMode"]; }
            set { this["InactiveMode"] = value; }
        }
    }
}
