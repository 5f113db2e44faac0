/*
 * Names which group of settings is meant, lets XML serialization of settings be overridden per
 * key, and gives a read-only view of server settings: connection timing, SQL pooling and timeouts,
 * logging, user limits and the list of instances. Every IServerSettings member is get-only apart
 * from GetServerPorts, so callers can read settings but cannot change them through this interface.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxtaVik
{
    public enum SettingsKind
    {
        USER = 0,
        SYS = 1,
        ALL = 2,
        /// <summary>The settings of the XML wizard (TelbeNix.TzXMLWizardSettings).</summary>
        ObbenixXMLWizard = 3,
        // The names the login window uses.
        Standard = USER,
        System = SYS,
    }

    public interface IXmlAttributeOverrides
    {
        /// <summary>
        /// XmlAttributeOverrides is the System.Xml.Serialization object handed to an XmlSerializer
        /// to change how types serialize; an implementer adds its entries to the instance passed
        /// in, and keys may be empty.
        /// </summary>
        void SetXMLOverrides(XmlAttributeOverrides overrides, params TzSettingsKey[] keys);
    }

    public interface IServerSettings
    {
        int AbortDelay { get; }
        int DropDelay { get; }
        ObbenixInstance Current { get; }
        bool KeepAlive { get; }
        int KeepAliveTime { get; }
        int KeepAliveInterval { get; }
        bool UseNagleAlgorithm { get; }
        int LogInterval { get; }
        string MasterPassword { get; }
        int MaxLogSize { get; }
        int MaxRecentClients { get; }
        int MaxUsers { get; }
        int MaxVisibleCommands { get; }
        int MinVisibleCommands { get; }
        int ReceiveDataInitTimeout { get; }
        byte QueryCompression { get; }
        int RestoreDelay { get; }
        int ReverseSelectionCount { get; }
        int SqlConnectRetryCount { get; }
        int SqlConnectRetryInterval { get; }
        int SqlConnectTimeout { get; }
        int SqlFreeSpaceFactor { get; }
        int SqlLockTimeout { get; }
        int SqlMaxPoolSize { get; }
        bool SqlPooling { get; }
        int SqlStatementTimeout { get; }
        int StartingInterval { get; }
        int StartingPeriod { get; }
        int SysCmdWaitDelay { get; }
        bool UseHiddenTasks { get; }
        bool UseDMSPendingDocuments { get; }
        int WorkingSetSize { get; }
        List<ObbenixInstance> Instances { get; }
        /// <summary>
        /// Because ports is params, calling this with no arguments passes an empty array.
        /// </summary>
        ushort[] GetServerPorts(params ushort[] ports);
    }
}
