/*
 * Finds the license text for a type and turns it into a parsed result. GetLicense first tries text
 * the context already holds through nckkrd, and only if that is absent or does not parse does it
 * call OpenLicenseStream. That method tries, in order, an embedded resource, the static file path,
 * a path named by an environment variable, the app domain's license file, then generated file
 * names in a list of directories. Every file that exists raises xitwlb, whose handlers can reject
 * it. Parsed text is saved back through nckkre, and the static search settings are shared by all
 * instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Threading;


namespace DrabeRelCode.Extensions
{


	
	internal sealed  class upnmcq : upnmev
	{
	
		private static string[] searchDirectories;
		
		private static string licenseFilePath;
		
		private static string environmentVariableName;
		private upnmfc settings;
		private EventHandler<upnmcp> licenseFileFound;

		public static string[] onlxht
		{
			get
			{
				return searchDirectories;
			}
			set
			{
				searchDirectories = value;
			}
		}
		
		
		public static string onlxhu
		{
			get
			{
				return licenseFilePath;
			}
			set
			{
				licenseFilePath = value;
			}
		}
		
		
		public static string onlxhv
		{
			get
			{
				return environmentVariableName;
			}
			set
			{
				environmentVariableName = value;
			}
		}
		
		
		public upnmfc onlxhw
		{
			get
			{
				return settings;
			}
			set
			{
				settings = value;
			}
		}
		/// <summary>
		/// Lock-free subscribe and unsubscribe: the new delegate list is swapped in with
		/// CompareExchange, and the loop retries if another thread changed the field in between.
		/// </summary>
		public  event EventHandler<upnmcp> xitwlb
		{
			add
			{
				EventHandler<upnmcp> eventHandler = licenseFileFound;
				EventHandler<upnmcp> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<upnmcp> value2 = (EventHandler<upnmcp>)Delegate.Combine((Delegate)eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<upnmcp>>(ref licenseFileFound, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<upnmcp> eventHandler = licenseFileFound;
				EventHandler<upnmcp> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<upnmcp> value2 = (EventHandler<upnmcp>)Delegate.Remove((Delegate)eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<upnmcp>>(ref licenseFileFound, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}
		
		public upnmcq()
		{
		}
		

		public upnmcq(upnmfc settings)
		{
			if (settings == null)
			{
				// A null settings object is rejected here, so the field set by this constructor is
				// never null.
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("ቁቆቄቓቈቕ\u125E", 59336), upnrho.qvqupb(88)));
			}
			this.settings = settings;
		}
		
		public upnmju GetLicense(upnmet context, Type type, object instance)
		{
			upnmju result = null;
			try
			{
				string text = context.nckkrd(type);
				if (text != null)
				{
					// If the context's text does not parse, result stays null and the file search
					// below still runs.
					result = ParseLicense(text, context, type, instance);
				}
				if (result == null)
				{
					using (Stream stream = OpenLicenseStream(context, type))
					{
						// OpenLicenseStream returns an open stream or throws, so this read never
						// gets a null stream.
						text = new StreamReader(stream).ReadToEnd();
					}
					if (text != null)
					{
						result = ParseLicense(text, context, type, instance);
					}
				}
				// Only text that parsed is stored in the context, so later calls can skip the file
				// search.
				if (result != null)
				{
					context.nckkre(type, text);
				}
			}
			catch (Exception value)
			{
				// Exceptions already of type upnmcv pass through unchanged. Any other failure,
				// including FileNotFoundException from the search, is wrapped with the type and
				// instance.
				if (value is upnmcv)
				{
					throw;
				}
				throw new upnmcv(type, instance, value.Message, value);
			}
			return result;
		}
		
		protected upnmju ParseLicense(string licenseText, upnmet context, Type type, object instance)
		{
			return CreateLicenseReader(licenseText).xiytri(licenseText, context, type, instance);
		}
		
		protected void OnLicenseFileFound(upnmcp args)
		{
			// Copying the field to a local first means a concurrent unsubscribe cannot null the
			// delegate between the check and the call.
			EventHandler<upnmcp> eventHandler = licenseFileFound;
			if (eventHandler != null)
			{
				eventHandler.Invoke(this, args);
			}
		}
		
		
		private upnmjl CreateLicenseReader(string licenseText)
		{
			upnmjl result = upnmjl.oevytm(licenseText);
			// Settings replace the reader's own value only when they are set.
			if (onlxhw != null)
			{
				result.isgorr = onlxhw;
			}
			return result;
		}
		
		
		private Stream OpenLicenseStream(upnmet context, Type type)
		{
			// The resource name is the type's full name plus a suffix. The same suffix is also the
			// first file extension tried in the directory search.
			Stream manifestResourceStream = type.Assembly.GetManifestResourceStream(type.FullName + upnmti.vjwmtr(upnrhr.qvqupl("̞̞̓́̄̎̈̃̈", 57505), upnrho.qvqupb(89)));
			if (manifestResourceStream != null)
			{
				return manifestResourceStream;
			}

			string text = onlxhu;
			if (IsLicenseFileAccepted(text))
			{
				return new FileStream(text, FileMode.Open, FileAccess.Read, FileShare.Read);
			}

			string variableName = onlxhv;
			if (!string.IsNullOrEmpty(variableName))
			{
				string variablePath = Environment.GetEnvironmentVariable(variableName);
				if (IsLicenseFileAccepted(variablePath))
				{
					return new FileStream(variablePath, FileMode.Open, FileAccess.Read, FileShare.Read);
				}
			}

			AppDomainSetup setupInformation = AppDomain.CurrentDomain.SetupInformation;
			if (setupInformation != null && IsLicenseFileAccepted(setupInformation.LicenseFile))
			{
				return new FileStream(setupInformation.LicenseFile, FileMode.Open, FileAccess.Read, FileShare.Read);
			}

			// Directories are searched in this order: the configured ones, the assembly's folder
			// from the type-resolution service, then the module's folder. Duplicates are not
			// removed.
			List<string> list = new List<string>();
			if (onlxht != null)
			{
				list.AddRange(onlxht);
			}
			if (context != null)
			{
				ITypeResolutionService resolutionService = (ITypeResolutionService)context.oodgbr(typeof(ITypeResolutionService));
				if (resolutionService != null)
				{
					string assemblyPath = resolutionService.GetPathOfAssembly(type.Assembly.GetName());
					if (assemblyPath != null && assemblyPath.Length > 0)
					{
						list.Add(Path.GetDirectoryName(assemblyPath));
					}
				}
			}
			string modulePath = type.Module.FullyQualifiedName;
			if (modulePath != null)
			{
				string moduleDirectory = Path.GetDirectoryName(modulePath);
				if (moduleDirectory != null && moduleDirectory.Length > 0)
				{
					list.Add(moduleDirectory);
				}
			}

			// A failure in one directory does not stop the search. Only the last one is kept, as
			// the inner exception of the final error, and it stays null if no failure occurred.
			Exception ex = null;
			string assemblyName = type.Assembly.GetName().Name;
			foreach (string current in list)
			{
				try
				{
					string basePath = Path.Combine(current, assemblyName);
					// For directory D and assembly name A, the candidates are D\A plus each of the
					// three suffixes, tried in order.
					string[] array = new string[3];
					array[0] = upnmti.vjwmtr(upnrhr.qvqupl("̞̞̓́̄̎̈̃̈", 57505), upnrho.qvqupb(89));
					array[1] = upnmti.vjwmtr(upnrhr.qvqupl("ᱜ\u1c5f\u1c50\u1c43\u1c50\u1c51\u1c52\u1c47\u1c51\u1c53\u1c52\u1c51\u1c53", 61435), upnrho.qvqupb(101));
					array[2] = upnmti.vjwmtr(upnrhr.qvqupl("͔̖̙̓", 62629), upnrho.qvqupb(102));
					for (int num = 0; num < array.Length; num++)
					{
						string candidate = basePath + array[num];
						if (IsLicenseFileAccepted(candidate))
						{
							return new FileStream(candidate, FileMode.Open, FileAccess.Read, FileShare.Read);
						}
					}
				}
				catch (Exception ex2)
				{
					ex = ex2;
				}
			}
			throw new FileNotFoundException(upnmti.vjwmtr(upnrhr.qvqupl("ᵛᵾᵴᵲᵹᵤᵲᴷᵱᵾᵻᵲᴷᵹᵸᵣᴷᵱᵸᵢᵹᵳᴹ", 62056), upnrho.qvqupb(103)), ex);
		}
		
		
		
		/// <summary>
		/// A path is accepted only if it is non-empty and the file exists. Even then, a handler
		/// that sets opdblj on the event arguments makes it be skipped.
		/// </summary>
		private bool IsLicenseFileAccepted(string path)
		{
			bool flag = string.IsNullOrEmpty(path);
			if (flag)
			{
				return false;
			}
			if (!File.Exists(path))
			{
				return false;
			}
			upnmcp e = new upnmcp(path);
			OnLicenseFileFound(e);
			if (e.opdblj)
			{
				return false;
			}
			return true;
		}
	}
}
