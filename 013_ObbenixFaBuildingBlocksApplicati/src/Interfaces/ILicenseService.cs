/*
 * Checks whether a login holds a named license item, with a shortcut for one fixed item.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Interfaces;

public interface ILicenseService
{
    bool IsLicensed(string licenseItemName, string login);
    public bool IsReportDesignerLicensed(string login) => IsLicensed("ReportDesigner", login);
}
