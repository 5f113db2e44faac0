using Obbenix.Fa.Client.Framework.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Views.Services.CommonOptions;

/// <summary>
/// Names a common report option as its check box does: by the key of its Name attribute.
/// </summary>
public class CommonOptionLocalizer : ICommonOptionLocalizer
{
    public string GetName(CommonOption option) => option.GetAttribute<NameAttribute>()?.Name ?? option.ToString();
}
