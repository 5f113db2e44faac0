using System.Linq;

namespace IronSoftware.Deployment
{
    /// <summary>
    /// Provides methods to determine the specific version of a NuGet package.
    /// </summary>
    internal abstract class BaseVersionFactory : Iron.BarCode.Extensions.orrasi
    {
		public abstract string GetPackageName();

		public abstract string GetPackageVersion();

		/// <summary>
		/// Determines the version of a NuGet package.
		/// </summary>
		/// <returns>The version of the specified NuGet package.</returns>
		/// <exception cref="Iron.BarCode.Extensions.orrasp">Thrown when the package version cannot be found.</exception>
		public System.Version GetVersion()
		{
			string version = GetPackageVersion();

			var versionCore = version
				.Split('+')
					.FirstOrDefault();
			if (string.IsNullOrWhiteSpace(versionCore)) throw new Iron.BarCode.Extensions.orrasp("Unable to determine version from NuGet package!");

			var parts = versionCore
						.Split('.');
			if (parts.Length < 3) throw new Iron.BarCode.Extensions.orrasp("Unable to determine semantic version from NuGet package!");

			// Assign the version values to the major, minor, and patch variables
			var major = int.Parse(parts[0]);
			var minor = int.Parse(parts[1]);
			var build = 0; // default to zero
			var patch = int.Parse(parts[2]);
			var version2 = new System.Version(major, minor, build, patch);
			return version2;
		}
    }

}
