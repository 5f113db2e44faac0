/*
 * Stores license records as JSON files in a shared cache folder and reads them back, with each
 * subclass T fixing its own product name and file format through class attributes. Writing goes
 * through Cache or CacheTo, which stamp LastCheck, recompute Checksum, serialize, and then write
 * either plain text or bytes encoded by LicenseStorage. Reading goes through GetCachedByPath,
 * which decodes, deserializes, drops expired records and records the file path; GetCached and
 * GetAllCached add the subclass's IsValid check on top. The clear methods delete cache files by
 * product, by name and variant, or by an instance's remembered path. A separate helper maps key
 * and digest algorithm names to a pair of signature OID and PKCS#11 mechanism.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IronSoftware;
using Net.Pkcs11Interop.Common;
using Newtonsoft.Json;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X9;
using Formatting = Newtonsoft.Json.Formatting;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Base class for license caching mechanisms
/// </summary>
internal abstract class LicenseCache<T> where T : LicenseCache<T>
{
    #region Properties

    /// <summary>License key for the product</summary>
    [JsonProperty("LicenseKey")]
    public string LicenseKey { get; set; }

    /// <summary>Name of the product</summary>
    [JsonProperty("ProductName")]
    public string ProductName { get; set; }

    /// <summary>Expiration date of the license</summary>
    [JsonProperty("ExpirationDate")]
    public DateTime? ExpirationDate { get; set; }

    /// <summary>Last validation check date</summary>
    [JsonProperty("LastCheck")]
    public DateTime? LastCheck { get; set; }

    /// <summary>Checksum for license validation</summary>
    [JsonProperty("Checksum")]
    public string Checksum { get; set; }

    /// <summary>Optional variant that prefixes the cache file name</summary>
    [JsonIgnore]
    public virtual string Variant { get; set; } = "";

    /// <summary>Path to the license file</summary>
    [JsonIgnore]
    public string FilePath { get; private set; }

    /// <summary>Indicates whether the license is valid</summary>
    [JsonIgnore]
    public abstract bool IsValid { get; }

    /// <summary>Computes the checksum for license validation</summary>
    public abstract string ComputeChecksum();
    #endregion

    #region Static Properties
    /// <summary>
    /// Indicates whether to use binary format or plain text for caching
    /// </summary>
    [JsonIgnore]
    public static bool UseBinaryFormat
    {
        // The lookup passes inherit true, so the attribute may sit on T or on any base class of T;
        // with no attribute present, the plain text format is used.
        get
        {
            var attributes = typeof(T).GetCustomAttributes(typeof(CacheBinaryAttribute), true);
            return attributes.Length > 0 ? ((CacheBinaryAttribute)attributes.First()).UseBinary : false;
        }
    }

    /// <summary>
    /// Gets the product name from the CacheProductAttribute
    /// </summary>
    [JsonIgnore]
    public static string CacheProductName
    {
        // An explicit CacheProductAttribute wins; otherwise the name is T's type name with every
        // occurrence of a table-supplied string removed. This value is part of every file name and
        // of the suffix filters, so changing it leaves files written under the old name unmatched.
        get
        {
            var attributes = typeof(T).GetCustomAttributes(typeof(CacheProductAttribute), true);
            return attributes.Length > 0 ? ((CacheProductAttribute)attributes.First()).ProductName : typeof(T).Name.Replace(StringTable.Get(861), "");
        }
    }
    #endregion

    #region Public Properties

    /// <summary>
    /// Gets whether the license has expired
    /// </summary>
    [JsonIgnore]
    public bool IsExpired => ExpirationDate.HasValue && ExpirationDate < DateTime.UtcNow;

    /// <summary>
    /// Gets whether validation is needed based on the last check time
    /// </summary>
    [JsonIgnore]
    public virtual bool NeedsValidation => LastCheck.HasValue && LastCheck < DateTime.UtcNow.AddDays(NumberTable.Lookup(23));

    #endregion

    #region Static Methods

    /// <summary>
    /// Gets all cached files for a product
    /// </summary>
    public static List<T> GetAllCached()
    {
        // A missing directory is logged and yields an empty list rather than an exception.
        var directory = GetCacheDirectory();

        if (!Directory.Exists(directory))
        {
            Logger.Log($"Cache directory does not exist: {directory}", ConsoleColor.DarkYellow);
            return new List<T>();
        }

        var licenses = new List<T>();
        // Only files whose names end in the product name followed by a dot and the extension are
        // kept, which lets several products share one directory; the name and variant parts before
        // that suffix are not filtered.
        var files = Directory.GetFiles(directory).Where(path => path.EndsWith($"{CacheProductName}.{FileExtension}")).ToList();
        foreach (var file in files)
        {
            // Unreadable, unparsable or expired files come back null from GetCachedByPath and are
            // skipped, as are records whose IsValid is false.
            var license = GetCachedByPath(file);
            if (license != null && license.IsValid)
            {
                licenses.Add(license);
            }
        }

        return licenses;
    }

    /// <summary>
    /// Gets a cached license by name
    /// </summary>
    public static T GetCached(string name, string variant = "") 
    {
        var path = GetCachePath(name, variant);

        var result = GetCachedByPath(path);

        if (result == null)
            return null;

        // GetCachedByPath has already rejected expired records; this adds the subclass's own
        // IsValid rule, so a record can exist on disk and still be refused here.
        if (!result.IsValid)
        {
            Logger.Log($"{CacheProductName} license from cache is expired", ConsoleColor.DarkYellow);
            return null;
        }

        return result;
    }

    /// <summary>
    /// Gets a cached license by file path
    /// </summary>
    public static T GetCachedByPath(string path)
    {
        // A missing file is treated as an ordinary miss: it is logged and null is returned.
        if (!File.Exists(path))
        {
            Logger.Log($"No {CacheProductName} license file found", ConsoleColor.DarkYellow);
            return null;
        }

        // The reader is chosen from T's CacheBinaryAttribute at call time, the same switch CacheTo
        // uses when writing.
        var content = UseBinaryFormat ? ReadBinary(path) : ReadText(path);

        // Deserialize returns null for null input or a JSON error, and the null check below turns
        // either into a miss.
        var license = Deserialize(content) as LicenseCache<T>;

        if (license == null)
            return null;

        // A null ExpirationDate counts as never expiring; only a set date earlier than the current
        // UTC time is rejected. IsValid is not checked here, so direct callers of this method can
        // receive records that would fail it.
        if (license.IsExpired)
        {
            Logger.Log($"{CacheProductName} license from cache is expired", ConsoleColor.DarkYellow);
            return null;
        }

        // FilePath is not serialized, so it is filled in from the path the record was read from;
        // the instance ClearCache depends on it.
        license.FilePath = path;
        return (T)(object)license;
    }

    #endregion

    #region Instance Methods

    /// <summary>
    /// Caches the license using its ProductName and Variant
    /// </summary>
    public void Cache()
    {
        // ProductName forms part of the file name, so a record without one cannot be placed;
        // CacheTo repeats the check for callers that pass a path directly.
        if (string.IsNullOrEmpty(ProductName))
        {
            Logger.Log($"Cannot cache - ProductName is not set for {CacheProductName}", ConsoleColor.DarkYellow);
            return;
        }

        var path = GetCachePath(ProductName, Variant);

        CacheTo(path);
    }

    /// <summary>
    /// Caches the license to a specific file path
    /// </summary>
    public void CacheTo(string path)
    {
        // The order below matters: LastCheck is stamped before ComputeChecksum runs, so the
        // checksum is computed with the same LastCheck value that is then written to the file.
        if (string.IsNullOrEmpty(ProductName))
        {
            Logger.Log($"Cannot cache - ProductName is not set for {CacheProductName}", ConsoleColor.DarkYellow);
            return;
        }

        // Update LastCheck to current time
        LastCheck = DateTime.UtcNow;

        // Recalculate checksum with updated values
        Checksum = ComputeChecksum();

        // Serialize the object
        var json = Serialize();
        if (string.IsNullOrEmpty(json))
        {
            Logger.Log($"Failed to serialize {CacheProductName} license", ConsoleColor.DarkYellow);
            return;
        }

        // Save to file
        if (UseBinaryFormat)
        {
            // The save helpers catch and log their own I/O errors, so FilePath is assigned after
            // either call whether or not the write completed.
            SaveBinary(json, path);
            FilePath = path;
        }
        else
        {
            SaveText(json, path);
            FilePath = path;
        }
    }

    /// <summary>
    /// Deserializes a license from JSON
    /// </summary>
    public static T Deserialize(string json)
    {
        // A null string reaches here when ReadBinary or ReadText failed and returned null.
        if (json == null)
        {
            Logger.Log($"Cannot deserialize null {CacheProductName} license", ConsoleColor.DarkYellow);
            return null;
        }

        try
        {
            // Any exception is caught and logged, so malformed content produces a null result
            // instead of a throw.
            return JsonConvert.DeserializeObject<T>(json);
        }
        catch (Exception ex)
        {
            Logger.Log($"Failed to deserialize {CacheProductName} license: {ex.Message}", ConsoleColor.DarkYellow);
        }

        return null;
    }

    /// <summary>
    /// Serializes the license to JSON
    /// </summary>
    public string Serialize()
    {
        // Properties marked JsonIgnore, including FilePath, Variant and the computed flags, are
        // left out, and the output is single-line JSON without indentation.
        return JsonConvert.SerializeObject(this, Formatting.None);
    }

    #endregion

    #region File Operations

    /// <summary>
    /// Clears all license cache files for any product
    /// </summary>
    public static void ClearAllCaches()
    {
        // Deletes every file in the cache directory, whatever its product or extension.
        var directory = GetCacheDirectory();

        if (!Directory.Exists(directory))
        {
            Logger.Log($"Cache directory does not exist: {directory}", ConsoleColor.DarkYellow);
            return;
        }

        var files = Directory.GetFiles(directory);
        var index = 0;

        // Each deletion is attempted on its own; a failure is logged and the loop moves on to the
        // next file.
        while (index < files.Length)
        {
            var file = files[index];

            try
            {
                File.Delete(file);
            }
            catch (Exception ex)
            {
                Logger.Log($"Failed to delete cache file {file}: {ex.Message}", ConsoleColor.DarkYellow);
            }

            index++;
        }
    }

    /// <summary>
    /// Clears all cache files for this specific product
    /// </summary>
    public static void ClearProductCaches()
    {
        var directory = GetCacheDirectory();

        if (!Directory.Exists(directory))
        {
            Logger.Log($"Cache directory does not exist: {directory}", ConsoleColor.DarkYellow);
            return;
        }

        var files = Directory.GetFiles(directory);
        var index = 0;

        while (index < files.Length)
        {
            var file = files[index];

            try
            {
                // Uses the same suffix rule as GetAllCached; the existence check skips files that
                // disappeared after the listing was taken.
                if (File.Exists(file) && file.EndsWith($"{CacheProductName}.{FileExtension}"))
                {
                    File.Delete(file);
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"Failed to delete cache file {file}: {ex.Message}", ConsoleColor.DarkYellow);
            }

            index++;
        }
    }

    /// <summary>
    /// Clears a specific cache file
    /// </summary>
    public static void ClearCache(string name, string variant = "")
    {
        // An empty or null name is refused here, whereas GetFileName would substitute a default
        // name for null.
        if (string.IsNullOrEmpty(name))
        {
            Logger.Log($"Product name cannot be null or empty for {CacheProductName} cache clearing", ConsoleColor.DarkYellow);
            return;
        }

        var path = GetCachePath(name, variant);

        if (!File.Exists(path))
        {
            Logger.Log($"Cache file does not exist: {path}", ConsoleColor.DarkYellow);
            return;
        }

        try
        {
            File.Delete(path);
        }
        catch (Exception ex)
        {
            Logger.Log($"Failed to delete cache file {path}: {ex.Message}", ConsoleColor.DarkYellow);
        }
    }

    /// <summary>
    /// Clears this license from cache
    /// </summary>
    public void ClearCache()
    {
        // FilePath is set only by GetCachedByPath or CacheTo, so an instance that was built in
        // memory and never loaded or saved stops here.
        if (string.IsNullOrEmpty(FilePath))
        {
            Logger.Log("No cache file path specified", ConsoleColor.DarkYellow);
            return;
        }

        if (!File.Exists(FilePath))
        {
            Logger.Log($"Cache file does not exist: {FilePath}", ConsoleColor.DarkYellow);
            return;
        }

        try
        {
            File.Delete(FilePath);
        }
        catch (Exception ex)
        {
            Logger.Log($"Failed to delete cache file {FilePath}: {ex.Message}", ConsoleColor.DarkYellow);
        }
    }

    #endregion

    #region Helper Methods

    /// <summary>
    /// These are static readonly members of a generic class, so each closed type T holds its own
    /// copy, initialised once from the string table.
    /// </summary>
    public static readonly string FileExtension = StringTable.Get(6715);

    public static readonly string AlternateExtension = StringTable.Get(6717);

    public static readonly string MarkerSuffix = StringTable.Get(6670);

    private static string GetCacheDirectory()
    {
        return LicenseStorage.GetFolder(StringTable.Get(6294));
    }

    private static string GetFileName(string name, string variant)
    {
        // Example: variant "beta" and name "Main" give "beta.Main." followed by CacheProductName,
        // a dot and FileExtension. An empty variant drops the prefix and its dot, and a null name
        // is replaced by a table-supplied default.
        return $"{(string.IsNullOrEmpty(variant) ? "" : $"{variant}.")}{name ?? StringTable.Get(6527)}.{CacheProductName}.{FileExtension}";
    }

    /// <summary>
    /// Builds the path from this instance's own ProductName and Variant, which is the same path
    /// Cache writes to.
    /// </summary>
    public string GetCachePath()
    {
        return GetCachePath(ProductName, Variant);
    }

    /// <summary>
    /// Gets license file path for a product
    /// </summary>
    private static string GetCachePath(string name, string variant)
    {
        var directory = GetCacheDirectory();
        var fileName = GetFileName(name, variant);
        var path = Path.Combine(directory, fileName);
        return path;
    }

    private static string ReadBinary(string path)
    {
        try
        {
            // The whole file is read into a buffer sized to its length and passed to
            // LicenseStorage.Decode; any I/O or decoding exception is logged and turns into a null
            // result.
            using (var file = new FileStream(path, FileMode.Open))
            {
                var bytes = new byte[file.Length];
                file.Read(bytes, 0, bytes.Length);
                return LicenseStorage.Decode(bytes);
            }
        }
        catch (Exception ex)
        {
            Logger.Log($"Failed to cache {CacheProductName} license: {ex.Message}", ConsoleColor.DarkYellow);
        }

        return null;
    }

    private static string ReadText(string path)
    {
        try
        {
            return File.ReadAllText(path);
        }
        catch (Exception ex)
        {
            Logger.Log($"Failed to cache {CacheProductName} license: {ex.Message}", ConsoleColor.DarkYellow);
        }

        return null;
    }

    private static void SaveBinary(string content, string path)
    {
        // Encoding runs outside the try block, so an exception from Encode reaches the caller,
        // while only file errors are caught and logged.
        var bytes = LicenseStorage.Encode(content);
        try
        {
            // FileMode.Create replaces any existing file, so a cache entry is overwritten in
            // place.
            using (var file = new FileStream(path, FileMode.Create))
            {
                file.Write(bytes, 0, bytes.Length);
            }
        }
        catch (Exception ex)
        {
            Logger.Log($"Failed to save binary license to: {path}: {ex.Message}", ConsoleColor.DarkYellow);
        }
    }

    private void SaveText(string content, string path)
    {
        try
        {
            // The text path creates a missing cache directory before writing, which SaveBinary
            // does not do.
            var directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // WriteAllText replaces any existing file content with the new JSON.
            File.WriteAllText(path, content);
        }
        catch (Exception ex)
        {
            Logger.Log($"Failed to save text license to: {path}: {ex.Message}", ConsoleColor.DarkYellow);
        }
    }

    #endregion
}
/// <summary>
/// Attribute to specify a custom product name for caching
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal class CacheProductAttribute : Attribute
{
    /// <summary>
    /// The name is fixed when the attribute is constructed; CacheProductName reads it through
    /// reflection on T.
    /// </summary>
    public string ProductName
    {
        get { return productName; }
    }

    private readonly string productName;

    public CacheProductAttribute(string productName)
    {
        this.productName = productName;
    }
}
/// <summary>
/// Attribute to specify whether the cache should use binary format
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal sealed class CacheBinaryAttribute : Attribute
{
    /// <summary>
    /// CacheBinaryAttribute fixes the flag when it is constructed; UseBinaryFormat reads it through
    /// reflection and defaults to false when the attribute is absent.
    /// </summary>
    public bool UseBinary
    {
        get { return useBinary; }
    }

    private readonly bool useBinary;

    public CacheBinaryAttribute(bool useBinary)
    {
        this.useBinary = useBinary;
    }
}
/// <summary>
/// Maps a key algorithm name and a digest name to a pair: the BouncyCastle ASN.1 object identifier
/// for the signature algorithm and the matching PKCS#11 mechanism.
/// </summary>
internal static class SignatureAlgorithms
{
    public static (DerObjectIdentifier, CKM) GetSignatureMechanism(string
        digestAlgorithm, string keyAlgorithm)
    {
        // Both inputs are upper-cased with the invariant culture before being compared with table
        // strings, and a null input throws from ToUpperInvariant. The outer switch selects the
        // RSA, ECDSA or DSA group of results, and the inner switch selects SHA-1 through SHA-512.
        // An unmatched digest or key throws NotSupportedException with a table prefix followed by
        // the input. For DSA, SHA-1 maps to an X9 identifier and the longer digests map to NIST
        // identifiers.
        return keyAlgorithm.ToUpperInvariant() switch
        {
            var key when key == StringTable.Get(6662) => digestAlgorithm.ToUpperInvariant() switch
            {
                var digest when digest == StringTable.Get(6679) =>
                    (PkcsObjectIdentifiers.Sha1WithRsaEncryption, CKM.CKM_SHA1_RSA_PKCS),
                var digest when digest == StringTable.Get(6895) =>
                    (PkcsObjectIdentifiers.Sha224WithRsaEncryption, CKM.CKM_SHA224_RSA_PKCS),
                var digest when digest == StringTable.Get(6906) =>
                    (PkcsObjectIdentifiers.Sha256WithRsaEncryption, CKM.CKM_SHA256_RSA_PKCS),
                var digest when digest == StringTable.Get(6897) =>
                    (PkcsObjectIdentifiers.Sha384WithRsaEncryption, CKM.CKM_SHA384_RSA_PKCS),
                var digest when digest == StringTable.Get(6856) =>
                    (PkcsObjectIdentifiers.Sha512WithRsaEncryption, CKM.CKM_SHA512_RSA_PKCS),
                _ => throw new NotSupportedException(StringTable.Get(6851) + digestAlgorithm)
            },
            var key when key == StringTable.Get(6682) => digestAlgorithm.ToUpperInvariant() switch
            {
                var digest when digest == StringTable.Get(6679) =>
                    (X9ObjectIdentifiers.ECDsaWithSha1, CKM.CKM_ECDSA_SHA1),
                var digest when digest == StringTable.Get(6895) =>
                    (X9ObjectIdentifiers.ECDsaWithSha224, CKM.CKM_ECDSA_SHA224),
                var digest when digest == StringTable.Get(6906) =>
                    (X9ObjectIdentifiers.ECDsaWithSha256, CKM.CKM_ECDSA_SHA256),
                var digest when digest == StringTable.Get(6897) =>
                    (X9ObjectIdentifiers.ECDsaWithSha384, CKM.CKM_ECDSA_SHA384),
                var digest when digest == StringTable.Get(6856) =>
                    (X9ObjectIdentifiers.ECDsaWithSha512, CKM.CKM_ECDSA_SHA512),
                _ => throw new NotSupportedException(StringTable.Get(6828) + digestAlgorithm)
            },
            var key when key == StringTable.Get(6675) => digestAlgorithm.ToUpperInvariant() switch
            {
                var digest when digest == StringTable.Get(6679) =>
                    (X9ObjectIdentifiers.IdDsaWithSha1, CKM.CKM_DSA_SHA1),
                var digest when digest == StringTable.Get(6895) =>
                    (NistObjectIdentifiers.DsaWithSha224, CKM.CKM_DSA_SHA224),
                var digest when digest == StringTable.Get(6906) =>
                    (NistObjectIdentifiers.DsaWithSha256, CKM.CKM_DSA_SHA256),
                var digest when digest == StringTable.Get(6897) =>
                    (NistObjectIdentifiers.DsaWithSha384, CKM.CKM_DSA_SHA384),
                var digest when digest == StringTable.Get(6856) =>
                    (NistObjectIdentifiers.DsaWithSha512, CKM.CKM_DSA_SHA512),
                _ => throw new NotSupportedException(StringTable.Get(7025) + digestAlgorithm)
            },
            _ => throw new NotSupportedException(StringTable.Get(6992) + keyAlgorithm)
        };
    }
}
