/*
 * Holds the application-wide session state (tenant, fiscal year, language, permissions and flags)
 * as reactive properties. When a legacy manager service is available, it keeps that state in
 * two-way sync with it. Tenant or fiscal year changes made here are pushed to the manager, and the
 * manager's GlobalDataRefreshed event pulls its values back through RefreshGlobalData. Language
 * changes set the UI culture of the thread the notification runs on.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Framework.Context;

public class ApplicationContext : ViewModelBase, IApplicationContext
{
	public ApplicationContext()
	{
		IsDebugMode = false;
		HasReportLicense = false;
		Tenants = [];
		CurrentTenant = Tenant.None;
		CurrentFiscalYear = FiscalYear.None;
		PreviousFiscalYear = FiscalYear.None;
		CurrentLocalization = LocalizationLanguage.Default;
		Permissions = [];
		// WhenAnyValue emits the current value on subscription, so the default language's culture
		// is applied immediately.
		this.WhenAnyValue(x => x.CurrentLocalization).WhereNotNull().Subscribe(l =>
		{
			System.Threading.Thread.CurrentThread.CurrentUICulture = l.CultureInfo;
		});
		if (this.GetService<ILegacyManager>() is { } queryManager)
		{
			this.WhenAnyValue(x => x.CurrentTenant)
				.Subscribe(x =>
				{
					// The Id check keeps a refresh from the manager from being pushed straight
					// back to it. An empty Id, or a tenant the manager does not list, is ignored.
					if (x.Id != Guid.Empty && queryManager.Tenant.Id != x.Id)
					{
						var tenant = queryManager.Tenants.FirstOrDefault(c => c.Id == x.Id);
						if (tenant != null)
						{
							queryManager.SetGlobalClient(tenant.Id);
						}
					}
				})
				.DisposeWith(_disposables);
			this.WhenAnyValue(x => x.CurrentFiscalYear)
				.Subscribe(x =>
				{
					if (x.Id > 0 && queryManager.FiscalYear.Id != x.Id)
					{
						var fiscalYear = queryManager.Tenant.FiscalYears.FirstOrDefault(f => f.Id == x.Id);
						if (fiscalYear != null)
						{
							queryManager.SetGlobalFiscalYear(fiscalYear.Id);
						}
					}

					// Recomputed on every fiscal year change, from the tenant that is current at
					// that moment.
					PreviousFiscalYear = CurrentTenant.FiscalYears.GetPreviousFiscalYear(x);

				})
				.DisposeWith(_disposables);
			queryManager.GlobalDataRefreshed += RefreshGlobalData;
			RefreshGlobalData(queryManager);
			Disposable.Create(() => queryManager.GlobalDataRefreshed -= RefreshGlobalData).DisposeWith(_disposables);
		}
	}

	[Reactive]
	public bool IsSysMode { get; internal set; }

	[Reactive]
	public bool IsDebugMode { get; internal set; }

	[Reactive]
	public bool HasReportLicense { get; private set; }

	[Reactive]
	public Tenant[] Tenants { get; private set; }

	[Reactive]
	public Tenant CurrentTenant { get; internal set; }

	[Reactive]
	public FiscalYear CurrentFiscalYear { get; internal set; }

	[Reactive]
	public FiscalYear PreviousFiscalYear { get; private set; }

	[Reactive]
	public LocalizationLanguage CurrentLocalization { get; internal set; }

	[Reactive]
	public PermissionKey[] Permissions { get; internal set; }



	public void Home()
	{
		MessageBus.Current.SendMessage<HomeMessage>(new HomeMessage());
	}

	private void RefreshGlobalData(ILegacyManager queryManager)
	{
		HasReportLicense = (bool)queryManager.InfoProperties["hasReportLicense"];
		Tenants = queryManager.Tenants.ToArray();
		if (CurrentTenant != queryManager.Tenant)
		{
			CurrentTenant = queryManager.Tenant;
		}

		// Tenant is assigned before fiscal year so that the PreviousFiscalYear lookup runs against
		// the new tenant's fiscal years.
		if (CurrentFiscalYear != queryManager.FiscalYear)
		{
			CurrentFiscalYear = queryManager.FiscalYear;
		}

		Permissions = ((string[])queryManager.InfoProperties["Permissions"]).Select(x => new PermissionKey(x)).ToArray();
	}
}
