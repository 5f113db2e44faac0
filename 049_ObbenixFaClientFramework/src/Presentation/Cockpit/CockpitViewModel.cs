/*
 * Defines the cockpit module view model, which reports the module name "Cockpit" and the caption
 * "Overview" and starts its navigation with one overview view model. Two records pair a
 * description and a title with an optional cockpit id, one for cost center items and one for
 * balance items.
 */
using DynamicData;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using System;
using System.Reactive.Disposables;
using System.Text.Json;

using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;


namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit
{
    public class CockpitViewModel : ModuleViewModel
    {
        #region Properties

        public override string ModuleName
        {
            get { return "Cockpit"; }
        }
        protected override string GetCaption() => "Overview";

        #endregion

        #region Constructors

        #endregion

        #region Methods
        /// <summary>
        /// The array has exactly one entry, a CockpitOverviewViewModel obtained through
        /// CreateViewModel rather than built with new.
        /// </summary>
        protected override NavigatedViewModel[] CreateInitialViewModels()
        {
            return
            [
                this.CreateViewModel<CockpitOverviewViewModel>(),
            ];
        }


        #endregion
    }
    
    /// <summary>
    /// CockpitId is nullable, so an item can exist with no cockpit linked to it.
    /// </summary>
    public record CostCenterItemViewModel(string Description,string Title,  Guid? CockpitId);

    /// <summary>
    /// The balance cockpit's counterpart of CostCenterItemViewModel.
    /// </summary>
    public record BalanceItemViewModel(string Description, string Title, Guid? CockpitId);
}
