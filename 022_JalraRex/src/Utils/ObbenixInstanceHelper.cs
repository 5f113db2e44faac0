using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IxtaVik;
using JalraRex.Configurations;

namespace JalraRex.Utils
{
    /// <summary>
    /// The server instances of this installation, as the server settings list them: each runs as
    /// its own server process ("OBBENIX Server.exe -instance=name"; the default instance without
    /// the argument) and keeps its files in its own common application folder.
    /// </summary>
    public static class ObbenixInstanceHelper
    {
        const string ServerExecutable = "OBBENIX Server.exe";

        static ISettingsProvider Provider => ServerServiceLocator.SettingsProvider;

        /// <summary>Copies of the configured instances, each with its running state looked up.</summary>
        public static List<ObbenixInstance> GetInstances()
        {
            var instances = Provider.Settings.Instances.Select(i => new ObbenixInstance(i)).ToList();
            foreach (var instance in instances)
                instance.FindProcess();
            return instances;
        }

        /// <summary>The folder of each instance, by instance name ("" for the default instance).</summary>
        public static Dictionary<string, string> GetCommonAppDirectories() =>
            Provider.Settings.Instances.GroupBy(i => i.Name ?? string.Empty, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => TzTypesSettings.GetCommonAppDirectory(g.Key), StringComparer.OrdinalIgnoreCase);

        /// <summary>The name as an instance may carry it; msg tells why a name is refused (also when it is taken).</summary>
        public static string CheckInstanceName(string instanceName, out string msg)
        {
            string name = ObbenixInstance.CheckName(instanceName, out msg);
            if (string.IsNullOrEmpty(msg) && Provider.GetInstanceByName(name) != null)
                msg = TzLocalization.CreateText(312100, "Obbenix Instance '{0}' already exists", name);
            return name;
        }

        public static void NewInstance(ObbenixInstance instance, out string msg)
        {
            msg = null;
            try
            {
                Provider.NewInstanceSettings(instance);
                Directory.CreateDirectory(TzTypesSettings.GetCommonAppDirectory(instance.Name));
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
        }

        public static bool EditInstance(string name, ref string aliasName, bool autoStart, bool portable, string setupPath, out string msg)
        {
            msg = null;
            ObbenixInstance stored = Provider.GetInstanceByName(name);
            if (stored == null)
            {
                msg = $"Obbenix Instance '{name}' not found";
                return false;
            }
            ObbenixInstance instance = stored.Clone();
            aliasName = string.IsNullOrWhiteSpace(aliasName) ? instance.AliasName : aliasName.Trim();
            instance.AliasName = aliasName;
            instance.AutoStart = autoStart;
            instance.Portable = portable;
            instance.SetupPath = setupPath ?? string.Empty;
            try
            {
                Provider.SaveInstanceSettings(instance);
                return true;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>Starts the server process of the instance unless it runs already.</summary>
        public static bool StartInstance(string instanceName, out string msg)
        {
            msg = null;
            ObbenixInstance instance = Provider.GetInstanceByName(instanceName);
            if (instance == null)
            {
                msg = $"Obbenix Instance '{instanceName}' not found";
                return false;
            }
            if (instance.FindProcess() != null)
                return true;
            try
            {
                string arguments = string.IsNullOrEmpty(instance.Name) ? string.Empty : "-instance=" + instance.Name.ToLowerInvariant();
                Process.Start(new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, ServerExecutable), arguments) { UseShellExecute = false });
                return true;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>Ends the server process of the instance; true when none runs afterwards.</summary>
        public static bool StopInstance(string instanceName, out string msg)
        {
            msg = null;
            ObbenixInstance instance = Provider.GetInstanceByName(instanceName);
            int? processID = instance?.FindProcess();
            if (processID == null)
                return true;
            try
            {
                using (Process process = Process.GetProcessById(processID.Value))
                {
                    process.Kill();
                    process.WaitForExit(30000);
                }
                return true;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>Stops the instance and removes it from the settings, with its folder when asked; its databases stay unless removeDB.</summary>
        public static async Task<CommandErrorMessage> RemoveInstanceAsync(string instanceName, bool removeDB, bool removeFiles)
        {
            var result = new CommandErrorMessage();
            ObbenixInstance instance = Provider.GetInstanceByName(instanceName);
            if (instance == null)
            {
                result.Error = TzCommandError.InvalidArguments;
                result.Message = $"Obbenix Instance '{instanceName}' not found";
                return result;
            }
            if (!StopInstance(instanceName, out string msg))
            {
                result.Error = TzCommandError.InvalidOperation;
                result.Message = msg;
                return result;
            }
            if (removeDB)
            {
                var sqlManager = ServerServiceLocator.CreateSqlManager();
                foreach (ObbenixDB db in instance.GetDatabases(onlyWorkable: false, withMaster: true))
                    await sqlManager.DeleteDBAsync(db.Database);
            }
            Provider.RemoveInstanceSettings(instance.Name);
            string folder = TzTypesSettings.GetCommonAppDirectory(instance.Name);
            if (removeFiles && !string.IsNullOrEmpty(instance.Name) && Directory.Exists(folder))
                Directory.Delete(folder, true);
            return result;
        }
    }
}
