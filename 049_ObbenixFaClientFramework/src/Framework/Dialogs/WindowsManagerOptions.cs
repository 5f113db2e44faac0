/*
 * Describes how the window manager should build a window; every property except STANDARD_FORM is
 * init-only. The defaults give a resizable window with OK and Cancel buttons using the shared
 * localized captions, with maximize, minimize and close buttons shown and no confirmation check. A
 * null FormWidth or FormHeight sets no size here.
 */
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;

namespace Obbenix.Fa.Client.Framework.Framework.Dialogs;

public class WindowsManagerOptions
{
	public bool STANDARD_FORM { get; set; } = true;

	public DialogStyle DialogStyle { get; init; }

	public bool ShowIcon { get; init; }

	public bool ShowMaximizeMinimizeBoxes { get; init; } = true;

	public bool ShowCloseButton { get; init; } = true;

	public bool ShowButtonSeparators { get; init; }

	public DialogButtonsAlignment ButtonsAlignment { get; init; }

	public string OkButtonCaption { get; init; } = CommonLocalization.DefaultOkButtonCaption;

	public string CancelButtonCaption { get; init; } = CommonLocalization.DefaultCancelButtonCaption;

	public DialogButtons Buttons { get; init; } = DialogButtons.OKCancel;

	public bool IsResizable { get; init; } = true;

	public bool Maximize { get; init; }

	public bool ShowConfirmationCheck { get; init; }

	public string ConfirmationCheckText { get; init; } = string.Empty;

	public bool OnlyCloseButton { get; init; }

	public int? FormWidth { get; init; }

	public int? FormHeight { get; init; }
}
