using System.DirectoryServices;
using System.Threading;

namespace TelbeNix.UserManagement
{
    /// <summary>
    /// The computers of the local network, as the Windows network (the WinNT directory provider)
    /// lists them per domain or workgroup. Where no such network is, the listing throws.
    /// </summary>
    public class NetworkBrowser
    {
        public List<string> GetNetworkComputers(CancellationToken token)
        {
            var computers = new List<string>();
            using (var root = new DirectoryEntry("WinNT:"))
            {
                foreach (DirectoryEntry domain in root.Children)
                {
                    using (domain)
                    {
                        foreach (DirectoryEntry computer in domain.Children)
                        {
                            using (computer)
                            {
                                token.ThrowIfCancellationRequested();
                                if (computer.SchemaClassName == "Computer")
                                    computers.Add(computer.Name);
                            }
                        }
                    }
                }
            }
            return computers;
        }
    }
}
