using System.Reactive;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Postings;

/// <summary>
/// This view-model is used to adjust the select columns of the settings selection
/// </summary>
public class PostingsSettingsViewModel : NavigatedViewModel
{
    #region Private Properties
    private ICockpitService _cockpitService
    {
        // Resolved on every access rather than cached, so each use asks the service locator again.
        get { return this.GetRequiredService<ICockpitService>(); }
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// This property contains the selected columns of the settings selection.
    /// </summary>
    public IList<PostingsColumnsSettingsItemModel> SelectedColumns { get; set; }
    #endregion

    #region Commands

    /// <summary>
    /// This command is used to set the configured column selection.
    /// </summary>
    public ReactiveCommand<Unit, Unit> OkCommand { get; }

    /// <summary>
    /// This command is used to close the view without setting the configured column selection.
    /// </summary>
    public ReactiveCommand<Unit, Unit> CloseCommand { get; }

    #endregion

    #region Constructors

    /// <summary>
    /// standard constructor
    /// 
    /// Initialize commands, check for <paramref name="selectedColumns"/> and send <see cref="CostCentersPostingsSettingsChangedMessage"/> with the selected columns.
    /// </summary>
    public PostingsSettingsViewModel(IList<PostingsColumnsSettingsItemModel> selectedColumns)
    {
        // A null argument becomes an empty list, so GetSelectedColumns and the message never see
        // null; an empty list saves no columns.
        SelectedColumns = selectedColumns ?? new List<PostingsColumnsSettingsItemModel>();

        OkCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            // Saving comes first; if it throws, the handler stops here, so no change message is
            // sent and the dialog stays open.
            await _cockpitService.UpdatePostingsSelectedColumns(GetSelectedColumns(SelectedColumns), CancellationToken);

            // Sends the same list instance that was edited, including unselected entries, so
            // receivers must filter on IsSelected.
            this.SendMessage(new CostCentersPostingsSettingsChangedMessage(ViewModelId, SelectedColumns));

            Close();

        }).HandleExceptions(this);

        CloseCommand = ReactiveCommand.Create(Close);
    }
    #endregion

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

    #region private methods
    private PostingSelectedColumnsDtos GetSelectedColumns(IList<PostingsColumnsSettingsItemModel> selectedColumns)
    {
        // Every column is sent, selected or not, with its flag; Caption is forced non-null, so a
        // null caption reaches the dto as null.
        return new PostingSelectedColumnsDtos(selectedColumns.Select(s => new PostingSelectedColumnsDto(s.NameId, s.Caption!, s.IsSelected)).ToList());
    }
    #endregion

    public record CostCentersPostingsSettingsChangedMessage(Guid SenderId, IList<PostingsColumnsSettingsItemModel> selectedColumns) : BaseMessage(SenderId);
}
