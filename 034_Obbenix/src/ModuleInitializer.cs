/*
 * Runs once when the assembly loads, before any other code in it. If the service locator is not
 * set up yet, it is set up with null platform, license and localization services. A log directory
 * is then made available, and a start line with the build's file version is logged under the
 * "Modules" logger.
 */
using System.Runtime.CompilerServices;
using Obbenix.Fa.BuildingBlocks.Application.Helpers;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;
using Obbenix.Fa.Shared.LogHelpers;

internal static class ModuleInitializer
{
    [ModuleInitializer]
    internal static void Initialize()
    {
        // A locator that is already initialized is left as it is, and none of the null services
        // replace it.
        if (!ServiceLocator.Initialized)
        {
            // The locator is asked to create the log directory only while NLogHelper reports that
            // none exists.
            ServiceLocator.Initialize(
                platform: new NullRuntimePlatform(),
                licenseServer: new NullLicenseServer(),
                localizationService: new NullLocalizationService(),
                initLogDir: !NLogHelper.LogDirInitialized);
        }

        OnInitialize();
    }

    private static void OnInitialize()
    {
        // This is checked again after the locator setup, which may already have created the
        // directory.
        if (!NLogHelper.LogDirInitialized)
        {
            // Legacy code needs a log dir. So we use the one from the module
            IxtaVik.TzTypesSettings.InitializeLogDir();
        }

        var logger = NLogHelper.GetLogger("Modules");
        logger.LogInformation("Run Obbenix.Modules.Api, build " + Utils.GetFileVersion());
    }
}
