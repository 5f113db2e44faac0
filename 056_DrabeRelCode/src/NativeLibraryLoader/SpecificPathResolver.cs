using System;
using System.Collections.Generic;
using System.IO;

namespace NativeLibraryLoader
{
	/// <summary>
	/// A specific path to load native assets from. This is probably the only one you're interested in.
	/// </summary>
	internal class SpecificPathResolver : PathResolver
	{
		List<string> CustomPaths = new List<string>();
		/// <summary>
		/// Create a <see cref="PathResolver"/> that will look for native assets in the specified path
		/// </summary>
		/// <param name="Path">The path to look in</param>
		public SpecificPathResolver(string Path)
		{
			CustomPaths.Add(Path);

		}

		/// <summary>
		/// Create a <see cref="PathResolver"/> that will look for native assets in the specified paths
		/// </summary>
		/// <param name="Paths">The paths to look in</param>
		public SpecificPathResolver(IEnumerable<string> Paths)
		{

			CustomPaths.AddRange(Paths);

		}

		public override IEnumerable<string> EnumeratePossibleLibraryLoadTargets(string name)
		{
			string runtimeFolder = Environment.Is64BitProcess
				? @"runtimes\win-x64\native"
				: @"runtimes\win-x86\native";

			foreach (var v in CustomPaths)
			{
				if (v == null)
					continue;
				yield return Path.Combine(v, name);
				yield return Path.Combine(v, runtimeFolder, name);
			}
			foreach (var s in PathResolver.Default.EnumeratePossibleLibraryLoadTargets(name))
				yield return s;


		}

	}
}
