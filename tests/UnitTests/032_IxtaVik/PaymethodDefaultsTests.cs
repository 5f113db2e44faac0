using IxtaVik;
using Moq;

/// <summary>The database update's fix of the default pay method of a party's assignments (one party, one payment direction).</summary>
public class PaymethodDefaultsTests
{
    /// <summary>
    /// All rows share party 12 and direction 1, so they form one group in which exactly one default
    /// must remain.
    /// </summary>
    private static TzDataRow Assignment(int payMethod, bool isDefault)
    {
        var row = new TzDataRow(TzTable.PayMethod);
        row[TzPayMethodFilter.partyFID].Value = 12;
        row[TzPayMethodFilter.paymentDirection].Value = 1;
        row[TzPayMethodFilter.PayMethodFID].Value = payMethod;
        row[TzPayMethodFilter.isDefault].Value = isDefault;
        return row;
    }

    private static bool[] Defaults(TzDataRow[] assignments) => assignments.Select(a => a[TzPayMethodFilter.isDefault].BooleanValue).ToArray();

    private static Mock<IDBManager> Database(TzCommandError updateResult)
    {
        var dbm = new Mock<IDBManager>();
        // SetUpdFilter and AddCriteria return the same mock so that the chained calls reach
        // dbUpdate.
        dbm.Setup(m => m.SetUpdFilter(It.IsAny<Enum>())).Returns(dbm.Object);
        dbm.Setup(m => m.AddCriteria(It.IsAny<Enum>(), It.IsAny<TzSQLOperator>(), It.IsAny<object>())).Returns(dbm.Object);
        dbm.Setup(m => m.dbUpdate()).Returns(updateResult);
        return dbm;
    }

    [Fact]
    public void ExactlyOneDefaultIsKeptAndOnlyChangedAssignmentsAreWritten()
    {
        Mock<IDBManager> dbm = Database(TzCommandError.NoError);

        var none = new[] { Assignment(1, false), Assignment(2, false) };
        Assert.Equal(TzCommandError.NoError, PartyHelper.CheckAndFixPaymethodDefaults(dbm.Object, none, out int fixedNone));
        // With no default, the first assignment becomes the default.
        Assert.Equal(new[] { true, false }, Defaults(none));

        var several = new[] { Assignment(1, false), Assignment(2, true), Assignment(3, true) };
        Assert.Equal(TzCommandError.NoError, PartyHelper.CheckAndFixPaymethodDefaults(dbm.Object, several, out int fixedSeveral));
        // With several defaults, the first one (pay method 2) stays and the later ones are
        // cleared.
        Assert.Equal(new[] { false, true, false }, Defaults(several));

        var one = new[] { Assignment(1, false), Assignment(2, true) };
        Assert.Equal(TzCommandError.NoError, PartyHelper.CheckAndFixPaymethodDefaults(dbm.Object, one, out int fixedOne));

        // The counts are of rows written: the new default, the cleared pay method 3, and nothing
        // where one default already existed.
        Assert.Equal((1, 1, 0), (fixedNone, fixedSeveral, fixedOne));
        dbm.Verify(m => m.dbUpdate(), Times.Exactly(2));
        dbm.Verify(m => m.AddCriteria(TzPayMethodFilter.PayMethodFID, TzSQLOperator.Equal, 3), Times.Once);
    }

    [Fact]
    public void FailedUpdateStopsWithItsError()
    {
        var none = new[] { Assignment(1, false), Assignment(2, false) };
        // A failing update returns its error and leaves the count at 0.
        Assert.Equal(TzCommandError.DatabaseNotFound, PartyHelper.CheckAndFixPaymethodDefaults(Database(TzCommandError.DatabaseNotFound).Object, none, out int fixedCount));
        Assert.Equal(0, fixedCount);
    }
}
