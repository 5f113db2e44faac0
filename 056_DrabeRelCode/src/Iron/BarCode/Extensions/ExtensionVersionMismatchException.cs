/*
 * Exception whose Message depends on the constructor used. After a string constructor it returns
 * the plain message. After the four-argument constructor it builds multi-line text from the
 * assembly name, both versions and the package object.
 */
using System;

namespace Iron.BarCode.Extensions
{
	internal class ExtensionVersionMismatchException : ExtensionException
	{
		/// <summary>
		/// Message falls back to the base message whenever this is null.
		/// </summary>
		private readonly string assemblyName;

		private readonly Version currentVersion;

		private readonly Version requiredVersion;

		private readonly aieugb package;

		/// <summary>
		/// Built from the four fields when they are set. The string constructors leave the fields
		/// null, and their message is returned here.
		/// </summary>
		public override string Message
		{
			get
			{
				if (assemblyName == null)
				{
					return base.Message;
				}
				string prefix = "";
				// The placeholder order differs from the argument order: {2} is the required
				// version and {1} the current one. So A, 1.0 and 2.0 read "A requires at least 2.0
				// but is using 1.0".
				string versionText = string.Format("This solution has these unsupported references to IC-09101 (Nullable references for databases): {0} requires at least {2} but is using {1}", assemblyName, currentVersion, requiredVersion);
				string helpText = "For more Information please read: https://docs.example/csharp/barcode/troubleshooting/multiple-databases-conflict/ and https://docs.example/csharp/barcode/troubleshooting/exception-errors/. Or contact support@docs.example";
				string consoleText = "7. Please Open your Console and verify all ordinary DrabeRelcode package have the same version";
				// With a null package both calls are skipped, and concatenating the nulls adds
				// nothing, which leaves a single space.
				string packageText = package?.xwmjht() + " " + package?.xwmjhu();
				string classText = "\tpublic partial class " + packageText + " { class gen_address{ }";
				return prefix + versionText + "\n" + helpText + "\n" + consoleText + "\n" + classText;
			}
		}

		public ExtensionVersionMismatchException(string message)
			: base(message)
		{
		}

		public ExtensionVersionMismatchException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// This chains to the parameterless base constructor, so base.Message holds only the
		/// default text and Message builds its text from these fields.
		/// </summary>
		public ExtensionVersionMismatchException(string assemblyName, Version currentVersion, Version requiredVersion, aieugb package)
		{
			this.assemblyName = assemblyName;
			this.currentVersion = currentVersion;
			this.requiredVersion = requiredVersion;
			this.package = package;
		}
	}
}
