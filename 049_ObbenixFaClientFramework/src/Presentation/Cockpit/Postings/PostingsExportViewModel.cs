using System.Reactive;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Postings;

/// <summary>
/// This view-model is used to adjust the postings export configuration.
/// </summary>
public class PostingsExportViewModel : NavigatedViewModel
{
    #region Commands

    /// <summary>
    /// This command is used to send the selected export configuration and close the view.
    /// </summary>
    public ReactiveCommand<Unit, Unit> OkCommand { get; }

    /// <summary>
    /// This command is used to close the view without exporting the costcenter postings.
    /// </summary>
    public ReactiveCommand<Unit, Unit> CloseExportCommand { get; }

    #endregion

    #region Constructors

    /// <summary>
    /// standard constructor
    /// 
    /// Initialize commands and send <see cref="PostingsExportChangedMessage"/> with the selected postings export configuration.
    /// </summary>
    public PostingsExportViewModel()
    {
        CloseExportCommand = ReactiveCommand.Create(Close);

        OkCommand = ReactiveCommand.Create(() =>
        {
            // The message goes out before Close so listeners receive the chosen scope and format
            // while the dialog still exists.
            this.SendMessage(new PostingsExportChangedMessage(ViewModelId, Selection, Format));

            // Closing happens only after sending, so cancelling through CloseExportCommand never
            // emits an export message.
            Close();

        }).HandleExceptions(this);
    }

    #endregion

    /// <summary>
    /// Default export scope when the user changes nothing; passed through unchanged as a plain
    /// string.
    /// </summary>
    public string Selection { get; set; } = "Filtered";

    /// <summary>
    /// Default file format string; whatever is set here is forwarded verbatim in the message.
    /// </summary>
    public string Format { get; set; } = "XSLX";

    #region public methods    

    /// <summary>
    /// This method sends a close message with the viewmodel id. 
    /// The view listens accordingly to this message and closes itself.
    /// </summary>
    public void Close()
    {
        this.SendMessage(new CloseMessage(ViewModelId));
    }
    #endregion
}
