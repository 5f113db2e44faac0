using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace IxtaVik
{
    public static partial class TzTypesSettings
    {
        /// <summary>The backup file the user chose last (the backup and restore screens start from it).</summary>
        public static string BackupPath { get; set; }

        /// <summary>The folder backups go to by default: "Backup" in the data directory (created on request).</summary>
        public static string GetDefaultBackupDir(bool create)
        {
            string dir = Path.Combine(DataDirectory, "Backup");
            if (create)
                Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The backup file of a database: in the folder and with the extension of the last backup
        /// (the default folder and ".backup" before the first), named after the database.
        /// </summary>
        public static string GetBackupPath(string database)
        {
            string dir = string.IsNullOrEmpty(BackupPath) ? GetDefaultBackupDir(false) : Path.GetDirectoryName(BackupPath);
            string ext = string.IsNullOrEmpty(BackupPath) || !Path.HasExtension(BackupPath) ? ".backup" : Path.GetExtension(BackupPath);
            string name = string.IsNullOrEmpty(database) ? Path.GetFileNameWithoutExtension(BackupPath ?? "Obbenix") : database;
            return Path.Combine(dir, name + ext);
        }

        /// <summary>The setup program a portable instance runs from (the instance screens pass it by reference to the file choice).</summary>
        public static string CurrentSetupPath;

        /// <summary>The name of an instance's server as its settings are kept ("Obbenix Server\\name"; the main server without a name).</summary>
        public static string GetFullInstanceName(string name) => "Obbenix Server" + (string.IsNullOrEmpty(name) ? string.Empty : "\\" + name);

        /// <summary>The databases of SQL Server itself, which the database lists may hide.</summary>
        public static ICollection<string> SystemDatabases { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "master", "model", "msdb", "tempdb" };
    }

    public static partial class TzUtils
    {
        /// <summary>Moves the file, replacing a file of the target name.</summary>
        public static void MoveFile(string path, string target)
        {
            if (File.Exists(target))
                File.Delete(target);
            File.Move(path, target);
        }

        /// <summary>Packs the file into the zip archive zipPath (one entry, named as the file) and returns zipPath.</summary>
        public static string ZipFile(string path, string zipPath)
        {
            using (var zip = new ZipArchive(File.Create(zipPath), ZipArchiveMode.Create))
            using (var entry = zip.CreateEntry(Path.GetFileName(path)).Open())
            using (var file = File.OpenRead(path))
                file.CopyTo(entry);
            return zipPath;
        }

        /// <summary>Unpacks the first file of the zip archive to filePath (replacing a file there only with overwrite) and returns filePath.</summary>
        public static string UnZipFile(string zipPath, string filePath, bool overwrite = false)
        {
            using (ZipArchive zip = System.IO.Compression.ZipFile.OpenRead(zipPath))
            {
                ZipArchiveEntry entry = zip.Entries.First(e => e.Name.Length > 0);
                entry.ExtractToFile(filePath, overwrite);
            }
            return filePath;
        }

        /// <summary>The names of the files and folders at the root of the zip archive.</summary>
        public static string[] GetRootEntryNames(string zipPath)
        {
            using (ZipArchive zip = System.IO.Compression.ZipFile.OpenRead(zipPath))
                return zip.Entries.Select(e => e.FullName.Replace('\\', '/').Split('/')[0]).Where(n => n.Length > 0).Distinct().ToArray();
        }
    }
}
