/*
 * Turns a CommonOption member into a string name supplied by the implementing class.
 */
using Obbenix.Fa.Client.Framework.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common
{
    public interface ICommonOptionLocalizer
    {
        string GetName(CommonOption option);
    }
}
