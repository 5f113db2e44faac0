// Stand-in for DevExpress.XtraNavBar (the navigation bar's groups and its custom-draw and link-click
// arguments): only what the desktop parts call. The stand-in draws no navigation bar of its own.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraNavBar
{
    public class NavBarGroup : Component
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public bool Expanded { get; set; }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(string caption) { Caption = caption; }

        public string Caption { get; }
    }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }

        public NavBarItemLink Link { get; }
    }

    /// <summary>What a custom-draw handler paints: the element's info, graphics, image and appearance.</summary>
    public class CustomDrawNavBarElementEventArgs : EventArgs
    {
        public CustomDrawNavBarElementEventArgs(ObjectInfoArgs objectInfo, GraphicsCache cache, Image image, AppearanceObject appearance)
        {
            ObjectInfo = objectInfo;
            Cache = cache;
            Image = image;
            Appearance = appearance;
        }

        public ObjectInfoArgs ObjectInfo { get; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public Image Image { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class NavLinkInfoArgs : ObjectInfoArgs
    {
        public NavLinkInfoArgs(NavBarItemLink link) { Link = link; }

        public NavBarItemLink Link { get; }
        public Rectangle ImageRectangle { get; set; }
        public Rectangle CaptionRectangle { get; set; }
    }
}
