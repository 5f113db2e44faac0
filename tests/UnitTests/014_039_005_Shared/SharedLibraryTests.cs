using NLog;
using NLog.Targets;
using Obbenix.Fa.Shared.LogHelpers;
using Obbenix.Fa.Shared.Routes;
using Obbenix.Fa.Shared.Utilities.Balances;
using Obbenix.Fa.Shared.Utilities.Balances.Exceptions;
using Obbenix.Fa.Shared.Utilities.DateJokers;
using Microsoft.Extensions.Logging;

namespace UnitTests.Shared;

public class DateJokerTests
{
    /// <summary>
    /// The range runs from 2024-01-01 to 2024-12-31.
    /// </summary>
    private static readonly DateTime From = new(2024, 1, 1), Until = new(2024, 12, 31);

    [Theory]
    [InlineData("15.<+1.>", 2024, 2, 15)]   // month from the range start plus one, year from its end
    [InlineData("31.2.24", 2024, 2, 29)]    // two-digit year, day clamped into February
    [InlineData("1.14.2023", 2023, 2, 1)]   // month above 12 wraps without carrying into the year
    public void Parse_ResolvesJokersAgainstTheRange(string joker, int year, int month, int day)
    {
        var result = DateJokerHelper.Parse(joker, From, Until);

        Assert.True(result.Success);
        Assert.Equal(new DateTime(year, month, day), result.Date);
    }

    [Theory]
    [InlineData("1.2")]
    [InlineData("<+1-2.1.2024")]
    [InlineData("x.1.2024")]
    public void Parse_FallsBackToTodayOnAMalformedJoker(string joker)
    {
        var result = DateJokerHelper.Parse(joker, From, Until);

        Assert.False(result.Success);
        // A malformed joker reports failure and still returns today's date, so callers must check
        // Success.
        Assert.Equal(DateTime.Today, result.Date);
    }

    [Fact]
    public void FiscalYearMarkers_CarryNoDateWhileConcreteDatesDo()
    {
        var range = new Obbenix.Fa.Shared.Utilities.Balances.DateRange(Date.BeginingOfFiscalYear, new Date(new DateOnly(2024, 6, 30)));

        // A fiscal-year marker has no concrete date, so reading its Value throws.
        Assert.Throws<DateValueIsUnknownException>(() => range.DateFrom.Value);
        Assert.Equal(new DateOnly(2024, 6, 30), range.DateUntil.Value);
    }

    [Fact]
    public void Amounts_AddSubtractAndTreatZeroAsPositive()
    {
        // 100.5 − 150 + 0 = −49.5.
        var balance = new Amount(100.5m) - new Amount(150m) + Amount.Empty;

        Assert.Equal(-49.5m, balance.Value);
        Assert.False(balance.Positive);
        Assert.Equal(49.5m, balance.Abs().Value);
        // Zero counts as positive.
        Assert.True(Amount.Empty.Positive);
    }
}

public class RouteEndpointTests
{
    [Fact]
    public void Client_StripsTheApiPrefixAndFillsPlaceholdersInOrder()
    {
        var tenant = Guid.Parse("1b2c3d4e-0000-0000-0000-000000000001");

        // Client drops the "/api/finance/v1/" prefix that Server keeps.
        Assert.Equal("tenants", ObbenixRoutes.Tenants.All.Client());
        Assert.Equal("/api/finance/v1/tenants", ObbenixRoutes.Tenants.All.Server);
        // Placeholders, including constrained ones like {tenantId:guid}, are filled in the order
        // the arguments are given.
        Assert.Equal($"cockpits/cost-center/{tenant}/a/b",
            new RouteEndpoint<Guid, string, string>("/api/finance/v1/cockpits/cost-center/{tenantId:guid}/{from}/{to}").Client(tenant, "a", "b"));
        // A template without the API prefix is left unchanged apart from its placeholder.
        Assert.Equal("reports/1.5", new RouteEndpoint<decimal>("reports/{value}").Client(1.5m));
    }
}

public class NLogHelperTests
{
    [Fact]
    public void GetLogger_SetsTheLogDirOnlyOnTheFirstCallAndWritesThroughNLog()
    {
        // A fresh directory name, so its absence afterwards shows it was never created.
        var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        var memory = new MemoryTarget("memory") { Layout = "${logger}|${message}|${gdc:logDir}" };

        // Whoever asks first (in this process also the modules server's start, 034's module
        // initializer) builds the factories; a log dir asked for later is not set.
        NLogHelper.GetLogger("First");
        var logger = NLogHelper.GetLogger("Modules", setLogDir: true, logDir: dir);
        // The memory target is configured after the logger was made, and the existing logger still
        // writes to it.
        LogManager.Setup().LoadConfiguration(c => c.ForLogger().WriteTo(memory));
        logger.LogWarning("started {Port}", 5000);

        Assert.False(Directory.Exists(dir));
        // The logged logDir is whatever the first caller set, not the directory asked for here.
        Assert.Contains($"Modules|started 5000|{GlobalDiagnosticsContext.Get("logDir")}", memory.Logs);
    }
}
