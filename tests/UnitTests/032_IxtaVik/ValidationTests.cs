using System.Data;
using IxtaVik;
using Moq;

namespace UnitTests.IxtaVikTests;

/// <summary>The validation of imported records: references given by value resolve to keys, what fails is reported per table, an export carries the values.</summary>
public class ValidationTests
{
    private static DataTable Accounts(params (int id, string code)[] accounts)
    {
        var table = new DataTable("Account");
        table.Columns.Add("accountID", typeof(int));
        table.Columns.Add("code", typeof(string));
        foreach (var (id, code) in accounts)
            table.Rows.Add(id, code);
        return table;
    }

    private static DataTable Postings(string column, params object[] values)
    {
        var table = new DataTable("Posting");
        // The column type comes from the first value, so at least one value is required and all
        // values must share that type.
        table.Columns.Add(column, values[0].GetType());
        foreach (object value in values)
            table.Rows.Add(value);
        return table;
    }

    /// <summary>A client whose database holds the accounts.</summary>
    private static IDBInfoProvider Client(DataTable accounts)
    {
        var dbm = new Mock<IDBManager>();
        // SetupAllProperties makes these properties keep what is assigned to them, so the filters
        // and criteria start as fresh objects rather than null.
        dbm.SetupAllProperties();
        dbm.Object.SelFlt = new TzFilter();
        dbm.Object.FrnFlt = new TzFilter();
        dbm.Object.Criteria = new TzCriteria();
        // Moq answers the out argument with the value it held at setup, so every dbSelect returns
        // these accounts whatever the filters say.
        dbm.Setup(m => m.dbSelect(out accounts)).Returns(TzCommandError.OK);
        var client = new Mock<IDBInfoProvider>();
        IDBManager manager = dbm.Object;
        client.Setup(c => c.GetDBMByClientGuid(It.IsAny<Guid>(), out manager)).Returns(TzCommandError.OK);
        client.Setup(c => c.GetClientIDByGuid(It.IsAny<Guid>())).Returns(7);
        return client.Object;
    }

    private static TzPreValidator Validator(IDBInfoProvider client = null, Guid clientGuid = default) =>
        new(client, clientGuid, -1, -1, TzFilter.EmptyFilter | TzTable.Posting);

    [Fact]
    public void References_by_value_resolve_to_the_data_sets_records_and_each_failure_is_reported_on_its_table()
    {
        var ds = new DataSet();
        // Code "2000" belongs to two accounts, so it cannot resolve. "9999" belongs to none, and
        // "1000" resolves to account 1.
        ds.Tables.Add(Accounts((1, "1000"), (2, "2000"), (3, "2000")));
        ds.Tables.Add(Postings("accountCode", "1000", "9999", "2000"));
        Assert.True(TzPreValidator.IsValidatable(ds));
        var validator = Validator();

        Assert.Equal(TzCommandError.OK, validator.Validate(ds));

        DataTable postings = ds.Tables["Posting"];
        Assert.Equal(1, postings.Rows[0]["accountFID"]);
        // Failing rows are marked Validated too: the state records that validation ran, not that
        // it succeeded.
        Assert.True(postings.Rows.Cast<DataRow>().All(r => TzPreValidator.GetValidationState(r) == TzValidationState.Validated));
        var protocol = new TzErrorProtocol(TzTable.Posting);
        validator.MoveValidationErrors(protocol);
        Assert.Equal(new[] { TzCommandError.C_DB_RECORD_NOT_FOUND, TzCommandError.InvalidInputFieldContent }, protocol.Select(e => e.Error));
        // Moving the errors empties the validator, so a second move adds none.
        var again = new TzErrorProtocol(TzTable.Posting);
        validator.MoveValidationErrors(again);
        Assert.Equal(0, again.Count);
    }

    [Fact]
    public void Rows_that_name_no_record_by_value_need_no_validation()
    {
        var ds = new DataSet();
        ds.Tables.Add(Postings("postingID", Guid.NewGuid()));
        Assert.False(TzPreValidator.IsValidatable(ds));
    }

    [Fact]
    public void A_record_found_only_in_the_clients_database_joins_the_data_set_as_taken_from_there_under_a_free_key()
    {
        var ds = new DataSet();
        ds.Tables.Add(Accounts((41, "9000")));
        ds.Tables.Add(Postings("accountCode", "1000", "1000"));

        // The client's account 1000 has ID 41, which the data set already uses for 9000, so it
        // joins under 42.
        Assert.Equal(TzCommandError.OK, Validator(Client(Accounts((41, "1000"))), Guid.NewGuid()).Validate(ds));

        Assert.All(ds.Tables["Posting"].Rows.Cast<DataRow>(), r => Assert.Equal(42, r["accountFID"]));
        // Both postings name 1000, yet that account joins only once.
        DataRow account = ds.Tables["Account"].Select("code = '1000'").Single();
        Assert.Equal(42, account["accountID"]);
        Assert.Equal(TzValidatedFrom.DBSource, TzPreValidator.GetValidationSource(account));
        Assert.Equal(TzValidatedFrom.Unknown, TzPreValidator.GetValidationSource(ds.Tables["Posting"].Rows[0]));
    }

    [Fact]
    public void An_export_carries_the_values_by_which_the_import_finds_the_records_again()
    {
        var ds = new DataSet();
        ds.Tables.Add(Postings("accountFID", 41));

        var exporter = new TzValidationExporter(Client(Accounts((41, "1000"))), Guid.NewGuid(), -1, -1);
        Assert.Equal(TzCommandError.OK, exporter.Export(TzFilter.EmptyFilter | TzTable.Posting, ds, TzFilter.EmptyFilter | TzTable.Account));

        Assert.Equal("1000", ds.Tables["Posting"].Rows[0]["accountCode"]);
        ds.Tables["Posting"].Rows[0]["accountFID"] = -1;
        // No client is given here, so 41 can only come from the account rows the export added to
        // the data set.
        Assert.Equal(TzCommandError.OK, Validator().Validate(ds));
        Assert.Equal(41, ds.Tables["Posting"].Rows[0]["accountFID"]);
    }
}
