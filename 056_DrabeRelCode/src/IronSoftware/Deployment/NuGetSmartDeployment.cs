namespace IronSoftware.Deployment
{
    using DrabeRelCode.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// NuGet Smart Deployment class exposes set of strategies to deploy locally.
    /// </summary>
    internal class NuGetSmartDeployment : NuGetBaseDeployment, IDeploymentSingle
    {
        private NuGetBaseDeployment resultDeployment = null;

        private readonly string id;

        // This field represents temp folder to build
        private readonly string tempPath;

        /// <summary>
        /// Gets the list of NuGet deployments.
        /// </summary>
        public List<NuGetBaseDeployment> Deployments { get; private set; }

        /// <summary>
        /// Gets a value indicating whether current item is deployed.
        /// </summary>
        public bool IsDeployed
        {
            get
            {
                return resultDeployment != null;
            }
        }

        /// <summary>
        /// Gets the name of current deployment item.
        /// </summary>
        public string Name
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Gets the absolute path for deployed item.
        /// </summary>
        public string Path
        {
            get
            {
                return resultDeployment?.Path;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NuGetSmartDeployment"/> class.
        /// </summary>
        /// <param name="id">NuGet package ID to search.</param>
        /// <param name="version">NuGet package version to search.</param>
        /// <param name="path">Path to make working directory.</param>
        public NuGetSmartDeployment(string id, string version, string path)
        {
            if (string.IsNullOrWhiteSpace(id))
            {
                throw new ArgumentException("Invalid NuGet package ID", nameof(id));
            }

            this.id = id;
            this.tempPath = path;
            var deploymentHelper = new DrabeRelCode.Extensions.NuGetDeploymentHelpers(id, version);
            this.Deployments = deploymentHelper.Resolve(path).ToList();
            this.resultDeployment = null;
        }

        /// <summary>
        /// Clean-up all related deployments.
        /// </summary>
        public void Cleanup()
        {
            var exceptions = new List<Exception>();

            foreach (NuGetDeployment deployment in Deployments)
            {
                try
                {
                    deployment.Cleanup();
                }
                catch (Exception e)
                {
                    exceptions.Add(e);
                }
            }

            if (exceptions.Any())
            {
                throw new AggregateException(exceptions);
            }
        }

        /// <summary>
        /// Deploy first succeed strategy and exit the method.
        /// </summary>
        /// <param name="directory">Base directory</param>
        /// <param name="download">True enabled automatic download, false for just take locally available files.</param>
        public void Deploy(string directory, bool download)
        {
            Exception lastException = null;
            foreach (NuGetDeployment deployment in Deployments)
            {
                try
                {
                    Logger.Log($"Attempting NuGet package '{this.id}' deployment using '{deployment}'", ConsoleColor.DarkYellow);
                    deployment.Deploy(directory, download);
                    resultDeployment = deployment;

                    return;
                }
                catch (Exception exception)
                {
                    if (lastException == null)
                    {
                        lastException = exception;
                    }

                    Logger.Log($"Failed to deploy NuGet package '{deployment}'", exception, ConsoleColor.DarkRed);
                }
            }

            // Throw if nothing is good
            if (lastException != null)
            {
                throw lastException;
            }
        }

        public override string ToString()
        {
            return $"NuGet packages ({string.Join(", ", Deployments.Select(x => x.ToString()))}) with folder '{this.tempPath}'";
        }
    }
}
