/*
 * Server settings saved as XML through TzSettings, with registry and database-settings imports
 * when no file exists yet. When the file is missing, Init builds Instances from registry values,
 * or imports the first database from TzDBSettings, and it always ends with at least one instance.
 * After deserialization, OnLoad migrates archive and backup paths, picks the current instance's
 * database and pushes connection, SQL and date values into the static TzTypesSettings.
 * MasterPassword is kept only as a salted protected byte array plus its salt. SetXMLOverrides
 * decides which of the two password forms is excluded when writing XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;
using Obbenix.Fa.Legacy.Types.Shared.Services;

namespace IxtaVik
{    
  public class TzServerSettings:TzSettings, IServerSettings
  { 
    #region Public Static Methods

    static public List<ObbenixInstance> GetInstances(bool init, bool noException)
    {
     // In portable mode only the first stored instance is returned, so Instances must hold at
     // least one entry there or the index throws.
     var settings = LoadSettings<TzServerSettings>(init, noException: noException);
     var list = new List<ObbenixInstance>();
     if(TzTypesSettings.IsPortable)
      list.Add(new ObbenixInstance(settings.Instances[0]));
     else
      foreach (var item in settings.Instances)
       list.Add(new ObbenixInstance(item));           
     
     return list;
    }
        
    #endregion

    #region Public Properties

    public ObbenixInstance Current
    {
     get
     {
      // If the configured name is not found and the default entry has a different name, a new
      // instance with that name is returned; it is not added to Instances. For example, with
      // ServerInstance set to "A", no match, and DefaultSettings named "B", a fresh "A" is
      // returned. Otherwise DefaultSettings itself is returned.
      var instance = this[TzTypesSettings.ServerInstance];
      if (instance == null)
      {
       if (!DefaultSettings.NameIs(TzTypesSettings.ServerInstance))
        return new ObbenixInstance(TzTypesSettings.ServerInstance, true);
       instance = DefaultSettings;
      }
      return instance;
     }
    }

    /// <summary>
    /// List.Find returns null when no instance matches the name.
    /// </summary>
    public ObbenixInstance this[string instanceName] { get { return Instances.Find(x => x.NameIs(instanceName)); } }
        
    public byte[] MasterRSAP { get; set; }
        
    public byte[] Salt { get; set; }

    #endregion


    #region - TzSettings Overrides -

    /// <summary>
    /// Makes OpenKey read from the LocalMachine scope.
    /// </summary>
    protected override bool HKCU { get { return false; } }

    protected override Guid ID { get { return new Guid("5461E9C5-207D-4F9E-A5FA-36AC7A9B9376"); } }

    protected override string REG_KEY { get { return @"Software\Obbenix Software\Obbenix\Obbenix Server"; } }
        
    protected override string SettingsPath { get { return TzTypesSettings.ObbenixServerSettingsXML; } }

    #endregion

    #region Public Properties

    public int AbortDelay { get; set; }

    [XmlIgnore]
    public string MasterPassword
    {
     get
     {
      // Saves first when nothing is stored yet. The plaintext is then unprotected once and cached
      // in _password. A failure is logged and yields an empty string, and nothing is cached, so
      // the next read tries again.
      if (MasterRSAP == null)
       Save();
      try
      {
       if (_password == null)
        _password = TzIxtaVikHelper.UnprotectBS(MasterRSAP, Salt: Salt, scope: Scope.LocalMachine);
       return _password;       
      }
      catch (Exception ex)
      {
        TzTypesSettings.OnLogException("TzServerSettings", ex, false);
        return string.Empty;
      }
     }
     set
     {
      if (_password != value)
      {
       // Runs only when the value changes. Each change generates a fresh salt and replaces Salt
       // and MasterRSAP together, so the pair always belongs to the same password.
       Salt = TzUtils.generateSalt();
       MasterRSAP = TzIxtaVikHelper.ProtectSB(value, Salt: Salt, scope: Scope.LocalMachine);
       _password = value;
      }
     }
    }

    /// <summary>
    /// A public field seeded from the static setting at construction; OnLoad copies it back.
    /// </summary>
    public DateTime EsrLastDate = TzTypesSettings.EsrLastDate;
    
    public bool KeepAlive { get; set; } = TzTypesSettings.KeepAlive;

    public int KeepAliveTime { get; set; } = TzTypesSettings.KeepAliveTime;

    public int KeepAliveInterval { get; set; } = TzTypesSettings.KeepAliveInterval;

    public bool UseNagleAlgorithm { get; set; } = TzTypesSettings.UseNagleAlgorithm;

    public int LogInterval { get; set; } = 200;

    /// <summary>
    /// 10 * 1024 * 1024 = 10,485,760 bytes.
    /// </summary>
    public int MaxLogSize { get; set; } = 10 * 1024 * 1024;

    public int MaxRecentClients { get; set; } = 10;

    public int MaxUsers { get; set; } = 1000;

    public int MaxVisibleCommands { get; set; } = 1000;

    public int MinVisibleCommands { get; set; } = 500;

    public int ReceiveDataInitTimeout { get; set; } = 60;
        
    public byte QueryCompression { get; set; } = TzTypesSettings.CompressionLevel;

    public int RestoreDelay { get; set; } = 3000;

    public int ReverseSelectionCount { get; set; } = 200;

    public int SqlConnectRetryCount { get; set; } = TzTypesSettings.SqlConnectRetryCount;

    public int SqlConnectRetryInterval { get; set; } = TzTypesSettings.SqlConnectRetryInterval;

    public int SqlConnectTimeout { get; set; } = TzTypesSettings.SqlConnectTimeout;
    
    public int SqlFreeSpaceFactor { get; set; } = 2;

    public int SqlLockTimeout { get; set; } = TzTypesSettings.SqlLockTimeout;

    public int SqlMaxPoolSize { get; set; } = TzTypesSettings.SqlMaxPoolSize;

    public bool SqlPooling { get; set; } = TzTypesSettings.SqlPooling;

    public int SqlStatementTimeout { get; set; } = TzTypesSettings.SqlStatementTimeout;

    public int StartingInterval { get; set; } = 5;

    public int StartingPeriod { get; set; } = 300;

    public int SysCmdWaitDelay { get; set; } = 1000;

    public int WorkingSetSize { get; set; } = TzTypesSettings.workingSetSize;
    
    public bool UseHiddenTasks { get; set; }

    public bool UseDMSPendingDocuments { get; set; }

    #endregion
        
    /// <summary>
    /// In-memory plaintext cache for MasterPassword, filled by the getter and the setter.
    /// </summary>
    [XmlIgnore]
    private string _password;

    /// <summary>
    /// Do not use to set instance settings
    /// </summary>
    [XmlIgnore]
    public ObbenixInstance DefaultSettings { get; private set; } = ObbenixInstance.CreateDefaultSettings();

    public int DropDelay { get; set; } = 1000;

    /// <summary>
    /// XmlSerializer fills a collection property that has no public setter by adding to the
    /// existing list returned by the getter.
    /// </summary>
    public List<ObbenixInstance> Instances { get; private set; } = new List<ObbenixInstance>();

    #region Public Methods

    public void CreateInstance(ObbenixDB db)
    {
     // Appends an auto-start instance named after the configured server instance, using the global
     // server port, without checking for an existing entry with that name.
     ObbenixInstance instance = new ObbenixInstance(TzTypesSettings.ServerInstance, true, db);
     instance.AutoStart = true;
     instance.ServerPort = TzTypesSettings.ServerPort;
     Instances.Add(instance);
    }

    public override void OnLoad()
    {
     base.OnLoad();
     // The new folder string does not contain the old one as a substring. An already migrated path
     // is therefore left unchanged on later loads, and String.Replace is case-sensitive.
     string oldFaPath = @"Obbenix Solutions";
     string newFaPath = @"Obbenix Solutions\Obbenix Finance";
     foreach (var item in Instances)
       {
        item.CheckDBSettings();
        string faFolder = oldFaPath + @"\OBBENIX";
        string folder = newFaPath + @"\OBBENIX";
        item.ArchivePath = item.ArchivePath.Replace(faFolder, folder);
        item.BackupDBPath = item.BackupDBPath.Replace(faFolder, folder);
       }
     
     // Prefers the first database whose name contains the marker text, ignoring case, and
     // otherwise takes the first one. Its connection values become the global defaults.
     var instance = Instances.Find(i => i.NameIs(Current.Name));
     if (instance != null && instance.DBSettings.Count > 0)
     {
      ObbenixDB db = instance.DBSettings.Databases.FirstOrDefault(x => x.Database.Contains("OBBENIX", StringComparison.OrdinalIgnoreCase)) 
       ?? instance.DBSettings.Databases[0];
      ObbenixDB.IsDefExists = true;
      TzTypesSettings.DBName = db.Database;
      TzTypesSettings.SqlInstance = db.Instance;
      TzTypesSettings.useSSPI = db.SSPI;
      TzTypesSettings.saUser = db.Login;
      TzTypesSettings.saPassword = db.Password;
     }
     // These values are pushed even when no matching instance or database was found.
     TzTypesSettings.SqlConnectTimeout = SqlConnectTimeout;
     TzTypesSettings.SqlLockTimeout = SqlLockTimeout;
     TzTypesSettings.SqlStatementTimeout = SqlStatementTimeout;
     TzTypesSettings.SqlMaxPoolSize = SqlMaxPoolSize; 
     TzTypesSettings.SqlConnectRetryCount = SqlConnectRetryCount;
     TzTypesSettings.SqlConnectRetryInterval = SqlConnectRetryInterval;
     TzTypesSettings.SqlPooling = SqlPooling;
     TzTypesSettings.EsrLastDate = EsrLastDate;
    }

    /// <summary>
    /// Only forwards to the base implementation, with the same defaults.
    /// </summary>
    public override bool Save(bool throwException = false, string settingsPath = null)
    {
     return base.Save(throwException, settingsPath);
    }
        
    protected override void Init()
    {
     try
     {
      var requireSave = false;
      // The registry path is taken only when the key exists and has values; otherwise the separate
      // database settings file is tried.
      IRegistryKey key = OpenKey(false);
      if (key != null && key.ValueCount > 0)
      {
       // Registry import happens only when the running executable's assembly name matches exactly.
       // Other hosts with registry values import nothing and fall through to the default instance
       // below.
       if (System.Reflection.Assembly.GetEntryAssembly().GetName().Name.Equals("OBBENIX Server"))
       {
        // The unnamed root instance comes first, followed by one instance for each subkey.
        var instance = new ObbenixInstance(string.Empty, true);
        instance.LoadFromRegistry();
        Instances.Add(instance);
        
        key.GetValueNames();
        foreach (string subKeyName in key.GetSubKeyNames())
        {
         instance = new ObbenixInstance(subKeyName, true);
         instance.LoadFromRegistry();
         Instances.Add(instance);
        }
       }
      }
      else
      {
        var serverSettings = LoadSettings<TzDBSettings>(false, noException: true);
        if (serverSettings.Count > 0)
        {
         var instanceDB = new ObbenixDB(serverSettings.Databases[0]);
         // The imported database either becomes the first entry of the default settings or is
         // merged into the existing first entry. requireSave tells the block below to keep it.
         if (DefaultSettings.DBSettings.Count == 0)
          DefaultSettings.DBSettings.AddDB(instanceDB, true);
         else
          DefaultSettings.DBSettings.Databases[0].Import(instanceDB);
         requireSave = true;
        }
      }
      // Guarantees at least one instance. DefaultSettings itself is added, so later edits to that
      // entry also change DefaultSettings.
      if (Instances.Count == 0)
      {
       ObbenixInstance instance = DefaultSettings;
       instance.AutoStart = true;
       instance.ServerPort = TzTypesSettings.ServerPort;
       if (TzTypesSettings.IsHostingEnvironment)
       {
        instance.AutoShrinkDB = false;
        instance.AutoBackupDB = false;
        instance.AutoCreateDB = true;
        instance.SendSystemInfo = false;
        instance.AllowRemoteConnections = true;
       }
       // Without imported data, the default database list is cleared. In a hosting environment,
       // one database is rebuilt from the global connection values.
       if (!requireSave)
       {
        instance.DBSettings.Clear();
        if (TzTypesSettings.IsHostingEnvironment)
        {
         ObbenixDB db = new ObbenixDB();
         instance.DBSettings.AddDB(db, true);
         db.Instance = TzTypesSettings.SqlInstance;
         db.Database = TzTypesSettings.DBName;
         db.Login = TzTypesSettings.saUser;
         db.Password = TzTypesSettings.saPassword;
         db.SSPI = TzTypesSettings.useSSPI;
        }
       }
       Instances.Add(instance);
      }
     }
     catch (Exception ex)
     {
      TzTypesSettings.LogException("TzServerSettings.Init", ex);
      // Logged here and rethrown, so LoadSettings catches and logs it again under its own tag.
      throw;
     }
    }

    public override void SetXMLOverrides(XmlAttributeOverrides overrides, params TzSettingsKey[] keys)
    {
     base.SetXMLOverrides(overrides, keys);
     var keySet = new HashSet<TzSettingsKey>(keys);
     var listKeys = keys.ToList();
     XmlAttributes xa = new XmlAttributes();
     xa.XmlIgnore = true;

     // toFile is added only to the keys forwarded to the first instance, not to those used by the
     // base call.
     listKeys.Add(TzSettingsKey.toFile);
     // With withPass, Salt and MasterRSAP are left out of the XML. Otherwise an explicit ignore is
     // added for MasterPassword, and the salt and protected bytes are written.
     if (keySet.Contains(TzSettingsKey.withPass))     
     {
      TzIxtaVikHelper.Add<TzServerSettings>(overrides, m => m.Salt, xa);
      TzIxtaVikHelper.Add<TzServerSettings>(overrides, m => m.MasterRSAP, xa);
     }
     else
       TzIxtaVikHelper.Add<TzServerSettings>(overrides, m => m.MasterPassword, xa);

     
     // Only the first instance is asked to add its overrides. With no instances, nothing is added
     // for them.
     if(Instances.Count>0)
      ((IXmlAttributeOverrides)Instances[0]).SetXMLOverrides(overrides, listKeys.ToArray());
    }

    public ushort[] GetServerPorts(params ushort[] ports)
    {
     // Returns the given ports followed by each instance's port, keeping duplicates. For example,
     // {80} with instances on 5000 and 5001 gives {80, 5000, 5001}.
     List<ushort> list=new List<ushort>(ports);
     foreach (var item in Instances)
      list.Add(item.ServerPort);
     return list.ToArray();     
    }
        
    #endregion
  }
}
