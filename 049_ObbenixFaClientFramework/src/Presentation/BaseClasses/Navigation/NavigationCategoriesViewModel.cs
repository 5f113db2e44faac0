/*
 * Holds the category list and the selected category, and keeps each item's Selected flag in step
 * with the selection. Setting Categories picks a new selection, and that selection change marks
 * the Selected flags. WhenAnyValue emits the current value on subscribe, so the initial empty list
 * immediately replaces the Empty selection with All.
 */
using System.Reactive.Linq;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;

public class NavigationCategoriesViewModel : ViewModelBase
{
    [Reactive] public CategoryItem? SelectedCategory { get; set; }
    [Reactive] public CategoryItem[] Categories { get; set; }
    [Reactive] public bool HasUserSelectedNonDefaultCategory { get; set; }

    public NavigationCategoriesViewModel()
    {
        SelectedCategory = CategoryItem.Empty;
        Categories = [];
        
        // Each new selection sets Selected on the item whose Id matches and clears it on every
        // other item in the current list.
        this.WhenAnyValue(x => x.SelectedCategory).WhereNotNull().Subscribe((id) =>
        {
            foreach (var item in Categories)
            {
                item.Selected = item.Id == id.Id;
            }
        });
        
        this.WhenAnyValue(x => x.Categories).WhereNotNull().Subscribe((categories) =>
        {
            // A new category list keeps the selection when an item with the same Id exists, and marks
            // that item in the new list as selected.
            var previousSelection = this.SelectedCategory;

            if(previousSelection != null && categories.Any(c => c.Id == previousSelection.Id))
            {
                SelectedCategory = categories.FirstOrDefault(c => c.Id == previousSelection.Id) ?? CategoryItem.All;
                foreach (var item in categories)
                {
                    item.Selected = item.Id == previousSelection.Id;
                }
            }
            else
            {
                // Without a match, the first category is selected, or All when the list is empty.
                SelectedCategory = categories.FirstOrDefault() ?? CategoryItem.All;
            }
        });
    }
}
