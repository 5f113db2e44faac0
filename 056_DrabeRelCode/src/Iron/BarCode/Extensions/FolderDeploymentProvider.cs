/*
 * Lists candidate native folders for the current platform in priority order. niehcx runs
 * GetCandidateFolders over several base folders: the given path, its runtimes subfolder, the
 * assembly's folder, a folder named by an environment variable, and the given path's parent. It
 * yields a FolderDeployment for each candidate that exists. Both methods are iterators, so folders
 * are probed lazily and only as far as the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using IronSoftware;

namespace Iron.BarCode.Extensions;

internal class FolderDeploymentProvider : rnfefs
{
	private readonly string prefix;

	public FolderDeploymentProvider(string name)
	{
		prefix = name;
	}

	/// <summary>
	/// Takes base F and the strings P and A read below. It yields F/runtimes/P-A/native, then the
	/// same path with the fallback's mcnwul in place of P when the two differ, then one
	/// F/runtimes/mcnwul-X-A/native for each X from eaxfoc, and finally F itself as the last
	/// resort. A blank folder yields nothing.
	/// </summary>
	public static IEnumerable<string> GetCandidateFolders(string folder)
	{
		if (string.IsNullOrWhiteSpace(folder))
		{
			yield break;
		}
		string platform = rnfefy.eaxfod();
		string architecture = rnfefy.eaxfnx();
		yield return Path.Combine(folder, "runtimes", platform + "-" + architecture, "native");
		rnfefx fallback = rnfefy.eaxfob();
		if (fallback.mcnwul != platform)
		{
			yield return Path.Combine(folder, "runtimes", fallback.mcnwul + "-" + architecture, "native");
		}
		foreach (string item in rnfefy.eaxfoc(fallback))
		{
			yield return Path.Combine(folder, "runtimes", fallback.mcnwul + "-" + item + "-" + architecture, "native");
		}
		yield return folder;
	}

	public IEnumerable<rnfefq> niehcx(string nativeFolderPath, Assembly assembly)
	{
		// Because niehcx is an iterator, these checks throw on the first MoveNext, not when niehcx
		// is called.
		if (string.IsNullOrWhiteSpace(nativeFolderPath))
		{
			throw new ArgumentException("Unable to start, native folder path, '" + nativeFolderPath + "'is undefined or invalid.", nameof(nativeFolderPath));
		}
		if (assembly == null)
		{
			throw new ArgumentNullException(nameof(assembly), "Unable to start, native folder path, coult not find NativeLibrary.dll's assembly.");
		}
		Logger.Log("Searching, for deployment:" + rnfefy.eaxfod() + "-" + rnfefy.eaxfnx());
		string root = nativeFolderPath;
		string runtimesFolder = Path.Combine(root, "runtimes");
		string assemblyFolder = Path.GetDirectoryName(assembly.Location);
		foreach (string item in GetCandidateFolders(root))
		{
			if (Directory.Exists(item))
			{
				yield return new FolderDeployment(item);
			}
		}
		foreach (string item2 in GetCandidateFolders(runtimesFolder))
		{
			if (Directory.Exists(item2))
			{
				yield return new FolderDeployment(item2);
			}
		}
		// The assembly folder is skipped when it equals root, so root's candidates are not yielded
		// twice from this pass.
		if (root != assemblyFolder && !string.IsNullOrWhiteSpace(assemblyFolder))
		{
			foreach (string item3 in GetCandidateFolders(assemblyFolder))
			{
				if (Directory.Exists(item3))
				{
					yield return new FolderDeployment(item3);
				}
			}
		}
		// The variable name is prefix plus an underscore, upper-cased, so prefix "abc" reads ABC_.
		string environmentFolder = Environment.GetEnvironmentVariable((prefix + "_").ToUpper());
		if (!string.IsNullOrWhiteSpace(environmentFolder) && Directory.Exists(environmentFolder))
		{
			foreach (string item4 in GetCandidateFolders(environmentFolder))
			{
				if (Directory.Exists(item4))
				{
					yield return new FolderDeployment(item4);
				}
			}
		}
		if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux) || RuntimeInformation.OSDescription.ToLower().Contains("microsoft"))
		{
			// On Linux, or when the OS description contains "microsoft", a null-path deployment is
			// yielded before the parent folder is tried.
			yield return new FolderDeployment(null);
		}
		string parent = Directory.GetParent(nativeFolderPath)?.FullName;
		if (string.IsNullOrWhiteSpace(parent))
		{
			yield break;
		}
		foreach (string item5 in GetCandidateFolders(parent))
		{
			if (Directory.Exists(item5))
			{
				yield return new FolderDeployment(item5);
			}
		}
	}
}
