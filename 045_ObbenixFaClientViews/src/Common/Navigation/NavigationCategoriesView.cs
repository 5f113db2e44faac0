/*
 * Shows the view model's categories as a row of pills and keeps the highlighted pill and the view
 * model's selected category in step both ways. OnAssignModel runs on activation, or at once in the
 * designer with sample data. It subscribes to Categories to rebuild the pills, to Categories and
 * SelectedCategory to move the highlight, and to pill clicks to write the choice back. All three
 * subscriptions are added to the activation's disposables, so they end when the view deactivates.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills;
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Common.Navigation;

public partial class NavigationCategoriesView : XtraUserControl, IViewFor<NavigationCategoriesViewModel>, IViewFor, IActivatableView
{
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public NavigationCategoriesViewModel? ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        // A model of any other type is stored as null instead of throwing.
        set => ViewModel = value as NavigationCategoriesViewModel;
    }


    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsSmall
    {
        get => pillsControl.IsSmall;
        set => pillsControl.IsSmall = value;
    }

    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int MaxRowCount
    {
        get => pillsControl.MaxRowCount;
        set => pillsControl.MaxRowCount = value;
    }

    public NavigationCategoriesView()
    {
        InitializeComponent();
        if (this.IsInDesignMode())
        {
            ViewModel = new NavigationCategoriesViewModel
            {
                Categories =
                [
                    new CategoryItem("category1", "Category1"),
                    new CategoryItem("category2", "Category2"),
                    new CategoryItem("category3", "Category3")
                ]
            };
            // The designer has no activation, so the bindings are set up once against the sample
            // model with a fresh collection.
            OnAssignModel(new CompositeDisposable());
        }
        else
        {
            this.WhenActivated(OnAssignModel);
        }
    }

    /// <summary>
    /// Pills are deduplicated by Id, keeping the first: categories a, a, b give two pills, a and b,
    /// each carrying its CategoryItem as tag.
    /// </summary>
    private void OnAssignModel(CompositeDisposable disposables)
    {
        ArgumentNullException.ThrowIfNull(ViewModel);

        (from x in ViewModel.WhenAnyValue(vm => vm.Categories)
         select x)
            .Subscribe(x => { pillsControl.SetPills(x.GroupBy(c => c.Id).Select(g => g.First()).Select(category => new PillData(category.Name, category, null, category.Id, true, false)).ToArray()); })
            .DisposeWith(disposables);

        (from _ in ViewModel.WhenAnyValue(vm => vm.Categories, vm => vm.SelectedCategory)
         select _)
            .Subscribe(x => { pillsControl.SelectedPillId = ViewModel.SelectedCategory.Id; })
            .DisposeWith(disposables);

        PillClickedEventHandler pillClickedHandler = (s, e) =>
        {
            // The tag holds the CategoryItem set when the pills were built; the Id lookup covers a
            // pill whose tag is not one.
            var category = e.Pill.Tag as CategoryItem ?? ViewModel.Categories.FirstOrDefault(c => c.Id == e.Pill.Id);
            // Clicking the pill that is already selected changes nothing and leaves
            // HasUserSelectedNonDefaultCategory as it was.
            if (category is null || category.Id == ViewModel.SelectedCategory.Id)
                return;

            ViewModel.SelectedCategory = category;
            // Compared by reference, so only the shared All and Empty instances count as default;
            // an equal but separate item counts as a user choice.
            ViewModel.HasUserSelectedNonDefaultCategory =
                !ReferenceEquals(category, CategoryItem.All) && !ReferenceEquals(category, CategoryItem.Empty);
        };
        pillsControl.PillClicked += pillClickedHandler;
        // Removing the handler on deactivation keeps repeated activations from stacking click
        // handlers.
        Disposable.Create(() => pillsControl.PillClicked -= pillClickedHandler).DisposeWith(disposables);
    }
}
