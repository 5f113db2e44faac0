/*
 * Saves a TzSQLHelper's current database and report language ID and restores them in Dispose, so a
 * using block can switch them temporarily. GetRepLanguageID looks up the language row by cached
 * name when one is set, otherwise by ID, and caches both.
 */
using System.Data;

namespace IxtaVik;

public class TzDbScope : IDisposable
{
    private readonly JalraRex.TzSQLHelper _sqlHelper;
    private readonly ObbenixDB _initialDb;
    private readonly int _initialReportLanguageID;
    private string _repLanguageName;

    public TzDbScope(JalraRex.TzSQLHelper sqlHelper)
    {
        _sqlHelper = sqlHelper;
        _initialDb = sqlHelper.DB;
        // _repLanguageID starts at the helper's value, so GetRepLanguageID returns -1 early only
        // when that value was -1.
        _initialReportLanguageID = _repLanguageID = sqlHelper.TZ_CI.RepLanguageID;
    }

    public void Dispose()
    {
        // The helper is re-initialised only when the database ID changed, or when exactly one side
        // is null.
        if (_initialDb?.ID != _sqlHelper.DB?.ID)
        {
            _sqlHelper.InitSQL(db: _initialDb);
        }

        _sqlHelper.TZ_CI.RepLanguageID = _initialReportLanguageID;
    }

    int _repLanguageID = -1;

    public int GetRepLanguageID()
    {
        if (_repLanguageName == null && _repLanguageID == -1) return -1;

        TzDBManager dbm = new TzDBManager(_sqlHelper.TZ_CI, false);
        dbm.Table = TzTable.RepLanguages;
        dbm.SelFlt = dbm.SelFlt.Empty | TzRepLanguageFilter.ID | TzRepLanguageFilter.Name;
        if (_repLanguageName == null)
            dbm.Criteria.Add(TzRepLanguageFilter.ID, TzSQLOperator.Equal, _repLanguageID);
        else
            dbm.Criteria.Add(TzRepLanguageFilter.Name, TzSQLOperator.Equal, _repLanguageName);
        var cmdError = dbm.dbSelect(out DataTable dt);
        if (cmdError != TzCommandError.NoError)
            throw new ObbenixException(null, cmdError);
        // Reads the first row; an empty result makes Rows[0] throw.
        _repLanguageName = dt.Rows[0]["name"].ToString();
        _repLanguageID = (int)dt.Rows[0]["repLanguageID"];
        return _repLanguageID;
    }
}
