using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using IronSoftware;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Base class for offline licenses.
    /// Provides methods for storing and retrieving license information
    /// in local license files for offline deployment scenarios.
    /// </summary>
    /// <typeparam name="T">The type of license class inheriting from this base</typeparam>
    abstract internal class OfflineLicense<T> where T : OfflineLicense<T>
    {
        //Calling class must provide if this is a Runtime or Development license
        //Calling class may also decorate itself with attributes to specify 
        //1) The product name
        //2) This is a runtime or development license

        /// <summary>
        /// File extension for offline license files
        /// </summary>
        public static readonly string LicenseExtension = ".ironlicense";
        /// <summary>
        /// Default directory name for storing license files
        /// </summary>
        public static readonly string LicenseDirectory = ".IronLicense";
        /// <summary>
        /// JSON property name for license key
        /// </summary>
        public static readonly string LicenseKeyProperty = "LicenseKey";

        /// <summary>
        /// Checks if this license type is a runtime license based on the class attribute
        /// </summary>
        [JsonIgnore]
        public static bool IsRuntime
        {
            get
            {
                // Inherit is false, so only an attribute placed on T itself counts. With no
                // attribute the license is treated as development and stored as text.
                var attribs = typeof(T).GetCustomAttributes(typeof(RuntimeLicense), false);

                if (attribs.Length > 0)
                    return ((RuntimeLicense)attribs.First()).IsRuntime;

                else
                    return false;
            }
        }

        /// <summary>
        /// Gets the product name for this license type from the class attribute
        /// or infers it from the class name
        /// </summary>
        [JsonIgnore]
        public static string LicenseProductName
        {
            get
            {
                // The fallback strips every "License" from the class name. For example,
                // "BarCodeLicense" gives "BarCode". A null PName falls back the same way.
                var attribs = typeof(T).GetCustomAttributes(typeof(ProductNameAttribute), false);

                if (attribs.Length == 0)
                    return typeof(T).Name.Replace("License", "");
                else
                    return ((ProductNameAttribute)attribs.First()).PName ?? typeof(T).Name.Replace("License", "");
            }
        }

        /// <summary>
        /// Whether this license instance is a runtime license
        /// </summary>
        [JsonIgnore]
        public abstract bool IsRuntimeLicense { get; }

        //Assigned during License creation and used during serialization and load offline ops
        /// <summary>
        /// The license key string
        /// </summary>
        [JsonProperty("LicenseKey")]
        public string LicenseKey { get; set; }
        /// <summary>
        /// The product name used for license validation
        /// </summary>
        [JsonProperty(nameof(ProductName))]
        public string ProductName { get; set; }

        //General license information
        /// <summary>
        /// Expiration date of this offline license
        /// </summary>
        [JsonProperty(nameof(ExpirationDate))]
        public DateTime? ExpirationDate { get; set; }
        /// <summary>
        /// Date and time of the last time this license was stored
        /// Used to determine when re-verification is needed
        /// </summary>
        [JsonProperty(nameof(LastCheck))]
        public DateTime? LastCheck { get; set; }
        /// <summary>
        /// License information computed when the license was stored
        /// </summary>
        [JsonProperty(nameof(Checksum))]
        public string Checksum { get; set; }

        /// <summary>
        /// File path where this license is stored (not serialized)
        /// </summary>
        [JsonIgnore]
        public string LicenseFilePath { get; private set; }
        /// <summary>
        /// Additional license information beyond the base properties, used in the license file name
        /// </summary>
        [JsonIgnore]
        public virtual string AdditionalLicenseInformation { get => _additionalLicenseInformation; set => _additionalLicenseInformation = value; }
        /// <summary>
        /// Defaults to empty so that, by default, the file name has no caller prefix.
        /// </summary>
        private string _additionalLicenseInformation = "";

        /// <summary>
        /// Checks if the license has expired based on expiration date
        /// </summary>
        [JsonIgnore]
        public bool IsLicenseExpired => ExpirationDate == null || ExpirationDate < DateTime.UtcNow;

        /// <summary>
        /// Determines if license validation is needed based on last check timestamp
        /// License is considered to need verification if not checked in the last 24 hours
        /// </summary>
        [JsonIgnore]
        public virtual bool LicenseVerificationNeeded => LastCheck == null || LastCheck < DateTime.UtcNow.AddDays(-1);

        /// <summary>
        /// Retrieves all runtime licenses of this product stored in the default offline storage location
        /// </summary>
        /// <returns>List of all licenses found in storage</returns>
        public static List<T> RetrieveLicenses()
        {
            //Retrieve from default directory
            var licenseDirectory = GetLicenseDirectory();

            //Needt o confirm directory exists (storing licenses ensures it)
            if (!Directory.Exists(licenseDirectory))
            {
                // A missing directory gives an empty list, never null.
                Logger.Log($"IronSoftware .ironlicense directory {licenseDirectory} not found.", ConsoleColor.DarkYellow);
                return new List<T>();
            }

            var licenses = new List<T>();

            //Retrieve all license files 
            var files = Directory.GetFiles(licenseDirectory)
                .Where(file => file.EndsWith(LicenseProductName + "." + LicenseExtension))
                .ToList();

            //Add any non-null runtime licenses to the list
            foreach (var file in files)
            {
                // The path overload already drops missing, unparsable and expired files.
                // Development licenses are dropped here.
                var license = RetrieveLicense(file);
                if (license != null && license.IsRuntimeLicense)
                    licenses.Add(license);
            }

            //Return list of found licenses
            return licenses;
        }

        /// <summary>
        /// Retrieves a specific license by product name and caller name
        /// </summary>
        /// <param name="productName">The product name for the license</param>
        /// <param name="callerName">The caller name (e.g., assembly name) for the license</param>
        /// <returns>The requested license if found and valid, null otherwise</returns>
        public static T RetrieveLicense(string productName, string callerName = "")
        {
            //Build expected file path
            var path = GetLicenseFilePath(productName, callerName);

            // Null covers missing, unreadable, unparsable and expired files alike.
            var license = RetrieveLicense(path);

            if (license == null)
                return null;

            if (!license.IsRuntimeLicense)
            {
                Logger.Log($"Invalid License {LicenseProductName}: Only Runtime licenses can be retrieved.", ConsoleColor.DarkYellow);
                return null;
            }

            //Return resulting license
            return license;
        }

        /// <summary>
        /// Retrieves a license from a specific file path
        /// </summary>
        /// <param name="licensePath">The full file path to the license file</param>
        /// <returns>The license if found and not expired, null otherwise</returns>
        public static T RetrieveLicense(string licensePath)
        {
            // The format is chosen by T's RuntimeLicense attribute, not by the file. A file must
            // be read under the same setting it was written with.
            if (!File.Exists(licensePath))
            {
                Logger.Log($"IronVBarCode Offline License: License file for {LicenseProductName} not found.", ConsoleColor.DarkYellow);
                return null;
            }

            //Retrieve from file appropriately based on is decorated IsRuntime
            //In-dev, decorated IsRuntime = false, license is human-readable .JSON
            //Deployment, decorated IsRuntime = true, license is stored as encoded bytes
            var licenseString = IsRuntime ? LoadByteLicense(licensePath) : LoadTextLicense(licensePath);

            //Read in license from string as a license object
            OfflineLicense<T> license = DeserializeObjectLicense(licenseString);
            if (license == null)
            {
                return null;
            }

            //If license is expired, report bad
            if (license.IsLicenseExpired)
            {
                // A null ExpirationDate counts as expired, so a license without one is never
                // returned.
                Logger.Log($"IronVBarCode Offline License: License for {LicenseProductName} has expired and will be removed.", ConsoleColor.DarkYellow);
                return null;
            }

            // LicenseFilePath is not serialized. It is set after loading so that Remove() deletes
            // the same file.
            license.LicenseFilePath = licensePath;

            //Return resulting license
            return (T)license;
        }


        /// <summary>
        /// Removes all licenses from the default storage location
        /// </summary>
        public static void RemoveAllLicenses()
        {
            //Retrieve from default directory
            var licenseDirectory = GetLicenseDirectory();

            //Needt o confirm directory exists (storing licenses ensures it)
            if (!Directory.Exists(licenseDirectory))
            {
                Logger.Log($"DrabeRelCode Offline License: License directory {licenseDirectory} not found.", ConsoleColor.DarkYellow);
                return;
            }

            //Remove it all
            var files = Directory.GetFiles(licenseDirectory);
            // Deletes every file in the directory, whatever its product. A failed delete is logged
            // and the loop carries on with the next file.
            foreach (var file in files)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    Logger.Log($"DrabeRelCode Offline License: License file { file} could not be deleted: {ex.Message}.", ConsoleColor.DarkYellow);
                }
            }
        }

        /// <summary>
        /// Removes all licenses of this product from the default storage location
        /// </summary>
        public static void RemoveLicenses()
        {
            //Retrieve from default directory
            var licenseDirectory = GetLicenseDirectory();

            //Needt o confirm directory exists (storing licenses ensures it)
            if (!Directory.Exists(licenseDirectory))
            {
                Logger.Log($"DrabeRelCode Offline License: License directory {licenseDirectory} not found.", ConsoleColor.DarkYellow);
                return;
            }

            //Sort out all licenses for this product
            var files = Directory.GetFiles(licenseDirectory);
            for (var i = 0; i < files.Length; i++)
            {
                var file = files[i];
                try
                {
                    // Only files ending in this product name plus the extension are deleted. The
                    // existence check guards against a file that disappears after the listing.
                    if (File.Exists(file) && file.EndsWith(LicenseProductName + "." + LicenseExtension))
                    {
                        File.Delete(file);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log($"DrabeRelCode Offline License: License file { file} could not be deleted: {ex.Message}.", ConsoleColor.DarkYellow);
                }
            }
        }

        /// <summary>
        /// Removes a specific license by product name and caller name
        /// </summary>
        /// <param name="productName">The product name for the license</param>
        /// <param name="callerName">The caller name (e.g., assembly name) for the license</param>
        public static void RemoveLicense(string productName, string callerName = "")
        {
            // An empty product name is refused here. GetLicenseFileName substitutes "Unknown" only
            // for null.
            if (String.IsNullOrEmpty(productName))
            {
                Logger.Log($"DrabeRelCode Offline License: Product name of {LicenseProductName} was not defined to RemoveLicense.", ConsoleColor.DarkYellow);
                return;
            }

            //Retrieve from default directory
            string path = GetLicenseFilePath(productName, callerName);

            //Remove file if found
            if (!File.Exists(path))
            {
                Logger.Log($"IronVBarCode Offline License: License file { path} could not be found to remove.", ConsoleColor.DarkYellow);
                return;
            }

            try
            {
                File.Delete(path);
            }
            catch (Exception ex)
            {
                Logger.Log($"DrabeRelCode Offline License: License file { path} could not be deleted: {ex.Message}.", ConsoleColor.DarkYellow);
            }
        }

        public void Remove()
        {
            // The path is set only by RetrieveLicense(path) or VerifyAndAddLicense. Remove does
            // nothing on an instance built any other way.
            if (String.IsNullOrEmpty(LicenseFilePath))
            {
                Logger.Log("DrabeRelCode Offline License: License Path Has Not been set for Remove.", ConsoleColor.DarkYellow);
                return;
            }

            if (!File.Exists(LicenseFilePath))
            {
                Logger.Log($"DrabeRelCode Offline License: License file { LicenseFilePath} could not be found to remove.", ConsoleColor.DarkYellow);
                return;
            }

            try
            {
                File.Delete(LicenseFilePath);
            }
            catch (Exception ex)
            {
                Logger.Log($"DrabeRelCode Offline License: License file { LicenseFilePath} could not be deleted: {ex.Message}.", ConsoleColor.DarkYellow);
            }
        }

        private static string GetLicenseDirectory()
        {
            return IronCode.NativeExtensions.IronAppData(".IronLicense");
        }

        private static string GetLicenseFileName(string productName, string callerName)
        {
            // Layout is [caller.]product.LicenseProductName.LicenseExtension. For example, caller
            // "App", product "Pro" and LicenseProductName "BarCode" give "App.Pro.BarCode."
            // followed by ".ironlicense".
            var fileName = string.IsNullOrEmpty(callerName) ? "" : callerName + ".";

            // A null product becomes "Unknown". An empty string is kept empty.
            fileName += (productName ?? "Unknown") + ".";
            fileName += LicenseProductName + "." + LicenseExtension;

            return fileName;
        }

        public string GetLicenseFilePath()
        {
            // Uses AdditionalLicenseInformation as the caller part, as VerifyAndAddLicense does,
            // so both build the same path.
            return GetLicenseFilePath(ProductName, AdditionalLicenseInformation);
        }

        private static string GetLicenseFilePath(string productName, string callerName)
        {
            var directory = GetLicenseDirectory();
            var fileName = GetLicenseFileName(productName, callerName);

            var licensePath = Path.Combine(directory, fileName);

            return licensePath;
        }

        private static string LoadTextLicense(string path)
        {
            try
            {
                // Read failures are logged and null is returned. DeserializeObjectLicense then
                // logs the null as a retrieval failure.
                return File.ReadAllText(path);
            }
            catch (Exception ex)
            {
                Logger.Log($"DrabeRelCode Offline License: Text License Load of {LicenseProductName} threw an exception: {ex.Message}.", ConsoleColor.DarkYellow);
            }

            return null;
        }

        private static string LoadByteLicense(string path)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open))
                {
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, bytes.Length);

                    return IronCode.NativeExtensions.BytesToString(bytes);
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"DrabeRelCode Offline License: Binary License Load of {LicenseProductName} threw an exception: {ex.Message}.", ConsoleColor.DarkYellow);
            }
            return null;
        }

        private static void StoreByteLicense(string licenseJson, string licensePath)
        {
            // Encoding runs outside the try, so an exception from it reaches the caller instead of
            // being logged.
            byte[] encoded = IronCode.NativeExtensions.StringToBytes(licenseJson);

            try
            {
                // FileMode.Create overwrites an existing license file at the same path.
                using (FileStream fs = new FileStream(licensePath, FileMode.Create))
                    fs.Write(encoded, 0, encoded.Length);
            }
            catch (Exception ex)
            {
                Logger.Log($"IronVBarCode Offline License: Binary License Save To {licensePath} threw an exception: {ex.Message}.", ConsoleColor.DarkYellow);
            }
        }

        private void StoreTextLicense(string licenseJson, string path)
        {
            try
            {
                // WriteAllText overwrites any existing file. Failures are only logged, not thrown.
                File.WriteAllText(path, licenseJson);
            }
            catch (Exception ex)
            {
                Logger.Log($"DrabeRelCode Offline License: Text License Save To {path} threw an exception: {ex.Message}.", ConsoleColor.DarkYellow);
            }
        }

        public static T DeserializeObjectLicense(string licenseJson)
        {

            //Read in license as an object
            if (licenseJson == null)
            {
                Logger.Log($"DrabeRelCode Offline License: Load of {LicenseProductName} Failed (JSON retrieval Failed)", ConsoleColor.DarkYellow);
                return null;
            }

            // Parse errors are logged and turned into null, so callers only ever see null for bad
            // content.
            try
            {
                //Read in license string as a license object
                return JsonConvert.DeserializeObject<T>(licenseJson);
            }
            catch (Exception ex)
            {
                Logger.Log($"DrabeRelCode Offline License: Load of {LicenseProductName} Failed (JSON parse exception: {ex.Message})", ConsoleColor.DarkYellow);
            }
            return null;
        }

        public string SerializeObjectLicense()
        {
            // Output is a single line without JsonIgnore members, so LicenseFilePath and the
            // computed flags are not stored.
            return JsonConvert.SerializeObject(this, Formatting.None);
        }

        public void VerifyAndAddLicense()
        {
            // Throws without logging. The path overload logs before throwing.
            if (String.IsNullOrEmpty(ProductName))
                throw new InvalidOperationException($"DrabeRelCode Offline License: License {LicenseProductName} cannot be added as ProductName was not set.");

            //Build file path for future license information file store
            var licensePath = GetLicenseFilePath(ProductName, AdditionalLicenseInformation);

            //Write license to default offline directory
            VerifyAndAddLicense(licensePath);
        }

        public void VerifyAndAddLicense(string licensePath)
        {
            if (String.IsNullOrEmpty(ProductName))
            {
                Logger.Log("DrabeRelCode Offline License: License cannot be added as ProductName was not set.", ConsoleColor.DarkYellow);
                throw new InvalidOperationException($"DrabeRelCode Offline License: License {LicenseProductName} cannot be added as ProductName was not set.");
            }

            // Set before serializing so the stored file carries them. LicenseVerificationNeeded
            // treats a LastCheck older than one day as stale.
            LastCheck = DateTime.UtcNow;
            Checksum = GetLicenseInformation();

            var licenseJson = SerializeObjectLicense();
            if (IsRuntime)
            {
                StoreByteLicense(licenseJson, licensePath);
                LicenseFilePath = licensePath;
            }
            else
            {
                StoreTextLicense(licenseJson, licensePath);
                LicenseFilePath = licensePath;
            }
        }

        /// <summary>
        /// Supplies the value stored in Checksum each time the license is written.
        /// </summary>
        public abstract string GetLicenseInformation();
    }
}
