/*
 * Turns a package name into a loaded NativeLibrary by appending a platform-specific file suffix,
 * optionally under a directory. qaxwjr builds the path, checks that the file exists when a
 * directory is given, consults a static cache, and otherwise loads through qaxwjt. The suffix and
 * loading steps are virtual, so a subclass can replace either.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IronSoftware;
using IronSoftware.Deployment;

namespace Iron.BarCode.Extensions
{
	internal class cnthqz
	{
		/// <summary>
		/// Static, so it is shared by all instances; keyed by package name rather than path, so a
		/// cached entry wins whatever nativeLibsPath is passed.
		/// </summary>
		private static readonly Dictionary<string, NativeLibrary> loadedLibraries = new Dictionary<string, NativeLibrary>();

		public NativeLibrary qaxwjr(string pkg, string nativeLibsPath = null)
		{
			if (string.IsNullOrWhiteSpace(pkg))
			{
				throw new ArgumentException("Package name cannot be empty.", "pkg");
			}
			string libraryPath;
			// With no directory, a bare file name such as pkg + ".so" goes to the loader without
			// an existence check.
			if (string.IsNullOrWhiteSpace(nativeLibsPath))
			{
				libraryPath = pkg + this.qaxwjs();
			}
			else
			{
				libraryPath = Path.Combine(nativeLibsPath, pkg + this.qaxwjs());
				if (!File.Exists(libraryPath))
				{
					throw new cnthrk("An explicit native library path was specified, but the expected native library file could not be found. Library: '" + libraryPath + "'");
				}
			}
			NativeLibrary library;
			if (!loadedLibraries.TryGetValue(pkg, out library))
			{
				library = this.qaxwjt(libraryPath);
			}
			return library;
		}

		protected virtual string qaxwjs()
		{
			// Each suffix covers one or two enum members; any unlisted value falls back to
			// ".x64.dll".
			switch (cnthrd.wvxkrs())
			{
			case cnthrd.kdkors.nwoorh:
				return ".so";
			case cnthrd.kdkors.nwoori:
			case cnthrd.kdkors.nwoorj:
				return ".x64.dll";
			case cnthrd.kdkors.nwoork:
			case cnthrd.kdkors.nwoorl:
				return ".x86.dll";
			case cnthrd.kdkors.nwoorm:
			default:
				return ".x64.dll";
			}
		}

		protected virtual NativeLibrary qaxwjt(string libPath)
		{
			NativeLibrary nativeLibrary = new NativeLibrary(libPath);
			// The Handle getter runs before the load is logged and before the library is returned.
			_ = nativeLibrary.Handle;
			IronSoftware.Logger.Log("Deployed Native Library: '" + libPath + "'", ConsoleColor.DarkYellow);
			return nativeLibrary;
		}
	}
}
