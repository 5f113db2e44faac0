/*
 * Items carry Id and ParentId links plus display flags, and the view model tracks a single
 * selected item, which only a checkable item can become.
 */
using System.Collections.ObjectModel;
using Obbenix.Fa.Client.Framework.Framework;

namespace Obbenix.Fa.Client.Framework.Presentation.Common
{
    public class ItemViewModel
    {
        public string Name { get; set; } = string.Empty;
        public int Id { get; set; }
        public int ParentId { get; set; }
        public bool IsCheckable { get; set; }
        public bool IsClickable { get; set; }
        public double? FontSize { get; set; }
        public bool IsLightFontColor { get; set; }
        public bool IsSemiBold { get; set; }
    }

    public class CheckTreeListViewModel : BaseClasses.ViewModelBase
    {
        public ObservableCollection<ItemViewModel> Items { get; set; } = [];
        public ItemViewModel SelectedItem { get; set; }

        public void SelectCommand(ItemViewModel item)
        {
            // Null or non-checkable items are ignored, and the earlier selection stays.
            if (item == null || !item.IsCheckable)
            {
                return;
            }

            SelectedItem = item;
        }

        public bool IsSelected(ItemViewModel item)
        {
            // This is a reference comparison, since ItemViewModel does not override equality, so a
            // copy with the same values does not count as selected.
            return SelectedItem == item;
        }
    }
}
