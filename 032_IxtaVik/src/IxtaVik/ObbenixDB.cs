/*
 * Describes one SQL Server database entry: instance and database names, login and SSPI choice, a
 * password kept encrypted in RSAP with its Salt, backup and status details, and runtime flags left
 * out of XML. Its identity is the text "Database(Instance)", built by ToString and parsed back by
 * FromID and FromFilePath, with '@' standing for a backslash in file names. ToXML builds a
 * serializer per call whose overrides, chosen by SetXMLOverrides from TzSettingsKey flags, decide
 * which members are written, while FromXML reads with no overrides.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using Obbenix.Fa.Legacy.Types.Shared;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;

namespace IxtaVik
{
	public class ObbenixDB : IXmlAttributeOverrides
	{
		public static bool IsDefExists;
		private string _password;

		[XmlIgnore]
		public string Alias { get; set; }

		/// <summary>
		/// Instance, Database, Login and SSPI take TzTypesSettings values each time an object is
		/// constructed, and deserialized or imported values then replace them.
		/// </summary>
		public string Instance = TzTypesSettings.SqlInstance;

		public int InstanceId;

		public string Database = TzTypesSettings.DBName;

		public string Login = TzTypesSettings.saUser;

		public bool SSPI = TzTypesSettings.useSSPI;

		public byte[] Salt;

		public byte[] RSAP;

		public bool IsInactive;

		public TzCommandError Error;

		public string Message = string.Empty;

		public string BackupSize = "";

		public string BackupPath = string.Empty;

		public List<string> Backups = new List<string>();

		public TzRestoreDBAction RestoreAction;

		public bool IsLocal;

		public bool IsSetInactiveUsers = true;

		[XmlIgnore]
		public string DatabaseSize = "";

		[XmlIgnore]
		public bool isDBLocked { get; set; }

		public string InstanceAlias => ObbenixSQLServer.GetAliasName(Instance, Login, SSPI);

		public string ServerAlias => Server?.Alias ?? InstanceAlias;

		public string Password
		{
			get
			{
				// Decrypts on first read and caches the plain text; the constructor clears the
				// cache so that a deserialized Salt and RSAP are decrypted instead of the default
				// password being returned.
				if (_password == null)
				{
					_password = TzIxtaVikHelper.UnprotectBS(RSAP, Salt, Scope.LocalMachine);
				}

				return _password;
			}
			set
			{
				// Assigning the current value does nothing; a new value gets a fresh salt and is
				// encrypted with it, so Salt, RSAP and the cache change together.
				if (_password != value)
				{
					Salt = TzUtils.generateSalt();
					RSAP = TzIxtaVikHelper.ProtectSB(value, Salt, Scope.LocalMachine);
					_password = value;
				}
			}
		}

		[XmlIgnore]
		public bool IsNew
		{
			get
			{
				if (!isNew)
				{
					return string.IsNullOrEmpty(Database);
				}

				return true;
			}
		}

		private string id;

		/// <summary>"Database(Instance)", unless another ID was set; setting null goes back to that.</summary>
		[XmlIgnore]
		public string ID
		{
			get => id ?? ToString(false);
			set => id = value;
		}

		/// <summary>
		/// The ID with each backslash turned into '@' for file names: Database "Sales" on Instance
		/// "SRV\SQL" gives "Sales(SRV@SQL)", which FromFilePath turns back.
		/// </summary>
		[XmlIgnore]
		public string PathID => ToString(false, true);

		[XmlIgnore]
		public bool IsInvalid
		{
			get
			{
				if (!string.IsNullOrEmpty(Instance))
				{
					return string.IsNullOrEmpty(Database);
				}

				return true;
			}
		}

		[XmlIgnore]
		public int CountUsers;

		[XmlIgnore]
		public int CountClients;

		[XmlIgnore]
		public object Tag;

		[XmlIgnore]
		public bool isNew;

		[XmlIgnore]
		public string DataPath = string.Empty;

		[XmlIgnore]
		public string LogPath = string.Empty;

		[XmlIgnore]
		public bool IsCheckNeeded { get; set; }

		[XmlIgnore]
		public bool WithData;

		[XmlIgnore]
		public bool Selectable = true;

		[XmlIgnore]
		public bool IsRemoveNeeded;

		[XmlIgnore]
		public bool IncludeTemplateClients;

		[XmlIgnore]
		public ObbenixSQLServer Server;

		[XmlIgnore]
		public bool UseScript = true;

		[XmlIgnore]
		public bool IsDefaultPath = true;

		[XmlIgnore]
		public bool IsUpdateNeeded => isUpdateNeeded.HasValue && isUpdateNeeded.Value;

		[XmlIgnore]
		public bool? isUpdateNeeded;

		public bool Checked;

		[XmlIgnore]
		public TzVersion dbVersion;

		[XmlIgnore]
		public TzVersion reportVersion;

		/// <summary>The service broker ID of the database's SQL server: its server ID after a leading underscore.</summary>
		[XmlIgnore]
		public string SqlServerID => "_" + (Server?.ID ?? Instance);

		/// <summary>The service broker IDs of the SQL servers whose listener was found working on the database since the start.</summary>
		[XmlIgnore]
		public List<string> ListenerSBIDs = new List<string>();

		/// <summary>Whether the database keeps the report languages of all databases of its SQL server (they are compared at the start).</summary>
		public bool IsRepLanguageAll;

		/// <summary>The names of the report languages last read from the database.</summary>
		[XmlIgnore]
		public List<string> ReportLanguages = new List<string>();

		/// <summary>The database of this name on this SQL instance; null when either is empty.</summary>
		public static ObbenixDB Get(string instance, string database)
		{
			var db = new ObbenixDB { Instance = instance, Database = database };
			return db.IsInvalid ? null : db;
		}

		public static ObbenixDB FromID(string dbID, bool allowNull = false)
		{
			var obbenixDB = new ObbenixDB();
			if (string.IsNullOrEmpty(dbID))
			{
				return obbenixDB;
			}

			// The greedy database group backs off to the last parenthesised part, so "A(b)(c)"
			// gives Database "A(b)" and Instance "c".
			var match = Regex.Match(dbID, "(?<database>.*)\\((?<instance>[^)]*)\\)");
			if (match.Success)
			{
				obbenixDB.Database = match.Groups["database"].Value;
				obbenixDB.Instance = match.Groups["instance"].Value;
			}
			else
			{
				// Text without a parenthesised instance either returns null or yields empty names,
				// which IsInvalid then reports.
				if (allowNull) return null;
				obbenixDB.Database = "";
				obbenixDB.Instance = "";
			}

			return obbenixDB;
		}

		public static ObbenixDB FromFilePath(string filePath)
		{
			// Undoes the '@' mapping of PathID and keeps only the part up to the last closing
			// parenthesis, so "Sales(SRV@SQL)_1.bak" becomes "Sales(SRV\SQL)".
			var item = Path.GetFileNameWithoutExtension(filePath).Replace("@", "\\");
			var match = Regex.Match(item, "(?<dbID>.*\\([^)]*\\))");
			if (match.Success)
			{
				item = match.Groups["dbID"].Value;
			}

			var obbenixDB = FromID(item);
			// A name with no instance part becomes the database name with an empty instance:
			// "Sales.bak" gives Database "Sales".
			if (string.IsNullOrEmpty(obbenixDB.Database))
			{
				obbenixDB.Database = item;
			}

			return obbenixDB;
		}

		public ObbenixDB()
		{
			// RSAP is always null at this point, so every new object first gets the default
			// password encrypted; clearing the cache then makes the getter decrypt whatever Salt
			// and RSAP hold after deserialization.
			if (RSAP == null)
			{
				Password = TzTypesSettings.saPassword;
				_password = null;
			}
		}

		public ObbenixDB(ObbenixDB db, bool isReset = false, bool isCleanServer = false)
		{
			Import(db);
			// A reset copy keeps names and credentials but clears status, backup results, counts
			// and Tag, marks itself new, and also drops the Server link.
			if (isReset)
			{
				isCleanServer = true;
				IsInactive = false;
				Error = TzCommandError.OK;
				Message = string.Empty;
				isNew = true;
				isUpdateNeeded = null;
				Checked = false;
				BackupPath = string.Empty;
				BackupSize = string.Empty;
				Tag = null;
				IsRemoveNeeded = false;
				CountClients = 0;
				CountUsers = 0;
			}

			if (isCleanServer)
			{
				Server = null;
			}
		}

		public bool EqualID(ObbenixDB db)
		{
			return this.EqualID(db.ID);
		}

		public bool EqualID(string dbID)
		{
			return TzIxtaVikHelper.EqualNoCase(this.ID, dbID);
		}

		public void Import(ObbenixDB db)
		{
			if (db == null)
			{
				return;
			}

			// The password is read, and decrypted if needed, from the source before its fields are
			// copied, then assigned again through the setter afterwards.
			var password = db.Password;
			TzIxtaVikHelper.CopyFieldsTo(db, this);
			id = db.id;
			Password = password;
			Alias = db.Alias;
		}

		public void GetCredentialsFrom(ObbenixSQLServer server)
		{
			if (server == null)
			{
				return;
			}

			// Credentials are taken as a set, so this entry's password is re-encrypted with a new
			// salt whenever the server's password differs.
			Login = server.Login;
			Password = server.Password;
			SSPI = server.SSPI;
		}

		public void LinkTo(ObbenixSQLServer server)
		{
			Server = server;
			InstanceId = server.Id;
			Instance = server.Name;
			GetCredentialsFrom(server);
		}

		public bool IsEquivalent(ObbenixDB db)
		{
			if (db == null)
			{
				return false;
			}

			// Unlike EqualID this compares exact case and also the decrypted passwords and SSPI,
			// so two entries with the same ID but different credentials are not equivalent.
			if (Instance == db.Instance && Database == db.Database && Login == db.Login && Password == db.Password)
			{
				return SSPI == db.SSPI;
			}

			return false;
		}

		public override string ToString()
		{
			return ToString(true, false);
		}

		public void SetXMLOverrides(XmlAttributeOverrides overrides, params TzSettingsKey[] keys)
		{
			XmlAttributes xmlAttributes = new XmlAttributes
			{
				XmlIgnore = true
			};
			HashSet<TzSettingsKey> hashSet = new HashSet<TzSettingsKey>(keys);
			// toFile wins over withPass and leaves out every credential member; withPass writes
			// the plain Password but not Salt or RSAP; otherwise only Salt and RSAP are written.
			if (hashSet.Contains(TzSettingsKey.toFile))
			{
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.Login, xmlAttributes);
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.SSPI, xmlAttributes);
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.Salt, xmlAttributes);
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.RSAP, xmlAttributes);
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.Password, xmlAttributes);
			}
			else if (hashSet.Contains(TzSettingsKey.withPass))
			{
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.Salt, xmlAttributes);
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.RSAP, xmlAttributes);
			}
			else
			{
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.Password, xmlAttributes);
			}

			// Each remaining key opts one group of members in; without the key that group is left
			// out.
			if (!hashSet.Contains(TzSettingsKey.withBackupInfo))
			{
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.Error, xmlAttributes);
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.Message, xmlAttributes);
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.BackupSize, xmlAttributes);
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.IsLocal, xmlAttributes);
			}

			if (!hashSet.Contains(TzSettingsKey.withBackupPath))
			{
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.BackupPath, xmlAttributes);
			}

			if (!hashSet.Contains(TzSettingsKey.withBackups))
			{
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.Backups, xmlAttributes);
			}

			if (!hashSet.Contains(TzSettingsKey.withChecked))
			{
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.Checked, xmlAttributes);
			}

			if (!hashSet.Contains(TzSettingsKey.withRestoreAction))
			{
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.RestoreAction, xmlAttributes);
			}

			if (!hashSet.Contains(TzSettingsKey.withIsSetInactiveUsers))
			{
				overrides.Add<ObbenixDB>((ObbenixDB m) => m.IsSetInactiveUsers, xmlAttributes);
			}
		}

		public static string ToXML(ObbenixDB db, params TzSettingsKey[] keys)
		{
			var xmlAttributeOverrides = new XmlAttributeOverrides();
			db.SetXMLOverrides(xmlAttributeOverrides, keys);
			var xmlSerializer = new XmlSerializer(typeof(ObbenixDB), xmlAttributeOverrides);
			using (var utf8StringWriter = new Utf8StringWriter())
			{
				xmlSerializer.Serialize(utf8StringWriter, db);
				return utf8StringWriter.ToString();
			}
		}

		public static ObbenixDB FromXML(string xml)
		{
			var xmlSerializer = new XmlSerializer(typeof(ObbenixDB));
			using var stringReader = new StringReader(xml);
			return (ObbenixDB)xmlSerializer.Deserialize(stringReader);
		}

		public ObbenixDB Next(List<ObbenixDB> dbList)
		{
			// Only the first run of digits counts: "Db7" gives "Db8", a name without digits gets
			// 1, 2 and so on appended, and Replace changes every copy of the run, so "A1B1" gives
			// "A2B2".
			var match = Regex.Match(Database, "(?<num>[\\d]+)");
			var num = 0;
			string text = null;
			string item = null;
			if (match != null && !string.IsNullOrEmpty(match.Value))
			{
				// A run too long for int leaves num at 0, so numbering restarts at 1.
				int.TryParse(match.Value, out num);
				item = match.Value;
			}

			do
			{
				// Tries numbers upward until no entry in dbList has that database name, compared
				// case-sensitively and whatever its instance.
				text = item == null ? Database + ++num : Database.Replace(item, (++num).ToString());
			}
			while (dbList.Any(x => x.Database == text));

			var obbenixDB = new ObbenixDB(this, true);
			obbenixDB.Database = text;
			return obbenixDB;
		}

		private string ToString(bool toGui = true, bool toPath = false)
		{
			var instance = string.IsNullOrEmpty(Instance) ? Environment.MachineName : Instance;

			var item = toGui && string.IsNullOrEmpty(Database)
				? TzLocalization.CreateText(520157, "<New Database>")
				: Database;
			// The GUI form puts a space before the parenthesis and shows a localized placeholder
			// for an empty database; the ID form has neither.
			var text = $"{item}{(toGui ? " " : "")}({instance})";
			if (toPath)
			{
				text = text.Replace('\\', '@');
			}

			return text;
		}
	}
}
