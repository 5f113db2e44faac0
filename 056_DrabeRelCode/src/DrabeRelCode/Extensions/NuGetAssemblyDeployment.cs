namespace DrabeRelCode.Extensions
{
    using System;
    using System.IO;

    /// <summary>
    /// NuGet deployment implementing <see cref="NuGetBaseDeployment"/> for an existing assembly.
    /// This class represents single DLL deployment to process.
    /// </summary>
    internal sealed class NuGetAssemblyDeployment : NuGetBaseDeployment
    {
        /// <summary>
        /// Gets a string value of base temp directory.
        /// </summary>
        public string BaseTempDirectory { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this deployment item is deployed.
        /// </summary>
        public bool IsDeployed
        {
            get
            {
                return File.Exists(this.Path);
            }
        }

        /// <summary>
        /// Gets name of deployment item such as the assembly name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.Path;
            }
        }

        /// <summary>
        /// Gets a string value of full absolute path to the file deployed.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NuGetAssemblyDeployment"/> class.
        /// </summary>
        /// <param name="assemblyPath">Absolute or relative path to existing assembly.</param>
        public NuGetAssemblyDeployment(string assemblyPath)
        {
            this.BaseTempDirectory = assemblyPath;
            this.Path = assemblyPath;
        }

        /// <summary>
        /// Nothing to clean up for an existing assembly.
        /// </summary>
        public void Cleanup()
        {
        }

        /// <summary>
        /// Nothing to deploy for an existing assembly.
        /// </summary>
        /// <param name="directory">Base directory</param>
        /// <param name="download">True enabled automatic download, false for just take locally available files.</param>
        public void Deploy(string directory, bool download)
        {
        }

        /// <summary>
        /// See <see cref="object.ToString"/>.
        /// </summary>
        /// <returns>String value of <see cref="Name"/>.</returns>
        public override string ToString()
        {
            var name = this.Name;
            if (name == null)
            {
                name = string.Empty;
            }

            return name;
        }
    }
}
