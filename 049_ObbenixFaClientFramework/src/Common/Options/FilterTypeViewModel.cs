/*
 * Options panel for picking one filter type from (id, text) pairs, built like the category panel
 * but with its own message and no-selection text. Apply shows the chosen entry's text as the
 * subtitle and sends CostCentersTypeFilterChangedMessage with the id, or with null when no entry
 * matches. Refresh clears the choice to NoFilter and sends null. Each message carries ViewModelId
 * and FilterType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Obbenix.Fa.Client.Framework.Common.Options;

public class FilterTypeViewModel : BaseOptionsViewModel
{
    /// <summary>
    /// Created through CreateViewModel; the caller sets Title, Data and FilterType afterwards.
    /// </summary>
    public FilterTypeViewModel() : base(string.Empty, string.Empty)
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

        // Data must be set first. An id with no entry, such as the reset value 0 when no entry
        // uses 0, gives null here.
        var selectedFilter = Data.Where(x => x.Item1 == SelectedFilter).Select(x => x.Item2).FirstOrDefault();


        SubTitle = selectedFilter ?? CommonLocalization.FilterType_NoSelection;

        // A null id tells receivers that no type filter applies, the same as after Refresh.
        this.SendMessage(new CostCentersTypeFilterChangedMessage(ViewModelId, 
                                                                 selectedFilter != null ? SelectedFilter : null, 
                                                                 FilterType));

        base.OnApply();
    }

    public override void Refresh()
    {
        // The selection is reset before the message is sent, so handlers that read this panel see
        // 0.
        SelectedFilter = NoFilter;
        SubTitle       = CommonLocalization.FilterType_NoSelection;

        this.SendMessage(new CostCentersTypeFilterChangedMessage(ViewModelId, null, FilterType));
    }

    // ------  Messages  ------

    #region  Messages

    public record CostCentersTypeFilterChangedMessage : BaseMessage
    {
        public CostCentersTypeFilterChangedMessage(Guid SenderId, int? SelectedFilter, Type FilterType) : base(SenderId)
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
