/*
 * Options panel where the user picks one category from a list of (id, text) pairs, and the choice
 * is broadcast. Apply looks up the text for SelectedFilter, shows it as the subtitle and sends
 * CostCentersFilterChangedMessage with that id, or with null when no entry matches. Refresh resets
 * the selection to NoFilter, shows the no-selection text and sends null. Each message carries the
 * sender's ViewModelId and FilterType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.Common;

namespace Obbenix.Fa.Client.Framework.Common.Options;

public class FilterCategoryViewModel : BaseOptionsViewModel
{
    /// <summary>
    /// Created through CreateViewModel; the caller sets Title, Data and FilterType afterwards.
    /// </summary>
    public FilterCategoryViewModel() : base(string.Empty, string.Empty)
    {
    }

    [Reactive]
    public IReadOnlyList<(int ID, string Text)> Data { get; set; }

    [Reactive]
    public int SelectedFilter { get; set; }

    [Reactive]
    public Type FilterType { get; set; }

    protected override void OnApply()
    {
        // Data must be set before Apply runs. When no entry has this id, FirstOrDefault yields
        // null; with SelectedFilter 0 and no entry of id 0, the no-selection text is shown.
        var selectedFilter = Data.Where(x => x.Item1 == SelectedFilter).Select(x => x.Item2).FirstOrDefault();

        SubTitle = selectedFilter ?? CommonLocalization.FilterCategory_NoSelection;

        // The id is sent only when it matched an entry, so an unknown selection is reported as no
        // filter.
        this.SendMessage(new CostCentersFilterChangedMessage(ViewModelId,
                                                             selectedFilter != null ? SelectedFilter : null,
                                                             FilterType));

        base.OnApply();
    }

    public override void Refresh()
    {
        // Resetting to 0 while sending null keeps the selection and the message in agreement.
        SelectedFilter = NoFilter;
        SubTitle       = CommonLocalization.FilterCategory_NoSelection;

        this.SendMessage(new CostCentersFilterChangedMessage(ViewModelId, null, FilterType));
    }

    // ------  Messages  ------

    #region  Messages

    public record CostCentersFilterChangedMessage : BaseMessage
    {
        public CostCentersFilterChangedMessage(Guid SenderId, int? SelectedFilter, Type FilterType) : base(SenderId)
        {
            this.SelectedFilter = SelectedFilter;
            this.FilterType     = FilterType;
        }

        public int? SelectedFilter { get; init; }

        public Type     FilterType     { get; init; }

        public void Deconstruct(out Guid SenderId, out int? SelectedFilter, out Type FilterType)
        {
            SenderId       = this.SenderId;
            SelectedFilter = this.SelectedFilter;
            FilterType     = this.FilterType;
        }
    }

    #endregion
}
