/*
 * A PopupMenu that opens directly below its item when activated from an item link on a bar hosted
 * in a standalone dock control. Subscribers to LocationInfoConfigured may move the computed point
 * before it is used. Any other activator falls back to the base positioning.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.ViewInfo;

namespace Obbenix.Fa.Client.Views.Common;

public class ObbenixPopupMenu : PopupMenu
{
    public ObbenixPopupMenu()
    {
    }
    public ObbenixPopupMenu(IContainer container)
        : base(container)
    {
    }

    protected override LocationInfo CalcLocationInfo(Point p)
    {
        if (Activator is BarItemLink barLink && barLink.Bar?.StandaloneBarDockControl is { } topBar)
        {
            // Position just below the bar item
            var location = barLink.ScreenBounds.Location;
            // Example: an item whose top is at screen Y 100 on a 40px bar gives a menu top of 139.
            location.Y += topBar.Height - 1; // -1 to overlap the border slightly for a seamless look

            var info = new LocationInfoArgs(barLink) { Location = location };

            // Handlers change info.Location in place, and whatever value it holds after they run
            // is used.
            LocationInfoConfigured?.Invoke(this, info);

            return new LocationInfo(info.Location);
        }

        return base.CalcLocationInfo(p);
    }
    public event EventHandler<LocationInfoArgs> LocationInfoConfigured;
}

public record LocationInfoArgs(BarItemLink BarItemLink)
{
    public Point Location { get; set; }
}
