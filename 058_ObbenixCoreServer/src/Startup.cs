using FluentValidation;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Obbenix.Core.Application.Commands.AccountSynchronization.SaveTemplate;
using Obbenix.Core.Application.Commands.AccountSynchronization.Synchronize;
using Obbenix.Core.Application.Commands.CamtReports.AutoResolve;
using Obbenix.Core.Application.Commands.CamtReports.MarkProcessed;
using Obbenix.Core.Application.Commands.CamtReports.SaveReport;
using Obbenix.Core.Application.Commands.StandingOrders.Delete;
using Obbenix.Core.Application.Commands.StandingOrders.Save;
using Obbenix.Core.Application.Commands.Reports.SaveFile;
using Obbenix.Core.Application.Queries.AccountSynchronization.ParseCamtReport;
using Obbenix.Core.Application.Queries.AccountSynchronization.ParseFile;
using Obbenix.Core.Application.Queries.AccountSynchronization.Validate;
using Obbenix.Core.Application.Queries.CamtReports.ContentList;
using Obbenix.Core.Application.Queries.CamtReports.List;
using Obbenix.Core.Application.Queries.CamtReports.Parse;
using Obbenix.Core.Application.Queries.CamtReports.ReconciliationList;
using Obbenix.Core.Application.Queries.Reports;
using Obbenix.Core.Application.Queries.StandingOrders.Generate;
using Obbenix.Core.Application.Queries.StandingOrders.Get;
using Obbenix.Core.Application.Queries.StandingOrders.GetAll;
using Obbenix.Core.Application.Services.Accounting.Synchronization;
using Obbenix.Core.Application.Services.Accounting.Synchronization.PostingParsing;
using Obbenix.Core.Application.Services.CamtReports.Reconciliation;
using Obbenix.Core.Application.Services.CamtReports.Reports;
using Obbenix.Core.Application.Services.CamtReports.Reports.Autoprocess;
using Obbenix.Core.Common.Infrastructure;
using Obbenix.Core.Infrastructure;
using Obbenix.Core.Server.Extensions;
using Obbenix.Core.Server.Infrastructure;
using CamtDelete = Obbenix.Core.Application.Commands.CamtReports.DeleteReport;
using ReportDelete = Obbenix.Core.Application.Commands.Reports.Delete;
using ReportSave = Obbenix.Core.Application.Commands.Reports.Save;

namespace Obbenix.Core.Server
{
    /// <summary>
    /// Registers the core server: its MediatR handlers with the validation behavior and validators, the
    /// message proxy the legacy server sends client messages through, and the application and database
    /// services behind the handlers. The host hands in IClientContextAccessor, IDbContextAccessor,
    /// ITextLocalizer, ITransactionRepository and IInvoiceRepository; with a "ConnectionStrings:Obbenix"
    /// setting the core opens its own SQL Server connection instead of the host's.
    /// </summary>
    public class Startup
    {
        public const string ConnectionStringName = "Obbenix";

        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        /// <summary>
        /// Registers MediatR, validators and the core services. Every use case and service is
        /// scoped, so each request scope gets its own instances.
        /// </summary>
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddLogging();
            services.AddMediatR(cfg =>
            {
                cfg.RegisterServicesFromAssembly(typeof(Startup).Assembly);
                // Wraps every handler from this assembly in ValidationPipelineBehavior.
                cfg.AddOpenBehavior(typeof(ValidationPipelineBehavior<,>));
            });
            // Without includeInternalTypes, internal validators would not be registered and their
            // requests would go unvalidated.
            services.AddValidatorsFromAssembly(typeof(Startup).Assembly, includeInternalTypes: true);
            // TryAdd keeps any serializer or type-name provider the host has already registered.
            services.TryAddSingleton<IObjectSerializer, ObjectSerializer>();
            services.TryAddSingleton<ITypeNameProvider, TypeNameProvider>();
            services.AddScoped<IMessageProxy, MessageProxy>();

            services.AddCoreMappers();
            services.AddCoreInfrastructure();
            // Configuration may be null. A missing or blank "Obbenix" connection string leaves the
            // IDbContextAccessor the host supplies.
            var connectionString = Configuration?.GetConnectionString(ConnectionStringName);
            // Microsoft DI resolves the last registration of a service, so this accessor takes
            // precedence over one registered earlier.
            if (!string.IsNullOrWhiteSpace(connectionString))
                services.AddScoped<IDbContextAccessor>(_ => new ConnectionStringDbContextAccessor(connectionString));

            // Use cases and queries
            services.AddScoped<ISaveTemplateUseCase, SaveTemplateUseCase>();
            services.AddScoped<ISyncronizeUseCase, SyncronizeUseCase>();
            services.AddScoped<IAutoResolveUseCase, AutoResolveUseCase>();
            // The aliases separate the CamtReports and Reports use cases that share interface
            // names.
            services.AddScoped<CamtDelete.IDeleteReportUseCase, CamtDelete.DeleteReportUseCase>();
            services.AddScoped<IMarkProcessedUseCase, MarkProcessedUseCase>();
            // Without an alias, this ISaveReportUseCase is the CamtReports one; the Reports one
            // goes through ReportSave.
            services.AddScoped<ISaveReportUseCase, SaveReportUseCase>();
            services.AddScoped<ReportDelete.IDeleteReportUseCase, ReportDelete.DeleteReportUseCase>();
            services.AddScoped<ReportSave.ISaveReportUseCase, ReportSave.SaveReportUseCase>();
            services.AddScoped<ISaveReportFileUseCase, SaveReportFileUseCase>();
            services.AddScoped<IDeleteStandingOrderUseCase, DeleteStandingOrderUseCase>();
            services.AddScoped<ISaveStandingOrderUseCase, SaveStandingOrderUseCase>();
            services.AddScoped<IParseCamtReportQuery, ParseCamtReportQuery>();
            services.AddScoped<IParseFileQuery, ParseFileQuery>();
            services.AddScoped<IValidateQuery, ValidateQuery>();
            services.AddScoped<IContentListQuery, ContentListQuery>();
            services.AddScoped<IReportListQuery, ReportListQuery>();
            services.AddScoped<IParseReportQuery, ParseReportQuery>();
            services.AddScoped<IReportReconciliationListQuery, ReportReconciliationListQuery>();
            services.AddScoped<IReportQuery, ReportQuery>();
            services.AddScoped<IGenerateStandingOrderFromTemplateUseCase, GenerateStandingOrderFromTemplateUseCase>();
            services.AddScoped<IRegenerateStandingOrderUseCase, RegenerateStandingOrderUseCase>();
            services.AddScoped<IGetStandingOrderQuery, GetStandingOrderQuery>();
            services.AddScoped<IGetStandingOrderListQuery, GetStandingOrderListQuery>();

            // Services behind them
            services.AddScoped<ISyncPreviewProvider, SyncPreviewProvider>();
            services.AddScoped<IDataReaderSelector, DataReaderSelector>();
            services.AddScoped<IPostingParser, PostingParser>();
            services.AddScoped<ISourceStatementSource, SourceStatementSource>();
            // Target statements come from the database, and source statements come from
            // SourceStatementSource.
            services.AddScoped<ITargetStatementSource, DbTargetStatementSource>();
            services.AddScoped<IReportReconciliator, ReportReconciliator>();
            services.AddScoped<IReportStatementProvider, ReportStatementProvider>();
            services.AddScoped<ICompareResultPostProcessor, CompareResultPostProcessor>();
            services.AddScoped<IBankAccountSelector, BankAccountSelector>();
            services.AddScoped<IReportSaver, ReportSaver>();
            services.AddScoped<IReportAutoprocessor, ReportAutoprocessor>();
        }
    }
}
