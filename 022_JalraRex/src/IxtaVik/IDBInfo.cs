/*
 * Declares per-connection database context: language, login, SQL connection, cached user and
 * client rows, error handling and a test flag.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;

namespace IxtaVik;

public interface IDBInfo
{
    int LocLanguageID { get; }
    string Login { get; }

    IObbenixSqlConnection ObbenixSQLConnection { get; }
    /// <summary>
    /// The only member here that callers may assign.
    /// </summary>
    DateTime LastTimeStamp { get; set; }
    List<TzDataRow> UserClients { get; }
    List<TzDataRow> Users { get; }

    IErrorManager ErrorManager { get; }

    TzCommandError CheckSqlCommandState(SqlCommand cmd, SqlException ex);

    bool IsTestMode { get; }
}
