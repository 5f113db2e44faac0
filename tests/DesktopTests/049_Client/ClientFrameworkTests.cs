using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reactive.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Tenant = Obbenix.Fa.Client.Framework.Framework.Dto.Tenant;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.AssignTenants;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Postings;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings.AssignTenants;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Navigations;
using Obbenix.Fa.Client.Framework.Framework.StateManagement;
using Obbenix.Fa.Client.Framework.Presentation.Main;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Services.OptionsNavigation;
using Obbenix.Fa.Client.Framework.Presentation.Vats;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;
using ContextTenant = Obbenix.Fa.Client.Framework.Framework.Context.Tenant;
using Obbenix.Fa.Rest.Client;
using Obbenix.Fa.Rest.Client.Services.Authentication;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;
using Obbenix.Fa.Client.Framework.Models.Cockpit;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Column;
using Obbenix.Fa.Rest.Client.Common;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Common.CostCenter;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.Presentation.DataViews;
using Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;
using DataViewValueType = Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.ValueType;

namespace DesktopTests.Client;

/// <summary>
/// The client framework's view models on .NET Framework (Mono), with the woven [Reactive]
/// properties and the REST client against a server on loopback.
/// </summary>
[Collection("Client services")]
public class ClientFrameworkTests
{
    private static ICockpitService _cockpitService;

    /// <summary>The loopback port the framework's REST services are registered against.</summary>
    private static readonly int ServerPort = FreePort();

    public ClientFrameworkTests()
    {
        // Registered as the client's start does (AddFaClientFramework), with the host's parts the
        // program hands in left empty; the cockpit service and the legacy tenant list are set per test.
        // Registered once, and again after the client module's test (045) has stopped its own.
        try
        {
            Register();
        }
        catch (ApplicationException)
        {
        }
    }

    private static void Register()
    {
        var services = new ServiceCollection().AddFaClientFramework(
            new Uri($"http://127.0.0.1:{ServerPort}/api/finance/v1/"), "token-1", null,
            _ => null, _ => null, _ => null, _ => null, _ => null, _ => null,
            new InMemoryStateRepository(), new NullLegacyReportOptionNavigator(), null, CancellationToken.None);
        services.AddTransient(_ => _cockpitService);
        services.AddSingleton<ITenantService>(new SessionTenants());
        services.AddSingleton<ICostCenterService>(new CostCenterTree());
        services.AddSingleton<INavigationService>(Navigation);
        // The program's token is a signed JWT with the user's roles; "token-1" is none, so the
        // administrator role is granted here as the framework does outside runtime mode.
        services.AddSingleton<ITokenService>(new FakeTokenService());
    }

    /// <summary>The desktop host's document navigation (045 registers its own the same way).</summary>
    private static readonly RecordingNavigation Navigation = new();

    private static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    [Fact]
    public void Reactive_property_raises_property_changed_once_per_new_value()
    {
        var viewModel = new ViewModelBase();
        var changed = new List<string>();
        ((INotifyPropertyChanged)viewModel).PropertyChanged += (_, e) => changed.Add(e.PropertyName);
        var seen = new List<bool>();
        viewModel.WhenAnyValue(x => x.IsDisposed).Subscribe(seen.Add);

        viewModel.IsDisposed = true;
        viewModel.IsDisposed = true;
        viewModel.IsDisposed = false;

        Assert.Equal(new[] { "IsDisposed", "IsDisposed" }, changed);
        Assert.Equal(new[] { false, true, false }, seen);
    }

    [Fact]
    public async Task Ok_command_saves_the_columns_through_the_rest_service_then_reports_and_closes()
    {
        var listener = new HttpListener();
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        var received = new TaskCompletionSource<(string Method, string Path, string Body)>();
        _ = Task.Run(async () =>
        {
            var context = await listener.GetContextAsync();
            var body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            received.TrySetResult((context.Request.HttpMethod, context.Request.Url.AbsolutePath, body));
            context.Response.StatusCode = 200;
            context.Response.Close();
        });
        _cockpitService = ServiceBuilder.Create(new Uri($"http://127.0.0.1:{port}/api/finance/v1/"), CancellationToken.None)
            .WithToken("token-1").CreateCockpitService();

        var columns = new List<PostingsColumnsSettingsItemModel>
        {
            new() { NameId = 3, Caption = "Text", IsSelected = true },
            new() { NameId = 5, Caption = "VAT", IsSelected = false },
        };
        using var viewModel = new PostingsSettingsViewModel(columns);
        var messages = new List<BaseMessage>();
        using var changed = MessageBus.Current.Listen<PostingsSettingsViewModel.CostCentersPostingsSettingsChangedMessage>().Subscribe(messages.Add);
        using var closed = MessageBus.Current.Listen<CloseMessage>().Where(m => m.SenderId == viewModel.ViewModelId).Subscribe(messages.Add);

        await viewModel.OkCommand.Execute();

        var request = await received.Task;
        listener.Close();
        Assert.Equal(("PUT", "/api/finance/v1/cost-center/posting"), (request.Method, request.Path));
        Assert.Contains("\"selectedNameId\":3", request.Body, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("\"isSelected\":false", request.Body, StringComparison.OrdinalIgnoreCase);
        Assert.Collection(messages,
            m => Assert.Same(columns, ((PostingsSettingsViewModel.CostCentersPostingsSettingsChangedMessage)m).selectedColumns),
            m => Assert.IsType<CloseMessage>(m));
    }

    [Fact]
    public async Task Tenant_picker_lists_the_other_tenants_and_hands_the_ticked_ids_to_the_save()
    {
        Guid[] saved = null;
        using var viewModel = new TransferReminderSettingsViewModel { SaveTask = ids => { saved = ids; return Task.CompletedTask; } };
        var closed = new List<CloseMessage>();
        using var closing = MessageBus.Current.Listen<CloseMessage>().Where(m => m.SenderId == viewModel.ViewModelId).Subscribe(closed.Add);

        viewModel.SubTitle = "Reminder settings";
        await viewModel.LoadCommand.Execute("Reminder settings");

        // The session's own tenant (the context's current one) is not offered here; nothing starts ticked.
        Assert.Equal(new[] { "North", "South" }, viewModel.Tenants.Select(t => t.Name));
        Assert.Empty(viewModel.AssignedTenants);

        viewModel.Tenants[1].Assigned = true;
        Assert.Equal(new[] { "South" }, viewModel.AssignedTenants.Select(t => t.Name));

        Assert.True(await viewModel.AssignCommand.Execute());
        Assert.Equal(new[] { SessionTenants.South }, saved);
        Assert.Single(closed);
    }

    [Fact]
    public async Task Unticking_one_tenant_after_ticking_all_keeps_the_other_tenants_ticked()
    {
        using var viewModel = new AssignTenantsToCockpitViewModel(Guid.NewGuid(), CockpitTypes.Balance);
        using var activation = viewModel.Activator.Activate();
        await viewModel.LoadCommand.Execute();

        viewModel.AssignedForAllTenants = true;
        Assert.Equal(new[] { "North", "South" }, viewModel.AssignedTenants.Select(t => t.Name));

        viewModel.CockpitTenants[0].Assigned = false;

        Assert.Equal(new[] { "South" }, viewModel.AssignedTenants.Select(t => t.Name));
        Assert.True(viewModel.CockpitTenants[1].Assigned);
        Assert.False(viewModel.AssignedForAllTenants);
    }

    [Fact]
    public void Pills_wider_than_the_control_make_the_woven_scroll_properties_follow_the_offset()
    {
        PillsControlViewModel.ThrottlePeriodMs = 0;
        using var viewModel = new PillsControlViewModel();
        var changed = new List<string>();
        ((INotifyPropertyChanged)viewModel).PropertyChanged += (_, e) => changed.Add(e.PropertyName);

        viewModel.SetPills(new PillData("First", 1), new PillData("Second", 2));
        foreach (var pill in viewModel.Pills)
            pill.SetViewInfo(new ViewInfo(new Rectangle(0, 0, 80, 20), 0, 0));
        viewModel.Size = new Size(100, 20);

        Assert.True(viewModel.CanScrollRight);
        Assert.False(viewModel.CanScrollLeft);
        Assert.True(viewModel.CanScroll);
        Assert.Contains(nameof(PillsControlViewModel.CanScrollRight), changed);

        viewModel.ScrollRightCommand.Execute().Subscribe();

        Assert.True(viewModel.CanScrollLeft);
        Assert.False(viewModel.CanScrollRight);
    }

    [Fact]
    public async Task Vat_control_loads_the_period_and_sections_of_the_session_tenant_from_the_server()
    {
        var tenant = new ContextTenant(Guid.NewGuid(), "7", "Vat tenant", new FiscalYearCollection(new[] { Year2024 }), true, false, false, new(false, false, false, false));
        var context = ServiceProviderExtentions.GetRequiredService<ContextManager>();
        context.SetCurrentTenant(tenant);
        context.SetCurrentFiscalYear(Year2024);
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{ServerPort}/");
        listener.Start();
        try
        {
            var received = new TaskCompletionSource<HttpListenerRequest>();
            _ = Task.Run(async () =>
            {
                var http = await listener.GetContextAsync();
                received.TrySetResult(http.Request);
                var body = Encoding.UTF8.GetBytes(VatControlJson);
                http.Response.ContentType = "application/json";
                http.Response.OutputStream.Write(body, 0, body.Length);
                http.Response.Close();
            });
            using var frame = new VatControlNavigationFrameViewModel();
            using var viewModel = new VatControlViewModel(frame);

            await viewModel.RefreshCommand.Execute();

            var request = await received.Task;
            Assert.Equal("/api/finance/v1/vat/control", request.Url.AbsolutePath);
            Assert.Equal("2024-01-01", request.QueryString["fiscalYearDateFrom"]);
            Assert.Equal("2024-12-31", request.QueryString["fiscalYearDateUntil"]);
            Assert.Equal(tenant.Id.ToString(), request.Headers["Tenant-Id"]);
            Assert.Equal("Bearer token-1", request.Headers["Authorization"]);

            Assert.Equal("Q2", viewModel.SelectedRange.ShortName);
            Assert.Equal(new[] { "Q1", "Q2" }, viewModel.Ranges.Select(r => r.ShortName));
            Assert.Equal("CHF", viewModel.SelectedCurrency);
            Assert.Equal(1000m, viewModel.VatControl.SalesTaxSection.TotalAmounts.NetAmount);
            Assert.Equal(VatGroupType.Sales, viewModel.VatControl.SalesTaxSection.Type);
            Assert.True(viewModel.VatControl.HasHighlightedErrors);
            Assert.Null(viewModel.VatControl.InputTaxSection);
        }
        finally
        {
            listener.Close();
            context.SetCurrentTenant(ContextTenant.None);
            context.SetCurrentFiscalYear(FiscalYear.None);
        }
    }

    [Fact]
    public void Main_view_lists_the_vat_mode_only_for_tenants_with_vat_and_opens_a_sub_mode_through_the_navigation()
    {
        var context = ServiceProviderExtentions.GetRequiredService<ContextManager>();
        Navigation.Navigated.Clear();
        using var viewModel = new MainViewModel(Navigation);
        try
        {
            context.SetCurrentTenant(new ContextTenant(Guid.NewGuid(), "1", "With VAT", new FiscalYearCollection(new[] { Year2024 }), true, false, false, new(false, false, false, false)));
            using var activation = viewModel.Activator.Activate();
            Assert.Equal(12, viewModel.AppModes.Count);
            var vat = viewModel.AppModes.Last();
            Assert.Equal("Vat", vat.Name);

            context.SetCurrentTenant(new ContextTenant(Guid.NewGuid(), "2", "Without VAT", new FiscalYearCollection(new[] { Year2024 }), false, false, false, new(false, false, false, false)));
            Assert.DoesNotContain(viewModel.AppModes, m => m.Name == "Vat");
            Assert.Equal("Client / FiscaYear", viewModel.AppModes[0].Name);

            var opened = viewModel.InitSubModeCommand.Execute(vat.SubModes.Single()).Wait();
            Assert.IsType<VatViewModel>(opened);
            Assert.Same(opened, Navigation.Navigated.Single());
        }
        finally
        {
            context.SetCurrentTenant(ContextTenant.None);
        }
    }

    [Fact]
    public void Report_column_writes_its_period_and_flags_under_its_number_and_a_reloaded_column_reads_them_back()
    {
        var context = ServiceProviderExtentions.GetRequiredService<ContextManager>();
        context.SetCurrentTenant(new ContextTenant(Guid.NewGuid(), "3", "Columns", new FiscalYearCollection(new[] { Year2024 }), false, false, false, new(false, false, false, false)));
        context.SetCurrentFiscalYear(Year2024);
        try
        {
            var options = new DynamicOptionsViewModel();
            using var column = new BalanceAmountViewModel(options, 2);
            Assert.Equal(new DateTime(2024, 1, 1), column.Period.DateFrom);
            column.Period.SelectDataRange.Execute(column.Period.Ranges[2]).Subscribe();
            column.IsBalanceCF = true;
            column.BalanceTitle = "Assets";

            Assert.False(column.OkCommand.Execute().Wait());

            Assert.Equal(ColumnType.Balance.Id, options["columnType2"]);
            Assert.Equal(Year2024.Id, options["fiscalYearFID2"]);
            Assert.Equal(true, options["columnIsCF2"]);
            Assert.False(options.ContainsOption("columnType1"));

            using var reloaded = new BalanceAmountViewModel(options, 2);
            Assert.False(reloaded.IsBalanceCF);
            reloaded.AssignOptions();
            Assert.True(reloaded.IsBalanceCF);
            Assert.Equal("Assets", reloaded.BalanceTitle.Text);
            Assert.Equal((new DateTime(2024, 4, 1), new DateTime(2024, 6, 30)), (reloaded.Period.DateFrom, reloaded.Period.DateUntil));
            Assert.Equal(ReportingLocalization.PeriodType_BalanceCF, reloaded.Description);
            Assert.Equal(column.DatesDescription, reloaded.DatesDescription);
        }
        finally
        {
            context.SetCurrentTenant(ContextTenant.None);
            context.SetCurrentFiscalYear(FiscalYear.None);
        }
    }

    [Fact]
    public void Failed_init_command_is_reported_once_and_a_later_load_still_initializes_the_model()
    {
        using var viewModel = new CountingInitModel();
        var offline = true;
        var load = ReactiveCommand.Create(() => { if (offline) throw new InvalidOperationException("offline"); });
        viewModel.HandleExceptions(load, showErrors: false);

        viewModel.ExecInitCommand(load);
        Assert.Equal(1, viewModel.Reported);

        offline = false;
        viewModel.ExecInitCommand(load);
        Assert.True(viewModel.Initialized);
    }

    [Fact]
    public void Back_after_returning_to_an_earlier_screen_shows_the_screen_before_it_and_keeps_it_alive()
    {
        var navigation = new ShowingNavigation();
        using var first = new Page();
        using var second = new Page();
        navigation.NavigateTo(first);
        navigation.NavigateTo(second);
        navigation.NavigateTo(first);

        navigation.Back();

        Assert.Same(second, navigation.Shown.Last());
        Assert.False(first.IsDisposed);
    }

    [Fact]
    public void Saved_state_with_an_empty_nullable_number_loads_back_as_empty()
    {
        var manager = new StateManager(new InMemoryStateRepository());
        var properties = new[] { typeof(PageState).GetProperty(nameof(PageState.PageSize)) };
        manager.SaveProperties("grid", new PageState { PageSize = null }, properties);
        var loaded = new PageState { PageSize = 50 };

        manager.LoadProperties("grid", loaded, properties);

        Assert.Null(loaded.PageSize);
    }

    [Fact]
    public void Relative_column_stored_from_29_february_loads_into_a_common_year_from_28_february()
    {
        var dto = new CustomColumnDto(Guid.NewGuid(), Guid.NewGuid(), "Year to date", new LocalizedStringDto("YTD", "YTD", "YTD", "YTD"),
            default, false, 1, -1, false, new DateTime(2024, 2, 29), new DateTime(2024, 12, 31), null, null, null, true, Guid.NewGuid());

        var column = CustomColumn.FromDto(dto, 2024);

        Assert.Equal(new DateTime(2023, 2, 28), column.DateFrom);
        Assert.Equal(new DateTime(2023, 12, 31), column.DateTo);
    }

    [Fact]
    public async Task A_failing_preview_refresh_flags_the_error_and_frees_the_commands()
    {
        using var preview = new FilePreview(() => Task.FromException<string>(new InvalidOperationException("Report server unreachable")));

        Assert.Equal(string.Empty, await preview.RefreshCommand.Execute());

        Assert.True(preview.HasException);
        Assert.True(preview.Initialized);
    }

    [Fact]
    public async Task Saving_as_pdf_without_a_preview_writes_the_file_and_keeps_no_moved_preview()
    {
        var target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
        using var preview = new FilePreview(() =>
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "%PDF-1.4");
            return Task.FromResult(file);
        });

        Assert.Equal(target, await preview.SaveReportCommand.Execute(new SaveDialog(target)));

        Assert.True(File.Exists(target));
        Assert.Equal(string.Empty, preview.PdfFile);
        File.Delete(target);
    }

    /// <summary>A report preview whose export is the given task.</summary>
    private sealed class FilePreview : BaseReportPreviewViewModel
    {
        private readonly Func<Task<string>> _export;
        public FilePreview(Func<Task<string>> export) { _export = export; Initialized = true; }
        protected override Task<string> OnExportReport(ExportTarget target) => _export();
    }

    /// <summary>The save dialog the desktop host shows, here picking a PDF file at a fixed path.</summary>
    private sealed class SaveDialog : ISaveReportFileDialogService
    {
        private readonly string _path;
        public SaveDialog(string path) => _path = path;
        public SaveReportFileResult PickSaveFile(string defaultFileName) => new(_path, ExportTarget.Pdf);
    }

    [Fact]
    public void Option_observable_subscribed_twice_reports_a_change_to_both_subscribers()
    {
        var options = new DynamicOptionsViewModel();
        options["level"] = 1;
        var changes = options.WhenAnyValue<int>("level");
        var first = new List<int>();
        var second = new List<int>();
        using var a = changes.Subscribe(first.Add);
        using var b = changes.Subscribe(second.Add);

        options["level"] = 2;

        Assert.Equal(new[] { 2 }, first);
        Assert.Equal(new[] { 2 }, second);
    }

    [Fact]
    public void Option_observable_reads_a_stored_object_array_as_a_string_array()
    {
        var options = new DynamicOptionsViewModel();
        options["accounts"] = new object[] { "1000", "1020" };
        var seen = new List<string[]>();

        using var subscription = options.WhenAnyValue<string[]>("accounts", true).Subscribe(seen.Add);

        Assert.Equal(new[] { "1000", "1020" }, seen.Single());
    }

    [Fact]
    public void Quarter_in_the_first_part_of_a_previous_fiscal_year_spanning_two_calendar_years_stays_in_that_year()
    {
        var previous = new FiscalYear(22, "2022/23", new DateTime(2022, 7, 1), new DateTime(2023, 6, 30), -1);
        var current = new FiscalYear(23, "2023/24", new DateTime(2023, 7, 1), new DateTime(2024, 6, 30), -1);
        var context = ServiceProviderExtentions.GetRequiredService<ContextManager>();
        context.SetCurrentTenant(new ContextTenant(Guid.NewGuid(), "4", "Split years", new FiscalYearCollection(new[] { previous, current }), false, false, false, new(false, false, false, false)));
        context.SetCurrentFiscalYear(current);
        try
        {
            using var options = new BaseReportOptionsViewModel();
            var range = new DateRangeWithPreviousYearViewModel(options);

            range.SelectDataRange.Execute(range.Ranges[3]).Subscribe();

            Assert.Equal((new DateTime(2022, 7, 1), new DateTime(2022, 9, 30)), ((DateTime)options.Options["prevDateFrom"], (DateTime)options.Options["prevDateUntil"]));
        }
        finally
        {
            context.SetCurrentTenant(ContextTenant.None);
            context.SetCurrentFiscalYear(FiscalYear.None);
        }
    }

    [Fact]
    public async Task Results_category_lists_the_method_cost_centers_of_the_tree()
    {
        using var viewModel = new SelectCostCentersViewModel(Array.Empty<int>());
        using var activation = viewModel.Activator.Activate();
        await viewModel.RefreshCommand.Execute();

        viewModel.FilterCategoryViewModel.SelectedFilter = (int)CostCenterFilterType.Results;
        await viewModel.FilterCategoryViewModel.ApplyCommand.Execute();

        Assert.Equal(new[] { "Allocation" }, viewModel.FilteredCostCenters.Select(c => c.Name));
    }

    [Fact]
    public void Disabled_range_filter_clears_its_editor_so_a_later_operation_change_keeps_the_filter_empty()
    {
        var field = new DataViewField("amount", "Amount", DataViewValueType.StringValue);
        using var editor = new StringFilterValueViewModel(field);
        editor.SingleValue = "5";

        editor.Disable();
        editor.Operation = Operations.Between;

        Assert.Null(editor.FromValue);
        Assert.False(field.FilterValue.Enabled);
    }

    private static readonly FiscalYear Year2024 = new(24, "2024", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), -1);

    /// <summary>A VAT control as the VAT server answers it: one sales section, two quarters, two currencies.</summary>
    private const string VatControlJson = """
        {"salesTaxSection":{"name":"Sales","totalCaption":"Total sales","totalAmounts":{"netAmount":1000,"vatAmount":81,"calculatedVatAmount":81,"vatAmountDifference":0},
          "vatAmounts":[],"hasHighlightedErrors":true,"hasHighlightedWarnings":false},
         "totals":[],"selectedCurrency":"CHF","availableCurrencies":["CHF","EUR"],
         "allDateRanges":[{"number":1,"year":2024,"periodType":0,"shortName":"Q1","name":"1st quarter","dateFrom":"2024-01-01","dateUntil":"2024-03-31"},
                          {"number":2,"year":2024,"periodType":0,"shortName":"Q2","name":"2nd quarter","dateFrom":"2024-04-01","dateUntil":"2024-06-30"}],
         "selectedPeriod":{"number":2,"year":2024,"periodType":0,"shortName":"Q2","name":"2nd quarter","dateFrom":"2024-04-01","dateUntil":"2024-06-30"},
         "previousPeriodsRange":{"dateFrom":"2023-01-01","dateUntil":"2023-12-31"},"availableMessages":[]}
        """;

    /// <summary>The desktop host's document navigation (045), here only recording what it is given.</summary>
    private sealed class RecordingNavigation : INavigationService
    {
        public List<NavigatableViewModel> Navigated { get; } = new();
        public IObservable<bool> CanNavigateBack => Observable.Return(false);
        public void NavigateTo(NavigatableViewModel vm) => Navigated.Add(vm);
        public void ResetHistory() { }
        public void Back() { }
        public void Dispose() { }
    }

    /// <summary>The legacy server's tenant list (027 answers it in the program), here two tenants.</summary>
    private sealed class SessionTenants : ITenantService
    {
        public static readonly Guid North = Guid.NewGuid();
        public static readonly Guid South = Guid.NewGuid();

        public Task<IReadOnlyList<Tenant>> GetTenants(CancellationToken cancellationToken = default) =>
            Task.FromResult<IReadOnlyList<Tenant>>(new[]
            {
                new Tenant(Guid.Empty, "0", "Session", "8000", "Zurich"),
                new Tenant(North, "1", "North", "8400", "Winterthur"),
                new Tenant(South, "2", "South", "6900", "Lugano"),
            });
    }

    /// <summary>The legacy server's cost center tree (027 answers it in the program): a group, a cost center and a method.</summary>
    private sealed class CostCenterTree : ICostCenterService
    {
        public Task<IReadOnlyList<CostCenter>> GetAll(bool withGroups = false, CancellationToken cancellationToken = default) => throw new NotSupportedException();
        public Task<IReadOnlyList<CostCenter>> GetWithoutMethod(bool withGroups = false, CancellationToken cancellationToken = default) => throw new NotSupportedException();

        public Task<IReadOnlyList<CostCenterTreeItem>> GetTree(CancellationToken cancellationToken = default) =>
            Task.FromResult<IReadOnlyList<CostCenterTreeItem>>(new[]
            {
                new CostCenterTreeItem(1, "100", "Production", "", false, true, 1, null, null),
                new CostCenterTreeItem(2, "110", "Assembly", "", false, false, 1, 1, null),
                new CostCenterTreeItem(3, "900", "Allocation", "", true, false, 1, 1, null),
            });
    }

    /// <summary>An initialized view model that counts the errors it is handed.</summary>
    private sealed class CountingInitModel : InitializedViewModel
    {
        public int Reported { get; private set; }

        protected override void HandleException(Exception ex, bool showErrors = true)
        {
            Reported++;
            base.HandleException(ex, showErrors);
        }
    }

    private sealed class Page : NavigatableViewModel
    {
        protected override string GetCaption() => "Page";
    }

    /// <summary>A navigation host that records the screens it is asked to show.</summary>
    private sealed class ShowingNavigation : NavigationServiceBase
    {
        public List<NavigatableViewModel> Shown { get; } = new();
        protected override void ShowViewModel(NavigatableViewModel viewModel) => Shown.Add(viewModel);
        protected override void ResetViewModel() { }
    }

    private sealed class PageState
    {
        public int? PageSize { get; set; }
    }
}
