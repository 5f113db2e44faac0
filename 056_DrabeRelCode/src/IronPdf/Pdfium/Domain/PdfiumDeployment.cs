using DrabeRelCode.Extensions;
using IronPdf.Pdfium.Domain.Behavior;
using IronPdf.Pdfium.Domain.Native;
using IronSoftware;
using IronSoftware.Deployment;
using IronSoftware.Drawing;
using System;
using System.Linq;

namespace IronPdf.Pdfium.Domain
{
    /// <summary>
    /// Class responsible for all types of smart deployment related concerns
    /// </summary>
    internal class PdfiumDeployment : SmartDeploymentBase
    {
        /// <inheritdoc />
        public override string AssemblyName =>
            "pdfium.vanilla";

        /// <inheritdoc />
        public override string DeploymentConfigFileName =>
            null;

        /// <inheritdoc />
        public override string Name =>
            "Pdfium";

        /// <summary>
        /// Returns native library of the current deployement
        /// </summary>
        public NativeLibraryLoader.NativeLibrary Library { get; private set; }

        /// <inheritdoc />
        public override BaseVersionFactory VersionFactory =>
            new PdfiumVersionFactory();

        /// <summary>
        /// whether to check versions on IronIronPdf assemblies or not
        /// </summary>
        internal static bool AssertVersion { get; set; } = true;

        /// <inheritdoc />
        public override string GetPlatformSpecificErrorMessage(Exception e) =>
            e.Message;

        /// <inheritdoc />
        public override void LoadAssemblies(string path)
        {
            var loader = new NativeLibraryResolver();
            var library = loader.Load64bitFirst(AssemblyName, path);

            Library = library;

            Logger.Log($"Successfully loaded '{AssemblyName}' from '{path}'", ConsoleColor.DarkYellow);
        }
    }
}
