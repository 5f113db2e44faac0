/*
 * Runs database maintenance through the client's shared TzSQLHelper in up to four steps. It
 * optionally rebuilds or reorganizes fragmented indexes, and it switches MS SQL databases to the
 * simple recovery model. It then shrinks the database and finally reports the new size to system
 * clients and the log. The reindex step and the shrink step each open a separate connection with
 * InitSQL and close it with DoneSQL. The first error code stops the sequence and is returned.
 */
using System.Data;
using IxtaVik;
using Microsoft.Data.SqlClient;

namespace JalraRex.SqlQueries
{
    internal class SQLServerQueries
    {
        internal static TzCommandError ReindexShrinkDB(TzNetClient TZ_CI, ObbenixDB db, bool reindex = true, bool clearPool = true, bool withResults = true)
        {
            TzCommandError Result = TzCommandError.None;

            TzSQLHelper sqlHelper = TZ_CI.sqlHelper;
            // The flag is set on the helper owned by TZ_CI and is not reset here, so later users
            // of TZ_CI.sqlHelper see it too.
            sqlHelper.ignoreStrongLock = true;

            if (reindex == true)
            {
                // Create separate connection to DB
                Result = sqlHelper.InitSQL(db, null, true, false, true, false, TZ_CI.InstanceSettings.UseReindexTransaction, null, false, false, null, false, null);
                // The reindex connection's transaction use follows the instance setting
                // UseReindexTransaction, while the shrink connection below always passes false.
                if (Result != TzCommandError.None)
                {
                    return Result;
                }

                // DBM belongs to the connection InitSQL just opened, so it is read only after that
                // call succeeds.
                TzDBManager DBM = sqlHelper.DBM;
                // Heaps (index_id 0) and indexes at or below 5% fragmentation are skipped. Below
                // 30% an index is reorganized; at 30% or more it is rebuilt. For example, 12%
                // gives REORGANIZE and 45% gives REBUILD. The PARTITION clause is added only when
                // an index has more than one partition.
                DBM.CommandText = @"
-- ================================================================================================================================
-- Obbenix Solutions 
-- Description: Simple Rebuild and Reorganize Table indexes
-- Date:        13.09.2013
-- 
-- ================================================================================================================================ 
SET NOCOUNT ON;
DECLARE @objectid int;
DECLARE @indexid int;
DECLARE @partitioncount bigint;
DECLARE @schemaname nvarchar(130);
DECLARE @objectname nvarchar(130);
DECLARE @indexname nvarchar(130);
DECLARE @partitionnum bigint;
DECLARE @partitions bigint;
DECLARE @frag float;
DECLARE @command nvarchar(4000);
DECLARE @frag_lower_limit float;
DECLARE @frag_upper_limit float;

SET @frag_lower_limit =  5.0;
SET @frag_upper_limit = 30.0;

-- Conditionally select tables and indexes from the sys.dm_db_index_physical_stats function
-- and convert object and index IDs to names.
SELECT
    object_id AS objectid,
    index_id AS indexid,
    partition_number AS partitionnum,
    avg_fragmentation_in_percent AS frag
INTO #work_to_do
FROM sys.dm_db_index_physical_stats (DB_ID(), NULL, NULL , NULL, 'LIMITED')
WHERE avg_fragmentation_in_percent > @frag_lower_limit AND index_id > 0;

-- Declare the cursor for the list of partitions to be processed.
DECLARE partitions CURSOR FOR SELECT * FROM #work_to_do;
OPEN partitions;  -- Open the cursor.


/* Loop through the partitions. */

WHILE (1=1)
    BEGIN;
        FETCH NEXT
           FROM partitions
           INTO @objectid, @indexid, @partitionnum, @frag;
        IF @@FETCH_STATUS < 0 BREAK;
           SELECT @objectname = QUOTENAME(o.name), @schemaname = QUOTENAME(s.name)
              FROM sys.objects AS o
              JOIN sys.schemas as s ON s.schema_id = o.schema_id
              WHERE o.object_id = @objectid;
              SELECT @indexname = QUOTENAME(name)
              FROM sys.indexes
              WHERE  object_id = @objectid AND index_id = @indexid;
              SELECT @partitioncount = count (*)
              FROM sys.partitions
              WHERE object_id = @objectid AND index_id = @indexid;

              -- 30 is an arbitrary decision point at which to switch between reorganizing and rebuilding.
              IF @frag < @frag_upper_limit
                 SET @command = N'ALTER INDEX ' + @indexname + N' ON ' + @schemaname + N'.' + @objectname + N' REORGANIZE';
              IF @frag >= @frag_upper_limit
                 SET @command = N'ALTER INDEX ' + @indexname + N' ON ' + @schemaname + N'.' + @objectname + N' REBUILD';
              IF @partitioncount > 1
                 SET @command = @command + N' PARTITION=' + CAST(@partitionnum AS nvarchar(10));
              EXEC (@command);
        PRINT N'Executed: ' + @command;
    END;
CLOSE partitions;
DEALLOCATE partitions;
DROP TABLE #work_to_do;";

                TzServer.LogMessage(null, "ReindexDB - DB: '" + db.ID + "'", 1, 0);
                Result = DBM.dbExec();
                TzServer.LogMessage(null, $"ReindexDB - DB: '{db.ID}' Result: '{Result}'", 1, 0);
                if (Result != TzCommandError.None)
                {
                    // A failed reindex still closes its connection before the error is returned.
                    sqlHelper.DoneSQL(Result, true);
                    return Result;
                }
            }

            // This DoneSQL also runs when reindex is false. It always clears the pool, whereas the
            // final close uses the caller's clearPool.
            Result = sqlHelper.DoneSQL(Result, true);
            if (Result != TzCommandError.None)
            {
                return Result;
            }

            // Create separate connection to DB
            if ((Result = sqlHelper.InitSQL(db, null, true, false, true, false, false, null, false, false, null, false, null)) != TzCommandError.None)
            {
                string errMsg = TzLocalization.CreateText(260029, "Cannot create connection to DataBase '{0}'. {x}{1}", new object[] { db.ID, sqlHelper.SqlMessage });
                TZ_CI.AddErrorMessage(errMsg, null, null);
                return Result;
            }

            TzDBManager DBManager = sqlHelper.DBM;
            // The recovery-model change is made only for MS SQL servers; other servers go straight
            // to the shrink.
            if (sqlHelper.GetSqlServer(db, out bool _).IsMsSQL)
            {
                // The database name is wrapped with QUOTENAME and run as dynamic SQL, because
                // ALTER DATABASE needs the name written into the statement.
                DBManager.CommandText = @"DECLARE @DBName nvarchar(256)
SET @DBName = QUOTENAME(DB_NAME())
DECLARE @SQLString nvarchar(300)
SET @SQLString = 'ALTER DATABASE ' + @DBName + ' SET RECOVERY SIMPLE'
EXECUTE( @SQLString )";
                TzServer.LogMessage(null, "Set simple recovery model for database '" + db.ID + "'", 1, 0);
                Result = DBManager.dbExec();
                TzServer.LogMessage(null, $"Set simple recovery model for database '{db.ID}' Result: '{Result}'", 1, 0);
                if (Result != TzCommandError.None)
                {
                    return Result;
                }
            }

            // DBManager is reused from the recovery step, so it is reset before the shrink command
            // and its parameter are set.
            DBManager.Reset();
            DBManager.CommandText = "DBCC SHRINKDATABASE(@dbname)";

            DBManager.CommandParameters.Add("@dbname", SqlDbType.NVarChar);
            // The parameter takes db.Database, while the log messages identify the database by
            // db.ID.
            DBManager.CommandParameters["@dbname"].Value = db.Database;


            TzServer.LogMessage(null, "Shrink database - DB: '" + db.ID + "'", 1, 0);
            Result = DBManager.dbExec();
            TzServer.LogMessage(null, $"Shrink database - DB: '{db.ID}' Result: '{Result}'", 1, 0);
            if (Result != TzCommandError.None)
            {
                return Result;
            }

            // db is refreshed by reference so that DatabaseSize reflects the state after the
            // shrink; withResults is passed through unchanged.
            TZ_CI.GetDBInfo(ref db, true, false, withResults);
            string msg = "Database '" + db.ID + "' Size: " + db.DatabaseSize;
            TZ_CI.Server.SendToSysClients(msg, TzCommandError.ngsNote);
            TzServer.LogMessage(null, msg, 1, 0);

            // The caller's clearPool decides only this last close of the shrink connection.
            Result = sqlHelper.DoneSQL(Result, clearPool);
            return Result;
        }
    }
}
