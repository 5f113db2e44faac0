/*
 * Holds the client's process-wide service setup. Start reads connection and mode values from the
 * legacy manager's info properties, builds a ServiceCollection with the framework services and
 * this assembly's views, and sets localization, Rx error handling and DevExpress UI defaults.
 * Every concrete type implementing IViewFor<T> is registered and mapped from T, so
 * CreateViewByModel can find a view for a view model by walking up its base types. Start may run
 * only once until Stop, which disposes tracked objects, cancels the shared token and unregisters
 * the service provider.
 */
using DevExpress.Utils;
using DevExpress.Utils.Filtering.Internal;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraPdfViewer.Localization;
using DevExpress.XtraPrinting.Localization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.Navigations;
using Obbenix.Fa.Client.Framework.Framework.Services;
using Obbenix.Fa.Client.Framework.Framework.StateManagement;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Services.OptionsNavigation;
using Obbenix.Fa.Client.Views.Common.Localization.Localizers;
using Obbenix.Fa.Client.Views.Services;
using Obbenix.Fa.Client.Views.Services.CommonOptions;
using Obbenix.Fa.Client.Views.Services.WindowsManagers;
using Obbenix.Fa.Rest.Client;

namespace Obbenix.Fa.Client.Views;

public static class ClientModule
{
    /// <summary>
    /// Set true only at the end of Start, after every setup step has run; a Start that throws
    /// earlier leaves it false.
    /// </summary>
    public static bool Started { get; private set; } = false;

    /// <summary>
    /// Created fresh by each Start; Stop cancels and disposes it, then clears it.
    /// </summary>
    private static CancellationTokenSource cancellationTokenSource = null;
    /// <summary>
    /// Holds the objects Stop disposes, including the navigation service passed to Start.
    /// </summary>
    private static CompositeDisposable? disposables;

    private static readonly object obj = new object();

    /// <summary>
    /// Stays the default, never-cancelled token until Start; after Stop it still holds the
    /// cancelled token of the last run.
    /// </summary>
    public static CancellationToken CancellationToken { get; private set; } = default;

    /// <summary>
    /// Resolved anew on each access; the ?? throw can only fire if the lookup returns null, since
    /// GetRequiredService&lt;T&gt; already throws on null.
    /// </summary>
    public static ContextManager ContextManager => GetRequiredService<ContextManager>() ?? throw new Exception("ClientModule not initialized");

    public static CurrentContextAcessor CurrentContextAccessor => GetRequiredService<CurrentContextAcessor>() 
        ?? throw new Exception("ClientModule not initialized");


    /// <summary>
    /// Registers each type whose interfaces include a closed IViewFor&lt;&gt; as a transient for
    /// that interface, and records the view model type argument against it. When a type implements
    /// several, the last matching interface is used; when two views share a view model, the later
    /// one in enumeration order overwrites the map entry while both stay registered.
    /// </summary>
    private static void RegisterGeneric(IServiceCollection services, IEnumerable<TypeInfo> allTypes, Type genericViewInterface)
    {
        foreach (var t in allTypes.Where(t => t.ImplementedInterfaces.Any(ii => ii.IsGenericType && ii.GetGenericTypeDefinition() == genericViewInterface)))
        {
            Type serviceType = t.ImplementedInterfaces.Last(ii => ii.IsGenericType && ii.GetGenericTypeDefinition() == genericViewInterface);            
            services.AddTransient(serviceType, t);

            // Example: a view implementing IViewFor<MainViewModel> maps MainViewModel to that view
            // type.
            _viewTypeByViewModelType[serviceType.GetGenericArguments()[0]] = t.AsType();
        }
    }

    /// <summary>
    /// Throws instead of returning null, so callers can rely on a non-null service.
    /// </summary>
    public static T GetRequiredService<T>() where T : class
    {
        var result = ServiceProviderExtentions.GetRequiredService<T>(obj);
        
        if (result is null)
        {
            throw new Exception("ClientModule not initialized or class is not registered");
        }

        return result;
    }

    public static object GetRequiredService(Type type)
    {
        return ServiceProviderExtentions.GetRequiredService(type) ?? throw new Exception("ClientModule not initialized or class is not registered");
    }

    /// <summary>
    /// Unlike GetRequiredService, passes on whatever the lookup returns without a null check.
    /// </summary>
    public static object GetService(Type type)
    {
        return ServiceProviderExtentions.GetService(type);
    }

    /// <summary>
    /// Order matters: the cancellation source and disposables exist before anything is registered,
    /// the framework services are added before configureServices so the callback sees them, and
    /// views are registered after the callback.
    /// </summary>
    public static void Start<TNavigation>(ILegacyServiceBuilder legacyServiceBuilder, TNavigation navigationService, ILogger logger, IErrorHandlerService errorHandlerService, IStateRepository stateRepository, ILegacyReportOptionNavigator legacyReportOptionNavigator, Action<ServiceCollection> configureServices = null)
        where TNavigation : class, INavigationService
    {
        if (Started)
        {
            // A second Start without Stop throws here, before any state is replaced.
            throw new ApplicationException("Module already started. You should call ClientModule.Start only once");
        }

        cancellationTokenSource = new();
        CancellationToken = cancellationTokenSource.Token;

        disposables = new();
        navigationService.DisposeWith(disposables);

        var legacyManager = legacyServiceBuilder.GetLegacyManager();

        // Each info property is cast directly, so a value of another type makes the cast throw.
        // Example: a modulesApiUrl value U gives the base U + /api/finance/v1/; the trailing slash
        // keeps relative request paths under v1/.
        var apiBaseUri = new Uri((string)legacyManager.InfoProperties["modulesApiUrl"] + "/api/finance/v1/");
        var token = (string)legacyManager.InfoProperties["access_token"];
        var isDebugMode = (bool)legacyManager.InfoProperties["isDebugMode"];
        var localizationCode = (string)legacyManager.InfoProperties["localizationCode"];

        var services = new ServiceCollection();
        services.AddSingleton(legacyManager);
        // Transient, so each resolution asks the builder for a new temp files manager.
        services.AddTransient((_) => legacyServiceBuilder.CreateTempFilesManager());
        // The navigation service is registered both as its concrete type and as
        // INavigationService, so both resolve to the same instance.
        services.AddTransient<IPrintPdfService, PrintPdfService>()
            .AddSingleton<TNavigation>(navigationService)
            .AddSingleton<INavigationService>(navigationService)
            .AddTransient<WindowsManager>()
            .AddTransient<MessageBoxService>()
            .AddTransient<ReportDesignerService>()
            .AddTransient<Reporting.Printing.ListLabels.LlReportPreviewService>();


        // The framework receives factories that resolve this assembly's WinForms implementations,
        // plus the given logger and error handler, which are returned as-is for every request.
        services.AddFaClientFramework(apiBaseUri, token, legacyServiceBuilder,
                    reportDesignServiceFactory: (sp) => sp.GetMyRequiredService<ReportDesignerService>(),
                    messageBoxServiceFactory: (sp) => sp.GetMyRequiredService<MessageBoxService>(),
                    windowsManagerFactory: (sp) => sp.GetMyRequiredService<WindowsManager>(),
                    logServiceFactory: (sp) => logger,
                    errorHandlerFactory: (sp) => errorHandlerService,
                    reportPreviewFactory: (sp) => sp.GetRequiredService<Reporting.Printing.ListLabels.LlReportPreviewService>(),
                    stateRepository,
                    legacyReportOptionNavigator,
                    commonOptionLocalizer: new CommonOptionLocalizer(),
                    cancellationToken: CancellationToken);

        configureServices?.Invoke(services);            

        // Only the first module of this assembly is scanned. GetLoadableTypes skips types that
        // fail to load, and abstract types are dropped because they cannot be created as views.
        var types = typeof(ClientModule).Assembly.Modules.First().GetLoadableTypes()
                        .Select(t=>t.GetTypeInfo()).Where(t=>!t.IsAbstract);

        RegisterGeneric(services, types, typeof(IViewFor<>));

        ContextManager.SetDebugMode(isDebugMode);
        ContextManager.SetLocalization(localizationCode);

        ConfigureLocalization();        

        // Errors that reach ReactiveUI's default handler go to
        // ViewModelBase.DefaultHandleException instead.
        RxApp.DefaultExceptionHandler = Observer.Create<Exception>(
            ex =>
            {
                ViewModelBase.DefaultHandleException(ex, true);
            });

        BarAndDockingController.Default.AppearancesBar.ItemsFont = new System.Drawing.Font("Segoe UI", 10.5f);        

        ToolTipController.DefaultController.AutoPopDelay = 10000;
        // Removing before adding keeps exactly one subscription of this handler on the shared
        // controller.
        ToolTipController.DefaultController.BeforeShow -= RemoveEmptySuperTipItems;
        ToolTipController.DefaultController.BeforeShow += RemoveEmptySuperTipItems;

        Started = true;

        // The API keep-alive starts once setup is done and the module is marked started.
        var apiClientInvoker = GetRequiredService<ServiceBuilder>().GetApiClientInvoker();
        apiClientInvoker.KeepAlive();
    }

    public static void Stop()
    {
        // Returns at once when not started, so repeated calls do nothing.
        if (!Started) return;

        Started = false;
        disposables?.Dispose();
        disposables = null;

        // Cancels CancellationToken for everything that was given it, including the framework
        // services set up in Start.
        cancellationTokenSource?.Cancel();
        cancellationTokenSource?.Dispose();
        cancellationTokenSource = null;

        ServiceProviderExtentions.UnregisterServiceProvider();
    }

    /// <summary>
    /// Walks backwards so RemoveAt does not shift the items still to visit. Only empty ToolTipItem
    /// entries are removed; items of other types stay.
    /// </summary>
    private static void RemoveEmptySuperTipItems(object sender, ToolTipControllerShowEventArgs e)
    {
        var items = e.SuperTip?.Items;
        if (items is null) return;

        for (int i = ((System.Collections.CollectionBase)items).Count - 1; i >= 0; i--)
        {
            if (items[i] is ToolTipItem)
            {
                var superTipItem = (ToolTipItem)items[i];
                if (superTipItem.IsEmpty) ((System.Collections.CollectionBase)items).RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Replaces the active DevExpress localizers for editors, bars, print preview, grid, filtering
    /// UI and PDF viewer with this project's localizer classes; Start calls it.
    /// </summary>
    public static void ConfigureLocalization()
    {
        Localizer.Active = new StringIdLocalizer();
        BarLocalizer.Active = new BarStringLocalizer();
        PreviewLocalizer.Active = new PreviewStringIdLocalizer();
        GridLocalizer.Active = new GridStringIdLocalizer();
        FilteringLocalizer.Active = new FilteringStringIdLocalizer();
        FilterUIElementLocalizer.Active = new FilterUIElementStringIdLocalizer();
        XtraPdfViewerLocalizer.Active = new PdfViewerStringIdLocalizer();
    }

    private static readonly Dictionary<Type, Type> _viewTypeByViewModelType = new();

    public static Control CreateViewByModel(IActivatableViewModel viewModel, Action<Control> configureControl = null)
    {
        // Throws when neither the view model type nor one of its base types has a registered view.
        var view = CreateViewControl(viewModel.GetType()) ?? throw new Exception("Unregistered view");
        // configureControl runs before the view model is set, so it sees the control without one.
        // The created control must implement IViewFor, or the cast on the next line throws.
        configureControl?.Invoke(view);
        ((IViewFor)view).ViewModel = viewModel;
        return view;
    }

    public static Control CreateViewControl(Type viewModelType)
    {
        // Returns null instead of throwing for unknown view model types. A view model without a view
        // of its own takes its nearest base type's (NavigationFrameView is the abstract
        // NavigationFrameViewModel's).
        Type viewType = null;
        // Example: for a view model type B derived from A, with only A mapped, the loop misses B,
        // moves to A and stops with A's view. If no type up to object is mapped, viewType stays
        // null.
        for (var type = viewModelType; type != null && !_viewTypeByViewModelType.TryGetValue(type, out viewType); type = type.BaseType) { }
        if (viewType == null) return null;
        // Created through ServiceProviderExtentions.CreateInstance from the mapped type, not by
        // resolving the registered service.
        return (Control)ServiceProviderExtentions.CreateInstance(viewType);
    }

    public static T CreateViewByModel<T>(IActivatableViewModel viewModel) where T : Control
    {
        // The cast throws if the created view is not a T.
        return (T)CreateViewByModel(viewModel);
    }

    /// <summary>
    /// Start's factories use this to resolve the concrete WinForms services.
    /// </summary>
    public static T GetMyRequiredService<T>(this IServiceProvider provider)
    {
        ArgumentNullException.ThrowIfNull(provider, nameof(provider));

        return (T)provider.GetRequiredService(typeof(T));
    }

    /// <summary>
    /// When some types fail to load, returns the ones that did load, taken from the exception,
    /// instead of failing the whole scan.
    /// </summary>
    public static IEnumerable<Type> GetLoadableTypes(this Assembly assembly)
    {
        try
        {
            return assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException e)
        {
            return e.Types.Where(t => t != null);
        }
    }

    /// <summary>
    /// Same fallback as the assembly overload, applied to a single module.
    /// </summary>
    public static IEnumerable<Type> GetLoadableTypes(this System.Reflection.Module module)
    {
        try
        {
            return module.GetTypes();
        }
        catch (ReflectionTypeLoadException e)
        {
            return e.Types.Where(t => t != null);
        }
    }
}
