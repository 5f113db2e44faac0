/*
 * Runs the client as one WinForms session: it logs in through the legacy manager, starts
 * ClientModule with the given services, shows the main view built for a MainViewModel until its
 * window closes, then logs out and stops the module. A failed login returns before anything is
 * started.
 */
using System;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.StateManagement;
using Obbenix.Fa.Client.Framework.Presentation.Main;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Services.OptionsNavigation;
using Obbenix.Fa.Client.Views.Common.Navigation;
using Obbenix.Fa.Client.Views.Common.UI.Forms;
using Obbenix.Fa.Shared.LogHelpers;

namespace Obbenix.Fa.Client.Views
{
    public static class ClientApp
    {
        public static void Run(ILegacyServiceBuilder legacyServiceBuilder, DocumentNavigationService navigationService, IStateRepository stateRepository, ILegacyReportOptionNavigator legacyReportOptionNavigator)
        {
            var legacyManager = legacyServiceBuilder.GetLegacyManager();
            var isLogged = legacyManager.Login();
            if (!isLogged)
            {
                return;
            }

            // Start must come before CreateViewByModel, because the main view is resolved from the
            // services Start registers.
            ClientModule.Start(legacyServiceBuilder, navigationService, NLogHelper.GetLogger("Client"), NullErrorHandlerService.Create(), stateRepository, legacyReportOptionNavigator);
            using (var form = (ClientModule.CreateViewByModel(new MainViewModel(navigationService)) as Form) ?? throw new Exception("Main view is null"))
            {
                // Blocks on the message loop until the main form closes; Logout and Stop are
                // reached only after it returns.
                Application.Run(form);

                legacyManager.Logout();
                ClientModule.Stop();
            }
        }

        /// <summary>
        /// Stop does nothing when the module is not started, so calling it after Run has already
        /// stopped the module has no effect.
        /// </summary>
        public static void Stop()
        {
            ClientModule.Stop();
        }
    }
}
