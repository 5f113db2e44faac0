/*
 * Holds database connection settings as a list of servers, each owning its databases, plus an
 * optional master database, and serializes them to and from XML, with overrides chosen by settings
 * keys. Init seeds one default database from registry values. AddDB, FromXML and LinkServers keep
 * each database pointing back to the server that lists it and give each server a positive Id. Id
 * lookups ignore case and search every server's databases, and GetDB also searches the master
 * database.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.Linq.Expressions;

namespace IxtaVik{
public class TzDBSettings : TzSettings{

	public bool UseZip = false;
	
	[XmlIgnore]
	public string Instance = null;
	
	[XmlIgnore]
	public object Tag = null;

	/// <summary>
	/// With no servers and no master database the result is an empty string, which SettingsFromXML
	/// turns back into a new instance.
	/// </summary>
	public static string SettingsToXML(TzDBSettings dbSettings, params TzSettingsKey[] keys)
	{
		if(dbSettings.Servers.Count == 0 && dbSettings.MasterDb == null)
			return string.Empty;
		XmlAttributeOverrides overrides = new XmlAttributeOverrides();
		dbSettings.SetXMLOverrides(overrides, keys);
		XmlSerializer serializer = new XmlSerializer(typeof(TzDBSettings), overrides);
		using(StringWriter stringWriter = new Utf8StringWriter()) {
			serializer.Serialize(stringWriter, dbSettings);
			return stringWriter.ToString();
		}
	}
	/// <summary>
	/// The result is not linked; FromXML copies its servers and calls LinkServers.
	/// </summary>
	public static TzDBSettings SettingsFromXML(string xml)
	{
		if(string.IsNullOrEmpty(xml))
			return new TzDBSettings();
		XmlSerializer serializer = new XmlSerializer(typeof(TzDBSettings));
		using(StringReader stringReader = new StringReader(xml)) {
			return serializer.Deserialize(stringReader) as TzDBSettings;
		}
	}
	public ObbenixDB MasterDb{get;set;}

	[XmlIgnore]
	public IReadOnlyList<ObbenixDB> Databases => Servers.SelectMany(s => s.Databases).ToList();
       protected override string REG_KEY => "Software\\Obbenix Software\\Obbenix\\Obbenix Database";
       protected override bool HKCU => false;
       protected override string SettingsPath => TzTypesSettings.ObbenixDBSettingsXML;
       protected override Guid ID => new Guid("C733C007-84B7-40AA-94E9-90B0156D88CA");
	public int Count => Databases.Count;

	public List<ObbenixSQLServer> Servers { get; } = new List<ObbenixSQLServer>();

	/// <summary>
	/// Returns a new ObbenixDB built from the stored one rather than the stored instance, and null
	/// when the id is unknown.
	/// </summary>
	public ObbenixDB this [string dbID] 
	{
		get
		{
			ObbenixDB foundDb = GetDB(dbID);
			if(foundDb == null)
				return null;
			return new ObbenixDB(foundDb, false, false);
		}
	}
	public bool AllowOverwrite = true;
	public bool UseDateSubdir = true;

	[XmlIgnore]
	public string SubDir
	{
		// Today's date as six digits: two each for year, month and day.
		get{return DateTime.Today.ToString("yyMMdd");}
	}
	public TzDBSettings() : base()
	{
	}

	/// <summary>
	/// The default database is added before the registry is read, so the settings hold one database
	/// even when reading fails. Each failing step is logged under its own tag, and Save(true)
	/// persists the values that were read.
	/// </summary>
	protected override void Init()
	{
		ObbenixDB db = new ObbenixDB();
		AddDB(db);
		Obbenix.Fa.Legacy.Types.Shared.Services.Platforms.IRegistryKey key = null;
		try
		{
			key = OpenKey(true);
		}
		catch(Exception ex)
		{
			TzTypesSettings.LogException("TzDBSettings.Init.1", ex);
		}
		try
		{
			key = OpenKey(false);
		}
		catch(Exception ex)
		{
			TzTypesSettings.LogException("TzDBSettings.Init.2", ex);
		}
		if(key == null)
			return;
		try{
			db.Instance = (string)key.GetValue("Instance", TzTypesSettings.SqlInstance);
			db.Database = (string)key.GetValue("DataBase", TzTypesSettings.DBName);
			db.SSPI = Convert.ToBoolean(key.GetValue("SSPI", TzTypesSettings.useSSPI.ToString()));
			db.Login = (string)key.GetValue("Login", TzTypesSettings.saUser);
			string rsa = (string)key.GetValue("RSA", TzTypesSettings.RSA);
			// The fallback is the default password encrypted with the default key, so a missing
			// value decrypts back to the default password.
			byte[] encPass = (byte[])key.GetValue("RSAP", 
				TzUtils.RSAEncryptString(TzTypesSettings.saPassword, TzTypesSettings.RSA));
			try{
				// If decryption fails, for example when the stored key does not match, the default
				// password is used instead.
				db.Password = TzUtils.RSADecryptString(encPass, rsa);
			}
			catch{
				db.Password = TzTypesSettings.saPassword;
			}
			Save(true);
		}
		catch(Exception ex)
		{
			TzTypesSettings.LogException("TzDBSettings.Init.3", ex);
		}
	}

	/// <summary>
	/// With checkIsExists true a duplicate id (case ignored) throws; with false it is silently
	/// skipped. The server is matched by the alias of db.Server or db.InstanceAlias. When none
	/// matches, db.Server or a new server built from the database's connection fields is added with
	/// the next Id.
	/// </summary>
	public void AddDB(ObbenixDB db, bool checkIsExists = true)
	{
		bool isExists = IsDBExists(db);
		if(checkIsExists & isExists)
			throw new Exception($"Database '{db.ID}' allready exists");
		if(isExists)
			return;
		var alias = db.Server?.Alias ?? db.InstanceAlias;
		var server = Servers.Find(s => s.Alias.EqualNoCase(alias));
		if(server == null)
		{
			server = db.Server ?? new ObbenixSQLServer() { 
				Name = db.Instance,
				Checked = db.Checked,
				Login = db.Login, 
				Password = db.Password,
				SSPI = db.SSPI
			};
			server.Id = NextId();

			Servers.Add(server);
		}
		if(!server.Databases.Contains(db))
		{
			server.Databases.Add(db);
		}
		db.InstanceId = server.Id;
		db.Server = server;
	}

	/// <summary>
	/// Max + 1 rather than count + 1 keeps ids unique after removals; with ids 1 and 4 the next is
	/// 5.
	/// </summary>
	private int NextId()
	{
		if(Servers.Count == 0)
			return 1;
		return Servers.Max(x => x.Id) + 1;
	}

	/// <summary>Adds copies of the databases (those not there yet), so that the databases of other settings stay as they are.</summary>
	public void AddDatabases(IEnumerable<ObbenixDB> databases)
	{
		foreach(ObbenixDB db in databases)
			AddDB(new ObbenixDB(db), false);
	}

	public void RemoveDB(ObbenixDB db)
	{
		// Removes the stored instance found by id, not the argument; if that instance has a
		// Server, only that server's list is searched.
		ObbenixDB foundDb = GetDB(db.ID);
		if(foundDb == null)
			return;
		if(foundDb.Server != null)
		{
			foundDb.Server.Databases.Remove(foundDb);
			return;
		}
		foreach(var server in Servers)
		{
			if(server.Databases.Contains(foundDb))
				server.Databases.Remove(foundDb);
		}
	}

	public Dictionary<string, ObbenixDB> GetDictionary()
	{
		var dic = new Dictionary<string, ObbenixDB>();
		// When ids repeat, the first database wins.
		foreach(ObbenixDB db in this.Databases)
		{
			if(!dic.ContainsKey(db.ID))
				dic.Add(db.ID, db);
		}
		return dic;
	}

	public bool IsDBExists(ObbenixDB db)
	{
		return IsDBExists(db.ID);
	}

	public bool IsDBExists(string dbID)
	{
		return Databases.Any(x => x.ID.EqualNoCase(dbID));
	}

	public string ToXML(params TzSettingsKey[] keys)
	{
		return TzDBSettings.SettingsToXML(this, keys);
	}

	public void FromXML(string xml)
	{
		// Each parsed server is copied and its databases are pointed at the copy. A null parsed
		// MasterDb keeps the current one, and LinkServers then assigns ids and links.
		Servers.Clear();
		var parsed = TzDBSettings.SettingsFromXML(xml);
		foreach(ObbenixSQLServer s in parsed.Servers)
		{
			ObbenixSQLServer s1 = new ObbenixSQLServer(s, false, true);
			this.Servers.Add(s1);
			foreach(ObbenixDB db in s1.Databases)
				db.Server = s1;
		}
		if(parsed.MasterDb != null)
			MasterDb = parsed.MasterDb;
		LinkServers();
	}

	public void LinkServers()
	{
		// All ids being 0 marks data saved without server ids, so servers are rebuilt from the
		// databases' aliases.
		if(Servers.Count > 0 && Servers.All(x => x.Id == 0))
			RebuildLegacyServersFromDatabases();
		// Servers with Id 0 are numbered above the current maximum: ids 3, 0, 0 become 3, 4, 5.
		var id = Servers.Count == 0 ? 0 : Servers.Max(x => x.Id);
		foreach(var inst in Servers)
		{
			if(inst.Id == 0)
				inst.Id = ++id;
			foreach(ObbenixDB db in inst.Databases)
				db.LinkTo(inst);
		}
		if(MasterDb == null || (MasterDb.Server != null && Servers.Contains(MasterDb.Server)))
			return;
		// The master's server is looked up by InstanceId, then by alias, then by name. If none is
		// found and Instance is set, a server is created from the master's connection fields.
		var root = (MasterDb.InstanceId > 0
			? Servers.Find(x => x.Id == MasterDb.InstanceId)
			: null) ?? GetServerByAlias(MasterDb.InstanceAlias) ?? GetServerByName(MasterDb.Instance);
		if(root == null){
			if(string.IsNullOrEmpty(MasterDb.Instance))
				return;
			root = new ObbenixSQLServer() {
				Id = ++id,
				Name = MasterDb.Instance,
				Login = MasterDb.Login,
				Password = MasterDb.Password,
				SSPI = MasterDb.SSPI
			};
			Servers.Add(root);
		}
		MasterDb.LinkTo(root);
	}

	/// <summary>
	/// Regroups databases by InstanceAlias; the first database with a new alias creates a copy of
	/// its old server that uses its login, password and SSPI. Old servers with no databases are
	/// kept unless a server with the same alias already exists.
	/// </summary>
	private void RebuildLegacyServersFromDatabases()
	{
		var legacyServers = Servers.ToList();
		Servers.Clear();
		foreach(var legacyServer in legacyServers)
		{
			foreach(ObbenixDB db in legacyServer.Databases)
			{
				var instance = GetServerByAlias(db.InstanceAlias);
				if(instance == null)
				{
					instance = new ObbenixSQLServer(legacyServer, false, false);
					instance.Login = db.Login;
					instance.Password = db.Password;
					instance.SSPI = db.SSPI;
					Servers.Add(instance);
				}
				instance.Databases.Add(db);
			}
		}
		foreach(var legacyServer in legacyServers.Where(x => x.Databases.Count == 0))
		{
			if(GetServerByAlias(legacyServer.Alias) == null)
				Servers.Add(legacyServer);
		}
	}

	public ObbenixDB GetDB(string dbID)
	{
		// The master database is appended so id lookups find it too; x?.ID copes with a null
		// master.
		return Databases.Append(MasterDb).ToList().FirstOrDefault(x => dbID.EqualNoCase(x?.ID));
	}

	public ObbenixSQLServer GetServer(ObbenixDB db)
	{
		// Prefers the stored database's server, then the alias of db.Server, then the instance
		// name; null if none match.
		var existed = GetDB(db.ID);
		if(existed?.Server != null)
			return existed.Server; 
		if(db.Server != null)
			return GetServerByAlias(db.Server.Alias);
		return GetServerByName(db.Instance);
	}

	/// <summary>The servers whose services the given server uses: itself first, then the report masters.</summary>
	public IEnumerable<ObbenixSQLServer> FindServerWithServices(string serverID)
	{
		// The matching server comes first, then every ReportMaster server other than it.
		return Servers.Where(s => s.ID.EqualNoCase(serverID))
			.Concat(Servers.Where(s => s.SBTypes == SBType.ReportMaster && !s.ID.EqualNoCase(serverID)));
	}

	public ObbenixSQLServer GetServerByName(string name)
	{
		return Servers.Find(x => x.Name.EqualNoCase(name));
	}

	public ObbenixSQLServer GetServerByAlias(string alias)
	{
		return Servers.Find(x => x.Alias.EqualNoCase(alias));
	}

	public bool IsOK(string dbID)
	{
		ObbenixDB db = GetDB(dbID);
		return db != null && !db.IsInactive && db.Error == TzCommandError.OK;
	}

	public void Clear()
	{
		// Each server's list is cleared before the servers are dropped, so server objects still
		// held elsewhere also lose their databases.
		foreach(var server in Servers)
			server.Databases.Clear();
		Servers.Clear();
	}

	public void AddServer(ObbenixSQLServer server)
	{
		Servers.Add(server);
	}

	/// <summary>
	/// BackupPath wins over BackupDirectory, the date folder is optional, and the file is PathID +
	/// ".backup", giving for example BackupPath\&lt;yyMMdd&gt;\main.backup.
	/// </summary>
	public string GetBackupPath(ObbenixDB db)
	{
		ObbenixSQLServer server = GetServer(db);
		string baseDir = server.BackupPath;
		if(string.IsNullOrEmpty(baseDir))
			baseDir = server.BackupDirectory;
		if(UseDateSubdir)
			baseDir = Path.Combine(baseDir, SubDir);
		return Path.Combine(baseDir, db.PathID + ".backup");
	}
	public void Save(string filePath)
	{
		XmlAttributeOverrides overrides = new XmlAttributeOverrides();
		// File saves always include the backup path key; the file is overwritten as UTF-8.
		SetXMLOverrides(overrides, TzSettingsKey.withBackupPath);
		System.Xml.Serialization.XmlSerializer serializer = new XmlSerializer(
			this.GetType(), overrides
			);
		using(var writer = new StreamWriter(filePath, false, Encoding.UTF8))
			serializer.Serialize(writer, this);
	}
	/// <summary>
	/// Переопределение XML через атрибуты
	/// </summary>
	/// <param name="keys">Список сериализуемых свойств</param>
	public override void SetXMLOverrides(XmlAttributeOverrides overrides, params TzSettingsKey[] keys)
	{
		base.SetXMLOverrides(overrides, keys);
		var att = new XmlAttributes(){XmlIgnore = true};
		HashSet<TzSettingsKey> keysSet = new HashSet<TzSettingsKey>(keys);
		// MasterDb is left out of the XML only when withoutMasterDatabase is among the keys.
		if(keysSet.Contains(TzSettingsKey.withoutMasterDatabase))
		{
			overrides.Add<TzDBSettings>(m => m.MasterDb, att);
		}
		// Server-level overrides come from the first server; with no servers none are added.
		if(Servers.Count > 0)
			((IXmlAttributeOverrides)Servers[0]).SetXMLOverrides(overrides, keys);
	}

}
}
