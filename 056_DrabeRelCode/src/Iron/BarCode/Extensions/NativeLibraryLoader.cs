/*
 * Builds a native library file name from the platform's extension and, when a folder is given,
 * requires the file to exist there. It returns an instance cached under the name, or loads a new
 * one through LoadLibrary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IronSoftware;
using IronSoftware.Deployment;

namespace Iron.BarCode.Extensions;

internal class NativeLibraryLoader
{
	private static readonly Dictionary<string, NativeLibrary> libraries = new System.Collections.Generic.Dictionary<string, global::IronSoftware.Deployment.NativeLibrary>();

	public NativeLibrary Load(string name, string folder = null)
	{
		if (string.IsNullOrWhiteSpace(name))
		{
			throw new ArgumentException("Native library name is not valid.", "name");
		}
		string path;
		// Without a folder only the bare file name is used and nothing is checked on disk. For
		// example, name "foo" on Linux becomes "foo.so".
		if (string.IsNullOrWhiteSpace(folder))
		{
			path = name + GetLibraryExtension();
		}
		else
		{
			path = Path.Combine(folder, name + GetLibraryExtension());
			if (!File.Exists(path))
			{
				throw new rnfege("Native library call failed. file '" + path + "' is not found.");
			}
		}
		// The cache is keyed by name, not by path, so a cached entry is returned even when a
		// different folder was requested.
		if (!libraries.TryGetValue(name, out var library))
		{
			library = LoadLibrary(path);
		}
		return library;
	}

	protected virtual string GetLibraryExtension()
	{
		switch (rnfefx.bvtvii())
		{
		case rnfefx.ffesvk.Windows:
			return ".dll";
		case rnfefx.ffesvk.Linux:
		case rnfefx.ffesvk.Linux_Alpine:
			return ".so";
		case rnfefx.ffesvk.OSX:
		case rnfefx.ffesvk.OSX_ARM:
			return ".dylib";
		default:
			throw new NotSupportedException("Unsupported platform");
		}
	}

	protected virtual NativeLibrary LoadLibrary(string path)
	{
		NativeLibrary nativeLibrary = new NativeLibrary(path);
		// The Handle getter runs, and its value is discarded, so that it executes before the load
		// is logged.
		_ = nativeLibrary.Handle;
		Logger.Log("[Load] Native library file " + path + " is loaded.");
		return nativeLibrary;
	}
}
