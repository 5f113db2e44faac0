/*
 * Extension methods that find, add, remove and update named instances in the server settings. Add
 * and remove reload the settings first, change the Instances list, then save. Update works on the
 * settings already loaded, copies the given fields into the matching entry, saves, and can then
 * run a handler. Every failure is logged with the method name and rethrown to the caller.
 */
using System;
using JalraRex.Configurations;
using IxtaVik;


namespace JalraRex
{
    public static class SettingsExtension
    {
        /// <summary>
        /// Returns Instance with specified name
        /// </summary>
        /// <param name="instanceName"></param>
        /// <returns>Instance or null</returns>
        public static ObbenixInstance GetInstanceByName(this IServerSettings settings, string instanceName)
        {
            // List.Find returns null when no instance matches the name.
            return settings.Instances.Find(x => x.NameIs(instanceName));
        }

    }


    public static class SettingsProviderExtension
    {
        /// <summary>
        /// Returns Instance with specified name
        /// </summary>
        /// <param name="instanceName"></param>
        /// <returns>Instance or null</returns>
        public static ObbenixInstance GetInstanceByName(this ISettingsProvider settingsProvider, string instanceName)
        {
            return settingsProvider.Settings.GetInstanceByName(instanceName);
        }

        /// <summary>
        /// Save new instance with specified settings
        /// </summary>
        /// <param name="instance"></param>
        /// <exception cref="Exception"></exception>
        public static void NewInstanceSettings(this ISettingsProvider settingsProvider, ObbenixInstance instance)
        {
            try
            {
                // Reloading first means the duplicate check and the save act on the stored
                // settings, not a stale copy.
                settingsProvider.LoadSettings();
                IServerSettings xml = settingsProvider.Settings;

                foreach (ObbenixInstance item in xml.Instances)
                {
                    if (item.NameIs(instance.Name))
                    {
                        // A matching name rejects the whole add before anything is saved.
                        throw new Exception("Obbenix Instance '" + instance.Name + "' allready exists");
                    }
                }
                // A clone is stored rather than the caller's object itself.
                ObbenixInstance tmp = instance.Clone();

                xml.Instances.Add(tmp);

                settingsProvider.SaveSettings();
            }
            catch (Exception ex)
            {
                TzTypesSettings.LogException(nameof(SettingsProviderExtension) + "." + nameof(NewInstanceSettings), ex);
                // throw without an argument keeps the original stack trace after logging.
                throw;
            }
        }

        /// <summary>
        /// Remove instance
        /// </summary>
        /// <param name="instanceName"></param>
        /// <exception cref="Exception"></exception>
        public static void RemoveInstanceSettings(this ISettingsProvider settingsProvider, string instanceName)
        {
            try
            {
                settingsProvider.LoadSettings();
                IServerSettings xml = settingsProvider.Settings;

                foreach (ObbenixInstance item in xml.Instances)
                {
                    if (item.NameIs(instanceName))
                    {
                        // Removing inside the foreach is safe only because the loop returns
                        // straight after saving.
                        xml.Instances.Remove(item);
                        settingsProvider.SaveSettings();
                        return;
                    }
                }
                throw new Exception($"Obbenix Instance '{instanceName}' not found");
            }
            catch (Exception ex)
            {
                TzTypesSettings.LogException(nameof(SettingsProviderExtension) + "." + nameof(RemoveInstanceSettings), ex);
                throw;
            }
        }

        /// <summary>
        /// Save specified settings
        /// </summary>
        /// <param name="instance"></param>
        /// <exception cref="Exception"></exception>
        public static void SaveInstanceSettings(this ISettingsProvider settingsProvider, ObbenixInstance instance, Action<ObbenixInstance> dbSettingsHandler = null)
        {
            try
            {
                // Unlike the add and remove methods, no reload happens here, so the update lands
                // on whatever settings are currently in memory.
                foreach (ObbenixInstance item in settingsProvider.Settings.Instances)
                {
                    if (item.NameIs(instance.Name))
                    {
                        // Copies the caller's fields onto the stored entry, leaving the entry
                        // object itself in the list.
                        TzIxtaVikHelper.CopyFieldsTo(instance, item, false);

                        settingsProvider.SaveSettings();
                        if (dbSettingsHandler != null)
                        {
                            // The handler runs only after the save succeeds and receives the
                            // caller's instance.
                            dbSettingsHandler(instance);
                        }
                        return;
                    }
                }
                throw new Exception($"Obbenix Instance '{instance.Name}' not found");
            }
            catch (Exception ex)
            {
                TzTypesSettings.LogException(nameof(SettingsProviderExtension) + "." + nameof(SaveInstanceSettings), ex);
                throw;
            }
        }
    }

}
