namespace TelbeNix.Properties
{
    /// <summary>
    /// The resources of Resources.resx: the admin screens' icons and images.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("TelbeNix.Properties.Resources", typeof(Resources).Assembly);

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static System.Drawing.Bitmap Aorum => (System.Drawing.Bitmap)ResourceManager.GetObject("Aorum", Culture);
        internal static System.Drawing.Icon Choose => (System.Drawing.Icon)ResourceManager.GetObject("Choose", Culture);
        internal static System.Drawing.Icon Delete => (System.Drawing.Icon)ResourceManager.GetObject("Delete", Culture);
        internal static System.Drawing.Bitmap docuware1 => (System.Drawing.Bitmap)ResourceManager.GetObject("docuware1", Culture);
        internal static System.Drawing.Bitmap downArrow => (System.Drawing.Bitmap)ResourceManager.GetObject("downArrow", Culture);
        internal static System.Drawing.Icon GroupClosed => (System.Drawing.Icon)ResourceManager.GetObject("GroupClosed", Culture);
        internal static System.Drawing.Icon MFiles => (System.Drawing.Icon)ResourceManager.GetObject("MFiles", Culture);
        internal static System.Drawing.Icon Obbenix => (System.Drawing.Icon)ResourceManager.GetObject("Obbenix", Culture);
        internal static System.Drawing.Bitmap print => (System.Drawing.Bitmap)ResourceManager.GetObject("print", Culture);
        internal static System.Drawing.Bitmap Question => (System.Drawing.Bitmap)ResourceManager.GetObject("Question", Culture);
        internal static System.Drawing.Icon Report => (System.Drawing.Icon)ResourceManager.GetObject("Report", Culture);
        internal static System.Drawing.Bitmap automationDone => (System.Drawing.Bitmap)ResourceManager.GetObject("automationDone", Culture);
        internal static System.Drawing.Bitmap automationError => (System.Drawing.Bitmap)ResourceManager.GetObject("automationError", Culture);
        internal static System.Drawing.Bitmap automationExecuting => (System.Drawing.Bitmap)ResourceManager.GetObject("automationExecuting", Culture);
        internal static System.Drawing.Bitmap automationRun => (System.Drawing.Bitmap)ResourceManager.GetObject("automationRun", Culture);
        internal static System.Drawing.Bitmap automationStop => (System.Drawing.Bitmap)ResourceManager.GetObject("automationStop", Culture);
        internal static System.Drawing.Bitmap Running => (System.Drawing.Bitmap)ResourceManager.GetObject("Running", Culture);
        internal static System.Drawing.Bitmap save => (System.Drawing.Bitmap)ResourceManager.GetObject("save", Culture);
        internal static System.Drawing.Icon SortDown => (System.Drawing.Icon)ResourceManager.GetObject("SortDown", Culture);
        internal static System.Drawing.Icon SortUp => (System.Drawing.Icon)ResourceManager.GetObject("SortUp", Culture);
        internal static System.Drawing.Bitmap Stopped => (System.Drawing.Bitmap)ResourceManager.GetObject("Stopped", Culture);
        internal static System.Drawing.Bitmap therefore_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("therefore_32", Culture);
        internal static System.Drawing.Bitmap upArrow => (System.Drawing.Bitmap)ResourceManager.GetObject("upArrow", Culture);
        internal static System.Drawing.Icon Xls => (System.Drawing.Icon)ResourceManager.GetObject("Xls", Culture);
        internal static System.Drawing.Bitmap Zoom_in => (System.Drawing.Bitmap)ResourceManager.GetObject("Zoom_in", Culture);
        internal static System.Drawing.Bitmap Zoom_out => (System.Drawing.Bitmap)ResourceManager.GetObject("Zoom_out", Culture);
        internal static System.Drawing.Bitmap kendox => (System.Drawing.Bitmap)ResourceManager.GetObject("kendox", Culture);
        internal static System.Drawing.Bitmap sharepoint => (System.Drawing.Bitmap)ResourceManager.GetObject("sharepoint", Culture);
        internal static System.Drawing.Bitmap elo => (System.Drawing.Bitmap)ResourceManager.GetObject("elo", Culture);
        internal static System.Drawing.Icon NavClient => (System.Drawing.Icon)ResourceManager.GetObject("NavClient", Culture);
        internal static System.Drawing.Icon NavGeneralLedger => (System.Drawing.Icon)ResourceManager.GetObject("NavGeneralLedger", Culture);
        internal static System.Drawing.Icon NavPayables => (System.Drawing.Icon)ResourceManager.GetObject("NavPayables", Culture);
        internal static System.Drawing.Icon NavReceivables => (System.Drawing.Icon)ResourceManager.GetObject("NavReceivables", Culture);
        internal static System.Drawing.Icon NavSystemReporting => (System.Drawing.Icon)ResourceManager.GetObject("NavSystemReporting", Culture);
    }
}
