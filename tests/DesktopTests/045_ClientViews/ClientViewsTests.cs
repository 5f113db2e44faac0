using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.StateManagement;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.Client;
using Obbenix.Fa.Client.Framework.Presentation.Reporting;
using MainViewModel = Obbenix.Fa.Client.Framework.Presentation.Main.MainViewModel;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Services.OptionsNavigation;
using Obbenix.Fa.Client.Views;
using Obbenix.Fa.Client.Views.Common.Navigation;
using Obbenix.Fa.Client.Views.Common.Style;
using Obbenix.Fa.Client.Views.Reporting;
using Obbenix.Fa.Client.Views.Module;
using Obbenix.Fa.Legacy.Client.Services;
using Obbenix.Fa.Shared.LogHelpers;
using PelvaTor;
using ReactiveUI;

/// <summary>
/// The desktop client (045) started as ClientApp.Run starts it, over the legacy services of a
/// client manager logged in at the loopback TzQuery server: the client module, its view locator,
/// and the main window with the modes (under Xvfb on Linux). The legacy server logs a user in to a
/// client only with its SQL Server databases, which can't run here: the loopback server stands in.
/// </summary>
[Collection("Client services")]
public class ClientViewsTests
{
    [Fact]
    public void TheStartedClientFindsTheViewsOfItsViewModelsAndTheMainWindowOpensTheModes()
    {
        using (var server = new ClientManagerTests.LoopbackServer(ClientQueryManagerTests.Serve))
        using (var manager = new TzClientManager(true, false))
        {
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            var builder = new LegacyServiceBuilder(manager);
            Assert.True(builder.GetLegacyManager().Login());
            var navigation = new DocumentNavigationService(true);

            // The skin the program applies before it runs the client.
            AppStyle.ApplyDefault();
            // The framework tests register a provider of their own; the module registers its own.
            ServiceProviderExtentions.UnregisterServiceProvider();
            ClientModule.Start(builder, navigation, NLogHelper.GetLogger("Client"), NullErrorHandlerService.Create(), new InMemoryStateRepository(), new NullLegacyReportOptionNavigator());
            try
            {
                Assert.Throws<ApplicationException>(() => ClientModule.Start(builder, navigation, NLogHelper.GetLogger("Client"), NullErrorHandlerService.Create(), new InMemoryStateRepository(), new NullLegacyReportOptionNavigator()));
                Assert.Equal("Beta GmbH", ClientModule.CurrentContextAccessor.AppContext.CurrentTenant.Name);

                Assert.IsType<SideSettingsView>(ClientModule.CreateViewControl(typeof(SideSettingsViewModel)));
                // A module's view, with its navigation.
                var reporting = new ReportingViewModel();
                using (var view = ClientModule.CreateViewByModel(reporting))
                {
                    Assert.IsType<ReportingView>(view);
                    Assert.Single(Descendants(view).OfType<NavigationView>());
                }
                Assert.Null(ClientModule.CreateViewControl(typeof(ClientModuleTests)));

                using (var main = (Form)ClientModule.CreateViewByModel(new MainViewModel(navigation)))
                {
                    main.Show();
                    Application.DoEvents();
                    var modes = (TreeView)main.Controls.Find("modes", true).Single();
                    SpinUntil(() => modes.Nodes.Count > 0);
                    // Beta GmbH keeps VAT, so the VAT mode is listed too.
                    Assert.Equal(AppModeType.All.Select(m => m.Name), modes.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(new[] { "Client", "Fiscal year" }, modes.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

                    // Choosing a sub-mode opens its view as a document of the main window.
                    ((MainViewModel)((IViewFor)main).ViewModel).InitSubModeCommand.Execute(AppModeType.All[0].SubModes[0]).Subscribe();
                    Application.DoEvents();
                    Assert.Contains(Descendants(main), c => c is IViewFor<ClientsViewModel>);
                    main.Close();
                }
            }
            finally
            {
                ClientModule.Stop();
            }
        }
    }

    /// <summary>The start's login window against an address where no server listens: the login is refused.</summary>
    [Fact]
    public void TheLoginWindowReportsAServerThatIsNotThere()
    {
        var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using (var manager = new TzClientManager(true, false))
        using (var form = new DradaVel.TzFormLogin(manager))
        {
            form.Show();
            form.Controls.Find("cb_Servers", true).Single().Text = "127.0.0.1:" + port;
            form.Login();
            Assert.False(manager.IsLogined);
            Assert.False(manager.IsConnected);
            form.Close();
        }
    }

    private static IEnumerable<Control> Descendants(Control control) => new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(Descendants));

    private static void SpinUntil(Func<bool> condition)
    {
        var until = DateTime.UtcNow.AddSeconds(10);
        while (!condition() && DateTime.UtcNow < until)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    private class ClientModuleTests { }
}
