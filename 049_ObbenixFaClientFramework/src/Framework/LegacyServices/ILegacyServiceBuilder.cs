/*
 * Factory from which callers obtain each lookup and helper service the client uses, one method per
 * service interface, ranging from accounts, cost centers and payments to report data, temporary
 * files, licensing and currency formatting. Code that needs a service asks this builder rather
 * than creating the service itself.
 */
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.Framework.Services;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public interface ILegacyServiceBuilder
{
    IAccountService CreateAccountService();

    IVatService CreateVatService();

    IBudgetService CreateBudgetService();

    ICoaTreeService CreateCoaTreeService();

    ICostCenterService CreateCostCenterService();

    IProjectService CreateProjectService();

    IDataViewService CreateDataViewService();

    IReportDataService CreateReportDataService();

    ITempFilesManager CreateTempFilesManager();

    IPartnerService CreatePartnerService();

    IDepreciationService CreateDepreciationService();

    IFormulaService CreateFormulaService();

    ILanguageService CreateLanguageService();

    IPartyService CreatePartyService();

    IPaymentService CreatePaymentService();

    IClientService CreateClientService();

    ITenantService CreateTenantService();

    /// <summary>
    /// The only member named Get rather than Create; every other method here starts with Create.
    /// </summary>
    ILegacyManager GetLegacyManager();

    ILicenseService CreateLicenseService();

    IFormatValueService CreateFormatValueService();
}
