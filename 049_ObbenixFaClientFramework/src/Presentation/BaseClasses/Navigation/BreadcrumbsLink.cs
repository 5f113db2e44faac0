/*
 * Immutable breadcrumb entry holding an identifier, tooltip, link and callback.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;

public record  BreadcrumbsLink(string Id, string Tooltip, string Link, Action Callback)
{
}
