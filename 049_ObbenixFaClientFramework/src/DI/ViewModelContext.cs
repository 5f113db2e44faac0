namespace Obbenix.Fa.Client.Framework.DI;

/// <summary>
/// The view models' access to the process-wide service provider (registered through
/// ServiceProviderExtentions.RegisterServiceProvider) as a plain IServiceProvider.
/// </summary>
public static class ViewModelContext
{
    public static IServiceProvider ServiceProvider { get; } = new RegisteredServiceProvider();

    private sealed class RegisteredServiceProvider : IServiceProvider
    {
        public object? GetService(Type serviceType) => ServiceProviderExtentions.GetService(serviceType);
    }
}
