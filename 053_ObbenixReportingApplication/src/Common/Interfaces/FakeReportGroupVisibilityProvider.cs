/*
 * Visibility provider that treats every group and the reporting module as visible to any user.
 */
namespace Obbenix.Reporting.Application.Common.Interfaces;

public class FakeReportGroupVisibilityProvider : IReportGroupVisibilityProvider
{
    public bool IsVisible(string user, int groupType)
    {
        return true;
    }

    public bool IsReportingModuleVisible(string user)
    {
        return true;
    }
}
