using System.Data;
using System.IO;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// An XML data file that a database update imports: its data set and the database row
    /// (DatabaseID) it belongs to; -1 when it belongs to none.
    /// </summary>
    public class TzXMLFile
    {
        public TzXMLFile(string path, int databaseID = -1)
        {
            Path = path;
            DatabaseID = databaseID;
        }

        public string Path { get; }
        public int DatabaseID { get; set; }
        public bool IsImport { get; set; }

        public DataSet GetDS()
        {
            var ds = new DataSet();
            ds.ReadXml(Path, XmlReadMode.ReadSchema);
            return ds;
        }
    }

    public class TzXMLFiles
    {
        public List<TzXMLFile> Files { get; } = new List<TzXMLFile>();
    }

    /// <summary>
    /// The client files that come with the server (Clients\*.xml in the data folder, named after
    /// the client's ID). Synchronize marks the files of the clients that a database holds for
    /// import; the database then needs an update.
    /// </summary>
    public class TzClientFiles : TzXMLFiles
    {
        public static string ClientsDirectory => System.IO.Path.Combine(TzTypesSettings.DataDirectory, "Clients");

        public bool NeedUpdate => Files.Any(f => f.IsImport);

        public void Synchronize(DataTable clients)
        {
            Files.Clear();
            if (clients == null || !Directory.Exists(ClientsDirectory))
                return;
            foreach (DataRow row in clients.Rows)
            {
                int id = Convert.ToInt32(row[0]);
                string path = System.IO.Path.Combine(ClientsDirectory, id + ".xml");
                if (File.Exists(path))
                    Files.Add(new TzXMLFile(path, id) { IsImport = true });
            }
        }
    }

    /// <summary>The outcome of a database backup: the error and message, and the file written.</summary>
    public class BackupMessage : CommandErrorMessage
    {
        public string BackupSize { get; set; }
        public string BackupPath { get; set; }
    }

    /// <summary>What a failed licence activation reports beside its error: the item and how many are in use.</summary>
    public class ActivationErrorMetadata
    {
        public int Count { get; set; }
        public TzLicenseItemType ItemType { get; set; }
    }
}
