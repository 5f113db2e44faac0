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
using Obbenix.Fa.Rest.Client;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;
using ReactiveUI;

namespace DesktopTests.Client;

/// <summary>
/// The client framework's view models on .NET Framework (Mono), with the woven [Reactive]
/// properties and the REST client against a server on loopback.
/// </summary>
public class ClientFrameworkTests
{
    private static ICockpitService _cockpitService;

    static ClientFrameworkTests()
    {
        // The framework resolves its services through the process-wide provider, registered as
        // AddFaClientFramework does for the context and the REST services.
        ServiceProviderExtentions.RegisterServiceProvider(() => new ServiceCollection()
            .AddSingleton<CurrentContextAcessor>()
            .AddSingleton<ICurrentContextAcessor>(sp => sp.GetRequiredService<CurrentContextAcessor>())
            .AddTransient(_ => _cockpitService)
            .AddSingleton<ITenantService>(new SessionTenants())
            .BuildServiceProvider());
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
}
