/*
 * Stores, reads and deletes a license string in the Windows registry, with one key for each
 * assembly. Each public method resolves the root key from Root through GetRoot, builds the
 * assembly's path with GetAssemblySubKey, then works on the value named by lmskey under that path.
 * Root is read again on every call, so changing it redirects later calls; it starts at the current
 * user hive.
 */
using System.Reflection;
using Microsoft.Win32;

namespace Torsavex.Licensing
{
    internal partial class RegistryKeys
    {
        #region Class Data Members
        private RegistryHive hive;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value that describes the hive at which 
        /// licenses will be stored.
        /// </summary>
        /// <value>
        /// A Microsoft.Win32.RegistryHive value that represents the  
        /// root registry key where licenses will be stored.
        /// </value>
        public RegistryHive Root
        {
            get { return hive; }
            set { hive = value; }
        }
        #endregion

        #region Instance Constructors
        /// <summary>
        /// Public class constructor
        /// </summary>
        public RegistryKeys()
        {
            // Default hive, used until Root is assigned.
            hive = RegistryHive.CurrentUser;
        }
        #endregion

        #region Public Instance Methods
        public void CreateLicenseKey(Assembly assmebly, string license)
        {
            RegistryKey root = GetRoot(Root);

            var subKey = GetAssemblySubKey(assmebly);

            // CreateSubKey opens the key if it already exists, so a second call replaces the
            // stored license instead of failing.
            var lmsKey = root.CreateSubKey(subKey);
            lmsKey.SetValue(lmskey, license);
        }

        public string GetLicenseKey(Assembly assmebly)
        {
            RegistryKey root = GetRoot(Root);
            var subKey = GetAssemblySubKey(assmebly);

            var lsmKey = root.OpenSubKey(subKey);
            // The as cast gives null when the value is absent or is not a string.
            return lsmKey.GetValue(lmskey) as string;
        }

        public void DeleteLicenseKey(Assembly assmebly)
        {
            RegistryKey root = GetRoot(Root);

            var subKey = GetAssemblySubKey(assmebly);

            // Only the assembly's own key is removed; the parent keys above it in the path are
            // left in place.
            root.DeleteSubKey(subKey);
        }
        #endregion

        #region Protected Instance Methods
        /// <summary>
        /// The path starts at SoftwareSubKey and adds the company, then the product. For example,
        /// company C and product P give SoftwareSubKey\C\P, and with no product attribute the
        /// assembly's simple name takes the place of P.
        /// </summary>
        protected virtual string GetAssemblySubKey(Assembly assembly)
        {
            string subKey = SoftwareSubKey;

            object[] attributes = assembly.GetCustomAttributes(
                typeof(AssemblyCompanyAttribute), false);

            if ((attributes.Length > 0) && (null != ((AssemblyCompanyAttribute)attributes[0])))
                subKey = string.Concat(subKey, @"\", 
                    ((AssemblyCompanyAttribute)attributes[0]).Company);

            attributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);

            // A product attribute with an empty Product appends nothing, so the path stops after
            // the company part.
            if (0 == attributes.Length)
                subKey = string.Concat(subKey, @"\", assembly.GetName().Name);
            else if ((null != ((AssemblyProductAttribute)attributes[0])) &&
                string.Empty != ((AssemblyProductAttribute)attributes[0]).Product)
                subKey = string.Concat(subKey, @"\", 
                    ((AssemblyProductAttribute)attributes[0]).Product);

            return subKey;
        }
        #endregion

        #region Private Class Methods
        private static RegistryKey GetRoot(RegistryHive hive)
        {
            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    return Registry.ClassesRoot;

                case RegistryHive.CurrentUser:
                    return Registry.CurrentUser;

                case RegistryHive.LocalMachine:
                    return Registry.LocalMachine;

                case RegistryHive.Users:
                    return Registry.Users;

                case RegistryHive.PerformanceData:
                    return Registry.PerformanceData;

                // CurrentConfig and any unlisted hive both map to the current user root.
                case RegistryHive.CurrentConfig:
                    return Registry.CurrentUser;

                default:
                    return Registry.CurrentUser;
            }
        }
        #endregion

        #region Class Fields 
        /// <summary>
        /// Name of the registry value that holds the license text.
        /// </summary>
        private static string lmskey = "License";
        #endregion
    }
}
