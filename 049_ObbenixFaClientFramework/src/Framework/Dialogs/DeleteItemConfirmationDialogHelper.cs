/*
 * Opens delete confirmation prompts through a new CustomDialogViewModel each time. Both methods
 * use an empty title, a message built from DeleteItem_Message with the item type label, the delete
 * and cancel captions, no checkbox text, and a default width of 420. They return the Ok flag of
 * the dialog.
 */
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;

namespace Obbenix.Fa.Client.Framework.Framework.Dialogs;
public static class DeleteItemConfirmationDialogHelper
{
    /// <summary>
    /// A non-null additionalText replaces the body text. Only null makes the body from
    /// DeleteItem_Description, using itemStartName and itemDisplayName.
    /// </summary>
    public static bool ShowStrong(IDialogService dialogService, string itemTypeLabel, string itemStartName, string itemDisplayName, string? additionalText = null, int? formWidth = 420)
    {
        CustomDialogViewModel vm = new CustomDialogViewModel(dialogService);

        return vm.Show(
            string.Empty,
            string.Format(CommonLocalization.DeleteItem_Message, itemTypeLabel),
            additionalText ?? string.Format(CommonLocalization.DeleteItem_Description, itemStartName, itemDisplayName),
            CommonLocalization.DeleteOkButtonCaption,
            CommonLocalization.DefaultCancelButtonCaption,
            string.Empty,  // kein Kontrollkästchen
            formWidth: formWidth
        );
    }

    /// <summary>
    /// Same dialog as ShowStrong, but its body text comes from DeleteItem_LightDescription and uses
    /// only the display name.
    /// </summary>
    public static bool ShowLight(IDialogService dialogService, string itemTypeLabel, string itemDisplayName, int? formWidth = 420)
    {
        CustomDialogViewModel vm = new CustomDialogViewModel(dialogService);

        return vm.Show(
            string.Empty,
            string.Format(CommonLocalization.DeleteItem_Message, itemTypeLabel),
            string.Format(CommonLocalization.DeleteItem_LightDescription, itemDisplayName),
            CommonLocalization.DeleteOkButtonCaption,
            CommonLocalization.DefaultCancelButtonCaption,
            string.Empty,  // kein Kontrollkästchen
            formWidth: formWidth
        );
    }
}
