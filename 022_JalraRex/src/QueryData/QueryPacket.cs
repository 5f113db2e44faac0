using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// A packet of the database admin commands (JalraRex namespace: the server files that use
    /// them import no other). Its public fields travel as one row of a table
    /// named after the packet (a string, number, flag or enum field as a column of its type, an
    /// ObbenixDB as its XML); a list of rows travels as its own table, named packet.field. The
    /// client sends the fields of its request, the server reads them and answers with all.
    /// </summary>
    public abstract class QueryPacket
    {
        public TzCommandError err;
        public string errMessage = string.Empty;

        string TableName => GetType().Name;

        IEnumerable<FieldInfo> Fields => GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);

        static bool IsRowList(Type type) => typeof(IEnumerable<DataRow>).IsAssignableFrom(type) && type != typeof(string);

        /// <summary>Reads the request; a packet table without a row is an invalid request.</summary>
        public TzCommandError ServerRead(TzQuery query)
        {
            DataTable table = query.DS?.Tables[TableName];
            if (table == null || table.Rows.Count == 0)
                return TzCommandError.InvalidDataSetRecordCount;
            DataRow row = table.Rows[0];
            foreach (FieldInfo field in Fields)
            {
                if (IsRowList(field.FieldType))
                {
                    DataTable rows = query.DS.Tables[TableName + "." + field.Name];
                    if (rows != null)
                        field.SetValue(this, rows.Rows.Cast<DataRow>().Select(r => new TzDataRow(r)).ToList());
                    continue;
                }
                if (!table.Columns.Contains(field.Name) || row.IsNull(field.Name))
                    continue;
                object value = row[field.Name];
                if (field.FieldType == typeof(ObbenixDB))
                    value = new XmlSerializer(typeof(ObbenixDB)).Deserialize(new StringReader((string)value));
                else if (field.FieldType.IsEnum)
                    value = Enum.ToObject(field.FieldType, value);
                field.SetValue(this, value);
            }
            return TzCommandError.NoError;
        }

        /// <summary>Writes the answer (all fields) into the query, in place of a table sent before.</summary>
        public void ServerSend(TzQuery query)
        {
            query.DS ??= new DataSet("DS");
            var table = new DataTable(TableName);
            var values = new List<object>();
            foreach (FieldInfo field in Fields)
            {
                object value = field.GetValue(this);
                if (IsRowList(field.FieldType))
                {
                    Replace(query.DS, RowTable(field.Name, (IEnumerable<DataRow>)value));
                    continue;
                }
                Type type = field.FieldType.IsEnum ? Enum.GetUnderlyingType(field.FieldType) : field.FieldType;
                if (field.FieldType == typeof(ObbenixDB))
                {
                    type = typeof(string);
                    if (value != null)
                    {
                        var xml = new StringWriter();
                        new XmlSerializer(typeof(ObbenixDB)).Serialize(xml, value);
                        value = xml.ToString();
                    }
                }
                else if (field.FieldType.IsEnum)
                    value = Convert.ChangeType(value, type);
                table.Columns.Add(field.Name, Nullable.GetUnderlyingType(type) ?? type);
                values.Add(value ?? DBNull.Value);
            }
            table.Rows.Add(values.ToArray());
            Replace(query.DS, table);
        }

        DataTable RowTable(string fieldName, IEnumerable<DataRow> rows)
        {
            List<DataRow> list = rows?.ToList() ?? new List<DataRow>();
            DataTable table = list.Count > 0 ? list[0].Table.Clone() : new DataTable();
            table.TableName = TableName + "." + fieldName;
            foreach (DataRow row in list)
                table.Rows.Add(row.ItemArray);
            return table;
        }

        static void Replace(DataSet ds, DataTable table)
        {
            if (ds.Tables.Contains(table.TableName))
                ds.Tables.Remove(table.TableName);
            ds.Tables.Add(table);
        }
    }

    /// <summary>Size and counts of a database (GetDBInfo), and a reindex/shrink request for it.</summary>
    public class ShrinkDBQueryData : QueryPacket
    {
        public string dbID;
        public string dbSize;
        public int countClients;
        public int countUsers;
    }

    /// <summary>The clients stored in a database.</summary>
    public class DBClientsQueryData : QueryPacket
    {
        public string dbID;
        public List<TzDataRow> clients;
    }

    /// <summary>The user accounts of a database.</summary>
    public class DBUsersQueryData : QueryPacket
    {
        public string dbID;
        public List<TzDataRow> users;
    }

    /// <summary>A database to delete, and whether it leaves the instance settings too.</summary>
    public class DeleteDBQueryData : QueryPacket
    {
        public ObbenixDB db;
        public bool unregisterDB;
    }

    /// <summary>The state of a database, sent to the admin clients when it changes.</summary>
    public class SystemDBInfoQueryData : QueryPacket
    {
        public string dbID;
        public string dbSize;
        public int countClients;
        public int countUsers;
        public bool isInactive;

        /// <summary>A query of the GetDBInfo command, to carry the packet to the admin clients.</summary>
        public TzQuery CreateQuery() => new TzQuery(TzCommand.GetDBInfo);

        /// <summary>One row per database (the packet's fields), added to table or to a new one.</summary>
        public static DataTable ToTable(DataTable table, List<ObbenixDB> databases)
        {
            if (table == null)
            {
                table = new DataTable(nameof(SystemDBInfoQueryData));
                table.Columns.Add(nameof(dbID), typeof(string));
                table.Columns.Add(nameof(err), typeof(int));
                table.Columns.Add(nameof(errMessage), typeof(string));
                table.Columns.Add(nameof(dbSize), typeof(string));
                table.Columns.Add(nameof(countClients), typeof(int));
                table.Columns.Add(nameof(countUsers), typeof(int));
                table.Columns.Add(nameof(isInactive), typeof(bool));
            }
            foreach (ObbenixDB db in databases)
                table.Rows.Add(db.ID, (int)db.Error, db.Message, db.DatabaseSize, db.CountClients, db.CountUsers, db.IsInactive);
            return table;
        }
    }

    /// <summary>Whether a database's service broker is to be started or stopped.</summary>
    public enum ServiceBrokerStatus
    {
        Start,
        Stop,
    }

    /// <summary>A start or stop of the service broker of a database (its ID in the instance settings).</summary>
    public class ServiceBrokerQueryData : QueryPacket
    {
        public string DatabaseID;
        public ServiceBrokerStatus Action;
    }

    /// <summary>
    /// The request to the admin clients for the report languages that the clients (company
    /// GUIDs) are to use; it travels as the request's JSON object, the answer as the names.
    /// </summary>
    public class RequestReportLanguagesQueryData
    {
        public object[] clientIDs;
    }
}
