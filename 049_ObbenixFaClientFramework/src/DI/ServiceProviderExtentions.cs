/*
 * Holds one process-wide ServiceProvider behind static methods, so services can be resolved
 * without injection. A factory is registered once, and the provider is built from it lazily on the
 * first resolve. Unregistering disposes the provider, after which a new factory may be registered.
 * The extension overloads on object ignore their target and forward to the static methods.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;

namespace Obbenix.Fa.Client.Framework.DI;

public static class ServiceProviderExtentions
{
    private static readonly object      _sync = new object();
    private static ServiceProvider?     _serviceProvider;
    private static Func<ServiceProvider?> _serviceProviderFactory;


    public static void RegisterServiceProvider(Func<ServiceProvider?> serviceProviderFactory)
    {
        lock (_sync)
        {
            if (_serviceProviderFactory != null)
            {
                // A second registration without an unregister in between throws.
                throw new ApplicationException("Service provider already registered");
            }

            _serviceProviderFactory = serviceProviderFactory;
        }
    }


    public static void UnregisterServiceProvider()
    {
        ServiceProvider? sp;

        lock (_sync)
        {
            _serviceProviderFactory = null!;
            sp                      = _serviceProvider;
            _serviceProvider        = null;
        }

        if (sp != null)
        {
            // Disposal runs on a pool thread, and this call blocks until it finishes.
            Task.Run(async () =>
            {
                await sp.DisposeAsync().ConfigureAwait(false);
            }).GetAwaiter().GetResult();
        }
    }

    private static void CheckServiceProvider()
    {
        lock (_sync)
        {
            // Lazy initialization
            if (_serviceProvider == null && _serviceProviderFactory != null)
            {
                _serviceProvider = _serviceProviderFactory();
            }
        }

        // Throws when no factory was registered or when the factory returned null.
        if (_serviceProvider == null)
        {
            throw new Exception("Please register service provider");
        }
    }

    public static T GetRequiredService<T>(this object _)
    {
        return (T)GetRequiredService(typeof(T));
    }

    public static T? GetService<T>(this object _)
    {
        return (T)GetService(typeof(T))!;
    }

    public static object GetRequiredService(this object _, Type type)
    {
        return GetRequiredService(type);
    }

    public static T GetRequiredService<T>()
    {
        return (T)GetRequiredService(typeof(T));
    }

    public static object GetRequiredService(Type type)
    {
        CheckServiceProvider();

        object?           result = _serviceProvider?.GetService(type);

        if (result == null)
        {
            throw new Exception($"Please register service '{type.FullName}'");
        }

        return result;
    }

    public static object? GetService(Type type)
    {
        // In design mode the provider is not created here, so the result stays null unless an
        // earlier call created it.
        if (ServiceProviderSettings.IsRuntimeMode)
        {
            CheckServiceProvider();
        }

        return _serviceProvider?.GetService(type);
    }

    public static object CreateInstance(Type type)
    {
        CheckServiceProvider();

        // ActivatorUtilities builds the type even when it is not registered, taking constructor
        // arguments from the provider where it can.
        return ActivatorUtilities.CreateInstance(_serviceProvider!, type);
    }
}
