/*
 * Backs a modal OK/Cancel confirmation dialog that also shows a list of entities. A caller builds
 * it with an IDialogService and then calls Show. Show fills the texts and the entity list, creates
 * new OK and Cancel commands that yield true and false, and passes itself to the dialog service
 * with fixed window options. Show returns the Ok flag of the dialog result. Until Show runs, the
 * texts and the list hold empty values.
 */
using System.Reactive;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;

namespace Obbenix.Fa.Client.Framework.Framework.Dialogs;
public sealed class ConfirmationWithListDialogViewModel : ReactiveObject, IDialogViewModel, IActivatableViewModel
{
    #region Fields

    /// <summary>
    /// Set once in the constructor and used only by Show to open the dialog.
    /// </summary>
    private IDialogService dialogService;

    #endregion Fields

    #region Constructors

    public ConfirmationWithListDialogViewModel(IDialogService dialogService)
    {
        this.dialogService = dialogService;

        Activator = new ViewModelActivator();

        Title = string.Empty;
        Description = string.Empty;
        AdditionalText = string.Empty;
        // Starts empty so that bindings see a list instead of null before Show runs.
        Entities = [];
    }

    #endregion Constructors

    #region Properties

    public ViewModelActivator Activator { get; }

    /// <summary>
    /// Both commands stay null until Show assigns them.
    /// </summary>
    public ReactiveCommand<Unit, bool> OkCommand { get; private set; }
    public ReactiveCommand<Unit, bool> CancelCommand { get; private set; }
    public string Title { get; private set; }
    public string Description { get; private set; }
    public string AdditionalText { get; private set; }

    public IReadOnlyList<DialogEntityItem> Entities { get; private set; }

    #endregion Properties

    #region Methods

    public bool Show(string title, string description, string additionalText, IEnumerable<DialogEntityItem> items)
    {
        // A null items sequence becomes an empty list. The items are copied into a new list, so
        // later changes to the caller's collection do not reach the dialog.
        Entities = ((items ?? []).Select(s => s).ToList()).AsReadOnly();
        Title = title;
        Description = description;
        AdditionalText = additionalText;
        // Each Show call creates new commands, so a reused instance never keeps commands from an
        // earlier dialog.
        OkCommand = ReactiveCommand.Create(() => true);
        CancelCommand = ReactiveCommand.Create(() => false);
        // The OK button uses the delete caption, and the close button is hidden, so the user has
        // to choose OK or Cancel.
        return dialogService.ShowDialog(this, Title, Description, new WindowsManagerOptions()
        {
            Buttons = DialogButtons.OKCancel,
            OkButtonCaption = CommonLocalization.DeleteOkButtonCaption,
            ShowMaximizeMinimizeBoxes = false,
            IsResizable = false,
            ButtonsAlignment = DialogButtonsAlignment.Right,
            ShowCloseButton = false
        }).Ok;
    }

    #endregion Methods
}
