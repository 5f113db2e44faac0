/*
 * Backs a general OK/Cancel dialog whose captions, confirmation checkbox text, close-only mode and
 * size are all given by the caller. The constructor stores the dialog service and sets the texts
 * to empty. Show assigns the texts, creates new commands that yield true and false, and opens
 * itself through the service. It returns the Ok flag of the dialog result.
 * DeleteItemConfirmationDialogHelper builds its delete prompts on this class.
 */
using System.Reactive;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Framework.Dialogs;
public sealed class CustomDialogViewModel : ReactiveObject, IDialogViewModel, IActivatableViewModel
{
    #region Fields

    /// <summary>
    /// Set once in the constructor and used only by Show.
    /// </summary>
    private IDialogService dialogService;

    #endregion Fields

    #region Constructors

    public CustomDialogViewModel(IDialogService dialogService)
    {
        this.dialogService = dialogService;

        Activator = new ViewModelActivator();

        Title = string.Empty;
        Description = string.Empty;
        // Texts start empty so that bindings never see null before Show runs.
        AdditionalText = string.Empty;


    }

    #endregion Constructors

    #region Properties

    public ViewModelActivator Activator { get; }
    /// <summary>
    /// These stay null until Show assigns them, and each call replaces them.
    /// </summary>
    public ReactiveCommand<Unit, bool> OkCommand { get; private set; }
    public ReactiveCommand<Unit, bool> CancelCommand { get; private set; }
    public string Title { get; private set; }
    public string Description { get; private set; }
    public string AdditionalText { get; private set; }

    #endregion Properties

    #region Methods

    /// <summary>
    /// formWidth and formHeight are passed on unchanged, so null leaves the size up to the dialog
    /// service. showConfirmationCheck and onlyCloseButton default to false, which gives a plain
    /// OK/Cancel dialog.
    /// </summary>
    public bool Show(string title, string description, string additionalText, string okButtonCaption, string cancelButtonCaption, string confirmationCheckText, bool onlyCloseButton = false, bool showConfirmationCheck = false, int? formWidth = null, int? formHeight = null)
    {
        Title = title;
        Description = description;


        AdditionalText = additionalText;

        OkCommand = ReactiveCommand.Create(() => true);
        CancelCommand = ReactiveCommand.Create(() => false);
        // STANDARD_FORM is false here, unlike the options in ConfirmationWithListDialogViewModel.
        // Title and Description are passed both as arguments and through the view model.
        return dialogService.ShowDialog(this, Title, Description, new WindowsManagerOptions
        {
            STANDARD_FORM = false,
            Buttons = DialogButtons.OKCancel,
            OkButtonCaption = okButtonCaption,
            CancelButtonCaption = cancelButtonCaption,
            ShowMaximizeMinimizeBoxes = false,
            IsResizable = false,
            ShowCloseButton = false,
            ShowButtonSeparators = false,
            ButtonsAlignment = DialogButtonsAlignment.Right,
            ShowConfirmationCheck = showConfirmationCheck,
            ConfirmationCheckText = confirmationCheckText,
            OnlyCloseButton = onlyCloseButton,
            FormWidth = formWidth,
            FormHeight = formHeight
        }).Ok;
    }

    #endregion Methods
}
