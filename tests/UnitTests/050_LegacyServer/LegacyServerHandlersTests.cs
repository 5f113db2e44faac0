using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using JalraRex.Action.Transaction.DomainEvents;
using MediatR;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Logging;
using Moq;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Outbox;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

namespace UnitTests.LegacyServer;

/// <summary>
/// Handlers of the legacy server module that read a tenant database with Dapper, given the rows
/// that database answers.
/// </summary>
public class LegacyServerHandlersTests
{
    [Fact]
    public async Task An_outbox_row_that_is_no_json_stays_and_the_later_rows_are_published()
    {
        var outbox = new DataTable();
        outbox.Columns.Add("Id", typeof(Guid));
        outbox.Columns.Add("Type");
        outbox.Columns.Add("Data");
        // The first row cannot be parsed, yet the second must still be published.
        outbox.Rows.Add(Guid.NewGuid(), "PostingsChanged", "not json");
        outbox.Rows.Add(Guid.NewGuid(), "PostingsChanged", "{\"tenantId\":\"" + Guid.NewGuid() + "\"}");
        // GetType here is the mapper's own method, mapping the outbox type name to its
        // notification type.
        var mapper = Mock.Of<IDomainNotificationsMapper>(m => m.GetType("PostingsChanged") == typeof(PostingsChangedNotification));
        var registry = Mock.Of<ITenantDbRegistry>(r => r.GetAllDbInfos() == new[] { Mock.Of<IDatabaseInfo>(d => d.Id == "db") });
        var mediator = new Mock<IMediator>();

        // The services must match a constructor of the handler in count and type. TenantDatabase
        // serves as the connection factory.
        await Handler<ProcessOutboxCommand, Unit>("Outbox.ProcessOutboxCommandHandler", mediator.Object, new TenantDatabase(outbox), mapper, registry, Mock.Of<ILogger>())
            .Handle(new ProcessOutboxCommand("db"), default);

        // Exactly one publish: the row that is no JSON is not published.
        mediator.Verify(m => m.Publish(It.IsAny<IDomainEventNotification>(), It.IsAny<CancellationToken>()), Times.Once);
    }

    [Fact]
    public async Task A_tenant_without_a_fiscal_year_gets_its_info_with_no_fiscal_years()
    {
        // The client row with its LEFT JOINed fiscal year columns all null.
        var client = new DataTable();
        foreach (var name in "Name Zip City Street VatNumber CurrencyCode FiscalYearName".Split(' '))
            client.Columns.Add(name);
        // Flags default to false, so NewRow leaves only the other columns null.
        foreach (var name in "VatSimplified VatPaymentBased VatSwissRounded SubtractPreviousVatReports UseDebtorFreePartyNumber UseDebtorFreeInvoiceNumber UseCreditorFreePartyNumber UseCreditorFreeInvoiceNumber".Split(' '))
            client.Columns.Add(name, typeof(bool)).DefaultValue = false;
        // Apart from CurrencyId these stay null. A null FiscalYearId is how the join shows that
        // there is no fiscal year.
        foreach (var name in "CurrencyId FiscalYearId ResultAccountId DefaultBudgetId".Split(' '))
            client.Columns.Add(name, typeof(int));
        client.Columns.Add("DateFrom", typeof(DateTime));
        client.Columns.Add("DateUntil", typeof(DateTime));
        var row = client.NewRow();
        row["Name"] = "Muster AG";
        row["CurrencyId"] = 1;
        row["CurrencyCode"] = "CHF";
        client.Rows.Add(row);
        // Mock.Of builds the nested mocks for the property chain. TenantDatabase ignores the
        // connection string.
        var registry = Mock.Of<ITenantDbRegistry>(r => r.GetTenantRegistration(It.IsAny<Guid>()).DbInfo.ConnectionString == "tenant");

        // The name must match the handler's type name exactly as it stands.
        var info = await Handler<GetTenantInfoQuery, TenantInfoDto>("Tenant.GetTenantInfoQueryQueryHandler", registry, new TenantDatabase(client))
            .Handle(new GetTenantInfoQuery(Guid.NewGuid()), default);

        Assert.Equal(("Muster AG", "CHF"), (info.Name, info.CurrencyCode));
        // A row with null joined columns yields no fiscal year, not a fiscal year with empty
        // fields.
        Assert.Empty(info.FiscalYears);
    }

    /// <summary>The module's handlers are internal: each is made from its name and its services.</summary>
    private static IRequestHandler<TRequest, TResponse> Handler<TRequest, TResponse>(string name, params object[] services) where TRequest : IRequest<TResponse> =>
        (IRequestHandler<TRequest, TResponse>)Activator.CreateInstance(
            typeof(TRequest).Assembly.GetType("Obbenix.Fa.LegacyServer.Module.Application.Features." + name, true)!, services)!;

    /// <summary>An open tenant database that answers every query with the rows of one table.</summary>
    private sealed class TenantDatabase(DataTable rows) : DbConnection, ISqlConnectionFactory
    {
        /// <summary>
        /// Every connection the handler asks for is this same one.
        /// </summary>
        public IDbConnection CreateConnection(string connectionString) => this;

        [AllowNull] public override string ConnectionString { get; set; } = "";
        public override string Database => "FA_Tenant";
        public override string DataSource => "";
        public override string ServerVersion => "";
        /// <summary>
        /// Reported as open, so Dapper uses it without opening or closing it.
        /// </summary>
        public override ConnectionState State => ConnectionState.Open;
        public override void Open() { }
        public override void Close() { }
        public override void ChangeDatabase(string databaseName) { }
        /// <summary>
        /// The handlers tested here must not begin a transaction.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();
        protected override DbCommand CreateDbCommand() => new Command(rows);

        private sealed class Command(DataTable rows) : DbCommand
        {
            [AllowNull] public override string CommandText { get; set; } = "";
            public override int CommandTimeout { get; set; }
            public override CommandType CommandType { get; set; }
            public override bool DesignTimeVisible { get; set; }
            public override UpdateRowSource UpdatedRowSource { get; set; }
            protected override DbConnection? DbConnection { get; set; }
            /// <summary>
            /// Borrowed from SqlCommand so added parameters land in a real collection.
            /// CreateDbParameter returns SqlParameter, the only kind that collection accepts.
            /// </summary>
            protected override DbParameterCollection DbParameterCollection { get; } = new SqlCommand().Parameters;
            protected override DbTransaction? DbTransaction { get; set; }
            public override void Cancel() { }
            /// <summary>
            /// Every write reports one affected row, and scalars come back null.
            /// </summary>
            public override int ExecuteNonQuery() => 1;
            public override object? ExecuteScalar() => null;
            public override void Prepare() { }
            protected override DbParameter CreateDbParameter() => new SqlParameter();
            /// <summary>
            /// Whatever the command text, each query reads a fresh reader over the same rows.
            /// </summary>
            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => rows.CreateDataReader();
        }
    }
}
