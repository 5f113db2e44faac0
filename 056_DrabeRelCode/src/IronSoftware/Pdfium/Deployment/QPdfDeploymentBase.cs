/*
 * Loads the qpdf native library for an abstract deployment whose concrete subclasses supply the
 * directory: LoadAssemblies loads the library named by AssemblyName from a given path, passes the
 * returned handle to QPdfInterop.Initialize, then logs success.
 */
using System;
using Assembly = IronSoftware.Deployment.NativeLibrary;
using Logger=IronSoftware.Logger.RaygunMiddleware.LoggerExtension;
using IronSoftware.Deployment;
using Iron.BarCode.Extensions;

namespace IronSoftware.Pdfium.Deployment
{
    internal abstract class QPdfDeploymentBase : SmartDeploymentBase
    {
        /// <summary>
        /// Also serves as the library name passed to LoadNativeLibrary and shown in the log
        /// message.
        /// </summary>
        public override string AssemblyName
        {
            get { return "qpdf"; }
        }

        public override string Name
        {
            get { return "QPdf"; }
        }

        public QPdfDeploymentBase(string directory) : base(directory) { }


        public override void LoadAssemblies(string path)
        {
            DeploymentExtensions deploymentExtensions = new DeploymentExtensions();
            Assembly deploymentAssembly = deploymentExtensions.LoadNativeLibrary(AssemblyName, path);
            // The success log below is reached only if loading and initialization return normally.
            QPdfInterop.Initialize(deploymentAssembly);
            global::IronSoftware.Logger.RaygunMiddleware.LoggerExtension.Log(
                $"Successfully loaded '{AssemblyName}' '{path}'", ConsoleColor.DarkYellow);
        }

        internal static bool AssertVersion { get; set; } = true;
    }
}
