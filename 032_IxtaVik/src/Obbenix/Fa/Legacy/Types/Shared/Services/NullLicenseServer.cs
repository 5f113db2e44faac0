using System.Collections.Generic;
using System.Linq;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Types.Shared.Services
{
    /// <summary>
    /// Implementation that handles automatically all licenses request. It's useful for testcases that do not
    /// want to handle licenses.
    /// </summary>
    public class NullLicenseServer : ILicenseServer
    {
        /// <summary>
        /// Return Normal always (i.e for demo or full users)
        /// </summary>
        public TzLicenseStatus Status
        {
            // Always reports Normal, whatever IsDemo holds.
            get { return TzLicenseStatus.Normal; }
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
        /// Initializes the license.
        /// </summary>
        /// <param name="license">The license.</param>
        /// <param name="licenseFileName">Name of the license file.</param>
        public void InitLicense(TzLicenseInstance license, string licenseFileName = null)
        {
            // Setup all items with value 1000 so all restrictions are OK
            foreach (object value in license.AllLicenseItems.Values)
            {
                // Values that are not license items are skipped.
                TzLicenseItemBase item = value as TzLicenseItemBase;

                if (item != null)
                {
                    item.Licensed = true;
                    // Each item is licensed under its own code with a limit of 1000, and each of
                    // its headers gets the same limit.
                    item.SetRestriction(item.Code, 1000);

                    // In this case, just set restriction to all available headers
                    if (item.LicenseHeaders != null)
                    {
                        foreach (string header in item.LicenseHeaders)
                        {
                            item.SetRestriction(header, 1000);
                        }
                    }
                }
            }

            // Each time is inited, we setup the status in normal (i.e full version or demo, but normal version)
            license.Status = TzLicenseStatus.Normal;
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
