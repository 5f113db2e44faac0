namespace Obbenix.Fa.Client.Views.Interfaces
{
    /// <summary>
    /// A view with a bar of its own, shown in its standalone bar dock, that can take in the items of
    /// a child view's bar. BarsMerged tells a host that the view's bar changed and may be merged again.
    /// </summary>
    public interface IBarView
    {
        StandaloneBarDockControl StandaloneBar { get; }

        Bar Bar { get; }

        event EventHandler BarsMerged;

        void OnMergeBars();
    }

    public static class BarViewExtensions
    {
        /// <summary>
        /// Shows the source's bar items in the target's bar (after its own), replacing an earlier merge,
        /// and raises the target's BarsMerged so that its own host merges again.
        /// </summary>
        public static void MergeBars(this IBarView view, IBarView source, IBarView target)
        {
            target.Bar.UnMerge();
            target.Bar.Merge(source.Bar);
            target.OnMergeBars();
        }
    }
}
