namespace IxtaVik
{
    /// <summary>A database that TzSQLManager lists on a SQL Server, with the folder of its primary file (null on Azure).</summary>
    public class SqlDatabase
    {
        public SqlDatabase(string name, string primaryFilePath)
        {
            Name = name;
            PrimaryFilePath = primaryFilePath;
        }

        public string Name { get; }
        public string PrimaryFilePath { get; }
    }
}
