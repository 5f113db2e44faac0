using System.Data;
using System.IO;

namespace JalraRex;

/// <summary>
/// The client's encryption settings as the server keeps them, in one file per client in the
/// instance's data folder: the settings tables the client saves, and the hash of its passphrase
/// (the "EncryptionHash" table, one "hash" row) by which the client checks a passphrase before it
/// encrypts or decrypts with it (IxtaVik.Encryption.EncryptionProvider). The server stores both as
/// they come; the passphrase itself never reaches it.
/// </summary>
internal class EncryptionSettings : SQLTransaction
{
    internal const string HashTableName = "EncryptionHash";

    private static string FilePath(TzNetClient TZ_CI) =>
        Path.Combine(TzTypesSettings.AppDataDirectory, "EncryptionSettings", TZ_CI.ClientGUID.ToString("N") + ".xml");

    internal static TzCommandError GetSettingsTables(TzNetClient TZ_CI)
    {
        if (!TZ_CI.Access(TzAccessArea.SYSTEM, TzAccessMethod.amRead))
            return TzCommandError.tzNotAuthorized;
        foreach (DataTable table in Load(TZ_CI).Where(t => t.TableName != HashTableName))
            TZ_CI.AddOutTable(table);
        return TzCommandError.NoError;
    }

    /// <summary>Every table of the request replaces the stored settings tables; the hash stays.</summary>
    internal static TzCommandError SaveSettingsTables(TzNetClient TZ_CI)
    {
        if (!TZ_CI.Access(TzAccessArea.SYSTEM, TzAccessMethod.amUpdate))
            return TzCommandError.tzNotAuthorized;
        var tables = Load(TZ_CI).Where(t => t.TableName == HashTableName).ToList();
        tables.AddRange(TZ_CI.ds_in.Tables.Cast<DataTable>().Where(t => t.TableName != HashTableName).Select(t => t.Copy()));
        Save(TZ_CI, tables);
        return TzCommandError.NoError;
    }

    /// <summary>The stored hash; no table when none was saved.</summary>
    internal static TzCommandError GetHash(TzNetClient TZ_CI)
    {
        if (!TZ_CI.Access(TzAccessArea.SYSTEM, TzAccessMethod.amRead))
            return TzCommandError.tzNotAuthorized;
        DataTable hash = Load(TZ_CI).FirstOrDefault(t => t.TableName == HashTableName);
        if (hash != null)
            TZ_CI.AddOutTable(hash);
        return TzCommandError.NoError;
    }

    internal static TzCommandError SaveHash(TzNetClient TZ_CI)
    {
        if (!TZ_CI.Access(TzAccessArea.SYSTEM, TzAccessMethod.amUpdate))
            return TzCommandError.tzNotAuthorized;
        TzCommandError err = CheckOnInputValues(TZ_CI.ds_in, HashTableName, 1, "hash", "System.String", -1);
        if (err != TzCommandError.NoError)
            return err;
        var tables = Load(TZ_CI).Where(t => t.TableName != HashTableName).ToList();
        tables.Add(TZ_CI.ds_in.Tables[HashTableName].Copy());
        Save(TZ_CI, tables);
        return TzCommandError.NoError;
    }

    /// <summary>The stored tables, each detached from the file's data set (none before the first save).</summary>
    private static List<DataTable> Load(TzNetClient TZ_CI)
    {
        string path = FilePath(TZ_CI);
        if (!File.Exists(path))
            return new List<DataTable>();
        using var ds = new DataSet();
        ds.ReadXml(path, XmlReadMode.ReadSchema);
        List<DataTable> tables = ds.Tables.Cast<DataTable>().ToList();
        ds.Tables.Clear();
        return tables;
    }

    private static void Save(TzNetClient TZ_CI, IEnumerable<DataTable> tables)
    {
        string path = FilePath(TZ_CI);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using var ds = new DataSet(nameof(EncryptionSettings));
        foreach (DataTable table in tables)
            ds.Tables.Add(table);
        ds.WriteXml(path, XmlWriteMode.WriteSchema);
    }
}
