/*
 * Stores license objects as one file each in a shared directory and reads them back. The file
 * holds either plain JSON or a byte form produced by cntibv, depending on the flag of a
 * LicenseEncryptionAttribute on the derived type. File names combine an optional version, a
 * product name, the type name and a fixed extension, and Save, Get and Delete all find that file
 * through GetFilePath. Loading checks the file exists, reads it, deserializes it with Json.NET and
 * then checks expiry, and Get and GetAll also drop instances whose IsValid is false. Most failures
 * are logged and turned into a null result or an early return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// A generic base for licenses stored locally, with
    /// JSON serialization and deserialization and file handling.
    /// </summary>
    /// <typeparam name="T">The derived license type.</typeparam>
    internal abstract class LicenseFileBase<T> where T : LicenseFileBase<T>
    {
        /// <summary>
        /// Whether this license can be used.
        /// </summary>
        [JsonIgnore] public abstract bool IsValid { get; }

        /// <summary>
        /// Called by SaveTo just before serialization; its result is stored in Checksum and so
        /// written into the saved file.
        /// </summary>
        public abstract string ComputeChecksum();

        /// <summary>
        /// The main business model.
        /// </summary>
        [JsonProperty("LicenseKey")] public string LicenseKey { get; set; }
        [JsonProperty("ProductName")] public string ProductName { get; set; }
        [JsonProperty("ExpirationDate")] public DateTime? ExpirationDate { get; set; }
        [JsonProperty("LastCheck")] public DateTime? LastCheck { get; set; }
        /// <summary>
        /// Written by SaveTo from ComputeChecksum on every save; nothing in this class reads it
        /// back.
        /// </summary>
        [JsonProperty("Checksum")] public string Checksum { get; set; }
        /// <summary>
        /// Excluded from JSON and set only by Load and SaveTo, so it records where this instance
        /// was last read from or written to; DeleteFile relies on it.
        /// </summary>
        [JsonIgnore] public string FilePath { get; private set; }
        /// <summary>
        /// Not serialized in this declaration; it only shapes the file name, as a prefix that
        /// GetFileName adds when it is non-empty.
        /// </summary>
        [JsonIgnore] public virtual string Version { get; set; } = "";

        [JsonIgnore]
        public static bool IsEncrypted
        {
            get
            {
                // Reflection runs again on every access, and inherit is true, so the attribute may
                // also come from a base class of T. Without the attribute, files are read and
                // written as plain JSON.
                object[] attributes = typeof(T).GetCustomAttributes(typeof(LicenseEncryptionAttribute), true);
                if (attributes.Length != 0)
                {
                    return ((LicenseEncryptionAttribute)attributes.First()).IsEncrypted;
                }
                return false;
            }
        }

        [JsonIgnore]
        public static string TypeName
        {
            get
            {
                // A LicenseTypeNameAttribute name takes precedence. Without one, the type's own
                // name is used with every occurrence of one fixed substring removed by Replace.
                object[] attributes = typeof(T).GetCustomAttributes(typeof(LicenseTypeNameAttribute), true);
                if (attributes.Length == 0)
                {
                    return typeof(T).Name.Replace(cntiij.hvdwhf(3440), "");
                }
                return ((LicenseTypeNameAttribute)attributes.First()).Name;
            }
        }

        /// <summary>
        /// A resolved property.
        /// </summary>
        [JsonIgnore]
        public bool IsExpired
        {
            get
            {
                DateTime? expiration = this.ExpirationDate;
                DateTime now = DateTime.UtcNow;
                // A null ExpirationDate means the license never expires. Example: an expiration
                // one second before UtcNow gives true, and one a second after gives false.
                return expiration.HasValue && expiration.Value < now;
            }
        }

        [JsonIgnore]
        public virtual bool NeedsCheck
        {
            get
            {
                DateTime? lastCheck = this.LastCheck;
                // The threshold is now shifted by the day count from cntiik.hvdwhl(22). A license
                // is due when its last check lies before that point, and one with a null LastCheck
                // is never due.
                DateTime threshold = DateTime.UtcNow.AddDays(cntiik.hvdwhl(22));
                return lastCheck.HasValue && lastCheck.Value < threshold;
            }
        }

        /// <summary>
        /// Get all valid licenses local to this system for this type.
        /// </summary>
        /// <returns></returns>
        public static List<T> GetAll()
        {
            string directory = GetDirectory();
            if (!Directory.Exists(directory))
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(3446) + directory + cntiij.hvdwhf(3400), ConsoleColor.DarkYellow);
                // A missing directory is logged and yields an empty list, never null.
                return new List<T>();
            }
            List<T> licenses = new List<T>();
            // Only names ending with TypeName, a fixed separator and FileExtension are kept, so
            // files whose names end with another TypeName are skipped.
            List<string> files = Directory.GetFiles(directory).Where(file => file.EndsWith(TypeName + cntiij.hvdwhf(137) + FileExtension)).ToList();
            // Foreach file in directory, attempt to read it.
            foreach (string file in files)
            {
                // Test each file's validity.
                T license = Load(file);
                // If it's valid, add it to the list.
                if (license != null && license.IsValid)
                {
                    // Load has already rejected missing, unreadable and expired files; IsValid is
                    // the derived type's extra check.
                    licenses.Add(license);
                }
            }
            return licenses;
        }

        /// <summary>
        /// Resolves the same path Save would use for this name and version, so Get(ProductName,
        /// Version) finds a file written by Save. It returns null for missing, unreadable, expired
        /// or invalid files.
        /// </summary>
        public static T Get(string name, string version = "")
        {
            string path = GetFilePath(name, version);
            // Check validity.
            T license = Load(path);
            if (license == null)
            {
                return default(T);
            }
            // If it's not usable, don't return it.
            if (!license.IsValid)
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(3419) + TypeName + cntiij.hvdwhf(3421), ConsoleColor.DarkYellow);
                return default(T);
            }
            return license;
        }

        /// <summary>
        /// Get a specific license by filename.
        /// </summary>
        public static T Load(string path)
        {
            // Make sure this file exists.
            if (!File.Exists(path))
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(3351) + TypeName + cntiij.hvdwhf(3560), ConsoleColor.DarkYellow);
                // default(T) is null because T is constrained to a class deriving from this base.
                return default(T);
            }
            // SaveTo uses the same IsEncrypted flag, so a file is read in the mode it was written
            // in.
            string content = IsEncrypted ? ReadEncrypted(path) : ReadJson(path);
            // Content that is null because a read failed is logged and rejected inside
            // Deserialize.
            LicenseFileBase<T> license = Deserialize(content);
            // Check to make sure we have a valid instance of our type.
            if (license == null)
            {
                return default(T);
            }
            // Check expired.
            if (license.IsExpired)
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(3351) + TypeName + cntiij.hvdwhf(3508), ConsoleColor.DarkYellow);
                return default(T);
            }
            // FilePath is set only on success, so DeleteFile on the returned instance removes
            // exactly the file that was read.
            license.FilePath = path;
            return (T)license;
        }

        /// <summary>
        /// Saves under the path derived from ProductName and Version. An empty ProductName is
        /// logged and nothing is written.
        /// </summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(this.ProductName))
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(3170) + TypeName + cntiij.hvdwhf(3092), ConsoleColor.DarkYellow);
                return;
            }
            // Example: ProductName "Reader" with an empty Version gives a file name without a
            // version prefix.
            string path = GetFilePath(this.ProductName, this.Version);
            SaveTo(path);
        }

        public void SaveTo(string path)
        {
            if (string.IsNullOrEmpty(this.ProductName))
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(3254) + TypeName + cntiij.hvdwhf(3937), ConsoleColor.DarkYellow);
                return;
            }
            // Update the checksum and last checked date.
            this.LastCheck = DateTime.UtcNow;
            // LastCheck is updated first, so ComputeChecksum runs on the instance with the new
            // timestamp. The checksum is set before Serialize, so it is included in the written
            // content.
            this.Checksum = this.ComputeChecksum();
            string content = this.Serialize();
            if (string.IsNullOrEmpty(content))
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(3947) + TypeName + cntiij.hvdwhf(3905), ConsoleColor.DarkYellow);
                return;
            }
            // Both branches set FilePath after the write helper returns; each helper catches and
            // logs its own exceptions.
            if (IsEncrypted)
            {
                WriteEncrypted(content, path);
                this.FilePath = path;
                return;
            }
            WriteJson(content, path);
            this.FilePath = path;
        }

        /// <summary>
        /// Returns a deserialized object of this license type.
        /// </summary>
        /// <returns></returns>
        public static T Deserialize(string json)
        {
            if (json == null)
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(3921) + TypeName + cntiij.hvdwhf(3881), ConsoleColor.DarkYellow);
                return default(T);
            }
            try
            {
                // Json.NET fills the JsonProperty members, and JsonIgnore members such as FilePath
                // keep their defaults. Malformed JSON is caught and logged, and the JSON literal
                // null also yields null.
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(3921) + TypeName + cntiij.hvdwhf(3844) + ex.Message + cntiij.hvdwhf(4069), ConsoleColor.DarkYellow);
            }
            return default(T);
        }

        /// <summary>
        /// Returns a serialized JSON string of this object.
        /// </summary>
        /// <returns></returns>
        public string Serialize()
        {
            // Formatting.None writes compact single-line JSON; members marked JsonIgnore here,
            // including FilePath and Version, are left out.
            return JsonConvert.SerializeObject(this, Formatting.None);
        }

        /// <summary>
        /// Delete all files in the license directory.
        /// </summary>
        public static void DeleteAllFiles()
        {
            string directory = GetDirectory();
            if (!Directory.Exists(directory))
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(4071) + directory + cntiij.hvdwhf(4089), ConsoleColor.DarkYellow);
                return;
            }
            // Unlike DeleteAll, no name filter is applied, so every file in the directory is
            // removed whatever type wrote it. A failure on one file is logged and the loop
            // continues.
            string[] files = Directory.GetFiles(directory);
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                try
                {
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    IronSoftware.Logger.Log(cntiij.hvdwhf(4040) + file + cntiij.hvdwhf(4006) + ex.Message + cntiij.hvdwhf(3969), ConsoleColor.DarkYellow);
                }
            }
        }

        /// <summary>
        /// Delete all licenses locally for this type.
        /// </summary>
        public static void DeleteAll()
        {
            string directory = GetDirectory();
            if (!Directory.Exists(directory))
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(3971) + directory + cntiij.hvdwhf(3989), ConsoleColor.DarkYellow);
                return;
            }
            string[] files = Directory.GetFiles(directory);
            // Each file must still exist and end with this type's suffix before it is deleted;
            // errors on one file are logged without stopping the loop.
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                try
                {
                    // Only remove what we can be sure is our own file.
                    if (!File.Exists(file) || !file.EndsWith(TypeName + cntiij.hvdwhf(3684) + FileExtension))
                    {
                        continue;
                    }
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    IronSoftware.Logger.Log(cntiij.hvdwhf(3686) + file + cntiij.hvdwhf(3652) + ex.Message + cntiij.hvdwhf(3679), ConsoleColor.DarkYellow);
                }
            }
        }

        /// <summary>
        /// Deletes a local instance of this license.
        /// </summary>
        public static void Delete(string name, string version = "")
        {
            // An empty name is rejected before any path is built, whereas GetFileName would
            // substitute a fixed name for null.
            if (string.IsNullOrEmpty(name))
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(3617) + TypeName + cntiij.hvdwhf(3594), ConsoleColor.DarkYellow);
                return;
            }
            // Uses the same path rule as Save and Get, so the version must match the one the file
            // was saved with. Example: a file saved with version "2" is not found by Delete(name)
            // with no version.
            string path = GetFilePath(name, version);
            if (!File.Exists(path))
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(3602) + path + cntiij.hvdwhf(3809), ConsoleColor.DarkYellow);
                return;
            }
            try
            {
                File.Delete(path);
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(3824) + path + cntiij.hvdwhf(3790) + ex.Message + cntiij.hvdwhf(3753), ConsoleColor.DarkYellow);
            }
        }

        public void DeleteFile()
        {
            // FilePath is empty on instances that were neither loaded nor saved, so they have no
            // file to delete.
            if (string.IsNullOrEmpty(this.FilePath))
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(3755), ConsoleColor.DarkYellow);
                return;
            }
            if (!File.Exists(this.FilePath))
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(3716) + this.FilePath + cntiij.hvdwhf(3731), ConsoleColor.DarkYellow);
                return;
            }
            try
            {
                File.Delete(this.FilePath);
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(354) + this.FilePath + cntiij.hvdwhf(320) + ex.Message + cntiij.hvdwhf(306), ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// Returns the full path to wherever license instances are stored.
        /// </summary>
        /// <returns></returns>
        private static string GetDirectory()
        {
            // The directory comes from cntibv.bkvpyd with a fixed argument and is evaluated again
            // on every call.
            return cntibv.bkvpyd(cntiij.hvdwhf(308));
        }

        /// <summary>
        /// Returns only the file name for this license.
        /// This combines the version (if set) and the name with the type name and file extension.
        /// </summary>
        /// <returns></returns>
        private static string GetFileName(string name, string version)
        {
            // Example: version "2" and name "Reader" give "2", separator, "Reader", separator,
            // TypeName, separator, FileExtension. An empty version drops the first two parts, and
            // a null name is replaced by a fixed default string.
            string prefix = string.IsNullOrEmpty(version) ? "" : version + cntiij.hvdwhf(314);
            return prefix + (name ?? cntiij.hvdwhf(263)) + cntiij.hvdwhf(314) + TypeName + cntiij.hvdwhf(314) + FileExtension;
        }

        /// <summary>
        /// Returns the full file path and name for this license.
        /// </summary>
        /// <returns></returns>
        public string GetFilePath()
        {
            return GetFilePath(this.ProductName, this.Version);
        }

        private static string GetFilePath(string name, string version)
        {
            string directory = GetDirectory();
            string fileName = GetFileName(name, version);
            string path = Path.Combine(directory, fileName);
            return path;
        }

        /// <summary>
        /// Read an encrypted license file.
        /// </summary>
        private static string ReadEncrypted(string path)
        {
            try
            {
                // FileMode.Open throws on a missing file; the exception is logged and null is
                // returned, which Deserialize then rejects.
                using (FileStream stream = new FileStream(path, FileMode.Open))
                {
                    // The buffer is sized from the stream length and handed to cntibv.bkvpyn, and
                    // Load treats the returned string as JSON.
                    byte[] data = new byte[stream.Length];
                    stream.Read(data, 0, data.Length);
                    return cntibv.bkvpyn(data);
                }
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(496) + TypeName + cntiij.hvdwhf(459) + ex.Message + cntiij.hvdwhf(441), ConsoleColor.DarkYellow);
            }
            return null;
        }

        /// <summary>
        /// Read a JSON license file.
        /// </summary>
        private static string ReadJson(string path)
        {
            try
            {
                return File.ReadAllText(path);
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(443) + TypeName + cntiij.hvdwhf(394) + ex.Message + cntiij.hvdwhf(110), ConsoleColor.DarkYellow);
            }
            return null;
        }

        /// <summary>
        /// Saves an encrypted license file.
        /// </summary>
        private static void WriteEncrypted(string content, string path)
        {
            // The conversion to bytes happens before the try block, so an exception here is not
            // caught below and reaches the caller.
            byte[] data = cntibv.bkvpyl(content);
            try
            {
                // FileMode.Create replaces any existing file with the same name.
                using (FileStream stream = new FileStream(path, FileMode.Create))
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(112) + path + cntiij.hvdwhf(86) + ex.Message + cntiij.hvdwhf(1), ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// Saves a JSON license file.
        /// </summary>
        private void WriteJson(string content, string path)
        {
            try
            {
                // Make sure the storage directory exists.
                string directory = Path.GetDirectoryName(path);
                // Creates the storage directory on first save. An empty directory part means a
                // bare file name relative to the working directory, so no directory is created.
                if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                File.WriteAllText(path, content);
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(cntiij.hvdwhf(26) + path + cntiij.hvdwhf(201) + ex.Message + cntiij.hvdwhf(172), ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// Protected so that only derived license types create instances directly.
        /// </summary>
        protected LicenseFileBase()
        {
        }

        // The local license file extension.
        public static readonly string FileExtension = cntiij.hvdwhf(174);
        public static readonly string StorageName = cntiij.hvdwhf(180);
        public static readonly string StorageSection = cntiij.hvdwhf(131);
    }
}
