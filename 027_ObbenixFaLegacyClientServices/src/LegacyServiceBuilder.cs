/*
 * Creates the legacy service implementations, each bound to the single ObbenixManager that this
 * builder holds. The manager is either built here around an IClientQueryManager or taken from a
 * given ILegacyManager, and GetLegacyManager returns that same instance. Every Create method
 * returns a new object on each call. LicenseService, FormatValueService and TempFilesManager are
 * built without the manager.
 */
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.Framework.Services;
using DradaVel;

namespace Obbenix.Fa.Legacy.Client.Services;

public class LegacyServiceBuilder : ILegacyServiceBuilder
{
    /// <summary>
    /// One manager per builder, passed to every service below that sends queries.
    /// </summary>
    private readonly ObbenixManager _manager;

    public LegacyServiceBuilder(IClientQueryManager queryManager)
    {
        _manager = new ObbenixManager(queryManager);
    }

    /// <summary>
    /// A null argument also fails the cast and throws the same ArgumentException.
    /// </summary>
    public LegacyServiceBuilder(ILegacyManager obbenixManager)
    {
        // Only the concrete ObbenixManager works, because the services take that type; any other
        // ILegacyManager is rejected at construction.
        _manager = obbenixManager as ObbenixManager ?? throw new ArgumentException("ILegacyManager musst be ObbenixManager");
    }

    /// <summary>
    /// Nothing is cached, so two calls give two service objects that share the same manager.
    /// </summary>
    public IAccountService CreateAccountService() => new AccountService(_manager);

    public IVatService CreateVatService() => new VatService(_manager);

    public IBudgetService CreateBudgetService() => new BudgetService(_manager);

    public ICoaTreeService CreateCoaTreeService() => new CoaTreeService(_manager);

    public ICostCenterService CreateCostCenterService() => new CostCenterService(_manager);

    public IProjectService CreateProjectService() => new ProjectService(_manager);

    public IDataViewService CreateDataViewService() => new DataViewService(_manager);

    /// <summary>
    /// Returns the same manager the services use, typed as the interface.
    /// </summary>
    public ILegacyManager GetLegacyManager() => _manager;

    public IReportDataService CreateReportDataService() => new ReportDataService(_manager);

    public ITempFilesManager CreateTempFilesManager() => new TempFilesManager();

    public IPartnerService CreatePartnerService() => new PartnerService(_manager);

    public IDepreciationService CreateDepreciationService() => new DepreciationService(_manager);

    public IFormulaService CreateFormulaService() => new FormulaService(_manager);

    public ILanguageService CreateLanguageService() => new LanguageService(_manager);

    public IPartyService CreatePartyService() => new PartyService(_manager);

    public IPaymentService CreatePaymentService() => new PaymentService(_manager);

    public IClientService CreateClientService() => new ClientService(_manager);

    public ITenantService CreateTenantService() => new TenantService(_manager);

    public ILicenseService CreateLicenseService() => new LicenseService();

    public IFormatValueService CreateFormatValueService() => new FormatValueService();
}
