namespace Obbenix.Fa.Client.Views.Common.Controls
{
    /// <summary>
    /// TileDisplayMode veriyor ClickableButtons or Overview.
    /// </summary>
    public enum TileDisplayMode
    {
        /// <summary>
        /// Pill as a view type.
        /// </summary>
        Overview,        
        /// <summary>
        /// Pill as a button.
        /// </summary>
        ClickableButtons
    }

    /// <summary>
    /// Clicked and selected share one signature.
    /// </summary>
    public delegate void PillClickedEventHandler(object sender, PillEventArgs e);
    public delegate void PillSelectedEventHandler(object sender, PillEventArgs e);
    /// <summary>
    /// Unlike the other two, this handler gets no PillEventArgs, only the sender.
    /// </summary>
    public delegate void PillUnselectedEventHandler(object sender);
}
