/*
 * Wraps a sqlite-net connection to the fusion.db file that holds the settings, history, error and
 * document tables. Constructing it with a folder creates the folder if needed, opens the file and
 * creates the tables. The other methods pass queries, inserts, updates, deletes and transactions
 * to that connection, with query rows mapped to the requested record type. InsertOrUpdate chooses
 * between insert and update by looking up the primary key it finds through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Fusion.Inscribe.Scanning.Console.Helpers;
using Fusion.Inscribe.Scanning.Console.Models;
using SQLite;

namespace Fusion.Inscribe.Scanning.Console.Helpers
{
    /// <summary>
    /// Table row for error details; it declares no primary key.
    /// </summary>
    class ErrorRecord
    {
        public DateTime UploadDateTime { get; set; }
        public string UserName { get; set; }
        public string BarCodeValue { get; set; }
        public string TransactionRef { get; set; }
        public string DocumentType { get; set; }
        public string Device { get; set; }
    }

    public class LocalDataAccess
    {
        /// <summary>
        /// Shared by all instances: once one instance has opened the file and created the tables,
        /// later instances built with a path skip this setup.
        /// </summary>
        private static bool _dbExists = false;

        SQLiteConnection conn_config = null;
        SQLiteConnection conn_path = null;
        AppDatabaseType conn_type = AppDatabaseType.Unknown;

        /// <summary>
        /// Set together with the connection in the path constructor.
        /// </summary>
        string _path = string.Empty;

        public LocalDataAccess()
        {

        }
        public LocalDataAccess(string path)
        {
            if (!_dbExists)
            {
                CheckPathExists(path);

                // The second argument tells sqlite-net to store DateTime values as ticks, which
                // covers fields such as NextClearance and UploadDateTime.
                conn_config = new SQLiteConnection(Path.Combine(path, "fusion.db"), true);
                _path = path;

                // CreateTable adds missing tables and missing columns and leaves existing data in
                // place.
                CreateTable(typeof(ConfigSettingsRecord));
                CreateTable(typeof(HistoryRecord));
                CreateTable(typeof(ErrorRecord));
                CreateTable(typeof(DocumentRecord));

                _dbExists = true;
            }
        }
        public void CheckPathExists(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        public void BeginTransaction()
        {
            if (conn_config != null)
            {
                conn_config.BeginTransaction();
            }
        }

        public bool IsInTransaction
        {
            get
            {
                if (conn_config != null)
                {
                    return conn_config.IsInTransaction;
                }
                else
                    return false;
            }
        }

        public void Commit()
        {
            // Committing outside a transaction is skipped.
            if (conn_config != null && conn_config.IsInTransaction)
            {
                conn_config.Commit();
            }
        }
        private SQLiteConnection GetTableConnection(Type type)
        {
            if (!string.IsNullOrWhiteSpace(_path))
            {
                conn_type = AppDatabaseType.Path;
                return conn_path;
            }
            else
                return conn_config;
        }
        private CreateTableResult CreateTable(Type type)
        {
            return conn_config.CreateTable(type);
        }

        public CreateTableResult CreateTable<T>()
        {
            return conn_config.CreateTable(typeof(T));
        }
        public void ClearTable<T>()
        {
            conn_config.DeleteAll<T>();
        }
        /// <summary>
        /// VACUUM rebuilds the file to reclaim space left by deleted rows; SQLite refuses it inside
        /// an open transaction.
        /// </summary>
        public void RunVacuum()
        {
            conn_config.Execute("VACUUM");
        }

        /// <summary>
        /// True only when exactly one row was removed; a row that no longer exists gives false.
        /// </summary>
        public bool Delete<T>(T data)
        {
            int i = conn_config.Delete(data);

            return i == 1;
        }

        public int Insert<T>(T data)
        {
            return conn_config.Insert(data);
        }

        /// <summary>
        /// The primary key is found by reflection, and the row is updated if it exists or inserted
        /// if it doesn't. The key value is converted to long, so integer keys such as int work too.
        /// A type with no primary key always inserts.
        /// </summary>
        public int InsertOrUpdate<T>(T data)
        {

            TableMapping m = conn_config.GetMapping<T>();

            if (m.PK == null)
            {
                return Insert<T>(data);
            }

            string query = m.GetByPrimaryKeySql;

            long key = GetPrimaryKeyValue(data);

            var result = conn_config.Query(m, query, key);

            if (result.Count > 0)
            {
                //update
                return UpdateObject<T>(data);
            }
            else
            {
                //Insert
                return Insert<T>(data);
            }
        }

        /// <summary>
        /// Always returns 0, whatever the number of rows updated, so the result can't tell whether
        /// the row existed.
        /// </summary>
        public int UpdateObject<T>(T data)
        {

            conn_config.Update(data);

            return 0;
        }
        public void RollbackTransaction()
        {
            if (conn_config != null)
            {
                conn_config.Rollback();
            }
        }

        /// <summary>
        /// Returns the value of the first property marked with sqlite-net's PrimaryKey attribute,
        /// converted to long, or -1 when none is marked. A non-numeric key, such as a string, makes
        /// the conversion throw.
        /// </summary>
        long GetPrimaryKeyValue<T>(T data)
        {
            PropertyInfo[] properties = data.GetType().GetProperties();

            foreach (var pi in properties)
            {
                if (pi.CustomAttributes.Count() > 0)
                {
                    foreach (var attr in pi.CustomAttributes)
                    {
                        if (attr.AttributeType == typeof(PrimaryKeyAttribute))
                        {
                            return Convert.ToInt64(pi.GetValue(data));
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns null when there is no connection, otherwise the mapped rows as objects.
        /// </summary>
        public List<object> GetTableData<T>(string query, params object[] args)
        {
            if (conn_config != null)
            {
                SQLite.TableMapping m = conn_config.GetMapping<T>();

                return conn_config.Query(m, query, args);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the first matching row, or the type's default when there are none. A row that
        /// isn't already T is converted with Convert.ChangeType, and a failed cast also yields the
        /// default. For example, the settings query returns null while its table is empty.
        /// </summary>
        public T GetTableDataItem<T>(string query, params object[] args)
        {
            TableMapping m = conn_config.GetMapping<T>();

            var lst = conn_config.Query(m, query, args);

            if (lst.Count > 0)
            {
                if (lst[0] is T)
                {
                    return (T)lst[0];
                }
                else
                {
                    try
                    {
                        return (T)Convert.ChangeType(lst[0], typeof(T));
                    }
                    catch (InvalidCastException)
                    {
                        return default(T);
                    }
                }
            }

            return default(T);
        }

        //Not in use, SQLite lock file
        public void DeleteLocalDatabase()
        {
        }
        //Not in use, SQLite lock file
        public void DeleteLocalDatabase(string path)
        {
        }

        /// <summary>
        /// Returns the affected row count, or -1 when there is no connection.
        /// </summary>
        public int ExecuteNonQuery(string query, params object[] args)
        {
            if (conn_config != null)
                return conn_config.Execute(query, args);
            else
                return -1;
        }

        /// <summary>
        /// Closes whichever connections are open; the fields keep their references.
        /// </summary>
        public void CloseDatabase()
        {
            if (conn_config != null)
                conn_config.Close();
            if (conn_path != null)
                conn_path.Close();
        }
    }
}
