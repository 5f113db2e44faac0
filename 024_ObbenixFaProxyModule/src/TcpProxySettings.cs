/*
 * Mutable settings that the configure delegate passed to UseProxyModule fills in, shared by the
 * config provider and the TcpHost. StartAsync copies the listen and target values into the TcpHost
 * on each start.
 */
using System;

namespace Obbenix.Fa.Proxy.Module
{
    public class TcpProxySettings
    {
        public string ProxyListenAddress { get; set; }
        public ushort ProxyListenPort { get; set; }
        public ushort ServerPort { get; set; }
        public ushort RestApiPort { get; set; }
        public ushort? LegacyRestApiPort { get; set; }
        public string LegacyRestApiAddress { get; set; }
        public bool IsRestHttps { get; set; }
        public string CertThumbprint { get; set; }
        public bool CheckCertRevocation { get; set; }
        public bool AllowCertificateLogin { get; set; }
        public string CertificateLoginField { get; set; }
        public string CertificateLoginRegex { get; set; }
        public int ReceiveDataInitTimeout { get; set; }
        public string ApiSecretKey { get; set; }

        /// <summary>
        /// UseProxyModule sets this to run RestartAsync, which reruns the configure delegate on
        /// this same instance; it is null until then.
        /// </summary>
        public Action OnRestartNeeded { get; set; }
    }
}
