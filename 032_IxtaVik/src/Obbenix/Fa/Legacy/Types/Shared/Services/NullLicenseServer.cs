using System.Collections.Generic;
using System.Linq;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Types.Shared.Services
{
    /// <summary>
    /// Stands in where no licence server is available. It refuses: the status is Stopped and no
    /// licence item is ever licensed.
    /// </summary>
    public class NullLicenseServer : ILicenseServer
    {
        /// <summary>
        /// Reports Stopped always: with no licence server there is no licence.
        /// </summary>
        public TzLicenseStatus Status
        {
            get { return TzLicenseStatus.Stopped; }
        }

        /// <summary>
        /// Gets the default license instance.
        /// </summary>
        /// <value>The license instance.</value>
        public ILicenseServerInstance LicenseInstance
        {
            // The same instance is returned every time; CreateLicenseInstance makes new ones
            // instead.
            get { return _defaultInstance; }
        }

        /// <summary>
        /// Returns all license instances that exists (always empty here).
        /// </summary>
        /// <value>All instances.</value>
        public IEnumerable<TzLicenseInstance> AllInstances
        {
            get { return Enumerable.Empty<TzLicenseInstance>(); }
        }

        /// <summary>
        /// Gets or sets if the server is running in demo mode.
        /// </summary>
        /// <value><c>true</c> if demo; otherwise, <c>false</c>.</value>
        public bool IsDemo { get; set; }

        /// <summary>
        /// Creates a new name license instance given a name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>A new license server instance.</returns>
        public ILicenseServerInstance CreateLicenseInstance(string name)
        {
            // The name is ignored, and the new instance is not stored or listed in AllInstances.
            return new NullLicenseServerInstance();
        }

        /// <summary>
        /// Gets the connection string.
        /// </summary>
        /// <returns></returns>
        public string GetConnectionString()
        {
            // There is no store behind this server, so there is nothing to connect to.
            return string.Empty;
        }

        /// <summary>
        /// Gets the license code by path.
        /// </summary>
        /// <param name="fileParh">The file parh.</param>
        /// <returns></returns>
        public string GetLicenseCodeByPath(string fileParh)
        {
            // Returns the same fixed code for any path.
            return "XXXX-XXXX";
        }

        /// <summary>
        /// Refuses: every item of the licence is left unlicensed and the licence is stopped.
        /// </summary>
        public void InitLicense(TzLicenseInstance license, string licenseFileName = null)
        {
            license.Reset();
            license.Status = TzLicenseStatus.Stopped;
        }

        /// <summary>
        /// Resets this the whole license server.
        /// </summary>
        /// <param name="defaultUser">The default user.</param>
        public void Reset(string defaultUser = null)
        {
            // This touches the global license manager, not the instance held here; the default
            // user is ignored.
            TzLicenseManager.LicenseInstance.Status = this.Status;
        }

        /// <summary>
        /// Created once per server, so every caller of LicenseInstance shares it.
        /// </summary>
        private ILicenseServerInstance _defaultInstance = new NullLicenseServerInstance();
    }
}
