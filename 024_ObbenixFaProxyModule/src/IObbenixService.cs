namespace Obbenix.Fa.Proxy.Module
{
    /// <summary>
    /// The service of the proxy module that the host names by an alias (034 ObbenixAppHostBuilder,
    /// "using IObbenixService = ..."); no caller takes a member of it.
    /// </summary>
    public interface IObbenixService
    {
    }
}
