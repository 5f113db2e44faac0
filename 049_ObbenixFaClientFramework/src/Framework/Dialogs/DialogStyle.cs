/*
 * Frame styles a dialog window can take; Default is the zero value.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Dialogs;

public enum DialogStyle
{
    Default,

    None,

    Standard,

    Floating,

    FormWithBorder,

    BorderlessForm,
}
