/*
 * Fluent builder that collects the server address, credentials, token, language, tenant and
 * error-handler settings, then hands out REST service objects and SignalR notification clients.
 * Every REST service shares one RestApiClient, which is built lazily on the first service or
 * invoker request from the settings present at that moment. Settings changed after that point no
 * longer reach it. The HttpClient is likewise created lazily, from the AddHttpClient factory if
 * one was set. Notification clients instead build a fresh hub connection on each call, reading the
 * tenant and token at that time.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Obbenix.Fa.Rest.Client.Services;
using Obbenix.Fa.Rest.Client.Services.Accounts;
using Obbenix.Fa.Rest.Client.Services.Budgets;
using Obbenix.Fa.Rest.Client.Services.Cockpit;
using Obbenix.Fa.Rest.Client.Services.Authentication;
using Obbenix.Fa.Rest.Client.Services.Coas;
using Obbenix.Fa.Rest.Client.Services.ReminderTexts;
using Obbenix.Fa.Rest.Client.Services.Reporting;
using Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;
using Obbenix.Fa.Rest.Client.Services.Reporting.AvailableItems;
using Obbenix.Fa.Rest.Client.Services.Reporting.Favorites;
using Obbenix.Fa.Rest.Client.Services.Reporting.Import;
using Obbenix.Fa.Rest.Client.Services.Reporting.Preview;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportCategories;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportStrings;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;
using Obbenix.Fa.Rest.Client.Services.Reporting.UserReportPreferences;
using Obbenix.Fa.Rest.Client.Services.Reporting.UserPreferences;
using Obbenix.Fa.Rest.Client.Services.Postings;
using Obbenix.Fa.Rest.Client.Services.Tenants;
using Obbenix.Fa.Rest.Client.Services.Transactions;
using Obbenix.Fa.Rest.Client.Services.UserAccess;
using Obbenix.Fa.Rest.Client.Services.Vats;
using Obbenix.Fa.Rest.Client.Services.Import;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Category;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Column;

namespace Obbenix.Fa.Rest.Client;

public class ServiceBuilder
{
    /// <summary>
    /// Optional factory, run once when _httpClient is first needed; while null, a default
    /// HttpClient is created instead.
    /// </summary>
    private Func<HttpClient>? _getHttpClient;
    /// <summary>
    /// Used only by the shared RestApiClient; hub connections do not use it.
    /// </summary>
    private readonly Lazy<HttpClient> _httpClient;

    /// <summary>
    /// Defaults to a provider that returns null, so no tenant is set until WithTenant replaces it.
    /// It is captured into ApiContext and also given to each HubClient.
    /// </summary>
    private Func<Guid?> _getTenantId = () => null;
    /// <summary>
    /// Assigned from Create's argument; the null-forgiving uses below rely on it being set there.
    /// </summary>
    private Uri? _serverUri;

    /// <summary>
    /// These three stay null unless set, and the ! operators only silence warnings, so null reaches
    /// ApiContext when WithCredentials or WithToken was never called.
    /// </summary>
    private string? _login;
    private string? _password;
    private string? _token;

    /// <summary>
    /// While null, ApiContext gets a provider that always returns "en".
    /// </summary>
    private Func<string>? _getCurrentLanguageCode;
    /// <summary>
    /// Given as is to each HubClient, which receives null if WithTenantChanges was never called.
    /// </summary>
    private IObservable<Guid?>? _tenantChanges;

    /// <summary>
    /// Built at most once per builder, so every service shares one client, one ApiContext and one
    /// keep-alive setup.
    /// </summary>
    private readonly Lazy<RestApiClient> _restApiClient;
    /// <summary>
    /// Passed only to HubClient; REST services never receive it.
    /// </summary>
    private Func<ErrorNotification, CancellationToken, Task>? _errorHandler;
    /// <summary>
    /// Captured at creation and passed to the RestApiClient and to every HubClient.
    /// </summary>
    private CancellationToken _cancellationToken;

    private ServiceBuilder(Uri serverUri, CancellationToken cancellationToken)
    {
        _serverUri = serverUri;
        _cancellationToken = cancellationToken;

        // The factory field is read only on first access, so AddHttpClient must run before the
        // first service is created to have any effect.
        _httpClient = new Lazy<HttpClient>(() => _getHttpClient?.Invoke() ?? new HttpClient());
        // The lambda reads the fields when it first runs, not now, so With... calls made between
        // Create and the first service request still apply.
        _restApiClient = new Lazy<RestApiClient>(() =>
        {
            var accessContext = new ApiContext(
                _serverUri!,
                _login!,
                _password!,
                _token!,
                _getCurrentLanguageCode ?? (() => "en"),
                _getTenantId);

            var restApiClient = new RestApiClient(
                _httpClient.Value,
                accessContext,
                _cancellationToken);

            // Sets up keep-alive with the "/health" path and a 30-second interval; this happens
            // once, because the Lazy runs this lambda once.
            restApiClient.WithKeepAlive("/health", TimeSpan.FromSeconds(30));

            return restApiClient;
        });

        _errorHandler = null;
    }

    /// <summary>
    /// Ignored if the shared client already exists, because _httpClient has then already been
    /// created.
    /// </summary>
    public ServiceBuilder AddHttpClient(Func<HttpClient> getHttpClient)
    {
        _getHttpClient = getHttpClient;
        return this;
    }

    /// <summary>
    /// Creates the service builder instance
    /// </summary>
    /// <param name="serverUri">Service base address</param>
    /// <param name="cancellationToken">Cancellation token to cancel operation</param>
    /// <returns>Builder instance</returns>
    public static ServiceBuilder Create(Uri serverUri, CancellationToken cancellationToken)
    {
        return new ServiceBuilder(serverUri, cancellationToken);
    }

    /// <summary>
    /// Adds language for the API
    /// </summary>
    /// <param name="languageCode">Language code</param>
    /// <returns>Service builder</returns>
    public ServiceBuilder WithLanguage(string languageCode)
    {
        // Wraps the fixed code in a provider, so both overloads store the same kind of value.
        return WithLanguage(() => languageCode);
    }

    /// <summary>
    /// Adds language provider for the API
    /// </summary>
    /// <param name="getCurrentLanguageCode">Function that provides current language code</param>
    /// <returns>Service builder</returns>
    public ServiceBuilder WithLanguage(Func<string> getCurrentLanguageCode)
    {
        // Replaces any earlier provider; the value present when the RestApiClient is built is the
        // one it keeps.
        _getCurrentLanguageCode = getCurrentLanguageCode;
        return this;
    }

    /// <summary>
    /// Adds function that provides current tenant
    /// </summary>
    /// <param name="getTenantId">Function that provides current tenant id</param>
    /// <returns>Service builder</returns>
    public ServiceBuilder WithTenant(Func<Guid?> getTenantId)
    {
        // Stores the delegate, not a value, so the tenant is read whenever the delegate is
        // invoked. CreateNotificationClient invokes it once per client to build the hub URL.
        _getTenantId = getTenantId;
        return this;
    }

    /// <summary>
    /// Adds observable stream of tenant identifiers; connections will reconfigure when the value changes.
    /// </summary>
    /// <param name="tenantChanges">Observable producing the current tenant identifier.</param>
    /// <returns>Service builder</returns>
    public ServiceBuilder WithTenantChanges(IObservable<Guid?> tenantChanges)
    {
        // Used only by notification clients; the REST client never sees it.
        _tenantChanges = tenantChanges;
        return this;
    }

    /// <summary>
    /// Adds Jwt token for the API
    /// </summary>
    /// <param name="token">Jwt token</param>
    /// <returns>Service builder</returns>
    public ServiceBuilder WithToken(string? token)
    {
        // ApiContext copies this value when the REST client is built. Hub connections read the
        // field on each token request, so a later call here changes what they send but not what
        // the REST client uses.
        _token = token;
        return this;
    }

    /// <summary>
    /// Adds credentials for the API
    /// </summary>
    /// <param name="login">Login</param>
    /// <param name="password">Password</param>
    /// <returns>Service builder</returns>
    public ServiceBuilder WithCredentials(string login, string password)
    {
        // Only stored here; they enter ApiContext when the RestApiClient is first built.
        _login = login;
        _password = password;
        return this;
    }

    /// <summary>
    /// Adds error handler for the API
    /// </summary>
    /// <param name="errorHandler">Error handler</param>
    /// <returns>Service builder</returns>
    public ServiceBuilder WithErrorHandlers(Func<ErrorNotification, CancellationToken, Task>? errorHandler)
    {
        // Null is accepted; only hub clients created after this call receive the handler.
        _errorHandler = errorHandler;
        return this;
    }

    /// <summary>
    /// Each factory returns a new service instance, but all of them wrap the same lazily built
    /// RestApiClient. The first factory call fixes the builder's REST settings.
    /// </summary>
    public IUserReportPreferencesService CreateUserReportPreferencesService()
    {
        return new UserReportPreferencesService(
            _restApiClient.Value);
    }
    
    public IUserReportJobPreferencesService CreateUserReportJobPreferencesService()
    {
        return new UserReportJobPreferencesService(
            _restApiClient.Value);
    }

    public IUserAttachmentPreferencesService CreateUserAttachmentPreferencesService()
    {
        return new UserAttachmentPreferencesService(
            _restApiClient.Value);
    }

    public IReportJobService CreateReportJobService()
    {
        return new ReportJobService(
            _restApiClient.Value);
    }

    public IReportJobCategoriesService CreateReportJobCategoriesService()
    {
        return new ReportJobCategoriesService(
            _restApiClient.Value);
    }

    public IFavoritesService CreateFavoritesService()
    {
        return new FavoritesService(
            _restApiClient.Value);
    }

    public IAvailableItemsService CreateAvailableItemsService()
    {
        return new AvailableItemsService(
            _restApiClient.Value);
    }

    public IReportService CreateReportService()
    {
        return new ReportService(
            _restApiClient.Value);
    }

    public IPreviewService CreatePreviewService()
    {
        return new PreviewService(
            _restApiClient.Value);
    }

    public IAttachmentsService CreateAttachmentsService()
    {
        return new AttachmentsService(
            _restApiClient.Value);
    }

    /// <summary>
    /// Unlike the other factories, this one returns the concrete type rather than an interface.
    /// </summary>
    public AuthenticationService CreateAuthenticationService()
    {
        return new AuthenticationService(
            _restApiClient.Value);
    }

    public IReportPresetService CreateReportPresetsService()
    {
        return new ReportPresetService(
            _restApiClient.Value);
    }

    public IReportStringsService CreateReportStringsService()
    {
        return new ReportStringsService(
            _restApiClient.Value);
    }

    public ITokenService CreateTokenService()
    {
        return new TokenService(
            _restApiClient.Value);
    }

    public ICurrentUserPermissionsService CreateCurrentUserPermissionsService()
    {
        return new CurrentUserPermissionsService(
            _restApiClient.Value);
    }

    public IVatControlService CreateVatControlService()
    {
        return new VatControlService(
            _restApiClient.Value);
    }

    public IVatReportService CreateVatReportService()
    {
        return new VatReportService(
            _restApiClient.Value);
    }

    public ITransactionService CreateTransactionService()
    {
        return new TransactionService(
            _restApiClient.Value);
    }

    public IPostingsService CreatePosingsService()
    {
        return new PostingsService(
            _restApiClient.Value);
    }

    public IAccountsService CreateAccountsService()
    {
        return new AccountsService(
            _restApiClient.Value);
    }

    public ICoaService CreateCoaService()
    {
        return new CoaService(
           _restApiClient.Value);
    }

    public ICoaTreesService CreateCoaTreesService()
    {
        return new CoaTreesService(
            _restApiClient.Value);
    }

    public IBudgetsService CreateBudgetsService()
    {
        return new BudgetsService(
            _restApiClient.Value);
    }

    public ITenantsService CreateTenantsService()
    {
        return new TenantsService(
            _restApiClient.Value);
    }

    public IMassChangeService CreateMassChangeService()
    {
        return new MassChangeService(
            _restApiClient.Value);
    }

    public IReportCategoriesService CreateReportCategoriesService()
    {
        return new ReportCategoriesService(
            _restApiClient.Value);
    }

    public IAttachmentCategoriesService CreateAttachmentCategoriesService()
    {
        return new AttachmentCategoriesService(
            _restApiClient.Value);
    }

    public ICockpitService CreateCockpitService()
    {
        return new CockpitService(
            _restApiClient.Value);
    }

    public ICustomColumnService CreateCustomColumnService()
    {
        return new CustomColumnService(
            _restApiClient.Value);
    }

    public ICockpitCategoriesService CreateCockpitCategoriesService()
    {
        return new CockpitCategoriesService(
            _restApiClient.Value);
    }

    public IReminderLevelsService CreateReminderLevelsService()
    {
        return new ReminderLevelsService(
            _restApiClient.Value);
    }

    public IReminderTextsService CreateReminderTextsService()
    {
        return new ReminderTextsService(
            _restApiClient.Value);
    }

    public IReportingImportService CreateReportingImportService()
    {
        return new ReportingImportService(
            _restApiClient.Value);
    }

    /// <summary>
    /// Import and export factories both create a new ImportExportService, exposed through different
    /// interfaces.
    /// </summary>
    public IImportService CreateImportService()
    {
        return new ImportExportService(
            _restApiClient.Value);
    }

    public IExportService CreateExportService()
    {
        return new ImportExportService(
            _restApiClient.Value);
    }

    public IVatProjectionService CreateVatProjectionService()
    {
        return new VatProjectionService(
            _restApiClient.Value);
    }

    /// <summary>
    /// Each notification factory builds a new hub connection that is not yet started, at its own
    /// hub path; nothing is shared with the REST client.
    /// </summary>
    public INotificationClient<VatUpdatedNotification> CreateVatNotificationClient()
    {
        return CreateNotificationClient<VatUpdatedNotification>("/hubs/vats");
    }

    public INotificationClient<CockpitUpdatedNotification> CreateCockpitNotificationClient()
    {
        return CreateNotificationClient<CockpitUpdatedNotification>("/hubs/cockpit");
    }

    public INotificationClient<ReportGeneratorNotification> CreateReportGeneratorNotificationClient()
    {
        return CreateNotificationClient<ReportGeneratorNotification>("/hubs/report-generator");
    }

    public INotificationClient<ReportsUpdatedNotification> CreateReportsNotificationClient()
    {
        return CreateNotificationClient<ReportsUpdatedNotification>("/hubs/reports");
    }

    public INotificationClient<AttachmentsUpdatedNotification> CreateAttachmentsNotificationClient()
    {
        return CreateNotificationClient<AttachmentsUpdatedNotification>("/hubs/attachments");
    }

    /// <summary>
    /// Gets service to direct invoke HTTP methods of server
    /// </summary>
    /// <returns>API client invoker</returns>
    public ApiClientInvoker GetApiClientInvoker()
    {
        // Like the service factories, this forces the shared RestApiClient to be built if it does
        // not exist yet.
        return new ApiClientInvoker(
            _restApiClient.Value);
    }

    private INotificationClient<T> CreateNotificationClient<T>(string url)
        where T : Notification
    {
        // A path starting with a slash replaces any path in the base, so "/hubs/vats" on a base of
        // host/api/ resolves to host/hubs/vats.
        var hubUrl = new Uri(_serverUri!, url);
        // The tenant is read once, to build the URL; the provider and the change stream are also
        // given to HubClient below.
        var tenantId = _getTenantId();
        if (tenantId.HasValue)
        {
            // A relative URI made only of a query keeps the hub path and sets the query, giving
            // .../hubs/vats?tenantId=<guid> in the Guid's default hyphenated format.
            hubUrl = new Uri(hubUrl, $"?tenantId={tenantId.Value}");
        }

        var hubConnection = new HubConnectionBuilder()
            .WithUrl(hubUrl, options =>
            {
                // The lambda reads _token at each token request rather than copying it now.
                options.AccessTokenProvider = () => Task.FromResult(_token);
            })
            .Build();

        // The connection is returned unstarted, together with the tenant provider, change stream,
        // error handler and cancellation token.
        return new HubClient<T>(_getTenantId, _tenantChanges, hubConnection, _errorHandler, _cancellationToken);
    }
}

/// <summary>
/// Wraps the builder's shared RestApiClient; it is obtained through GetApiClientInvoker, since its
/// constructor is internal.
/// </summary>
public class ApiClientInvoker
{
    private readonly RestApiClient _restApiClient;

    internal ApiClientInvoker(RestApiClient restApiClient)
    {
        _restApiClient = restApiClient;
    }

    public void KeepAlive()
    {
        // Triggers the client's keep-alive on demand, with isDefferedRun set to false.
        _restApiClient.KeepAlive(isDefferedRun: false);
    }
}
