/*
 * Changes the application context reached through the given accessor, whose properties have
 * non-public setters; each method assigns one property.
 */
using Obbenix.Fa.Client.Framework.Framework.Context;

namespace Obbenix.Fa.Client.Framework.Framework.Context;

public class ContextManager
{
	private readonly CurrentContextAcessor _currentContextAcessor;

	public ContextManager(CurrentContextAcessor currentContextAcessor)
	{
		_currentContextAcessor = currentContextAcessor ?? throw new ArgumentNullException(nameof(currentContextAcessor));
	}

	public void SetLocalization(LocalizationLanguage localizaton)
	{
		_currentContextAcessor.AppContext.CurrentLocalization = localizaton;
	}

	public void SetLocalization(string languageCode)
	{
		SetLocalization(LocalizationLanguage.FromCode(languageCode));
	}

	public void SetSysMode(bool isSysMode)
	{
		_currentContextAcessor.AppContext.IsSysMode = isSysMode;
	}

	public void SetDebugMode(bool isDebugMode)
	{
		_currentContextAcessor.AppContext.IsDebugMode = isDebugMode;
	}

	public void ToggleDebugMode()
	{
		SetDebugMode(!_currentContextAcessor.AppContext.IsDebugMode);
	}

	public void SetCurrentTenant(Tenant tenant)
	{
		var ac = _currentContextAcessor.AppContext;
		// Compared by Id, so passing another object for the same tenant keeps the current one and
		// raises no change.
		if (ac.CurrentTenant.Id != tenant.Id)
		{
			ac.CurrentTenant = tenant;
		}
	}

	public void SetCurrentFiscalYear(FiscalYear fiscalYear)
	{
		var ac = _currentContextAcessor.AppContext;
		// Same Id rule as for tenants: an equal Id keeps the existing fiscal year object.
		if (ac.CurrentFiscalYear.Id != fiscalYear.Id)
		{
			ac.CurrentFiscalYear = fiscalYear;
		}
	}

}
