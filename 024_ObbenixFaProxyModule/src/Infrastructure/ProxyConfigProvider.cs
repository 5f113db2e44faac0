/*
 * Supplies the reverse proxy with its routes and clusters, pointing both clusters at the legacy
 * REST API address that service discovery reports. GetConfig builds the config on its first call
 * under a lock and then returns that cached instance. RefreshIfLegacyUrlChanged, which the startup
 * middleware calls on every request, compares the discovered address with the one stored in the
 * cached config. If they differ, it swaps in a new config and cancels the old one's change token
 * so the proxy reloads. ProxySettings must be set before GetConfig is called.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Extensions.Primitives;
using Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;
using Yarp.ReverseProxy.Configuration;

namespace Obbenix.Fa.Proxy.Module.Infrastructure;

internal class ProxyConfigProvider : IProxyConfigProvider
{
    private IServiceDiscovery _serviceDiscovery;
    private CustomProxyConfig _config;
    /// <summary>
    /// Guards _config so that the lazy build in GetConfig and the swap in RefreshIfLegacyUrlChanged
    /// cannot interleave and build two configs.
    /// </summary>
    private readonly object _lock = new();

    public ProxyConfigProvider(IServiceDiscovery serviceDiscovery)
    {
        _serviceDiscovery = serviceDiscovery;
    }

    public TcpProxySettings ProxySettings { get; set; }

    public IProxyConfig GetConfig()
    {
        // ProxySettings is not read here, but an unset value is treated as a configuration error
        // before any config is handed out.
        if (ProxySettings is null)
        {
            throw new ApplicationException("Proxy Settings not configured.");
        }

        lock (_lock)
        {
            // The config is built on the first call only; later calls return the same instance
            // until a refresh replaces it.
            return _config ??= CreateConfig(GetLegacyUrl());
        }
    }

    /// <summary>
    /// Rebuilds the proxy config when the legacy server's REST API address has changed since it was
    /// last built, and signals the change through the old config's <see cref="IProxyConfig.ChangeToken"/>.
    /// </summary>
    public void RefreshIfLegacyUrlChanged()
    {
        CustomProxyConfig current;
        lock (_lock)
        {
            if (_config is null)
            {
                // There is nothing to refresh before the first config has been requested, because
                // GetConfig reads the current address at that point.
                return;
            }

            var url = GetLegacyUrl();
            // This is an ordinal string comparison, so a trailing slash or a change in case counts
            // as a move and triggers a rebuild.
            if (url == _config.LegacyUrl)
            {
                return;
            }

            current = _config;
            _config = CreateConfig(url);
        }

        // Cancelling runs the token's registered callbacks synchronously. Doing it after the lock
        // is released keeps them outside the critical section, and by then _config already holds
        // the new instance they will fetch.
        current.SignalChange();
    }

    private static CustomProxyConfig CreateConfig(string legacyUrl)
    {
        // Both routes and both clusters point at the same legacy address; the routes differ only
        // in their path pattern and Order.
        var routes = new[]
        {
            new RouteConfig()
            {
                RouteId = "UI",
                ClusterId = "uiCluster",
                Match = new RouteMatch()
                {
                    Path = "/{**catch-all}"
                },
                Order = 1
            },
            new RouteConfig()
            {
                RouteId = "ApiV1",
                ClusterId = "legacyApiCluster",
                Match = new RouteMatch()
                {
                    Path = "/api/v1/{**catch-all}"
                },
                Order = 2
            }
        };

        var clusters = new[]
        {
            new ClusterConfig()
            {
                ClusterId = "uiCluster",
                HttpClient = new HttpClientConfig()
                {
                    DangerousAcceptAnyServerCertificate = false,
                },
                Destinations = new Dictionary<string, DestinationConfig>
                {
                    { "uiDestination", new DestinationConfig() { Address = legacyUrl } }
                }
            },
            new ClusterConfig()
            {
                ClusterId = "legacyApiCluster",
                HttpClient = new HttpClientConfig()
                {
                    DangerousAcceptAnyServerCertificate = false,
                },
                Destinations = new Dictionary<string, DestinationConfig>
                {
                    { "apiV1Destination", new DestinationConfig() { Address = legacyUrl } }
                }
            }
        };
        // The address is stored with the config so that RefreshIfLegacyUrlChanged can detect a
        // move.
        return new CustomProxyConfig(legacyUrl, routes, clusters);
    }

    private string GetLegacyUrl()
    {
        return _serviceDiscovery.GetLegacyRestApiServerUrl();
    }

    /// <summary>
    /// An immutable snapshot with its own token source; its token fires once, when this snapshot is
    /// superseded.
    /// </summary>
    private class CustomProxyConfig : IProxyConfig
    {
        private readonly CancellationTokenSource _changeTokenSource = new();

        public CustomProxyConfig(string legacyUrl, IReadOnlyList<RouteConfig> routes, IReadOnlyList<ClusterConfig> clusters)
        {
            LegacyUrl = legacyUrl;
            Routes = routes;
            Clusters = clusters;
            ChangeToken = new CancellationChangeToken(_changeTokenSource.Token);
        }

        public string LegacyUrl { get; }
        public IReadOnlyList<RouteConfig> Routes { get; }
        public IReadOnlyList<ClusterConfig> Clusters { get; }
        public IChangeToken ChangeToken { get; }

        public void SignalChange()
        {
            _changeTokenSource.Cancel();
        }
    }

}
