/*
 * Decides whether a user may see a report group, or the reporting module at all, from the user's
 * access rights and the instance's module licenses. The system login sees everything. Otherwise
 * the report group picks one required license module and one read access area, and the user's
 * first client session found on the server is checked against both; a user with no session sees
 * nothing.
 */
using System.Linq;
using IxtaVik;
using Obbenix.Reporting.Application.Common.Interfaces;

namespace Obbenix.Modules.Api.Services.Legacy;

public class ReportGroupVisibilityProvider : IReportGroupVisibilityProvider
{
    private readonly IServer _server;
    public ReportGroupVisibilityProvider(IServer server) => _server = server;
    public bool IsVisible(string user, int groupType)
    {
        if (user.EqualNoCase(_server.Settings.Current.SysLogin, false))
        {
            return true;
        }

        // The integer is cast straight to the enum. Values matching no case are treated like
        // RGReports and RGEPC and need FinanceMod and reporting read access. For example,
        // RGPayroll requires the Payroll license and payroll read access.
        var reportGroup = (TzReportGroup)groupType;
        TzAccessModule reqModAccess;
        TzGroupAccessArea reqSecAccess;

        switch (reportGroup)
        {
            case TzReportGroup.RGPurch:
                reqModAccess = TzAccessModule.FinanceMod;
                reqSecAccess = TzGroupAccessArea.zrrFinancePurchaseRead;
                break;
            case TzReportGroup.RGDatev:
                reqModAccess = TzAccessModule.DatevImport;
                reqSecAccess = TzGroupAccessArea.zrrModDatevCRead;
                break;
            case TzReportGroup.RGDatevGov:
                reqModAccess = TzAccessModule.DatevGov;
                reqSecAccess = TzGroupAccessArea.zrrModDATEVGovRead;
                break;
            case TzReportGroup.RGAccount:
                reqModAccess = TzAccessModule.FinanceMod;
                reqSecAccess = TzGroupAccessArea.zrrFinanceAccountsRead;
                break;
            case TzReportGroup.RGSales:
                reqModAccess = TzAccessModule.FinanceMod;
                reqSecAccess = TzGroupAccessArea.zrrFinanceSalesRead;
                break;
            case TzReportGroup.RGEPC:
                reqModAccess = TzAccessModule.FinanceMod;
                reqSecAccess = TzGroupAccessArea.zrrReportingRead;
                break;
            case TzReportGroup.RGPayroll:
                reqModAccess = TzAccessModule.Payroll;
                reqSecAccess = TzGroupAccessArea.zrrModPayrollRead;
                break;
            case TzReportGroup.RGKassenbuch:
                reqModAccess = TzAccessModule.FinanceMod;
                reqSecAccess = TzGroupAccessArea.zrrFinanceCashBookRead;
                break;
            case TzReportGroup.RGVAT:
                reqModAccess = TzAccessModule.VAT;
                reqSecAccess = TzGroupAccessArea.zrrModVATRead;
                break;
            case TzReportGroup.RGReports:
                reqModAccess = TzAccessModule.FinanceMod;
                reqSecAccess = TzGroupAccessArea.zrrReportingRead;
                break;
            default:
                reqModAccess = TzAccessModule.FinanceMod;
                reqSecAccess = TzGroupAccessArea.zrrReportingRead;
                break;
        }

        // Only the first session returned is consulted, so rights are read from that session's
        // SAR.
        var netClient = _server.FindAllClientsByUserID(user).FirstOrDefault();

        if (netClient is null)
        {
            return false;
        }

        // Both conditions must hold: the access area, unless it is zrNone, and the module license.
        // The license check does not depend on the user.
        return (reqSecAccess == TzGroupAccessArea.zrNone || netClient.SAR.Access(reqSecAccess)) 
            && TzAccessModuleHelper.IsModuleLicensed(auMod:reqModAccess);
    }

    public bool IsReportingModuleVisible(string user)
    {
        if (user.EqualNoCase(_server.Settings.Current.SysLogin, false))
        {
            return true;
        }

        var netClient = _server.FindAllClientsByUserID(user).FirstOrDefault();

        if (netClient is null)
        {
            return false;
        }

        // Unlike the reporting groups in IsVisible, which require FinanceMod, this requires the
        // Reports module license together with reporting read access.
        return netClient.SAR.Access(TzGroupAccessArea.zrrReportingRead) && TzAccessModuleHelper.IsModuleLicensed(TzAccessModule.Reports);
    }

}
