/*
 * Holds one server-settings object of type T and loads or saves it from memory, a JSON file or an
 * XML-backed settings class. The abstract base owns the field and a lock. LoadSettings and
 * SaveSettings take that lock and call the subclass hooks. The Settings getter reads the field
 * under the same lock, so a read never overlaps a load or save that is in progress.
 */
using System;
using System.IO;
using IxtaVik;

namespace JalraRex.Configurations
{
    public abstract class BaseSettingsProvider<T> : ISettingsProvider<T>, ISettingsProvider where T : IServerSettings

    {
        /// <summary>
        /// Subclass hooks already run inside this lock, so they do not need to take it again.
        /// </summary>
        protected readonly object _syncSettings = new object();

        /// <summary>
        /// Stays unset until the first LoadSettings; until then Settings returns the default value
        /// of T.
        /// </summary>
        protected T _serverSettings;

        public T Settings
        {
            get
            {
                lock (_syncSettings)
                    return _serverSettings;
            }
        }

        /// <summary>
        /// Forwards to the typed getter, so callers that use the non-generic interface also read
        /// under the lock.
        /// </summary>
        IServerSettings ISettingsProvider.Settings => Settings;

        public void LoadSettings()
        {
            lock (_syncSettings)
                OnLoadSettings();
        }

        public void SaveSettings()
        {
            lock (_syncSettings)
                OnSaveSettings();
        }

        protected abstract void OnLoadSettings();
        protected abstract void OnSaveSettings();
    }

    public class InMemorySettingsProvider<T> : BaseSettingsProvider<T> where T : IServerSettings, new()
    {
        protected override void OnLoadSettings()
        {
            // Only the first load builds defaults. Later loads keep the existing object and any
            // changes made to it, and because saving does nothing, those changes never leave
            // memory.
            if (_serverSettings == null)
            {
                // create new instance
                _serverSettings = new T();
                _serverSettings.Current.AutoShrinkDB = false;
                _serverSettings.Current.AutoBackupDB = false;
                _serverSettings.Current.AutoCreateDB = true;
                _serverSettings.Current.SendSystemInfo = false;
                _serverSettings.Current.AllowRemoteConnections = true;
            }
        }

        protected override void OnSaveSettings() { }
    }

    public class InMemoryTestSettingsProvider : BaseSettingsProvider<TzServerSettings>
    {
        protected override void OnLoadSettings()
        {
            if (_serverSettings == null)
            {
                // create new instance
                _serverSettings = new TzServerSettings();
                var instance = _serverSettings.Current;
                instance.AutoShrinkDB = false;
                instance.AutoBackupDB = false;
                instance.AutoCreateDB = true;
                instance.SendSystemInfo = false;
                // Unlike the generic in-memory provider, this one also adds the default Current
                // instance to Instances and does not set AllowRemoteConnections.
                _serverSettings.Instances.Add(instance);
            }
        }

        protected override void OnSaveSettings() { }
    }

    public class JsonSettingsProvider<T> : BaseSettingsProvider<T> where T : IServerSettings, new()
    {
        /// <summary>
        /// The field is static for each closed generic type, but every T resolves to the same file
        /// name under AppDataDirectory.
        /// </summary>
        private static string _settingsPath = Path.Combine(
            TzTypesSettings.AppDataDirectory,
            "ServerSettings.json");

        protected override void OnLoadSettings()
        {
            if (File.Exists(_settingsPath))
            {
                var json = File.ReadAllText(_settingsPath, System.Text.Encoding.UTF8);
                _serverSettings = new ObbenixObjectSerializer().Deserialize<T>(json);
            }

            // Runs when the file is missing or deserializes to null. If the file is missing but an
            // earlier load filled the field, that earlier object is kept instead of defaults.
            if (_serverSettings == null)
            {
                // create new instance
                _serverSettings = new T();
                _serverSettings.Current.AutoShrinkDB = false;
                _serverSettings.Current.AutoBackupDB = false;
                _serverSettings.Current.AutoCreateDB = true;
                _serverSettings.Current.SendSystemInfo = false;
                _serverSettings.Current.AllowRemoteConnections = true;
            }
        }

        protected override void OnSaveSettings()
        {
            var json = new ObbenixObjectSerializer().Serialize(_serverSettings!);
            // Replaces the whole file with UTF-8 JSON on each save.
            File.WriteAllText(_settingsPath, json, System.Text.Encoding.UTF8);
        }
    }

    public class XmlSettingsProvider : BaseSettingsProvider<TzServerSettings>
    {
        public XmlSettingsProvider()
        {
        }

        protected override void OnLoadSettings()
        {
            // The first call passes false and is used only to test Exists. When Exists is true,
            // the settings are loaded again with default arguments and that result replaces the
            // first one.
            _serverSettings = TzServerSettings.LoadSettings<TzServerSettings>(false);
            if (_serverSettings.Exists)
            {
                _serverSettings = TzServerSettings.LoadSettings<TzServerSettings>();
            }
        }

        protected override void OnSaveSettings()
        {
            if (_serverSettings == null)
                return;
            var server = _serverSettings as TzServerSettings;
            // The property pattern matches only a non-null object whose MasterRSAP is null. In
            // that case a random GUID string becomes the master password before saving.
            if (server is { MasterRSAP: null })
            {
                server.MasterPassword = Guid.NewGuid().ToString();
            }

            // TzSettings.Save writes the file as it is; the master password is kept protected in MasterRSAP.
            _serverSettings.Save();
        }
    }
}
