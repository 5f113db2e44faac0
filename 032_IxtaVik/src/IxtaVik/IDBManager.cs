/*
 * Declares a fluent database command builder. The Set and Add members return an IDBManager, so a
 * caller can chain table, filters, criteria, ordering and parameters, then run one db operation.
 */
using System;
using System.Data;

namespace IxtaVik
{
    public interface IDBManager
    {
        /// <summary>
        /// The query parts are held as settable properties; Table is typed as Enum, while SetTable
        /// takes a TzTable.
        /// </summary>
        TzDataRow DataRow { get; set; }
        TzCriteria Criteria { get; set; }
        TzOrder Order { get; set; }
        TzFilter SelFlt { get; set; }
        TzFilter FrnFlt { get; set; }
        Enum Table { get; set; }

        IDBManager Reset();
        IDBManager SetTable(TzTable table);

        /// <summary>
        /// Each filter kind (select, foreign, update, insert, sum and group) has two overloads, one
        /// taking an Enum and one taking a ready TzFilter.
        /// </summary>
        IDBManager SetSelFilter(Enum selEnum);
        IDBManager SetSelFilter(TzFilter selFlt);

        IDBManager SetFrnFilter(Enum frnEnum);
        IDBManager SetFrnFilter(TzFilter frnFlt);

        IDBManager SetUpdFilter(Enum updEnum);
        IDBManager SetUpdFilter(TzFilter updFlt);

        IDBManager SetInsFilter(Enum insEnum);
        IDBManager SetInsFilter(TzFilter insFlt);

        IDBManager SetSumFilter(Enum sumEnum);
        IDBManager SetSumFilter(TzFilter sumFlt);

        IDBManager SetGrpFilter(Enum grpEnum);
        IDBManager SetGrpFilter(TzFilter grpFlt);


        /// <summary>
        /// Each criteria overload has a twin with a leading bool flag; a criterion comes either as
        /// a TzCriteriaItem or as a field enum, an SQL operator and a value.
        /// </summary>
        IDBManager AddCriteria(TzCriteriaItem criteriaItem);
        IDBManager AddCriteria(bool condition, TzCriteriaItem criteriaItem);
        IDBManager AddCriteria(Enum enumValue, TzSQLOperator op, object objValue);
        IDBManager AddCriteria(bool condition, Enum enumValue, TzSQLOperator op, object objValue);

        /// <summary>
        /// Order overloads follow the same pattern, taking a field enum, a field enum with a
        /// SortOrder, or a TzOrderItem, each with a bool-flag twin.
        /// </summary>
        IDBManager AddOrder(Enum enumValue);
        IDBManager AddOrder(bool condition, Enum enumValue);

        IDBManager AddOrder(Enum enumValue, SortOrder sortOrder);
        IDBManager AddOrder(bool condition, Enum enumValue, SortOrder sortOrder);

        IDBManager AddOrder(TzOrderItem orderItem);
        IDBManager AddOrder(bool condition, TzOrderItem orderItem);

        IDBManager SetParam(Enum enumValue, object obj);


        /// <summary>
        /// The db operations run the built command; each returns a TzCommandError, and any rows,
        /// counts, IDs or flags come back through out parameters.
        /// </summary>
        TzCommandError dbTest();

        /// <summary>
        /// dbSelect overloads yield either a plain DataTable or a TzDataTable; one of them also
        /// takes an Enum named immediateString.
        /// </summary>
        TzCommandError dbSelect(out DataTable dt);
        TzCommandError dbSelect(out DataTable dt, Enum immediateString);

        TzCommandError dbSelectDistinct(out DataTable dt);
        TzCommandError dbSelectDistinct(out TzDataTable dt);

        TzCommandError dbSelect(out TzDataTable dt);

        /// <summary>
        /// Insert and update come in overloads with no result, a DataTable or a TzDataTable;
        /// dbUpdate can report a row count instead.
        /// </summary>
        TzCommandError dbInsert();
        TzCommandError dbInsertWithID();

        TzCommandError dbInsert(out TzDataTable dt);

        TzCommandError dbInsertWithID(out TzDataTable dt);

        TzCommandError dbInsert(out DataTable dt);
        TzCommandError dbInsertWithID(out DataTable dt);

        TzCommandError dbUpdate();
        TzCommandError dbUpdate(out DataTable dt);

        TzCommandError dbUpdate(out TzDataTable dt);

        TzCommandError dbUpdate(out int countRows);

        TzCommandError dbCheckCoincidence(out DataTable dt, TzFilter coincedenceFilter);

        TzCommandError dbCheckTableOnExisting(string tableName, out bool isExist);
        TzCommandError dbCheckTableOnExisting(out bool isExist);

        TzCommandError dbDelete();

        TzCommandError dbCount(out int count);

        TzCommandError dbSum(out DataTable dt);

        TzCommandError dbFill(string tableName, out DataTable dt);

        TzCommandError dbFill(Enum tableEnum , out TzDataTable dt);

        TzCommandError dbExec();
        TzCommandError dbExec(out int countRows);
        TzCommandError dbExecAndSelect(out int intID);

        TzCommandError dbExecScalar(out bool boolState);

        TzCommandError dbIdentityOn();
        TzCommandError dbIdentityOff();

        TzCommandError dbIdentityReset(int startValue);

        /// <summary>
        /// These members take the table as a string name; dbSelectAll also takes from and until
        /// bounds.
        /// </summary>
        TzCommandError dbCreateTemporary(string tableName);
        TzCommandError dbCheckAndDeleteTable(string tableName);
        TzCommandError dbDropTable(string tableName);
        TzCommandError dbInsertIntoTable(string tableName, Enum immediateCriteriaField, out int rowsCount);
        TzCommandError dbSelectAll(string tableName, int from, int until, out DataTable dt);

        bool GetCheckTableOnExistingString(string tableName);
    }
}
