/*
 * Registers the client framework's services in the dependency-injection container. It adds the
 * shared current-context singletons, a named HttpClient, and one ServiceBuilder configured with
 * token, language, tenant and error handling. Every REST service is created from that builder as a
 * singleton. Legacy services come from the caller's legacyServiceBuilder as transients, UI and
 * reporting services come from host-supplied factories or instances, and every concrete
 * ViewModelBase type in that assembly is added as a transient. Finally it hands
 * ServiceProviderExtentions a delegate that builds a provider from this collection, so the
 * provider is built whenever that delegate runs, not during this method.
 */
using System.Net.Http;
using System.Reactive.Linq;
using DeepL;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.Framework.Notifications;
using Obbenix.Fa.Client.Framework.Framework.Services;
using Obbenix.Fa.Client.Framework.Framework.Services.DragDrop;
using Obbenix.Fa.Client.Framework.Framework.StateManagement;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Import;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Services.OptionsNavigation;
using Obbenix.Fa.Rest.Client;
using Obbenix.Fa.Rest.Client.Services;
using Obbenix.Fa.Rest.Client.Services.Accounts;
using Obbenix.Fa.Rest.Client.Services.Authentication;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Category;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Column;
using Obbenix.Fa.Rest.Client.Services.Coas;
using Obbenix.Fa.Rest.Client.Services.Vats;
using Obbenix.Fa.Rest.Client.Services.Budgets;
using Obbenix.Fa.Rest.Client.Services.Import;
using Obbenix.Fa.Rest.Client.Services.Reporting.Favorites;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;
using Obbenix.Fa.Rest.Client.Services.Reporting.AvailableItems;
using Obbenix.Fa.Rest.Client.Services.Reporting.Import;
using Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;
using Obbenix.Fa.Rest.Client.Services.Reporting.UserPreferences;
using Obbenix.Fa.Rest.Client.Services.Reporting.UserReportPreferences;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportCategories;
using Obbenix.Fa.Rest.Client.Services.ReminderTexts;
using Obbenix.Fa.Rest.Client.Services.Transactions;
using Obbenix.Fa.Rest.Client.Services.Postings;

namespace Obbenix.Fa.Client.Framework.DI;

/// <summary>
/// Methods used for registering Client Framework to <see cref="IServiceCollection"/>.
/// </summary>
public static class ServiceCollectionExtensions
{
	/// <summary>
	/// The same name is used when the client is registered and when ServiceBuilder asks
	/// IHttpClientFactory for a client; if the two drift apart, the builder would receive a client
	/// without the configured primary handler and five-minute handler lifetime.
	/// </summary>
	private const string REST_HTTP_CLIENT_NAME = "rest-client";

	/// <summary>
	/// The parameters are captured in registration closures, so nothing is resolved or created
	/// here; cancellationToken goes to ServiceBuilder.Create and the token, uri and tenant
	/// delegates are read only when the builder singleton is first resolved.
	/// </summary>
	public static IServiceCollection AddFaClientFramework(
		this IServiceCollection services,
		Uri uri,
		string access_token,
		ILegacyServiceBuilder legacyServiceBuilder,
		Func<IServiceProvider, IReportDesignService> reportDesignServiceFactory,
		Func<IServiceProvider, IMessageBoxService> messageBoxServiceFactory,
		Func<IServiceProvider, IWindowsManager> windowsManagerFactory,
		Func<IServiceProvider, ILogger> logServiceFactory,
		Func<IServiceProvider, IErrorHandlerService> errorHandlerFactory,
		Func<IServiceProvider, IReportPreviewService> reportPreviewFactory,
		IStateRepository sateRepository,
		ILegacyReportOptionNavigator legacyReportOptionNavigator,
		ICommonOptionLocalizer commonOptionLocalizer,
		CancellationToken cancellationToken)
	{
		// Current context
		services.AddSingleton<CurrentContextAcessor>();
		// Forwarding registration: resolving the interface returns the one CurrentContextAcessor
		// singleton instead of creating a second accessor with its own context.
		services.AddSingleton<ICurrentContextAcessor>(sp => sp.GetRequiredService<CurrentContextAcessor>());
		// The factory reads AppContext once, at first resolution, and the container caches that
		// object for its lifetime; code needing whatever the accessor holds later should go
		// through ICurrentContextAcessor.
		services.AddSingleton<IApplicationContext>(sp => sp.GetRequiredService<CurrentContextAcessor>().AppContext);
		services.AddSingleton<ContextManager>();
		services.AddSingleton<IDragDropHandlerRegistry, DragDropHandlerRegistry>();

		// Using HttpClientFactory
		services.AddHttpClient(REST_HTTP_CLIENT_NAME)
			.ConfigurePrimaryHttpMessageHandler(() => new HttpClientHandler())
			.SetHandlerLifetime(TimeSpan.FromMinutes(5));

		// REST
		services.AddSingleton(sp =>
		ServiceBuilder.Create(uri, cancellationToken)
			.WithToken(access_token)
			.WithLanguage(() => sp.GetRequiredService<ICurrentContextAcessor>().AppContext.CurrentLocalization.Code)
			.WithTenant(() =>
				sp.GetRequiredService<ICurrentContextAcessor>().AppContext.CurrentTenant is var tenant && tenant != Tenant.None
					? tenant.Id
					: null)
			.WithTenantChanges(sp.GetRequiredService<ICurrentContextAcessor>().AppContext.WhenAnyValue(x => x.CurrentTenant).Select(tenant => tenant != Tenant.None ? tenant.Id : (Guid?)null))
			.WithErrorHandlers((error, _) =>
			{
				// The error handler service is resolved at each error rather than when the builder
				// is configured, so the IErrorHandlerService from errorHandlerFactory, registered
				// further down, is available by the time it is needed.
				sp.GetRequiredService<IErrorHandlerService>().Handle(error);
				// Handle's result is not awaited; the delegate always reports completion
				// immediately.
				return Task.CompletedTask;
			})
			.AddHttpClient(() => sp.GetRequiredService<IHttpClientFactory>().CreateClient(REST_HTTP_CLIENT_NAME)));

		// Each REST service below shares the one ServiceBuilder singleton, and with it the token,
		// the language delegate, and the tenant delegate and change stream, which both map
		// Tenant.None to a null id. It also shares the error handler and the named HttpClient
		// source. The builder is created when the first of these services is resolved.
		services.AddSingleton(sp =>
			sp.GetRequiredService<ServiceBuilder>()
				.CreateAccountsService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateCoaService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateCoaTreesService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateBudgetsService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateFavoritesService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
			.CreateReportJobService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateReportService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateAvailableItemsService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateReportingImportService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateAttachmentsService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateUserReportJobPreferencesService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateUserReportPreferencesService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateUserAttachmentPreferencesService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateReportCategoriesService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateReportJobCategoriesService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateAttachmentCategoriesService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateTokenService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateReportPresetsService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateVatControlService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateVatReportService());

		// Notification clients are singletons too, so all consumers share one client instance per
		// kind.
		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateVatNotificationClient());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateCockpitNotificationClient());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateReportGeneratorNotificationClient());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateReportsNotificationClient());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateAttachmentsNotificationClient());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateMassChangeService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateCockpitService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateCustomColumnService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateCockpitCategoriesService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreatePosingsService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateReminderLevelsService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateReminderTextsService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
				.CreateImportService());

		services.AddSingleton(sp => sp.GetRequiredService<ServiceBuilder>()
					.CreateTransactionService());

		// Legacy...
		services.AddTransient(_ => legacyServiceBuilder.CreateFormatValueService());
		// Transient registrations call legacyServiceBuilder again on every resolution, so each
		// consumer gets a fresh legacy service object from the builder the caller passed in.
		services.AddTransient(_ => legacyServiceBuilder.CreateLicenseService());
		// Where a type argument is given, the service is registered under that interface; the
		// others are registered under the return type of the builder method they call.
		services.AddTransient<ITempFilesManager>(_ => legacyServiceBuilder.CreateTempFilesManager());
		services.AddTransient(_ => legacyServiceBuilder.CreateReportDataService());
		services.AddTransient<ICoaTreeService>(_ => legacyServiceBuilder.CreateCoaTreeService());
		services.AddTransient(_ => legacyServiceBuilder.CreateAccountService());
		services.AddTransient(_ => legacyServiceBuilder.CreateVatService());
		services.AddTransient(_ => legacyServiceBuilder.CreateCostCenterService());
		services.AddTransient(_ => legacyServiceBuilder.CreateProjectService());
		services.AddTransient(_ => legacyServiceBuilder.CreateBudgetService());
		services.AddTransient<IDataViewService>(_ => legacyServiceBuilder.CreateDataViewService());
		services.AddTransient(_ => legacyServiceBuilder.CreatePartnerService());
		services.AddTransient(_ => legacyServiceBuilder.CreateDepreciationService());
		services.AddTransient(_ => legacyServiceBuilder.CreateFormulaService());
		services.AddTransient(_ => legacyServiceBuilder.CreateLanguageService());
		services.AddTransient(_ => legacyServiceBuilder.CreatePartyService());
		services.AddTransient(_ => legacyServiceBuilder.CreatePaymentService());
		services.AddTransient(_ => legacyServiceBuilder.CreateClientService());
		services.AddTransient(_ => legacyServiceBuilder.CreateTenantService());

		// Service used to get the MessageBox service instance (with layout info support)
		// The service needs to be registered as Transient to avoid problems, 
		// because it should return a new instance for each ViewModel.
		services.AddTransient(messageBoxServiceFactory);

		// Services used by layouts/templates
		services.AddTransient<ReportHelperService>();

		services.AddTransient<ReportingImportHelper>();

		// Dialog services are registered as Transient, and ViewModels that use the services
		// need to declare instances in order to show dialogs;
		services.AddTransient<IDialogService, DialogService>();

		// Required to register IReportDesignService (because it uses a causing circular dependency)
		services.AddSingleton(reportDesignServiceFactory);

		// Required to register WindowsManager (because it uses other ViewModels, causing circular dependency)
		services.AddSingleton(windowsManagerFactory);

		// Required to register ErrorHandler (because it uses other ViewModels, causing circular dependency)
		services.AddSingleton(errorHandlerFactory);

		// Required to register LogService because it uses IErrorHandlerService
		services.AddTransient(logServiceFactory);

		// Required to register IReportPreviewService because it uses IReportDesignService
		services.AddTransient(reportPreviewFactory);

		// Required to register ICommonOptionLocalizer because it uses IReportDesignService
		services.AddSingleton(_ => commonOptionLocalizer);

		// The caller's own repository instance is registered under IStateRepository, so
		// StateManager and any other consumer share the object the host passed in.
		services.AddSingleton(sateRepository);
		services.AddSingleton<IStateManager, StateManager>();

		services.AddSingleton<IReportOptionNavigator, ReportOptionNavigator>();
		// Registered under ILegacyReportOptionNavigator next to the ReportOptionNavigator
		// singleton above; the two are separate registrations and neither replaces the other.
		services.AddSingleton(legacyReportOptionNavigator);

		// Transient, so each consumer resolving INotificationManager receives its own
		// NotificationManager.
		services.AddTransient<INotificationManager, NotificationManager>();

		// Register all viewmodels
		foreach (var type in typeof(ViewModelBase).Assembly.DefinedTypes
			.Where(t => !t.IsAbstract)
			.Where(t => typeof(ViewModelBase).IsAssignableFrom(t)))
		{
			// Each non-abstract type in ViewModelBase's assembly that derives from ViewModelBase
			// is registered as itself and created anew on every resolution; view models in other
			// assemblies are not picked up by this scan.
			services.AddTransient(type);
		}

		// The delegate captures the collection itself, so anything added to services after this
		// method returns is also included when the delegate eventually runs; each call to
		// BuildServiceProvider produces a separate provider with its own singleton instances.
		ServiceProviderExtentions.RegisterServiceProvider(() => services.BuildServiceProvider() ?? throw new Exception("Service provider factory is null"));

		// Returns the same collection so further registrations can be chained by the host.
		return services;
	}

	/// <summary>
	/// Walks the base-type chain of implementation and returns the first type that is a constructed
	/// form of the generic definition genericParentType, or null if none is found. For example,
	/// given class A : B&lt;int&gt; and B&lt;&gt;, A itself is not generic, its base B&lt;int&gt;
	/// matches, and B&lt;int&gt; is returned. Interfaces are not examined.
	/// </summary>
	private static Type? GetGenericParent(Type implementation, Type genericParentType)
	{
		// The type passed in is tested before its bases, so passing B<int> returns B<int> itself;
		// if genericParentType is a closed type rather than a definition, no type matches and the
		// walk ends with null.
		if (implementation.IsGenericType && implementation.GetGenericTypeDefinition() == genericParentType)
		{
			return implementation;
		}

		// Object and interfaces have no base type, which ends the recursion.
		if (implementation.BaseType is null)
		{
			return null;
		}

		// Recursion depth equals the length of the inheritance chain, one call per base class.
		return GetGenericParent(implementation.BaseType, genericParentType);
	}
}
