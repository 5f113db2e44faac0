using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IronSoftware;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Represents an abstract base class for handling serialization and deserialization
/// of JSON-based license records stored on disk.
/// </summary>
/// <typeparam name="T">The derived record type.</typeparam>
internal abstract class aieurg<T>
    where T : aieurg<T>
{
    private string licenseKey;
    /// <summary>
    /// Gets or sets the license key, serialized to JSON as "LicenseKey".
    /// </summary>
    [JsonProperty("LicenseKey")]
    public string tqcwux
    {
        get => licenseKey;
        set => licenseKey = value;
    }

    private string productName;
    /// <summary>
    /// Gets or sets the product name, serialized to JSON as "ProductName".
    /// </summary>
    [JsonProperty("ProductName")]
    public string tqcwuy
    {
        get => productName;
        set => productName = value;
    }
    
    private System.Nullable<System.DateTime> expirationDate;
    /// <summary>
    /// Gets or sets the expiration date, serialized to JSON as "ExpirationDate".
    /// </summary>
    [JsonProperty("ExpirationDate")]
    public System.Nullable<System.DateTime> tqcwuz
    {
        get => expirationDate;
        set => expirationDate = value;
    }

    /// <summary>
    /// Indicates whether the record has expired based on the expiration date.
    /// </summary>
    [JsonIgnore]
    public bool tqcwvf
    {
        // Lifted comparison: a null expiration date yields false, so a record without one never
        // counts as expired. The stored value is compared directly with UTC now.
        get => tqcwuz < System.DateTime.UtcNow;
    }
    
    private System.Nullable<System.DateTime> lastCheck;
    /// <summary>
    /// Gets or sets the time of the last check, serialized to JSON as "LastCheck".
    /// </summary>
    [JsonProperty("LastCheck")]
    public System.Nullable<System.DateTime> tqcwva
    {
        get => lastCheck;
        set => lastCheck = value;
    }

    /// <summary>
    /// Indicates whether the record requires revalidation based on the last check timestamp.
    /// </summary>
    [JsonIgnore]
    public virtual bool tqcwvh
    {
        // True once the last check is more than a day old. For example, a check 30 hours ago gives
        // true and one 20 hours ago gives false. A null last check yields false, so such a record
        // never asks for revalidation.
        get => tqcwva < System.DateTime.UtcNow.AddDays(-1);
    }
    
    /// <summary>
    /// Indicates whether the record is stored encrypted.
    /// Determined by the aieuri attribute on the derived class.
    /// </summary>
    [JsonIgnore]
    public static bool tqcwvd
    {
        get
        {
            // Inherited attributes count. Without the attribute the record is stored as plain
            // text.
            var attributes = typeof(T).GetCustomAttributes(typeof(aieuri), true);
            return attributes.Length > 0 && ((aieuri)attributes.First()).alwqpo;
        }
    }

    private string checksum;
    /// <summary>
    /// Gets or sets the checksum, serialized to JSON as "Checksum".
    /// </summary>
    [JsonProperty("Checksum")]
    public string tqcwvb
    {
        get => checksum;
        set => checksum = value;
    }
    
    private string fileName = "";
    /// <summary>
    /// Gets or sets the optional file name prefix. Not serialized.
    /// </summary>
    [JsonIgnore]
    public virtual string uromoy
    {
        get => fileName;
        set => fileName = value;
    }

    private string path;
    /// <summary>
    /// Gets the path of the file the record was read from or written to. Not serialized.
    /// </summary>
    [JsonIgnore]
    public string tqcwvc
    {
        get => path;
        private set => path = value;
    }

    /// <summary>
    /// Retrieves the kind name of the derived class.
    /// </summary>
    [JsonIgnore]
    public static string tqcwve =>
        typeof(T).GetCustomAttributes(typeof(aieurh), true) is { Length: > 0 } attributes
            ? ((aieurh)attributes.First()).maujcm
            : typeof(T).Name.Replace(aieuwh.lnhjeq(10580),"");

    /// <summary>
    /// Loads all records of this kind from the storage directory
    /// and returns only the valid ones.
    /// </summary>
    /// <returns>A list of valid records of type T.</returns>
    public static List<T> hafftz()
    {
        Logger.Log(aieuwh.lnhjeq(10590) + tqcwve + aieuwh.lnhjeq(10677), ConsoleColor.DarkYellow);
        
        var basePath = GetBasePath();
        if(!Directory.Exists(basePath))
        {
            Logger.Log(aieuwh.lnhjeq(10681) + basePath + aieuwh.lnhjeq(10652), ConsoleColor.DarkYellow);
            return new List<T>();
        }

        var identities = new List<T>();
        // Only files ending in this kind's suffix and extension are taken, so other record kinds
        // sharing the folder are ignored.
        var files = Directory.GetFiles(basePath).Where(static filePath => filePath.EndsWith(tqcwve + aieuwh.lnhjeq(8181) + wjlpqw)).ToList();
        foreach (var file in files)
        {
            // Missing, unreadable and expired files come back null, and records failing uromox are
            // dropped too. Neither kind of file is deleted here.
            var identity = haffub(file);
            if(identity != null && identity.uromox) {
                identities.Add(identity);
            }
        }
        
        Logger.Log(string.Format(aieuwh.lnhjeq(10635), identities.Count, tqcwve) + string.Format(aieuwh.lnhjeq(10721), files.Count), ConsoleColor.DarkYellow);
        
        return identities;
    }

    /// <summary>
    /// Loads the record stored for the given product name and returns it if it is valid.
    /// </summary>
    /// <returns>The record if valid; otherwise, null.</returns>
    public static T? haffua(string productName, string fileName = "")
    {
        Logger.Log(aieuwh.lnhjeq(5674) + tqcwve + aieuwh.lnhjeq(5635), ConsoleColor.DarkYellow);
        
        // The product name is not checked here; a null name maps to a default name in GetFileName.
        var filePath = GetStoragePath(productName, fileName);
        
        var identity = haffub(filePath);
        if(identity == null) {
            return null;
        }
        
        if(!identity.uromox) {
            Logger.Log(aieuwh.lnhjeq(5643) + tqcwve + aieuwh.lnhjeq(5641)
                , ConsoleColor.DarkYellow);
            return null;
        }
        
        Logger.Log(aieuwh.lnhjeq(5643) + tqcwve + aieuwh.lnhjeq(5734), ConsoleColor.DarkYellow);
        return identity;
    }

    /// <summary>
    /// Reads and deserializes a record file.
    /// Returns the record unless the file is missing, unreadable or expired.
    /// </summary>
    /// <returns>The deserialized record, or null if missing, invalid or expired.</returns>
    public static T haffub(string filePath)
    {
        if(!File.Exists(filePath)) {
            Logger.Log(aieuwh.lnhjeq(5781) + tqcwve + aieuwh.lnhjeq(5784)
                , ConsoleColor.DarkYellow);
            return null;
        }
        
        // The read method follows the type's attribute, not the file. Files written before that
        // attribute changed are read with the wrong method.
        var fileData = aieurg<T>.tqcwvd 
            ? ReadEncrypted(filePath)
            : ReadText(filePath);
        
        // haffue yields null for null data or a JSON error, so a failed read ends here without
        // throwing.
        var identity = (aieurg<T>)aieurg<T>.haffue(fileData);
        if(identity == null) {
            return null;
        }
        
        // Expiry is checked here, before validity, so every loader skips expired records.
        if(identity.tqcwvf) {
            Logger.Log(aieuwh.lnhjeq(5781) + tqcwve + aieuwh.lnhjeq(5884)
                , ConsoleColor.DarkYellow);
            return null;
        }
        
        // The source path is kept only for a record that loads, so haffuj later deletes that same
        // file.
        identity.tqcwvc = filePath;
        return (T)(object)identity;
    }
    
    
    /// <summary>
    /// Stores the record at the storage path derived from its product name and file name.
    /// Throws if the product name is missing.
    /// </summary>
    public void haffuc()
    {
        Logger.Log(aieuwh.lnhjeq(5844) + tqcwve + aieuwh.lnhjeq(5851), ConsoleColor.DarkYellow);
        
        // haffud repeats this check because it is public and can be called with its own path.
        if(string.IsNullOrEmpty(this.tqcwuy))
        {
            Logger.Log(aieuwh.lnhjeq(5835) + tqcwve + aieuwh.lnhjeq(5906), ConsoleColor.DarkYellow);
            throw new InvalidOperationException(aieuwh.lnhjeq(5835) + tqcwve + aieuwh.lnhjeq(5904));
        }
        
        // Prefix and product name decide the path, so a record saved with a prefix is found only
        // when the same prefix is passed to haffua or haffui.
        var filePath = GetStoragePath(this.tqcwuy, this.uromoy);

        this.haffud(filePath);
    }

    /// <summary>
    /// Stamps the last check time and checksum, serializes the record
    /// and writes it to the given path, encrypted if the type requires it.
    /// Throws if the product name is missing.
    /// </summary>
    public void haffud(string filePath)
    {
        Logger.Log(aieuwh.lnhjeq(5912) + tqcwve + aieuwh.lnhjeq(5903), ConsoleColor.DarkYellow);
        
        if(string.IsNullOrEmpty(this.tqcwuy))
        {
            Logger.Log(aieuwh.lnhjeq(6015), ConsoleColor.DarkYellow);
            throw new InvalidOperationException(aieuwh.lnhjeq(5960) + tqcwve + aieuwh.lnhjeq(6047));
        }
        
        // Both stamps are set before haffuf so the written JSON carries them. They stay on this
        // instance even when the write fails.
        this.tqcwva = DateTime.UtcNow;
        
        this.tqcwvb = this.qojkwe(); // Calculate Checksum
        
        var fileData = haffuf();
        // File errors are only logged in both branches, so tqcwvc is set and no exception reaches
        // the caller even when nothing was written.
        if(aieurg<T>.tqcwvd) {
            aieurg<T>.WriteEncrypted(fileData, filePath);
            tqcwvc = filePath;
            return;
        }
        
        WriteText(fileData, filePath);
        tqcwvc = filePath;
    }

    /// <summary>
    /// Deserializes a JSON string into an object of the specified type.
    /// Handles exceptions and logs errors in case of deserialization failures.
    /// </summary>
    /// <returns>The deserialized object of type T, or null if deserialization fails.</returns>
    public static T haffue(string fileData)
    {
        Logger.Log(aieuwh.lnhjeq(6023) + tqcwve + aieuwh.lnhjeq(6139), ConsoleColor.DarkYellow);
        
        if(fileData == null) {
            Logger.Log(aieuwh.lnhjeq(6098) + tqcwve + aieuwh.lnhjeq(6090), ConsoleColor.DarkYellow);
            // Null arrives when ReadEncrypted or ReadText failed. Returning null keeps that
            // failure from throwing.
            return default(T)!;
        }
        
        try
        {
            // Json.NET's default settings apply. An exception is logged with its message and
            // turned into null.
            var obj = JsonConvert.DeserializeObject<T>(fileData);
            return obj!;
        }
        catch (Exception e)
        {
            Logger.Log(aieuwh.lnhjeq(6098) + tqcwve + aieuwh.lnhjeq(5165) + e.Message + aieuwh.lnhjeq(5134), ConsoleColor.DarkYellow);
            return default(T)!;
        }
    }

    /// <summary>
    /// Serializes the current object to a JSON string.
    /// </summary>
    /// <returns>The serialized string representation of the object in JSON format.</returns>
    public string haffuf()
    {
        Logger.Log(aieuwh.lnhjeq(5128) + tqcwve + aieuwh.lnhjeq(5227), ConsoleColor.DarkYellow);
        
        // Properties marked JsonIgnore are not written, so the prefix uromoy is not stored. tqcwvc
        // is restored from the file path on load.
        return JsonConvert.SerializeObject(this, Formatting.None);
    }

    /// <summary>
    /// Deletes all files in the storage directory.
    /// </summary>
    public static void haffug()
    {
        Logger.Log(aieuwh.lnhjeq(5188), ConsoleColor.DarkYellow);
        
        var basePath = GetBasePath();
        if (!Directory.Exists(basePath))
        {
            Logger.Log(aieuwh.lnhjeq(5294) + basePath + aieuwh.lnhjeq(5276), ConsoleColor.DarkYellow);
            return;
        }
        
        // Every file in the folder is deleted, whatever its record kind; subfolders stay. A file
        // that cannot be deleted is logged and the loop moves on.
        var files = Directory.GetFiles(basePath);
        foreach (var file in files)
        {
            try
            {
                File.Delete(file);
                Logger.Log(aieuwh.lnhjeq(5259) + file + aieuwh.lnhjeq(5361), ConsoleColor.DarkYellow);
            }
            catch (Exception e)
            {
                Logger.Log(aieuwh.lnhjeq(5375) + file + aieuwh.lnhjeq(5329) + e.Message + aieuwh.lnhjeq(5361), ConsoleColor.DarkYellow);
            }
        }
    }
    
    /// <summary>
    /// Deletes the files of this record kind in the storage directory.
    /// </summary>
    public static void haffuh()
    {
        Logger.Log(aieuwh.lnhjeq(5320) + tqcwve + aieuwh.lnhjeq(5398), ConsoleColor.DarkYellow);
        
        var basePath = GetBasePath();
        if (!Directory.Exists(basePath))
        {
            Logger.Log(aieuwh.lnhjeq(5406) + basePath + aieuwh.lnhjeq(5384), ConsoleColor.DarkYellow);
            return;
        }
        
        var files = Directory.GetFiles(basePath);
        foreach (var file in files)
        {
            try
            {
                // The existence check covers files removed after the listing was taken. Files of
                // other kinds are skipped.
                if(!File.Exists(file) || !file.EndsWith(tqcwve + aieuwh.lnhjeq(5474) + aieurg<T>.wjlpqw)) {
                    continue;
                }
                
                File.Delete(file);
                Logger.Log(aieuwh.lnhjeq(5484) + file + aieuwh.lnhjeq(5469), ConsoleColor.DarkYellow);
            }
            catch (Exception e)
            {
                Logger.Log(aieuwh.lnhjeq(5445) + file + aieuwh.lnhjeq(5541) + e.Message + aieuwh.lnhjeq(5469), ConsoleColor.DarkYellow);
            }
        }
    }

    /// <summary>
    /// Deletes the file stored for the given product name.
    /// Ensures proper logging for both success and failure scenarios.
    /// </summary>
    public static void haffui(string productName, string fileName = "")
    {
        Logger.Log(aieuwh.lnhjeq(5612) + tqcwve + aieuwh.lnhjeq(5573) + productName + aieuwh.lnhjeq(4663), ConsoleColor.DarkYellow);
        
        // An empty name returns early, so unlike GetFileName this never reaches the default-name
        // file.
        if(string.IsNullOrEmpty(productName)) {
            Logger.Log(aieuwh.lnhjeq(4641) + tqcwve + aieuwh.lnhjeq(4706), ConsoleColor.DarkYellow);
            return;
        }
        
        var filePath = GetStoragePath(productName, fileName);
        
        if(!File.Exists(filePath)) {
            Logger.Log(aieuwh.lnhjeq(4714) + filePath + aieuwh.lnhjeq(4701), ConsoleColor.DarkYellow);
            return;
        }
        
        try
        {
            File.Delete(filePath);
            Logger.Log(aieuwh.lnhjeq(4684) + filePath + aieuwh.lnhjeq(4663), ConsoleColor.DarkYellow);
        }
        catch (Exception e)
        {
            Logger.Log(aieuwh.lnhjeq(4798) + filePath + aieuwh.lnhjeq(4855) + e.Message + aieuwh.lnhjeq(4663), ConsoleColor.DarkYellow);
        }
    }

    /// <summary>
    /// Deletes the file associated with the current instance from the file system.
    /// </summary>
    public void haffuj()
    {
        Logger.Log(aieuwh.lnhjeq(4826) + tqcwve + aieuwh.lnhjeq(4910) + tqcwvc + aieuwh.lnhjeq(4895), ConsoleColor.DarkYellow);
        
        // Empty only for a record never loaded or written, which has no file to delete.
        if(string.IsNullOrEmpty(tqcwvc)) {
            Logger.Log(aieuwh.lnhjeq(4864) , ConsoleColor.DarkYellow);
            return;
        }
        
        if(!File.Exists(tqcwvc)) {
            Logger.Log(aieuwh.lnhjeq(4960) + tqcwvc + aieuwh.lnhjeq(4931), ConsoleColor.DarkYellow);
            return;
        }
        
        try
        {
            File.Delete(tqcwvc);
            Logger.Log(aieuwh.lnhjeq(5001) + tqcwvc + aieuwh.lnhjeq(4895), ConsoleColor.DarkYellow);
        }
        catch (Exception e)
        {
            Logger.Log(aieuwh.lnhjeq(5117) + tqcwvc + aieuwh.lnhjeq(5087) + e.Message + aieuwh.lnhjeq(4895), ConsoleColor.DarkYellow);
        }
    }

    /// <summary>
    /// Returns the path to the directory where the records are stored.
    /// </summary>
    /// <returns>The string path to the storage directory.</returns>
    private static string GetBasePath()
    {
        return aieuqi.yqxidp(aieuwh.lnhjeq(4121));
    }
    
    private static string GetFileName(string productName, string fileName)
    {
        // Layout is an optional prefix and separator, then the product name or a default, then
        // separator, kind name, separator and extension. For example, prefix "A", product "P" and
        // kind "K" give A, P, K and the extension joined by the separator. An empty prefix drops
        // the first part.
        return   (string.IsNullOrEmpty(fileName) ? "" : fileName + aieuwh.lnhjeq(4275)) 
                 + (productName ?? aieuwh.lnhjeq(4239)) 
                 + aieuwh.lnhjeq(4275) 
                 + aieurg<T>.tqcwve 
                 + aieuwh.lnhjeq(4275)
                 + aieurg<T>.wjlpqw;
    }
    
    public string haffum()
    {
        // Same path haffuc writes to, built from the stored product name and prefix.
        return GetStoragePath(this.productName, this.uromoy); 
    }

    /// <summary>
    /// Constructs the file path for storing a record identified by the given product name,
    /// combined with the storage directory.
    /// </summary>
    /// <returns>
    /// A string representing the complete file path.
    /// </returns>
    private static string GetStoragePath(string productName, string fileName)
    {
        Logger.Log(aieuwh.lnhjeq(4338) + tqcwve + aieuwh.lnhjeq(4324) + productName + aieuwh.lnhjeq(4316), ConsoleColor.DarkYellow);
        
        var identityFolderPath = GetBasePath();
        var identityFilePath = GetFileName(productName, fileName);
        
        // The folder is not created here, so a missing folder makes a later write fail and only be
        // logged.
        var filePath = System.IO.Path.Combine(identityFolderPath, identityFilePath);
        Logger.Log(aieuwh.lnhjeq(4316) + tqcwve + aieuwh.lnhjeq(4312) + filePath + aieuwh.lnhjeq(4316), ConsoleColor.DarkYellow);
        return filePath;
    }

    
    private static string ReadEncrypted(string filePath)
    {
        Logger.Log(aieuwh.lnhjeq(4413) + tqcwve + aieuwh.lnhjeq(4368), ConsoleColor.DarkYellow);
        
        try
        {
            using var fileStream = new FileStream(filePath, FileMode.Open);
            // The buffer is sized from the file length. A missing file throws in the constructor
            // and is caught below.
            var fileData = new byte[fileStream.Length];
            fileStream.Read(fileData, 0, fileData.Length);

            var fileDataString = aieuqi.yqxidy(fileData);
            return fileDataString;
        }
        catch (Exception e)
        {
            Logger.Log(aieuwh.lnhjeq(4355) + tqcwve + aieuwh.lnhjeq(4466) + e.Message + aieuwh.lnhjeq(4446), ConsoleColor.DarkYellow);
        }
        // Null on any failure, which haffue turns into a null record.
        return default(string)!;
    }
    
    private static string ReadText(string filePath)
    {
        Logger.Log(aieuwh.lnhjeq(4441) + tqcwve + aieuwh.lnhjeq(4516), ConsoleColor.DarkYellow);
        
        try
        {
            var fileData = File.ReadAllText(filePath);
            return fileData;
        }
        catch (Exception e)
        {
            Logger.Log(aieuwh.lnhjeq(4503) + tqcwve + aieuwh.lnhjeq(4486) + e.Message + aieuwh.lnhjeq(4578), ConsoleColor.DarkYellow);
        }
        return default(string)!;
    }

    
    private static void WriteEncrypted(string data, string filePath)
    {
        Logger.Log(aieuwh.lnhjeq(4572) + filePath + aieuwh.lnhjeq(7701), ConsoleColor.DarkYellow);
        
        // Encryption runs outside the try, so its exceptions reach the caller; only file errors
        // are swallowed.
        var identityData = aieuqi.yqxidw(data);
        try
        {
            // FileMode.Create replaces any earlier contents.
            using var fileStream = new FileStream(filePath, FileMode.Create);
            fileStream.Write(identityData, 0, identityData.Length);
            
            Logger.Log(aieuwh.lnhjeq(7699) + tqcwve + aieuwh.lnhjeq(7800), ConsoleColor.DarkYellow);
        }
        catch (Exception e)
        {
            Logger.Log(aieuwh.lnhjeq(7751) + filePath + aieuwh.lnhjeq(7880) + e.Message + aieuwh.lnhjeq(7701), ConsoleColor.DarkYellow);
        }
    }
    
    
    private void WriteText(string data, string filePath)
    {
        try
        {
            // Overwrites an existing file. Failures are logged, not thrown.
            File.WriteAllText(filePath, data);
            Logger.Log(aieuwh.lnhjeq(7977) + tqcwve + aieuwh.lnhjeq(8049), ConsoleColor.DarkYellow);
        }
        catch (Exception e)
        {
            Logger.Log(aieuwh.lnhjeq(8036) + filePath + aieuwh.lnhjeq(8118) + e.Message + aieuwh.lnhjeq(8080), ConsoleColor.DarkYellow);
        }
    }

    /// <summary>
    /// Calculates the checksum of the relevant properties of the current object.
    /// </summary>
    /// <returns>A string representing the calculated checksum.</returns>
    public abstract string qojkwe();

    /// <summary>
    /// Indicates whether the record is valid.
    /// Needs to be implemented by derived classes to provide specific validation logic.
    /// </summary>
    [JsonIgnore]
    public abstract bool uromox
    {
        get;
    }


    /// <summary>
    /// Extension that ends every record file name and that the file filters match on.
    /// </summary>
    public static readonly string wjlpqw = aieuwh.lnhjeq(8094);

    public static readonly string wjlpqx = aieuwh.lnhjeq(8088);

    public static readonly string wjlpqy = aieuwh.lnhjeq(8075);
}
