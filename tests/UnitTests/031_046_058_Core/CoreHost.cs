using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Core.Application;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Common.Infrastructure;
using Obbenix.Core.Common.Localization;
using Obbenix.Core.Domain.Invoices;
using Obbenix.Core.Domain.Transactions;
using Obbenix.Core.Server;
using Obbenix.Core.Server.Infrastructure;

namespace UnitTests.Core;

/// <summary>
/// The core server as the legacy server joins it: Startup's registrations plus what the host hands in
/// (client context, localizer, journal and invoices). The database setting names a SQL Server that
/// refuses connections, so database work ends at the connection.
/// </summary>
internal sealed class CoreHost : IClientContextAccessor, ITextLocalizer, ITransactionRepository, IInvoiceRepository
{
    public const string ConnectionString = "Server=tcp:localhost,1;Database=Obbenix;Connect Timeout=2;Encrypt=False";

    private readonly ServiceProvider _provider;

    public CoreHost()
    {
        var configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string?> { ["ConnectionStrings:Obbenix"] = ConnectionString })
            .Build();
        var services = new ServiceCollection();
        new Startup(configuration).ConfigureServices(services);
        services.AddSingleton<IClientContextAccessor>(this);
        services.AddSingleton<ITextLocalizer>(this);
        services.AddSingleton<ITransactionRepository>(this);
        services.AddSingleton<IInvoiceRepository>(this);
        _provider = services.BuildServiceProvider();
    }

    public List<Transaction> Booked { get; } = new();
    public List<Invoice> Invoices { get; } = new();

    public int ClientId => 1;
    public Guid ClientGuid => Guid.Empty;
    public int FiscalYearId => 1;
    public int ReportLanguageId => 1;

    /// <summary>Sends a request the way the client does: type name and JSON through the message proxy.</summary>
    public async Task<T> Send<T>(object request)
    {
        var serializer = new ObjectSerializer();
        using var scope = _provider.CreateScope();
        var proxy = scope.ServiceProvider.GetRequiredService<IMessageProxy>();
        var reply = await proxy.Send(new TypeNameProvider().GetTypeName(request.GetType()), serializer.Serialize(request), CancellationToken.None);
        return (T)serializer.Deserialize(reply, typeof(T));
    }

    public string Localize(string id, string defaultText = null) => id + " {0}";

    public Task Add(Transaction transaction, CancellationToken cancellationToken)
    {
        Booked.Add(transaction);
        return Task.CompletedTask;
    }

    public Task<IEnumerable<Invoice>> Get(Guid[] ids, CancellationToken cancellationToken) =>
        Task.FromResult<IEnumerable<Invoice>>(ids.SelectMany(id => Invoices.Where(i => i.Id == id)).ToList());

    public Task Save(IEnumerable<Invoice> invoices, CancellationToken cancellationToken) => Task.CompletedTask;

    public Task Delete(Guid[] ids, CancellationToken cancellationToken) => Task.CompletedTask;
}
