/*
 * Installs a portable copy of the product when the Portable configuration section allows it, and
 * removes one again. Register validates the setup file, runs it into a temporary directory with a
 * five-minute limit and copies the extracted program folder to targetDir. It then writes instance
 * settings into targetDir, and server settings, license and master database into targetDir's
 * parent. Errors come back as ObbenixErrors values, and exceptions are logged and mapped to
 * ProcedureFail. Unregister deletes targetDir.
 */
using System.Configuration;
using IxtaVik.Shared.Helpers;

namespace IxtaVik;

public class PortableConfiguration : ConfigurationSection
{
    [ConfigurationProperty("Allow")]
    [ConfigurationCollection(typeof(bool), AddItemName = "Allow")]
    public bool Allow
    {
        get
        {
            return (bool)this["Allow"];
        }
    }

    [ConfigurationProperty("Version")]
    [ConfigurationCollection(typeof(string), AddItemName = "Version")]
    public string Version
    {
        get
        {
            return this["Version"] as string;
        }
    }

    public Version GetVersion()
    {
        // Parses the Version string with System.Version, which throws when the string is null or
        // not in a form such as 1.2.3.4.
        return new Version(Version);
    }

    public static PortableConfiguration GetConfig()
    {
        // Falls back to a new, unconfigured section when the configuration has no Portable
        // section, so callers never receive null.
        return (PortableConfiguration)ConfigurationManager.GetSection("Portable") ?? new PortableConfiguration();
    }
}

public static class RegisterPortable
{
    public static ObbenixErrors Register(string setupPath, ObbenixInstance instance, string targetDir, bool isx64Mode = true)
    {
        try
        {
            // Permission is checked before the setup file is examined or anything is written.
            if (!PortableConfiguration.GetConfig().Allow)
                return ObbenixErrors.NoPermission;
            // fi is kept for its ProductVersion, which goes into the instance settings below.
            var checkError = TzSetupUtils.CheckSetupFile(setupPath, out var fi);
            if (checkError != ObbenixErrors.Ok)
            {
                TzTypesSettings.LogMessage("RegisterPortable", $"CheckSetupFile error: {checkError}");
                return checkError;
            }
            string dir = TzTypesSettings.GetTempDirectory();
            string setupArgs = TzTypesSettings.SetupFilePathArgs(false, true, dir);
            TzTypesSettings.LogMessage("RegisterPortable", "Run: '" + setupPath + "' " + setupArgs);
            var process = ProcessHelper.Start(setupPath, setupArgs ?? "");
            // Waits 300000 ms (five minutes); on timeout the setup process is killed and
            // Procedure1 is returned without copying anything.
            if (!process.WaitForExit((int)TimeSpan.FromMinutes(5).TotalMilliseconds))
            {
                process.Kill();
                return ObbenixErrors.Procedure1; ;
            }
            // The setup is expected to have extracted into this subfolder of the temp directory;
            // if it is absent, nothing is copied.
            string tempPath = Path.Combine(dir, "program files\\Obbenix");
            if (!Directory.Exists(tempPath))
            {
                string error = "Temp target directory not exists";
                TzTypesSettings.LogMessage("RegisterPortable", error);
                return ObbenixErrors.Path2;
            }
            TzTypesSettings.LogMessage("RegisterPortable", "Move obbenix files to '" + targetDir + "'");
            TzFileUtils.CopyFolder(tempPath, targetDir);

            // Settings, license and master database go into the parent of targetDir, so a target
            // of C:\Apps\Obbenix puts them in C:\Apps.
            var commonPath = Path.GetDirectoryName(targetDir);
            var settings = new ObbenixSettings();
            settings.Instance = instance.Name;
            settings.AppPath = targetDir;
            settings.AppDataPath = commonPath;
            settings.CommonPath = commonPath;
            settings.ProductVersion = fi.ProductVersion;
            settings.ServerPort = instance.ServerPort;
            settings.RestApiPort = instance.RestApiPort;
            settings.SetupKind = "Portable";
            if (TzTypesSettings.WithGAC)
            {
                // The global WithGAC flag is turned off and saved before the instance settings are
                // written.
                TzTypesSettings.WithGAC = false; //Without GAC for Portable
                TzTypesSettings.Save();
            }
            settings.Save(Path.Combine(targetDir, ".Obbenix"));
            string serverSetting = Path.Combine(commonPath, "ObbenixServerSettings.xml");
            var obbenixServerSettings = TzSettings.LoadSettings<TzServerSettings>();
            // The server settings file written beside the install lists only this one instance.
            obbenixServerSettings.Instances.Clear();
            obbenixServerSettings.Instances.Add(instance);
            obbenixServerSettings.Save(false, serverSetting);
            string licPath = Path.Combine(commonPath, "license.lic");
            // License and master database are copied only when the source exists and the
            // destination does not, so existing copies are kept.
            if (File.Exists(TzTypesSettings.LicFilePath) && !File.Exists(licPath))
                File.Copy(TzTypesSettings.LicFilePath, licPath);
            string dbPath = Path.Combine(commonPath, "ObbenixMaster.db");
            if (File.Exists(TzTypesSettings.MasterDBFilePath) && !File.Exists(dbPath))
                File.Copy(TzTypesSettings.MasterDBFilePath, dbPath);
            return ObbenixErrors.Ok;
        }
        catch (Exception ex)
        {
            // Any exception, including one from the copy or the settings writes, ends here; files
            // already copied stay in place.
            string error = ex.Message;
            TzTypesSettings.LogMessage("RegisterPortable", error);
            return ObbenixErrors.ProcedureFail;
        }
    }

    public static ObbenixErrors Unregister(ObbenixInstance instance, string targetDir)
    {
        try
        {
            // Only targetDir is removed; the settings, license and database that Register wrote
            // into its parent are left.
            TzFileUtils.DeleteDirectory(targetDir);
            return ObbenixErrors.Ok;
        }
        catch (Exception ex)
        {
            string error = ex.Message;
            TzTypesSettings.LogMessage("UnregisterPortable", error);
            return ObbenixErrors.ProcedureFail;
        }
    }
}
