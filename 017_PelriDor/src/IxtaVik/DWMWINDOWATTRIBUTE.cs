namespace IxtaVik
{
    /// <summary>
    /// The window attribute numbers of dwmapi's DwmSetWindowAttribute (045 names them in
    /// Obbenix.Fa.Client.Views.Common); none is named here.
    /// </summary>
    public enum DWMWINDOWATTRIBUTE
    {
    }
}
