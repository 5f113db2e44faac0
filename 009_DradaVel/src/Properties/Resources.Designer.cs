namespace DradaVel.Properties
{
    /// <summary>
    /// The resources of Resources.resx: the stop icon and the login window's logo.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("DradaVel.Properties.Resources", typeof(Resources).Assembly);

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static System.Drawing.Icon Stop => (System.Drawing.Icon)ResourceManager.GetObject("Stop", Culture);

        internal static System.Drawing.Bitmap ObbenixLogoAbout => (System.Drawing.Bitmap)ResourceManager.GetObject("ObbenixLogoAbout", Culture);
    }
}
