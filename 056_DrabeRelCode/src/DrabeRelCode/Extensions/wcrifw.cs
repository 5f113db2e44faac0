/*
 * Finds and validates a license key for a type, then saves the accepted key text in the context.
 * GetLicense first tries a key the context already holds for the type. If there is none, or it
 * fails, it reads text from the stream that OpenLicenseStream finds and validates that through
 * ValidateLicense. OpenLicenseStream searches in a fixed order: a manifest resource named after
 * the type, the static file path, the file named by the static environment variable, the app
 * domain's license file, and then candidate directories. The static search settings are shared by
 * every instance, while the provider is per instance and is passed to each validator.
 */
using System;
using System.IO;
using System.ComponentModel.Design;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
	internal sealed class wcrifw : wcriek
	{
		private global::DrabeRelCode.Extensions.wcrigp provider;

		/// <summary>
		/// Shared by all instances; when null, only directories found through the context and the
		/// type's module are searched.
		/// </summary>
		private static string[] searchDirectories;

		private static string licenseFilePath;

		private static string licenseEnvironmentVariable;

		public static string[] mvjupn
		{
			get
			{
				return global::DrabeRelCode.Extensions.wcrifw.searchDirectories;
			}
			set
			{
				global::DrabeRelCode.Extensions.wcrifw.searchDirectories = value;
			}
		}

		public static string mvjupo
		{
			get
			{
				return global::DrabeRelCode.Extensions.wcrifw.licenseFilePath;
			}
			set
			{
				global::DrabeRelCode.Extensions.wcrifw.licenseFilePath = value;
			}
		}

		public static string mvjupp
		{
			get
			{
				return global::DrabeRelCode.Extensions.wcrifw.licenseEnvironmentVariable;
			}
			set
			{
				global::DrabeRelCode.Extensions.wcrifw.licenseEnvironmentVariable = value;
			}
		}

		public wcrigp mvjupq
		{
			get
			{
				return provider;
			}
			set
			{
				provider = value;
			}
		}

		public wcrifw()
		{
		}

		public wcrifw(wcrigp provider)
		{
			if (provider == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61166), wcrmye.sqfrgc(376)));
			}
			this.provider = provider;
		}

		public override wcrilh GetLicense(wcrigg context, Type type, object instance)
		{
			wcrilh license = null;
			try
			{
				// A key stored earlier for this type; null means the context holds none.
				string text = context.wsycxt(type);
				if (text != null)
				{
					license = ValidateLicense(text, context, type, instance);
				}
				// Reached when no key was stored or the stored one did not validate, which
				// ValidateLicense shows by returning null.
				if (license == null)
				{
					System.IO.Stream stream = OpenLicenseStream(context, type);
					try
					{
						text = new StreamReader(stream).ReadToEnd();
					}
					finally
					{
						if (stream != null)
						{
							stream.Dispose();
						}
					}
					if (text != null)
					{
						license = ValidateLicense(text, context, type, instance);
					}
				}
				// Only text that validated is written back, so the next call can take the
				// stored-key path.
				if (license != null)
				{
					context.wsycxu(type, text);
				}
			}
			catch (Exception ex)
			{
				// Exceptions of type wcriei are rethrown unchanged; any other failure, including a
				// missing license file, is wrapped with the type and instance.
				if (ex is wcriei)
				{
					throw;
				}
				throw new wcriei(type, instance, ex.Message, ex);
			}
			return license;
		}

		protected wcrilh ValidateLicense(string key, wcrigg context, Type type, object instance)
		{
			// The validator is built from the key itself; its oykejq is replaced only when this
			// provider has one set.
			wcriky validator = wcriky.tvvtim(key);
			if (mvjupq != null)
			{
				validator.oykejq = mvjupq;
			}
			return validator.tvvtiu(key, context, type, instance);
		}

		private Stream OpenLicenseStream(wcrigg context, Type type)
		{
			// The resource name is the type's full name plus a suffix, so each type can embed its
			// own license.
			Stream stream = type.Assembly.GetManifestResourceStream(type.FullName + wcriuv.qibeqg(wcrmyh.sqfrgm("", 59401), wcrmye.sqfrgc(377)));
			if (stream != null)
			{
				return stream;
			}
			string text = mvjupo;
			if (LicenseFileExists(text))
			{
				return new FileStream(text, FileMode.Open, FileAccess.Read, FileShare.Read);
			}
			string variable = mvjupp;
			if (!string.IsNullOrEmpty(variable))
			{
				string environmentPath = Environment.GetEnvironmentVariable(variable);
				if (LicenseFileExists(environmentPath))
				{
					return new FileStream(environmentPath, FileMode.Open, FileAccess.Read, FileShare.Read);
				}
			}
			// The app domain's license file is used only if it names an existing file.
			AppDomainSetup setupInformation = AppDomain.CurrentDomain.SetupInformation;
			if (setupInformation != null && LicenseFileExists(setupInformation.LicenseFile))
			{
				return new FileStream(setupInformation.LicenseFile, FileMode.Open, FileAccess.Read, FileShare.Read);
			}
			// Candidate directories in order: configured search directories, then the assembly's
			// directory from the type resolution service, then the module's directory. Duplicates
			// are searched again.
			List<string> list = new List<string>();
			if (mvjupn != null)
			{
				list.AddRange(mvjupn);
			}
			if (context != null)
			{
				ITypeResolutionService resolutionService = (ITypeResolutionService)context.wsycxv(typeof(ITypeResolutionService));
				if (resolutionService != null)
				{
					string assemblyPath = resolutionService.GetPathOfAssembly(type.Assembly.GetName());
					if (assemblyPath != null && assemblyPath.Length > 0)
					{
						list.Add(Path.GetDirectoryName(assemblyPath));
					}
				}
			}
			string moduleName = type.Module.FullyQualifiedName;
			if (moduleName != null)
			{
				string moduleDirectory = Path.GetDirectoryName(moduleName);
				if (moduleDirectory != null && moduleDirectory.Length > 0)
				{
					list.Add(moduleDirectory);
				}
			}
			Exception lastError = null;
			string assemblyName = type.Assembly.GetName().Name;
			foreach (string item in list)
			{
				try
				{
					// Each directory is tried with two suffixes after the assembly name, in order;
					// the first existing file wins and also ends the outer loop.
					for (int attempt = 0; attempt <= 1; attempt++)
					{
						string path = Path.Combine(item, assemblyName);
						if (attempt == 0)
						{
							path += wcriuv.qibeqg(wcrmyh.sqfrgm("", 59401), wcrmye.sqfrgc(377));
						}
						else
						{
							path += wcriuv.qibeqg(wcrmyh.sqfrgm("", 61955), wcrmye.sqfrgc(378));
						}
						if (LicenseFileExists(path))
						{
							stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
							break;
						}
					}
					if (stream != null)
					{
						break;
					}
				}
				catch (Exception ex)
				{
					// A failing directory does not stop the search; only the most recent error is
					// kept, as the inner exception of the not-found error.
					lastError = ex;
				}
			}
			if (stream == null)
			{
				throw new FileNotFoundException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61269), wcrmye.sqfrgc(379)), lastError);
			}
			return stream;
		}

		private bool LicenseFileExists(string path)
		{
			// Null or empty paths count as missing without a file system check.
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}
			return File.Exists(path);
		}
	}
}
