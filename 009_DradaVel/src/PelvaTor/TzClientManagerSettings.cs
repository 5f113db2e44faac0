using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using IxtaVik;

namespace PelvaTor
{
    /// <summary>
    /// The settings of a client program (its XML file in the user's application data): the server
    /// it connects to, the login, the connection tuning, and the saved logins (SLP) per server
    /// address, newest first. A pass key is kept only when the password is to be saved; the
    /// password itself is never written.
    /// </summary>
    public class TzClientManagerSettings : TzSettings
    {
        public string ServerIP { get; set; } = TzTypesSettings.ServerIP;
        public int ServerPort { get; set; } = TzTypesSettings.ServerPort;
        public string ServerAddress { get; set; } = TzTypesSettings.ServerIP;
        public string ServerInstance { get; set; } = string.Empty;
        public string LoginName { get; set; } = string.Empty;
        public string PassKey { get; set; }
        [XmlIgnore]
        public string Password { get; set; } = string.Empty;
        /// <summary>A field, so the certificate choice can take it by reference.</summary>
        public string CertThumbprint;
        public bool UseSSL { get; set; }
        public bool CheckCertRevocation { get; set; }
        public bool IsSysLogin { get; set; }
        public bool IsSSO { get; set; }
        public bool SavePassword { get; set; }
        public bool ClientSelectionOnLogin { get; set; }
        public bool IsAutoLogin { get; set; }
        public bool AllowNonCompatibleLogin { get; set; }
        /// <summary>Seconds the login window waits before an automatic login.</summary>
        public int AutoLoginTimeout { get; set; } = 3;
        public bool CanLoginViaCertificate { get; set; } = true;
        public LoginViewModeEnum LoginViewMode { get; set; }
        public virtual SettingsKind Type { get; set; } = SettingsKind.USER;
        public virtual string LoginApp { get; set; } = "Obbenix";
        public bool KeepAlive { get; set; } = TzTypesSettings.KeepAlive;
        public int KeepAliveTime { get; set; } = TzTypesSettings.KeepAliveTime;
        public int KeepAliveInterval { get; set; } = TzTypesSettings.KeepAliveInterval;
        public bool UseNagleAlgorithm { get; set; } = TzTypesSettings.UseNagleAlgorithm;
        /// <summary>The address a server asked to be reached at instead; empty when none.</summary>
        [XmlIgnore]
        public string RedirectAddress { get; set; }
        [XmlIgnore]
        public bool IsRedirectNeeded => !string.IsNullOrEmpty(RedirectAddress) && RedirectAddress != ServerAddress;
        /// <summary>
        /// The server connection of the client that started this one, which the server reads as
        /// the login's parent connection; empty for a client started on its own.
        /// </summary>
        [XmlIgnore]
        public Guid PID { get; set; } = Guid.Empty;
        public List<SLP> SLPs { get; set; } = new List<SLP>();

        protected override string SettingsPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obbenix", "ObbenixClientSettings.xml");

        /// <summary>The server addresses logged in to, newest first; one empty entry when there are none.</summary>
        public string[] GetServers()
        {
            string[] servers = SLPs.Select(s => s.server).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
            return servers.Length == 0 ? new[] { string.Empty } : servers;
        }

        /// <summary>The logins used on the server, newest first.</summary>
        public IEnumerable<string> GetLogins(string server)
        {
            return SLPs.Where(s => string.Equals(s.server, server, StringComparison.OrdinalIgnoreCase)).Select(s => s.login).Distinct(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Takes the saved login of the user on the server into the settings; false when there is none.</summary>
        public bool UseSLP(string server, string login)
        {
            SLP slp = FindSLP(server, login);
            if (slp == null)
                return false;
            PassKey = slp.passKey;
            CertThumbprint = slp.certThumbprint;
            UseSSL = slp.useSSL;
            IsSysLogin = slp.isSysLogin;
            return true;
        }

        /// <summary>Saves the login of the user on the server, first in the list when toTop; the pass key only when the password is to be saved.</summary>
        public void AddSLP(string server, string login, string passKey, string certThumbprint, bool savePassword, bool useSSL, bool isSysLogin, bool toTop)
        {
            SLP slp = FindSLP(server, login);
            if (slp == null)
            {
                slp = new SLP { server = server, login = login, salt = SLP.GenerateSalt() };
                SLPs.Insert(0, slp);
            }
            else if (toTop)
            {
                SLPs.Remove(slp);
                SLPs.Insert(0, slp);
            }
            slp.passKey = savePassword ? passKey : null;
            slp.certThumbprint = certThumbprint;
            slp.useSSL = useSSL;
            slp.isSysLogin = isSysLogin;
        }

        /// <summary>The port of the named server instance of this machine; the default port when there is no such instance.</summary>
        public int GetServerInstancePort(string instanceName)
        {
            ObbenixInstance instance = TzServerSettings.GetInstances(false, true).Find(i => i.NameIs(instanceName));
            return instance != null ? instance.ServerPort : TzTypesSettings.ServerPort;
        }

        private SLP FindSLP(string server, string login)
        {
            return SLPs.Find(s => string.Equals(s.server, server, StringComparison.OrdinalIgnoreCase) && string.Equals(s.login, login, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>The state of the connection to the server.</summary>
    public enum ConnectionStatus
    {
        UNKNOWN,
        CONNECTED,
        RECONNECTING,
        DISCONNECT,
        DISCONNECT_REQUIRED
    }
}
