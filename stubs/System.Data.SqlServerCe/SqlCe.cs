// Stand-in for SQL Server Compact's provider (System.Data.SqlServerCe), which no registry serves.
// Its engine, which reads .sdf database files, is not rebuilt: a connection opens only when its
// database file exists, and reading a table says that the engine is not available here.
using System;
using System.Data.Common;
using System.IO;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDisposable
    {
        private readonly string _connectionString;

        public SqlCeConnection(string connectionString)
        {
            _connectionString = connectionString;
        }

        public void Open()
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = _connectionString };
            var dataSource = builder.TryGetValue("Data Source", out var value) ? Convert.ToString(value) : null;
            if (string.IsNullOrEmpty(dataSource) || !File.Exists(dataSource))
            {
                throw new FileNotFoundException($"The database file cannot be found. Path = {dataSource}", dataSource);
            }
        }

        public SqlCeCommand CreateCommand() => new SqlCeCommand();

        public void Dispose()
        {
        }
    }

    public sealed class SqlCeCommand : IDisposable
    {
        internal SqlCeCommand()
        {
        }

        public string CommandText { get; set; }

        public SqlCeDataReader ExecuteReader()
        {
            throw new NotSupportedException($"The SQL Server Compact engine is not available here; cannot run: {CommandText}");
        }

        public void Dispose()
        {
        }
    }

    public sealed class SqlCeDataReader : IDisposable
    {
        private SqlCeDataReader()
        {
        }

        public object this[int ordinal] => throw new NotSupportedException("The SQL Server Compact engine is not available here.");

        public bool Read() => throw new NotSupportedException("The SQL Server Compact engine is not available here.");

        public void Dispose()
        {
        }
    }
}
