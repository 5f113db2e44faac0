/*
 * Keeps a tenant and fiscal-year selection in two-way sync with the shared context. The tenant
 * list mirrors Context.Tenants, and the fiscal-year list is taken from whichever tenant matches
 * TenantId. Setting either id pushes the matching object to ContextManager, while changes to the
 * context's current tenant or year are written back to the ids. Every subscription is tied to
 * _disposables.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Tenants;

public class TenantViewModel : ViewModelBase
{
    private readonly ObservableAsPropertyHelper<IReadOnlyList<Tenant>> _tenants;
    private readonly ObservableAsPropertyHelper<IReadOnlyList<FiscalYear>> _fiscalYears;

    private ContextManager ContextManager => this.GetRequiredService<ContextManager>();

    public IReadOnlyList<Tenant> Tenants => _tenants.Value;

    public IReadOnlyList<FiscalYear> FiscalYears => _fiscalYears.Value;

    [Reactive]
    public Guid TenantId { get; set; }

    [Reactive]
    public int FiscalYearId { get; set; }

    public TenantViewModel()
    {
        // Ids are seeded from the context before any subscription, so the first emission of each
        // WhenAnyValue below carries the current selection.
        TenantId = Context.CurrentTenant.Id;
        FiscalYearId = Context.CurrentFiscalYear.Id;

        _tenants = Context.WhenAnyValue(x => x.Tenants)
            .ToProperty(this, x => x.Tenants)
            .DisposeWith(_disposables);

        // An id with no matching tenant yields an empty list. SingleOrDefault throws if two
        // tenants share the id.
        _fiscalYears = this.WhenAnyValue(x => x.TenantId)
            .Select(x => Tenants.SingleOrDefault(t => t.Id == x)?.FiscalYears
                ?? Array.Empty<FiscalYear>())
            .ToProperty(this, x => x.FiscalYears)
            .DisposeWith(_disposables);

        this.WhenAnyValue(x => x.TenantId)
            .Subscribe(x =>
            {
                var tenant = Tenants.SingleOrDefault(t => t.Id == x);
                // Unknown ids are ignored, leaving the context's tenant unchanged.
                if (tenant != null)
                {
                    ContextManager.SetCurrentTenant(tenant);
                }
            })
            .DisposeWith(_disposables);

        this.WhenAnyValue(x => x.FiscalYearId)
            .Subscribe(x =>
            {
                // The lookup uses only the selected tenant's fiscal years, so an id from another
                // tenant is ignored.
                var fiscalYear = FiscalYears.SingleOrDefault(f => f.Id == x);
                if (fiscalYear != null)
                {
                    ContextManager.SetCurrentFiscalYear(fiscalYear);
                }
            })
            .DisposeWith(_disposables);

        // Context changes are marshalled to the main-thread scheduler before setting the bound id
        // properties.
        Context.WhenAnyValue(x => x.CurrentTenant)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(x => TenantId = x.Id)
            .DisposeWith(_disposables);

        Context.WhenAnyValue(x => x.CurrentFiscalYear)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(x => FiscalYearId = x.Id)
            .DisposeWith(_disposables);
    }
}
