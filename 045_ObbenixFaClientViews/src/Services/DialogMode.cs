/*
 * Dialog modes: default, export or import; Default is the zero value.
 */
namespace Obbenix.Fa.Client.Views.Services;

public enum DialogMode
{
    Default,
    Export,
    Import
}
