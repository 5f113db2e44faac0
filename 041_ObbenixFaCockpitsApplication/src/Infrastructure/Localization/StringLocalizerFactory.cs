using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Localization;

/// <summary>
/// Builds localizers over the module's Resources/Localization strings, under the culture of the
/// current execution context.
/// </summary>
public class StringLocalizerFactory(ILoggerFactory loggerFactory, IExecutionContextAccessor executionContextAccessor) : IStringLocalizerFactory
{
    /// <summary>
    /// resourceSource is ignored, so every localizer reads this assembly's "Localization"
    /// resources.
    /// </summary>
    public IStringLocalizer Create(Type resourceSource) =>
        Create("Localization", GetType().Assembly.GetName().Name ?? throw new Exception("Can't get assembly name for localization"));

    public IStringLocalizer Create(string baseName, string location)
    {
        // Both cultures are set because resource lookup uses CurrentUICulture. The change stays on
        // the current async flow after Create returns.
        System.Globalization.CultureInfo.CurrentCulture = executionContextAccessor.CurrentCulture;
        System.Globalization.CultureInfo.CurrentUICulture = executionContextAccessor.CurrentCulture;

        // The path is relative to the assembly's root namespace.
        var options = new OptionsWrapper<LocalizationOptions>(new LocalizationOptions { ResourcesPath = "Resources/Localization" });
        return new ResourceManagerStringLocalizerFactory(options, loggerFactory).Create(baseName, location);
    }
}
