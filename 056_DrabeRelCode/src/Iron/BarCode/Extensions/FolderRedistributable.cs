using System;
using System.IO;
using System.Reflection;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Describes a resource folder by its path alone. The same path string serves as
    /// UniqueIdentifier, Name and ActualPath.
    /// </summary>
    internal class FolderRedistributable : mkoufm
    {
        private readonly string uniqueIdentifier;
        /// <summary>
        /// Gets the Assembly.
        /// </summary>
        /// <value>
        /// The assembly.
        /// </value>
        public Assembly Assembly
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        public string UniqueIdentifier
        {
            get
            {
                return uniqueIdentifier;
            }
        }

        /// <summary>
        /// Gets the name of the directory where this redistributable should be deployed.
        /// </summary>
        public virtual string ActualPath
        {
            get
            {
                return Path;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this <see cref="FolderRedistributable"/> is deployed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if deployed; otherwise, <c>false</c>.
        /// </value>
        public bool IsDeployed
        {
            get
            {
                // Deployed means only that the directory exists right now. Its contents are not
                // checked, so a partly filled folder still counts as deployed.
                return Directory.Exists(Path);
            }
        }
        /// <summary>
        /// Gets the redistributable name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return Path;
            }
        }
        private readonly string path;
        /// <summary>
        /// Gets a physical file.
        /// </summary>
        public string Path
        {
            get
            {
                return path;
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="FolderRedistributable"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        public FolderRedistributable(string path)
        {
            // Identifier and path are always the same string, so two instances built from one path
            // share an identifier. A null path is accepted here.
            uniqueIdentifier = path;
            this.path = path;
        }

        /// <summary>
        /// Cleans up this instance.
        /// </summary>
        public void Cleanup()
        {

        }

        /// <summary>
        /// Deploys this redistributable.
        /// </summary>
        public void Deploy()
        {

        }

        /// <summary>
        /// Provides details of the exception
        /// </summary>
        public string ExceptionDetails(Exception exception)
        {
            // The exception message is embedded in fixed text. Because more and severity are
            // non-empty, LogFormatter always takes its full formatting path. A null exception
            // throws NullReferenceException.
            var message = mkoutv.njytvz(3934) + Path + mkoutv.njytvz(3955) + exception.Message + mkoutv.njytvz(3958);
            var more = mkoutv.njytvz(3851);
            var severity = mkoutv.njytvz(3886);
            var log =  LogFormatter.Format(message, more, severity);
            return log;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // A null path yields fixed text, so ToString never returns null.
            if (Path == null) return mkoutv.njytvz(3884);
            return Path ?? "";
        }
    }
}
