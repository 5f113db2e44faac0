/*
 * Lets the user manage cockpit categories: it loads them from the category service, keeps a
 * selected category, and offers add, edit, delete and close commands. LoadCommand feeds the
 * Categories property, and each load uses the one-shot field _toSelectCategoryId to choose which
 * category becomes selected. Add, edit and delete set that field first, so the reload that follows
 * a change or add message selects the right item. Add and edit open a LocalizeViewModel side
 * panel, and that panel's OK command runs the service call. Bus listeners for changed and added
 * messages are wired when the view model is activated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Models.Cockpit;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Category;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings
{
    public class CockpitCategorySettingsViewModel : ViewModel
    {
        /// <summary>
        /// Numeric suffix for generated names; it keeps climbing across adds and is reset only
        /// after a delete, so numbering restarts from the lowest free number.
        /// </summary>
        private int _counter;
        /// <summary>
        /// Pending selection: LoadCategories marks the category with this id as selected, then
        /// clears the field.
        /// </summary>
        private Guid _toSelectCategoryId = Guid.Empty;
        public bool CloseOnOuterClick => false;
        private IMessageBoxService _messageBoxService => this.GetRequiredService<IMessageBoxService>();
        public LocalizedString NewCategoryName { get; } = new();

        public ReactiveCommand<Unit, ICollection<CockpitCategory>> LoadCommand { get; }
        public ReactiveCommand<Unit, Unit> OkCommand { get; }
        public ReactiveCommand<Unit, Unit> AddCommand { get; }
        public ReactiveCommand<Unit, Unit> DeleteCommand { get; }
        public ReactiveCommand<Unit, Unit> EditCommand { get; }
        public ReactiveCommand<Unit, Unit> CloseCommand { get; }
        public ReactiveCommand<Unit, Unit> DialogCommand { get; }

        private readonly ObservableAsPropertyHelper<ICollection<CockpitCategory>> _observableCategories;
        /// <summary>
        /// Stays null until the first LoadCommand result arrives.
        /// </summary>
        public ICollection<CockpitCategory> Categories => _observableCategories.Value;

        [Reactive] public bool EditMode { get; set; }

        [Reactive] public Guid SelectedCategoryId { get; set; } = Guid.Empty;

        private ObservableAsPropertyHelper<bool> _observableCanEdit;
        public bool CanEdit => _observableCanEdit.Value;

        private ObservableAsPropertyHelper<bool> _observableCanDelete;
        public bool CanDelete => _observableCanDelete.Value;

        public bool ShowDialog { get; set; }

        private ICockpitCategoriesService _cockpitCategoryService => this.GetRequiredService<ICockpitCategoriesService>();

        public CockpitCategorySettingsViewModel(string text, string description)
        {
            LoadCommand = ReactiveCommand.CreateFromTask(LoadCategories).HandleExceptions(this);

            _observableCategories = LoadCommand.ToProperty(this, x => x.Categories, scheduler: null);

            AddCommand = ReactiveCommand.CreateFromTask(NewCategory).HandleExceptions(this);

            // Edit is enabled whenever any id is selected, even one that is not in the list.
            var observableCanEdit = this.WhenAnyValue(x => x.SelectedCategoryId).Select(x => x != Guid.Empty);
            _observableCanEdit = observableCanEdit.ToProperty(this, x => x.CanEdit, scheduler: null);
            EditCommand = ReactiveCommand.CreateFromTask(EditCategory, observableCanEdit).HandleExceptions(this);

            // The first check short-circuits, so the initial Guid.Empty value never touches
            // Categories while it is still null; a non-empty id also needs a matching category
            // that is not the default.
            var observableCanDelete = this.WhenAnyValue(x => x.SelectedCategoryId).Select(x => x != Guid.Empty && Categories.Any(c => c.Id == x) && !Categories.First(c => c.Id == x).IsDefault);
            _observableCanDelete = observableCanDelete.ToProperty(this, x => x.CanDelete, scheduler: null);
            DeleteCommand = ReactiveCommand.CreateFromTask(DeleteCategory, observableCanDelete).HandleExceptions(this);

            CloseCommand = ReactiveCommand.Create(Close);

            OkCommand = ReactiveCommand.Create(Close);

            // First throws if the selected id is not in Categories; the yes/no answer is stored in
            // ShowDialog.
            DialogCommand = ReactiveCommand.CreateFromTask(async () => 
            {
                var category = Categories.First(x => x.Id == SelectedCategoryId);

                ShowDialog = _messageBoxService.ShowQuestionYesNo(GetRemoveCategoryMessage(category));
            });
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            base.OnWhenActivated(disposables);
            // The empty error handler keeps a failed load from being rethrown out of this
            // subscription.
            LoadCommand.Execute().Subscribe(_ => { }, _ => { }).DisposeWith(disposables);

            // Each finished AddCommand run triggers a reload.
            AddCommand.InvokeCommand(LoadCommand);

            // Keeps each item's IsSelected flag in line with SelectedCategoryId once a list has
            // been loaded.
            this.WhenAnyValue(x => x.SelectedCategoryId).Where(x => Categories != null).Subscribe(selectedId =>
            {
                foreach (var item in Categories)
                {
                    item.IsSelected = item.Id == selectedId;
                }
            });

            MessageBus.Current.Listen<CockpitCategoryChangedMessage>(MessageContract).Select(_ => Unit.Default)
                      .InvokeCommand(LoadCommand)
                      .DisposeWith(disposables);

            // Subscribes to LoadCommand results before InvokeCommand starts the reload, so that
            // reload's result runs EditCommand on the category LoadCategories just selected; the
            // subscription is disposed once the edit emits.
            MessageBus.Current.Listen<CockpitCategoryAddedMessage>(MessageContract).Select(a =>
            {
                IDisposable? subscription = null;
                subscription = LoadCommand.Subscribe(c =>
                {
                    EditCommand.Execute().Subscribe(_ => subscription?.Dispose()).DisposeWith(disposables);
                });

                return Unit.Default;
            })
            .InvokeCommand(LoadCommand)
            .DisposeWith(disposables);
        }

        private void Close()
        {
            // Sends the category-specific close message first, then the generic one.
            this.SendMessage(new CockpitCategoryCloseMessage(ViewModelId));
            this.SendMessage(new CloseMessage(ViewModelId));
        }

        private async Task EditCategory()
        {
            // The id is captured so the update still targets this category if the selection
            // changes while the panel is open.
            var id = SelectedCategoryId;
            var category = await _cockpitCategoryService.GetCockpitCategory(id, CancellationToken);

            using var vm = this.CreateViewModel<LocalizeViewModel>(false);

            vm.LocalizedString.CopyFrom(category.Name);
            vm.Title = "Edit category";
            vm.Expanded = true;
            var updateCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                var name = vm.LocalizedString;
                await _cockpitCategoryService.UpdateCockpitCategory(id, name.ToDto(), CancellationToken);

                // Makes the reload triggered by the change message reselect the edited category.
                _toSelectCategoryId = id;

                var categoryModel = new CockpitCategory(id, (string)name);
                this.SendMessage(new CockpitCategoryChangedMessage(ViewModelId, categoryModel));
            }).HandleExceptions(this);
            // Each OK on the side panel runs the update.
            vm.OkCommand.Select(_ => Unit.Default).InvokeCommand(updateCommand);
            await vm.ShowSideSettings();
        }

        private async Task<ICollection<CockpitCategory>> LoadCategories()
        {
            var categoryInfos = await _cockpitCategoryService.GetCockpitCategories(CancellationToken);
            Guid? selectedId = null;

            int index = 0;
            // Sorted by name with a 1-based Index in that order; for example, names B, A, C give
            // A=1, B=2, C=3. PrepareNextSelectedItem uses this Index.
            var categories = categoryInfos.OrderBy(x => x.Name).Select(x =>
            {
                var category = new CockpitCategory(x.Id, x.Name) { IsDefault = x.IsDefault, IsSelected = x.Id == _toSelectCategoryId, CockpitCount = x.CockpitCount, Index = ++index };
                if(category.IsSelected)
                {
                    selectedId = category.Id;
                }
                return category;
            }).ToList();
            // If no loaded category matched, SelectedCategoryId becomes Guid.Empty, which disables
            // edit and delete.
            _toSelectCategoryId = Guid.Empty;
            SelectedCategoryId = selectedId ?? Guid.Empty;
            return categories;
        }

        private async Task NewCategory()
        {
            // The id is created on the client and set as the pending selection before the server
            // call, so the next reload selects the new category.
            var id = Guid.NewGuid();
            _toSelectCategoryId = id;
            var temp = GenerateCategoryName();
            // The generated default name is used for all four languages.
            NewCategoryName.CopyFrom(new LocalizedString(temp, temp, temp, temp));
            
            using var vm = this.CreateViewModel<LocalizeViewModel>(false);

            vm.Title = "New category";
            vm.Expanded = true;
            vm.Bind(this, x => x.NewCategoryName, Disposables);
            var createCommand = ReactiveCommand.CreateFromTask(async () =>
            {

                await _cockpitCategoryService.CreateCockpitCategory(id, new LocalizedStringDto(NewCategoryName.De, NewCategoryName.En, NewCategoryName.Fr, NewCategoryName.It), false, CancellationToken);
                var category = new CockpitCategory(id, (string)NewCategoryName);
                // Appends to the current list at once; the next load replaces the whole
                // collection.
                Categories.Add(category);
                this.SendMessage(new CockpitCategoryChangedMessage(ViewModelId, category));
            }).HandleExceptions(this);
            vm.OkCommand.Select(_ => Unit.Default).InvokeCommand(createCommand).DisposeWith(Disposables);
            await vm.ShowSideSettings();
        }

        private async Task DeleteCategory()
        {
            var id = SelectedCategoryId;
            var category = Categories.First(x => x.Id == id);
            await _cockpitCategoryService.DeleteCockpitCategory(id, CancellationToken);

            // Must run while Categories still holds the deleted item, because its Index is needed.
            PrepareNextSelectedItem(id);
            // Resets the suffix so new names can reuse low numbers again.
            _counter = 0;
            SelectedCategoryId = Guid.Empty;
            EditMode = true;
            this.SendMessage(new CockpitCategoryChangedMessage(ViewModelId, category));
        }

        private void PrepareNextSelectedItem(Guid id)
        {
            // With indices 1, 2 and 3, deleting 2 picks 3; deleting 3 finds no higher index and
            // picks the last remaining item (2); deleting the only item leaves Guid.Empty.
            var selectedItem = Categories.First(x => x.Id == id);
            var remainingItems = Categories.Where(x => x.Id != id).ToArray();
            var firstCategoryIndex = selectedItem.Index;
            var nextElement = remainingItems.FirstOrDefault(x => x.Index > firstCategoryIndex);
            _toSelectCategoryId = nextElement?.Id ?? (remainingItems.Length != 0 ? remainingItems.Last().Id : Guid.Empty);
        }

        private string GenerateCategoryName()
        {
            // string.Empty is added so the loop always runs at least once. For example, with
            // Category_1 taken and _counter at 0, the loop tries Category_1, then returns
            // Category_2 and leaves _counter at 2.
            var usedCategoryNames = Categories.Select(i => i.Name).Append(string.Empty).Distinct().ToHashSet();
            var newCategorytName = string.Empty;
            while(usedCategoryNames.Contains(newCategorytName))
            {
                newCategorytName = $"Category_{++_counter}";
            }
            return newCategorytName;
        }

        /// <summary>
        /// Virtual, so subclasses can replace the confirmation text.
        /// </summary>
        protected virtual string GetRemoveCategoryMessage(CockpitCategory category)
        {
            return "Some cockpits are assigned to that category. Do you want remove category '" + category.Name + "'?";
        }
    }
}
