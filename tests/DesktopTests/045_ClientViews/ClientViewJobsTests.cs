using System.Reactive;
using System.Reactive.Disposables;
using System.Threading;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Views.Common.Navigation;
using Obbenix.Fa.Client.Framework.Framework.StateManagement;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Services.OptionsNavigation;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.CreateReport;
using Obbenix.Fa.Client.Views;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;
using Obbenix.Fa.Client.Views.Common.Style;
using Obbenix.Fa.Client.Views.Services.FileDragDrop;
using Obbenix.Fa.Client.Framework.Framework.Services.DragDrop;
using ReactiveUI;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Legacy.Client.Services;
using Obbenix.Fa.Shared.LogHelpers;
using PelvaTor;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Postings;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using ReportClientsOptions = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Client.ClientsViewModel;

/// <summary>
/// Screens of the desktop client (045) opened as the program opens them: the client module started
/// over a client manager logged in at the loopback TzQuery server, each view made by the module's
/// view locator for its view model and shown in a window (under Xvfb on Linux). The legacy server
/// logs a user in to a client only with its SQL Server databases, which can't run here: the screens
/// start over the loopback server.
/// </summary>
[Collection("Client services")]
public class ClientViewJobsTests
{
    [Fact]
    public void AReportsOptionChecksWriteTheOptionsTheyAreNamedFor()
    {
        using (new StartedClient())
        {
            var options = new ReportClientsOptions();
            using (var form = Show(options))
            {
                var withFrames = Find<OptionCheckEdit>(form, "withFrames");
                var printCurrentDate = Find<OptionCheckEdit>(form, "printCurrentDate");
                Assert.True(withFrames.CheckEdit.Checked);

                withFrames.CheckEdit.Checked = false;
                printCurrentDate.CheckEdit.Checked = !printCurrentDate.CheckEdit.Checked;
                Application.DoEvents();

                Assert.Equal(false, options.Options["withFrames"]);
                Assert.Equal(printCurrentDate.CheckEdit.Checked, options.Options["printCurrentDate"]);
            }
        }
    }

    [Fact]
    public void TheNewReportsTypeIsPickedFromTheTypesListed()
    {
        using (new StartedClient())
        {
            var create = new CreateReportViewModel();
            using (var form = Show(create))
            {
                var balance = new ReportTypeDto("Balance sheet", 1);
                var ledger = new ReportTypeDto("General ledger", 2);
                create.ReportTypes = new[] { balance, ledger };
                Application.DoEvents();

                var types = Find<ComboBoxEdit>(form, "cb_ReportType");
                Assert.Equal(2, types.Properties.Items.Count);
                types.SelectedIndex = 1;
                Application.DoEvents();

                Assert.Same(ledger, create.ReportType);
            }
        }
    }

    [Fact]
    public void AReportsOptionChecksKeepTheirCaptionsWhenTheViewIsLocalized()
    {
        using (new StartedClient())
        using (var form = Show(new ReportClientsOptions()))
        {
            var withFrames = Find<OptionCheckEdit>(form, "withFrames");
            Assert.NotEmpty(withFrames.OptionName);
            Assert.Equal(withFrames.OptionName, withFrames.CheckEdit.Properties.Caption);
        }
    }

    [Fact]
    public void AControlsPropertyBoundAgainToAnotherViewModelFollowsTheNewOne()
    {
        using (var edit = new TextBox())
        {
            var first = new Named { Name = "first" };
            var second = new Named { Name = "second" };
            edit.Bind(first, "Text", nameof(Named.Name), new CompositeDisposable());
            edit.Bind(second, "Text", nameof(Named.Name), new CompositeDisposable());
            Assert.Same(second, edit.DataBindings["Text"].DataSource);
        }
    }

    [Fact]
    public void FilesDroppedOnOneOfTwoControlsGoToThatControlsCommand()
    {
        using (new StartedClient())
        using (var first = new Panel())
        using (var second = new Panel())
        {
            string[] droppedOnFirst = null, droppedOnSecond = null;
            first.RegisterFileDragDrop(new[] { ".pdf" }, ReactiveCommand.Create<string[], Unit>(x => { droppedOnFirst = x; return Unit.Default; }));
            second.RegisterFileDragDrop(new[] { ".pdf" }, ReactiveCommand.Create<string[], Unit>(x => { droppedOnSecond = x; return Unit.Default; }));

            var registry = ServiceProviderExtentions.GetRequiredService<IDragDropHandlerRegistry>(null);
            Assert.True(registry.TryHandle<Control>(first, new[] { "invoice.pdf" }));

            Assert.Equal(new[] { "invoice.pdf" }, droppedOnFirst);
            Assert.Null(droppedOnSecond);
        }
    }

    [Fact]
    public void RestoringThePostingColumnDefaultsNamesTheDocumentDateAsTheOkButtonDoes()
    {
        using (new StartedClient())
        {
            var settings = new PostingsSettingsViewModel(new List<PostingsColumnsSettingsItemModel>());
            using (var form = Show(settings))
            {
                Find<SimpleButton>(form, "btn_RestoreDefaults").PerformClick();
                Assert.Equal("DocumentDate", settings.SelectedColumns.Single(c => c.NameId == (int)PostingColumnsTypes.DocDate).FieldName);
            }
        }
    }

    public class Named { public string Name { get; set; } }

    /// <summary>Shows the view the client module makes for the view model in a window of its own.</summary>
    private static Form Show(ReactiveUI.IActivatableViewModel viewModel)
    {
        var view = ClientModule.CreateViewByModel(viewModel);
        view.Dock = DockStyle.Fill;
        var form = new Form { Width = 900, Height = 700 };
        form.Controls.Add(view);
        form.Show();
        Application.DoEvents();
        return form;
    }

    private static T Find<T>(Control root, string name) where T : Control =>
        root.Controls.Find(name, true).OfType<T>().Single();

    private static void SpinUntil(Func<bool> condition)
    {
        var until = DateTime.UtcNow.AddSeconds(10);
        while (!condition() && DateTime.UtcNow < until)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>The client module started as ClientApp.Run starts it, until disposed.</summary>
    private sealed class StartedClient : IDisposable
    {
        private readonly ClientManagerTests.LoopbackServer _server = new ClientManagerTests.LoopbackServer(ClientQueryManagerTests.Serve);
        private readonly TzClientManager _manager = new TzClientManager(true, false);

        public StartedClient()
        {
            Assert.True(_manager.ConnectAndLogin("127.0.0.1:" + _server.Port, "anna", "secret", out string message), message);
            var builder = new LegacyServiceBuilder(_manager);
            Assert.True(builder.GetLegacyManager().Login());
            AppStyle.ApplyDefault();
            ServiceProviderExtentions.UnregisterServiceProvider();
            ClientModule.Start(builder, new DocumentNavigationService(true), NLogHelper.GetLogger("Client"), NullErrorHandlerService.Create(), new InMemoryStateRepository(), new NullLegacyReportOptionNavigator());
        }

        public void Dispose()
        {
            ClientModule.Stop();
            _manager.Dispose();
            _server.Dispose();
        }
    }
}
