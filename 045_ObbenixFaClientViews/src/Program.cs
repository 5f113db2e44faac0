using Microsoft.Extensions.Logging;
using Obbenix.Fa.Client.Framework.Framework.StateManagement;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Services.OptionsNavigation;
using Obbenix.Fa.Client.Views.Common.Navigation;
using Obbenix.Fa.Client.Views.Common.Style;
using Obbenix.Fa.Legacy.Client.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Windows.Services;
using Obbenix.Fa.Shared.LogHelpers;
using PelvaTor;

namespace Obbenix.Fa.Client.Views;

/// <summary>
/// The desktop client's start: the logs in the program's Logs folder (NLog.config beside the
/// program), the skin, the legacy client manager with its login window and the client framework's
/// legacy services over it, then ClientApp.Run.
/// </summary>
internal static class Program
{
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        // The log folder is set and the logging set up before the legacy manager logs through it.
        NLogHelper.GetLogger("Client", setLogDir: true).LogInformation("Run Obbenix Fa client");
        // The skin and its palette, which the views read their colours from.
        AppStyle.ApplyDefault();

        // The legacy types' services before the legacy manager reads them: the client holds no
        // licence server of its own (the server checks the licence).
        ServiceLocator.Initialize(new WindowsPlatform(), new NullLicenseServer(), new NullLocalizationService());

        using (var manager = new TzClientManager(true, true))
        {
            ClientApp.Run(new LegacyServiceBuilder(manager), new DocumentNavigationService(true), new InMemoryStateRepository(), new NullLegacyReportOptionNavigator());
        }
    }
}
