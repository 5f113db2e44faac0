using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Core.Application.Providers;
using Obbenix.Core.Application.Providers.BankAccounts;
using Obbenix.Core.Application.Providers.ClientInfos;
using Obbenix.Core.Application.Providers.Currencies;
using Obbenix.Core.Application.Providers.FiscalYears;
using Obbenix.Core.Application.Providers.Postings;
using Obbenix.Core.Application.Providers.Vats;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Application.Services.DocumentService;
using Obbenix.Core.Application.Services.Reports;
using Obbenix.Core.Data.Repositories;
using Obbenix.Core.Infrastructure.Repositories;

namespace Obbenix.Core.Infrastructure
{
    /// <summary>
    /// Registers the database side of the core: the context (built on the session's connection from
    /// IDbContextAccessor), repositories and providers. The host hands in IDbContextAccessor and
    /// IClientContextAccessor.
    /// </summary>
    public static class InfrastructureServiceCollectionExtensions
    {
        public static IServiceCollection AddCoreInfrastructure(this IServiceCollection services)
        {
            services.AddScoped<IObbenixContextProvider, ObbenixContextProvider>();
            // The context is built once per scope by the provider, so every repository and
            // provider in a scope shares it.
            services.AddScoped(sp => sp.GetRequiredService<IObbenixContextProvider>().GetContext());
            services.AddScoped<IDbCreator, DbCreator>();
            services.AddScoped<IStandingOrderRepository, StandingOrderRepository>();
            services.AddScoped<IInvoiceReadOnlyRepository, InvoiceRepository>();
            services.AddScoped<IReconciliationSettingsRepository, ReconciliationSettingsRepository>();
            services.AddScoped<IAccountRepository, AccountRepository>();
            services.AddScoped<ICamtReportRepository, CamtReportRepository>();
            services.AddScoped<IFileServer, DbFileServer>();
            services.AddScoped<IReportManager, ReportManager>();
            services.AddScoped<IPostingsProvider, PostingsProvider>();
            // The concrete provider is registered once and the six interfaces resolve to it, so
            // they share one instance and one context per scope.
            services.AddScoped<ClientDataProvider>();
            services.AddScoped<IClientInfosProvider>(sp => sp.GetRequiredService<ClientDataProvider>());
            services.AddScoped<IClientConfigProvider>(sp => sp.GetRequiredService<ClientDataProvider>());
            services.AddScoped<IFiscalYearsProvider>(sp => sp.GetRequiredService<ClientDataProvider>());
            services.AddScoped<ICurrencyProvider>(sp => sp.GetRequiredService<ClientDataProvider>());
            services.AddScoped<IVatsProvider>(sp => sp.GetRequiredService<ClientDataProvider>());
            services.AddScoped<IBankAccountsProvider>(sp => sp.GetRequiredService<ClientDataProvider>());
            return services;
        }
    }

    /// <summary>
    /// A connection of its own to the SQL Server database a connection string names, for a host that
    /// has no session connection to hand in; no transaction.
    /// </summary>
    public sealed class ConnectionStringDbContextAccessor(string connectionString) : IDbContextAccessor, IDisposable
    {
        private SqlConnection? _connection;

        /// <summary>
        /// Created on first access and not opened here; the accessor owns it and disposes it.
        /// </summary>
        public System.Data.Common.DbConnection Connection => _connection ??= new SqlConnection(connectionString);

        /// <summary>
        /// Always null, so commands on this connection run without a transaction.
        /// </summary>
        public System.Data.Common.DbTransaction? Transaction => null;

        /// <summary>
        /// Does nothing if Connection was never read.
        /// </summary>
        public void Dispose() => _connection?.Dispose();
    }
}
