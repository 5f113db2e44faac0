using System;
using System.Collections.Generic;
using System.ComponentModel;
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
}
