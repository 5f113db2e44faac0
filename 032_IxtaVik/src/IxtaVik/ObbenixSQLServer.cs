/*
 * Holds one SQL server's connection settings and its list of databases, and turns them to and from
 * XML with XmlSerializer. The password is kept as a Salt and RSAP pair made by TzIxtaVikHelper.
 * That pair is turned back into text only when Password is first read, and the text is then
 * cached. SetXMLOverrides picks which members a write leaves out, based on the TzSettingsKey
 * values passed, and SettingsToXML builds its serializer from those overrides. Reading back uses
 * no overrides, so whatever was written is restored. The copy constructor, FromXML and
 * GetCopyOfDatabases fill their lists with new ObbenixDB objects rather than shared ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxtaVik;

/// <summary>
/// The report service that a SQL server's service broker runs: its own reports (the default),
/// those of the servers without one as well, or none (it uses a report master's).
/// </summary>
public enum SBType
{
    ReportSingle,
    ReportMaster,
    None,
}

public class ObbenixSQLServer : IXmlAttributeOverrides
{
    private string _password;

    /// <summary>
    /// Builds the label shown for a server. With name SRV1 and login sa it gives "SRV1 (sa)"; when
    /// sspi is true the login is ignored and it gives "SRV1 (SSPI)".
    /// </summary>
    public static string GetAliasName(string name, string login, bool sspi)
    {
        return sspi ? $"{name} (SSPI)" : $"{name} ({login})";
    }

    public string Alias => GetAliasName(Name, Login, SSPI);

    public string DisplayName => Name;

    /// <summary>
    /// Numeric key of this server, which copied databases get as their InstanceId; unlike ID, it is
    /// not the Name.
    /// </summary>
    public int Id;

    /// <summary>The server's instance name, by which its databases name their server.</summary>
    public string ID => Name;

    public string Name = string.Empty;
    public string ComputerName = string.Empty;
    public string Login = TzTypesSettings.saUser;
    public bool SSPI = TzTypesSettings.useSSPI;
    public bool IsLocal = true;

    /// <summary>The report service of the server's service broker.</summary>
    public SBType SBTypes = SBType.ReportSingle;

    /// <summary>
    /// Not written to XML, so a server read back from XML reports its databases as not loaded.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public bool IsDatabasesLoaded;

    public byte[] Salt;

    public byte[] RSAP;

    public string Password
    {
        get
        {
            // Derived once from RSAP and Salt and then cached; only the setter and the
            // parameterless constructor otherwise touch the cache.
            _password ??= TzIxtaVikHelper.UnprotectBS(RSAP, Salt, Obbenix.Fa.Legacy.Types.Shared.Services.Platforms.Scope.LocalMachine);
            return _password;
        }
        set
        {
            // Setting the same text again keeps the existing Salt and RSAP. A new value always
            // gets a fresh Salt before RSAP is recomputed from it, so the pair stays matched.
            if (_password == value)
                return;

            Salt = TzUtils.generateSalt();
            RSAP = TzIxtaVikHelper.ProtectSB(value, Salt, Obbenix.Fa.Legacy.Types.Shared.Services.Platforms.Scope.LocalMachine);
            _password = value;
        }
    }

    public string BackupDirectory = string.Empty;
    public string BackupPath = string.Empty;

    public List<ObbenixDB> Databases { get; } = [];

    public string Message = string.Empty;

    public TzCommandError Error;
    public bool Checked;

    [System.Xml.Serialization.XmlIgnore]
    public string SqlVersion = string.Empty;

    public bool IsMsSQL;

    public ObbenixSQLServer()
    {
        // RSAP has no initializer, so the default password is stored through the setter to fill
        // Salt and RSAP. The cache is then dropped, so a later read derives the password from
        // whatever RSAP and Salt hold at that time, such as values XmlSerializer assigns after
        // construction.
        if (RSAP == null)
        {
            Password = TzTypesSettings.saPassword;
            _password = null;
        }
    }

    public ObbenixSQLServer(ObbenixSQLServer server, bool byChecked = false, bool withDatabases = true)
    {
        TzIxtaVikHelper.CopyFieldsTo(server, this, false);
        // Database copies get this server's Id as InstanceId. With byChecked true, only databases
        // whose Checked is set are copied; with withDatabases false, the list stays empty.
        if (withDatabases)
        {
            foreach (var db in server.Databases)
            {
                if (!byChecked || db.Checked)
                {
                    var newDb = new ObbenixDB(db, false, false);
                    newDb.InstanceId = this.Id;
                    this.Databases.Add(newDb);
                }
            }
        }
    }

    public List<ObbenixDB> GetCopyOfDatabases()
    {
        List<ObbenixDB> copyList = [];
        foreach (var item in Databases)
        {
            copyList.Add(new ObbenixDB(item, false, false));
        }
        return copyList;
    }

    public string ToXML(params TzSettingsKey[] keys)
    {
        return SettingsToXML(this, keys);
    }

    public void FromXML(string xml)
    {
        ObbenixSQLServer server1 = ObbenixSQLServer.SettingsFromXML(xml);
        TzIxtaVikHelper.CopyFieldsTo(server1, this, false);
        this.Databases.Clear();
        foreach (var db in server1.Databases)
        {
            // The InstanceId is set on each read database before it is copied, so the copies carry
            // the Id read from the XML.
            db.InstanceId = server1.Id;
            this.Databases.Add(new ObbenixDB(db, false, false));
        }
    }

    public void SetXMLOverrides(System.Xml.Serialization.XmlAttributeOverrides overrides, params TzSettingsKey[] keys)
    {
        var xmlAttributes = new System.Xml.Serialization.XmlAttributes
        {
            XmlIgnore = true
        };
        var keysHash = new HashSet<TzSettingsKey>(keys);
        // With withPass, Salt and RSAP are left out and Password is written as plain text; without
        // it, Password is left out and only Salt and RSAP are written.
        if (keysHash.Contains(TzSettingsKey.withPass))
        {
            TzIxtaVikHelper.Add<ObbenixSQLServer>(overrides, 
                m => m.Salt,
                xmlAttributes);
            TzIxtaVikHelper.Add<ObbenixSQLServer>(overrides,
                m => m.RSAP,
                xmlAttributes);
        }
        else
        {
            TzIxtaVikHelper.Add<ObbenixSQLServer>(overrides,
                m => m.Password,
                xmlAttributes);
        }
        if (!keysHash.Contains(TzSettingsKey.withLocal))
        {
            TzIxtaVikHelper.Add<ObbenixSQLServer>(overrides,
                m => m.IsLocal,
                xmlAttributes);
            TzIxtaVikHelper.Add<ObbenixSQLServer>(overrides,
                m => m.ComputerName,
                xmlAttributes);
        }
        if (!keysHash.Contains(TzSettingsKey.withChecked))
        {
            TzIxtaVikHelper.Add<ObbenixSQLServer>(overrides,
                m => m.Checked,
                xmlAttributes);
        }
        // Databases are written unless withoutDatabases is given. This is the reverse of most
        // other keys here, which add members only when present.
        if (keysHash.Contains(TzSettingsKey.withoutDatabases))
        {
            TzIxtaVikHelper.Add<ObbenixSQLServer>(overrides,
                m => m.Databases,
                xmlAttributes);
        }
        if (!keysHash.Contains(TzSettingsKey.withBackupInfo))
        {
            TzIxtaVikHelper.Add<ObbenixSQLServer>(overrides, 
                m => m.Error,
                xmlAttributes);
            TzIxtaVikHelper.Add<ObbenixSQLServer>(overrides,
                m => m.Message,
                xmlAttributes);
        }
        // Overrides apply per type, so the first database sets them for every ObbenixDB; with no
        // databases none are added for that type.
        if (Databases.Count > 0)
        {
            ((IXmlAttributeOverrides)Databases[0]).SetXMLOverrides(overrides, keys);
        }
    }

    public List<string> GetSubFolders()
    {
        // Collects each distinct backup folder across all databases, compared without case. So
        // C:\Bk\a.bak and c:\bk\b.bak give one entry, spelled as first seen, and the result is
        // sorted with the default string comparer.
        HashSet<string> folderHash = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var db in this.Databases)
        {
            foreach (var file in db.Backups)
            {
                var folder = System.IO.Path.GetDirectoryName(file);
                if (!folderHash.Contains(folder))
                    folderHash.Add(folder);
            }
        }
        return folderHash.OrderBy(s => s).ToList();
    }

    public string GetAutoBackupPath(ObbenixDB db)
    {
        // With BackupDirectory C:\Bk and a PathID of db1, this gives C:\Bk\db1.backup.
        return System.IO.Path.Combine(this.BackupDirectory, db.PathID + ".backup");
    }

    public override string ToString()
    {
        return Alias;
    }

    #region Serialize

    public static string SettingsToXML(ObbenixSQLServer server, params TzSettingsKey[] keys)
    {
        // A new overrides set is built on each call, since SetXMLOverrides only adds to it and the
        // chosen keys differ between calls.
        var offsetOverrides = new System.Xml.Serialization.XmlAttributeOverrides();
        server.SetXMLOverrides(offsetOverrides, keys);
        System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(ObbenixSQLServer), offsetOverrides);
        using (var ms = new System.IO.StringWriter())
        {
            ser.Serialize(ms, server);
            return ms.ToString();
        }
    }

    public static ObbenixSQLServer SettingsFromXML(string xml)
    {
        // Null or empty input gives a new server with default settings instead of an exception.
        if (String.IsNullOrEmpty(xml))
            return new ObbenixSQLServer();

        // Built without overrides, so every member present in the XML is read, including Password
        // if it was written. Assigning Password then makes a new Salt and RSAP.
        System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(ObbenixSQLServer));
        using (System.IO.StringReader sw = new System.IO.StringReader(xml))
        {
            return (ObbenixSQLServer)ser.Deserialize(sw);
        }
    }

    #endregion
}
