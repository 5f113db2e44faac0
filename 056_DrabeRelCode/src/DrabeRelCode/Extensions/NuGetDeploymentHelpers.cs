namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Service class to help resolve <see cref="IronSoftware.Deployment.NuGetDeployment"/>.
    /// </summary>
    internal sealed class NuGetDeploymentHelpers : INuGetDeploymentResolver
    {
        private readonly string nugetId;

        private readonly string nugetVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="NuGetDeploymentHelpers"/> class.
        /// </summary>
        /// <param name="nugetId">String NuGet package ID.</param>
        /// <param name="nugetVersion">String NuGet version. </param>
        public NuGetDeploymentHelpers(string nugetId, string nugetVersion)
        {
            this.nugetId = nugetId;
            this.nugetVersion = nugetVersion;
        }

        /// <summary>
        /// Resolve possible NuGet deployments.
        /// </summary>
        /// <param name="rootPath">The path to make working directory.</param>
        /// <returns>Enumerable of NuGet deployments.</returns>
        public IEnumerable<NuGetBaseDeployment> Resolve(string rootPath)
        {
            if (string.IsNullOrWhiteSpace(rootPath))
            {
                throw new ArgumentException("Invalid root path", nameof(rootPath));
            }

            var nugetDeployment = new IronSoftware.Deployment.NuGetDeployment(
                this.nugetId + "." + DeploymentPlatform.GetRuntimeSuffix(),
                this.nugetVersion);

            yield return nugetDeployment;
        }
    }
}
