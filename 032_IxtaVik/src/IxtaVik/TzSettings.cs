/*
 * Abstract base for settings kept as XML files, with a shared static slot for the current settings
 * object. LoadSettings creates a fresh object and runs Init when the file is missing; otherwise it
 * deserializes the file and runs OnLoad. In both cases it stores the result for GetInstance only
 * when init is true. Save serializes to a temporary file using subclass overrides and skips the
 * write when the content is unchanged. Otherwise it rotates the old file to .bak before moving the
 * new one in. The constructor seeds properties from the static TzTypesSettings and OnLoad writes
 * loaded values back to it, so both flow through the same store.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Text;
using System.Linq.Expressions;
using Encoding = System.Text.Encoding;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;



namespace IxtaVik
{    
  [XmlInclude(typeof(ObbenixInstance))]
  [XmlInclude(typeof(TzDBSettings))]
  [XmlInclude(typeof(TzBackupDestination))]
  [XmlInclude(typeof(TzArchiveDestination))]
  public abstract partial class TzSettings: IXmlAttributeOverrides
  {    
   
   #region Protected/Private Members

   /// <summary>
   /// Holds the object from the last LoadSettings call with init true. GetInstance returns null
   /// before any such call and throws InvalidCastException when asked for a different type.
   /// </summary>
   static TzSettings _Settings;

   [XmlIgnore]
   public bool IsReadOnly;
   
   /// <summary>
   /// Read from the file on load, but Save always excludes it from what it writes.
   /// </summary>
   public bool TraceEnabled;

   protected abstract string SettingsPath { get; }
        
   #endregion
   #region Public Static Methods
   
   static public T GetInstance<T>() where T : TzSettings { return (T)_Settings; }
    
   #endregion

   #region Public Properties

   public int BufferFileSize { get; set; }
    
   public int BufferSize { get; set; }

   public bool Exists { get { return File.Exists(SettingsPath); } }

   protected virtual bool HKCU { get { return true; } }

   protected virtual Guid ID { get { return Guid.Empty; } }

   public int LogLevel { get; set; }

   public bool LogQuery { get; set; }

   public int NetTimeout { get; set; }

   public bool QueryMergeHeader { get; set; }

   public bool QuerySendAll { get; set; }

   protected virtual string REG_KEY { get { return @"Software\Obbenix Software\Obbenix"; } }
    
   #endregion


   #region Construction
      
   protected TzSettings()
   {
    BufferSize=TzTypesSettings.BufferSize;
    BufferFileSize=TzTypesSettings.BufferFileSize;
    NetTimeout=TzTypesSettings.NetTimeout;
    LogLevel=TzTypesSettings.LogLevel;
    LogQuery=TzTypesSettings.LogQuery;
    QuerySendAll=TzTypesSettings.QuerySendAll;
    QueryMergeHeader=TzTypesSettings.QueryMergeHeader;
   }

   #endregion

   #region Public Static Methods

   // callers should handle exceptions
   public static T LoadSettings<T>(bool init = true, string filePath = null, bool noException=false) where T : TzSettings
   {
    T result = default(T);
    try
    {
     Type type = typeof (T);
     // Activator.CreateInstance(Type) requires a public parameterless constructor on T.
     result = (T) Activator.CreateInstance(type);
     if (String.IsNullOrEmpty(filePath))
     {
      filePath = GetSettingsPath(result);
      if (!File.Exists(filePath))
      {                    
       if (init)
       {
        // The slot is set before Init runs, so Init can reach the new object through GetInstance.
        // After deserialization, by contrast, OnLoad runs before the slot is updated.
        _Settings = result;
        result.Init();
       }
       return result;
      }
      filePath = GetSettingsPath(result);
     }
     else if (!File.Exists(filePath))
     {
      if (init)
      {
       _Settings = result;
       result.Init();
      }
      return result;
     }
     // No overrides are used when reading, so members left out when writing keep their constructor
     // defaults.
     XmlSerializer serializer = new XmlSerializer(type);
     using (StreamReader reader = new StreamReader(filePath))
     {
      result = (T) serializer.Deserialize(reader);
      if (init)
      {            
       result.OnLoad();
       _Settings = result;
      }
      return result;
     }
    }
    catch (Exception ex)
    {
     TzTypesSettings.LogException("TzSettings.Load", ex);
     // The returned value is null when creation itself failed; otherwise it is the object reached
     // before the failure.
     if (noException)
      return result;
     throw;
    }
   }
    
   private static string GetSettingsPath<T>(T settings) where T:TzSettings
   {
    return settings.SettingsPath;
   }

   #endregion
   #region Public Methods

   public virtual void Create()
   {
    Save();
   }

   /// <summary>
   /// Applies subclass overrides with no keys and, unlike Save, adds no ignore for TraceEnabled.
   /// </summary>
   public static string ToXML(TzSettings settings)
   {    
    var xaov = new XmlAttributeOverrides();
    settings.SetXMLOverrides(xaov);
    XmlSerializer xs = new XmlSerializer(settings.GetType(), xaov);
    using (StringWriter output = new Utf8StringWriter())
    {
     xs.Serialize(output, settings);
     return output.ToString();
    }
   }

   public static T FromXML<T>(string xml) where T : TzSettings
   {
    XmlSerializer xs = new XmlSerializer(typeof (T));
    using (StringReader reader = new StringReader(xml))
     return (T) xs.Deserialize(reader);
   }
    
   public virtual bool Save(bool throwException=false, string settingsPath=null)
   {    
    if (String.IsNullOrEmpty(settingsPath))
     settingsPath = GetSettingsPath<TzSettings>(this);
    string tempPath = null;
    try
    {
     // A read-only object reports false without writing or throwing.
     if (IsReadOnly)
      return false;
     
     var xa = new XmlAttributeOverrides();
     XmlAttributes xattrs = new XmlAttributes();
     xattrs.XmlIgnore = true;
     if (xa[typeof(TzSettings),"TraceEnabled"] == null)     
      xa.Add(typeof(TzSettings),"TraceEnabled",xattrs);
     
     SetXMLOverrides(xa);
     XmlSerializer xs = new XmlSerializer(GetType(), xa);
     // The new content is written to a separate temporary file first, so a failed serialization
     // leaves the current file untouched.
     tempPath=TzTypesSettings.GetTempFileFullPath(Path.GetFileName(settingsPath),true);
     using (TextWriter writer = new StreamWriter(tempPath, false, Encoding.UTF8))
     {
      xs.Serialize(writer, this);
     }
     if (File.Exists(settingsPath))
     {
      // With identical content, neither the file nor its .bak changes; the finally block removes
      // the temporary file.
      if(TzUtils.FilesAreEqual(tempPath,settingsPath))
       return true;

      // Only one backup generation is kept: after saving over settings.xml, settings.xml.bak holds
      // the version it replaced.
      string path = settingsPath + ".bak";
      if (File.Exists(path))
       TzUtils.DeleteFile(path, true);
      File.Move(settingsPath, path);
     }
     File.Move(tempPath, settingsPath);
     ServiceLocator.RuntimePlatform.SetFileAccess(settingsPath);
     
     return true;
    }
    catch (Exception ex)
    {
     TzTypesSettings.LogException("TzSettings.Save", ex);
     if (throwException)
      throw;     
     return false;
    }
    finally
    {
     // Runs on every exit. After a successful move the temporary file no longer exists, so nothing
     // is deleted.
     if (!String.IsNullOrEmpty(tempPath) && File.Exists(tempPath))
      TzUtils.DeleteFile(tempPath, false);
    }
   }
        
   public virtual void SetXMLOverrides(XmlAttributeOverrides overrides, params TzSettingsKey[] keys)
   {
   }

   public virtual void OnLoad()
   {    
    // Tracing can only be switched on here, never off.
    if (TraceEnabled == true)
    {
     TzTypesSettings.isDebugMode = true;
     TzTypesSettings.TraceEnabled = true;
    }
    TzTypesSettings.BufferSize = BufferSize;
    TzTypesSettings.BufferFileSize = BufferFileSize;
    TzTypesSettings.NetTimeout = NetTimeout;
    TzTypesSettings.LogLevel = LogLevel;
    TzTypesSettings.LogQuery = LogQuery;
    TzTypesSettings.QuerySendAll = QuerySendAll;
    TzTypesSettings.QueryMergeHeader = QueryMergeHeader;
   }

   /// <summary>
   /// Removes REG_KEY under both CurrentUser and LocalMachine regardless of HKCU, then the settings
   /// file and its .bak. A failure in any step is logged and does not stop the remaining steps.
   /// </summary>
   public void Delete()
   {
    try
    {
     using (IRegistryKey key = ServiceLocator.RuntimePlatform.OpenRegistryKey(REG_KEY, Scope.CurrentUser, true))
     {
      if (key != null)
      {
       key.Close();
       ServiceLocator.RuntimePlatform.DeleteRegistryKey(REG_KEY, Scope.CurrentUser);
      }
     }
    }
    catch (Exception ex)
    {
     TzTypesSettings.LogException("TzSettings.Delete.1", ex);
    }

    try
    {
     using (IRegistryKey key = ServiceLocator.RuntimePlatform.OpenRegistryKey(REG_KEY, Scope.LocalMachine, true))
     {
      if (key != null)
      {
       key.Close();
       ServiceLocator.RuntimePlatform.DeleteRegistryKey(REG_KEY, Scope.LocalMachine);
      }
     }
    }
    catch (Exception ex)
    {
     TzTypesSettings.LogException("TzSettings.Delete.2", ex);
    }
            
    try
    {
     if (File.Exists(SettingsPath))
      TzUtils.DeleteFile(SettingsPath, true);
    }
    catch (Exception ex)
    {
     TzTypesSettings.LogException("TzServerSettings.Delete.3", ex);
    }

    try
    {
     string path = SettingsPath + ".bak";
     if (File.Exists(path))
      TzUtils.DeleteFile(path, true);
    }
    catch (Exception ex)
    {
     TzTypesSettings.LogException("TzServerSettings.Delete.4", ex);
    }
   }
    
   #endregion

   #region Protected/Internal Methods

   protected virtual void Init()
   {}

   protected IRegistryKey OpenKey(bool writable)
   {
    // HKCU selects the registry hive; subclasses that return false read from LocalMachine.
    Scope scope = HKCU ? Scope.CurrentUser : Scope.LocalMachine;
    return ServiceLocator.RuntimePlatform.OpenRegistryKey(REG_KEY, scope, writable);
   }
    
   #endregion
  }
}
