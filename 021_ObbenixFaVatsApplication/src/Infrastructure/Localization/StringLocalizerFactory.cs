/*
 * Localizer factory that first copies the execution context's culture into the current culture and
 * UI culture. It then delegates to a freshly built resource-manager factory rooted at
 * "Resources/Localization". Creating by type ignores that type and always uses base name
 * "Localization", with this assembly's name as the location.
 */
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Localization;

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
		// Setting the ambient cultures here makes lookups through the returned localizer use the
		// caller's culture, because resource-manager localizers read CurrentUICulture.
		System.Globalization.CultureInfo.CurrentCulture = _executionContextAccessor.CurrentCulture;
		System.Globalization.CultureInfo.CurrentUICulture = _executionContextAccessor.CurrentCulture;

		var fields = GetType().Assembly.GetName().Name ?? throw new Exception("Can't get assembly name for localization");

		return CreateFactory().Create("Localization",
			fields);
	}

	public IStringLocalizer Create(string baseName, string location)
	{
		System.Globalization.CultureInfo.CurrentCulture = _executionContextAccessor.CurrentCulture;
		System.Globalization.CultureInfo.CurrentUICulture = _executionContextAccessor.CurrentCulture;

		return CreateFactory().Create(baseName, location);
	}

	private IStringLocalizerFactory CreateFactory()
	{
		// A new options object and a new inner factory are built on every call, so nothing is
		// shared between localizers.
		var options = new OptionsWrapper<LocalizationOptions>(new LocalizationOptions {ResourcesPath = "Resources/Localization"});

		return new ResourceManagerStringLocalizerFactory(options, _loggerFactory);
	}
}
