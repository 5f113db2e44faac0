/*
 * Implements IStringLocalizerFactory by building a new ResourceManagerStringLocalizerFactory, with
 * ResourcesPath set to "Resources", on every Create call. Before creating, both Create overloads
 * set the current thread's CurrentCulture and CurrentUICulture to the execution context's culture,
 * which changes culture-sensitive behavior for the calling code as well as for the localizer.
 */
namespace Obbenix.Reporting.Application.Infrastructure.Localization;

using System.Globalization;
using System.Reflection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

public class StringLocalizerFactory : IStringLocalizerFactory
{
    private ILoggerFactory _loggerFactory;

    private readonly IExecutionContextAccessor _executionContextAccessor;

    public StringLocalizerFactory(ILoggerFactory loggerFactory, IExecutionContextAccessor executionContextAccessor)
    {
        _loggerFactory = loggerFactory;
        _executionContextAccessor = executionContextAccessor;
    }

    public IStringLocalizer Create(Type resourceSource)
    {
        CultureInfo.CurrentCulture = _executionContextAccessor.CurrentCulture;
        CultureInfo.CurrentUICulture = _executionContextAccessor.CurrentCulture;

        // The resourceSource argument is ignored. This overload always returns a localizer for
        // base name "Localization" in this class's assembly, and it throws if the assembly name
        // cannot be read.
        var assemblyName = this.GetType().Assembly.GetName().Name ?? throw new Exception("Can't get assembly name for localization");
        IStringLocalizerFactory localizerFactory = CreateFactory();

        return localizerFactory.Create("Localization", assemblyName) ;
    }

    public IStringLocalizer Create(string baseName, string location)
    {

        CultureInfo.CurrentCulture = _executionContextAccessor.CurrentCulture;
        CultureInfo.CurrentUICulture = _executionContextAccessor.CurrentCulture;

        IStringLocalizerFactory localizerFactory = CreateFactory();

        // Unlike the Type overload, this passes the caller's baseName and location through
        // unchanged.
        return localizerFactory.Create(baseName, location);
    }


    private IStringLocalizerFactory CreateFactory()
    {
        // Because a new factory is built on each call, its internal localizer cache is not shared
        // between calls.
        var options = new OptionsWrapper<LocalizationOptions>(new LocalizationOptions
        {
            ResourcesPath = "Resources",
        });

        return new ResourceManagerStringLocalizerFactory(options, _loggerFactory);
    }
}
