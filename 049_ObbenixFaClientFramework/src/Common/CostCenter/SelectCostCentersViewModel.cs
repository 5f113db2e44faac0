/*
 * Backs a dialog for picking cost centers. On activation, RefreshCommand loads the cost-center
 * tree from the service, preselects the entries whose ids were passed to the constructor and
 * builds the category filter view model. A filter-change message on the bus narrows
 * FilteredCostCenters by category, and the chosen category is stored so SearchClearedCommand can
 * reapply it. OkCommand publishes the selected ids tagged with this view model's id and then sends
 * a close message, while CloseCommand only sends the close message. CostCenters holds the full
 * list, and each filtered view is derived from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using DynamicData;
using Microsoft.Extensions.DependencyInjection;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Common.Model;
using Obbenix.Fa.Client.Framework.Common.Options;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;

namespace Obbenix.Fa.Client.Framework.Common.CostCenter
{
    public class SelectCostCentersViewModel : ViewModel
    {
        /// <summary>
        /// Last category received from the filter message; null means no category, which shows the
        /// full list.
        /// </summary>
        private CostCenterFilterType? SelectedCategoryFilter;

        [Reactive] 
        public IList<CostCenterTreeItemModel> CostCenters { get; set; }
        
        /// <summary>
        /// Stays null until the first refresh completes; after a refresh it is the same list
        /// instance as CostCenters.
        /// </summary>
        [Reactive] 
        public IList<CostCenterTreeItemModel> FilteredCostCenters { get; set; }
        
        [Reactive] 
        public IList<CostCenterTreeItemModel> SelectedCostCenters { get; set; }

        [Reactive] public FilterCategoryViewModel FilterCategoryViewModel { get; set; }
        
        public bool CloseOnOuterClick { get; } = false;

        public ReactiveCommand<Unit, Unit> OkCommand { get; }
        
        public ReactiveCommand<Unit, Unit> CloseCommand { get; }
        
        public ReactiveCommand<Unit, BindingList<CostCenterTreeItemModel>> RefreshCommand { get; }
        
        public ReactiveCommand<Unit, Unit> SearchClearedCommand { get; }
        
        private ICockpitService CockpitService => this.GetRequiredService<ICockpitService>();

        private ICostCenterService CostCenterService => this.GetRequiredService<ICostCenterService>();

        public SelectCostCentersViewModel(IReadOnlyList<int> costCentersIds)
        {
            // Start as empty lists rather than null, so GetSelectedIds and bindings work before
            // the first refresh finishes.
            CostCenters = new List<CostCenterTreeItemModel>();
            SelectedCostCenters = new List<CostCenterTreeItemModel>();
            
            OkCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                // Ids are read at the moment of the click, and this message is sent before the
                // close message.
                this.SendMessage(new SelectedCostCentersChangedMessage(ViewModelId, GetSelectedIds()));
                Close();
            }).HandleExceptions(this);
            CloseCommand = ReactiveCommand.Create(Close);

            RefreshCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                var tree = new BindingList<CostCenterTreeItemModel>();
                var items = await GetCostCenters();

                // Uses the ids captured by the constructor, so each refresh resets the selection
                // to them. Ids not found in the tree are dropped, and an empty id list selects
                // nothing.
                if (costCentersIds.Count > 0)
                {
                    tree.AddRange(items.Where(x => costCentersIds.Contains(x.Id)));
                }

                SelectedCostCenters = tree;
                CostCenters = items.ToList();
                // Shares the CostCenters instance until a category filter replaces it with a new
                // list.
                FilteredCostCenters = CostCenters;
                    
                // Must come after FilteredCostCenters is set, because the options are derived from
                // it. Here it still holds the full list, so the Group option reflects all entries.
                FilterCategoryViewModel = CreateFilterCategoryViewModel();
                
                // The command's result is a separate copy; the view model's own lists are assigned
                // above.
                return new BindingList<CostCenterTreeItemModel>(items.ToList());
            }).HandleExceptions(this);
            
            SearchClearedCommand = ReactiveCommand.Create(() => { FilteredCostCenters = FilterCostCenters(SelectedCategoryFilter); });
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            // The refresh runs on every activation, and its subscription ends when the
            // activation's disposables are disposed.
            RefreshCommand.Execute().Subscribe().DisposeWith(disposables);

            MessageBus.Current.Listen<FilterCategoryViewModel.CostCentersFilterChangedMessage>(MessageContract).Subscribe(message =>
            {
                // Messages for other filter types are ignored, so filters of another kind sharing
                // the contract do not touch this list.
                if (message.FilterType == typeof(CostCenterFilterType))
                {
                    // The boxed value is cast to a nullable enum, so a null selection clears the
                    // category and shows all entries.
                    CostCenterFilterType? filterType = (CostCenterFilterType?)message.SelectedFilter;
                    SelectedCategoryFilter = filterType;
                    FilteredCostCenters = FilterCostCenters(filterType);
                }
            }).DisposeWith(disposables);
            
            base.OnWhenActivated(disposables);
        }

        public void Close()
        {
            this.SendMessage(new CloseMessage(ViewModelId));
        }

        private async Task<IReadOnlyList<CostCenterTreeItemModel>> GetCostCenters()
        {
            var result = await CostCenterService.GetTree(CancellationToken);
            
            // Method entries are kept, so the Results category can list them; the CostCenters
            // category leaves them out.
            var costCenters = result
                .Select(x => new CostCenterTreeItemModel(x.Id, x.Code, x.Name, x.Comment, x.IsMethod, x.IsGroup, x.GroupId, x.ParentId, x.AccountId))
                .ToImmutableList();

            return costCenters;
        }

        private IList<int> GetSelectedIds()
        {
            // Both null and empty selections yield a fresh empty list rather than null.
            if (SelectedCostCenters?.Count > 0)
            {
                return SelectedCostCenters
                    .Select(x => x.Id)
                    .ToList();
            }
            
            return new List<int>();
        }

        private FilterCategoryViewModel CreateFilterCategoryViewModel()
        {
            var filterCategoryViewModel = this.CreateViewModel<FilterCategoryViewModel>(true);
            
            filterCategoryViewModel.Data = GetFilterCategoryOptions(FilteredCostCenters);
            filterCategoryViewModel.FilterType = typeof(CostCenterFilterType);

            return filterCategoryViewModel;
        }
        
        private IReadOnlyList<(int, string)> GetFilterCategoryOptions(IList<CostCenterTreeItemModel> costCenters)
        {
 
            IList<(int, string)> filterCategoryOptions = new List<(int, string)>();
            
            // Group is offered only if at least one entry is a group. For example, a tree with no
            // groups gives just the CostCenters and Results options, in that order.
            if (costCenters.Any(x => x.IsGroup))
            {
                filterCategoryOptions.Add(((int) CostCenterFilterType.Group, CommonLocalization.CostCenterFilter_Group));
            }
            
            filterCategoryOptions.AddRange(new []
            {
                ((int) CostCenterFilterType.CostCenters, CommonLocalization.CostCenterFilter_CostCenters),
                ((int) CostCenterFilterType.Results, CommonLocalization.CostCenterFilter_Results)
            });
         
            return filterCategoryOptions.AsReadOnly();
         }

        private IList<CostCenterTreeItemModel> FilterCostCenters(CostCenterFilterType? filterType)
        {
             // Starts from the full list, so an enum value not handled by the switch leaves the
             // list unfiltered.
             IList<CostCenterTreeItemModel> filteredCostCenters = CostCenters;
 
             if (filteredCostCenters != null && filteredCostCenters.Count > 0)
             {
                 if (filterType != null)
                 {
                     switch ((CostCenterFilterType)filterType)
                     {
                         case CostCenterFilterType.Group:
                             // Group shows every entry, including groups and method entries.
                             filteredCostCenters = CostCenters;
                             break;
                         case CostCenterFilterType.Results:
                             filteredCostCenters = CostCenters.Where(x => x.IsMethod).ToList();
                             break;
                         case CostCenterFilterType.CostCenters:
                             // Keeps plain cost centers only: entries that are neither a method
                             // nor a group.
                             filteredCostCenters = CostCenters.Where(x => !x.IsMethod && !x.IsGroup).ToList();
                             break;
                     }
                 }
                 else
                 {
                     filteredCostCenters = CostCenters;
                 }
             }
             else
             {
                 // A null or empty CostCenters yields a new empty list, so callers never receive
                 // null.
                 filteredCostCenters = new List<CostCenterTreeItemModel>();
             }

             return filteredCostCenters;
         }
        
        /// <summary>
        /// Carries the sender's view model id and the ids of the chosen entries, which may be
        /// empty.
        /// </summary>
        public record SelectedCostCentersChangedMessage(Guid SenderId, IList<int> Ids) : BaseMessage(SenderId);
    }
}
