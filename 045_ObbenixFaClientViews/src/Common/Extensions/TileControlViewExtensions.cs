/*
 * Opens a tile view's options popup menu and moves keyboard focus onto its first usable item. When
 * the menu is invoked from the keyboard, it is anchored near the focused tile, which is found by
 * scanning the view's groups for the item whose row handle matches. On a click, or when no tile is
 * found, it opens at the mouse pointer. Focus is tried at once and, if no item qualifies yet,
 * retried once after the menu's Popup event.
 */
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Common.Extensions;

public static class TileControlViewExtensions
{
    public const int LeftIndent = 40;
    public const int DownIndent = 15;
    public static void ShowOptionsMenu(this TileControlView tileControl, bool isClick, PopupMenu tileMoreMenu) {
        // Если вызов не по клику, то определяем позицию меню по фокусированному тайлу
        if (!isClick) {
            int focusedHandle = tileControl.TileView.FocusedRowHandle;
            // A negative handle means no focused row, so the mouse-position fallback is used.
            if (focusedHandle >= 0)
            {
                TileItemViewInfo? tile = GetTileItemViewInfo(tileControl, focusedHandle);
                if (tile != null)
                {
                    Rectangle bounds = tile.Bounds;

                    // Точка: правый верх тайла (немного с отступами)
                    var localPoint = new Point(bounds.Right - LeftIndent, bounds.Top + DownIndent);
                    Point screenPoint = tileControl.PointToScreen(localPoint);

                    tileMoreMenu.ShowPopup(screenPoint);
                    FocusFirstItem(tileMoreMenu);
                    return;
                }
            }
        }

        // fallback: меню под курсором
        tileMoreMenu.ShowPopup(Control.MousePosition);
        FocusFirstItem(tileMoreMenu);
    }

    private static TileItemViewInfo? GetTileItemViewInfo(
        this TileControlView tileControl,
        int rowHandle)
    {
        ITileControl? tileInfo = tileControl.TileView.GetViewInfo();

        if (tileInfo == null)
            return null;

        foreach (TileGroupViewInfo tileGroup in tileInfo.ViewInfo.Groups)
        {
            foreach (TileItemViewInfo itemInfo in tileGroup.Items.OfType<TileItemViewInfo>())
            {
                if (itemInfo.Item is TileViewItem item && item.RowHandle == rowHandle)
                    return itemInfo;
            }
        }

        return null;
    }

    private static void FocusFirstItem(PopupMenu menu)
    {
        // 1) Попытка сразу (если popup уже в состоянии позволения фокуса)
        if (TryFocus(menu))
            return;

        // 2) Подстраховка: сфокусировать после Popup
        menu.Popup += OnMenuPopupOnceHandler;
        return;

        void OnMenuPopupOnceHandler(object? s, EventArgs e)
        {
            // Unsubscribing first makes this a one-shot handler even if the menu pops up again
            // later.
            menu.Popup -= OnMenuPopupOnceHandler;

            // Повторная попытка откладывается через Manager.Form.BeginInvoke
            menu.Manager?.Form?.BeginInvoke(() => TryFocus(menu));
        }
    }

    private static bool TryFocus(PopupMenu menu)
    {
        var link = menu.ItemLinks
            .FirstOrDefault(l => l.Item.Visibility == BarItemVisibility.Always
                                 && l.Item.Enabled);
        if (link == null)
            return false;

        link.Focus();
        return true;
    }
}
