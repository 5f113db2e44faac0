/*
 * Navigation group entry whose title defaults to ReportingLocalization.Title and whose image name
 * defaults to "Image".
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

public class NavigationGroupViewModel : ViewModelBase
{
    public virtual string Title { get; set; } = ReportingLocalization.Title;

    public virtual string ImageName { get; set; } = "Image";
}
