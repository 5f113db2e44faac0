namespace Obbenix.Fa.Legacy.Types.Windows.Properties
{
    /// <summary>
    /// The resources of Resources.resx: the program's window icon.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("Obbenix.Fa.Legacy.Types.Windows.Properties.Resources", typeof(Resources).Assembly);

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static System.Drawing.Icon Obbenix_32x32_32bit => (System.Drawing.Icon)ResourceManager.GetObject("Obbenix_32x32_32bit", Culture);
    }
}
