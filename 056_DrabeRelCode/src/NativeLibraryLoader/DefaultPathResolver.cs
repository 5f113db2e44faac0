/*
 * Supplies candidate native library paths for a name, yielding the app-local path only when the
 * deps lookup reports success.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32.SafeHandles;

namespace NativeLibraryLoader
{
	/// <summary>
	/// This is the default algorithm
	/// </summary>
	internal class DefaultPathResolver : PathResolver
	{
		public override IEnumerable<string> EnumeratePossibleLibraryLoadTargets(string name)
		{
			var appLocalNativePath = (string)null;

			// A failed lookup yields nothing, leaving the sequence empty.
			if (TryLocateNativeAssetFromDeps(name, out appLocalNativePath, out string depsResolvedPath))
				yield return appLocalNativePath;
		}

		bool TryLocateNativeAssetFromDeps(string name, out string appLocalNativePath, out string depsResolvedPath)
		{
			// Out parameters must be assigned on every path, so both start as null.
			appLocalNativePath = null;
			depsResolvedPath = null;
			return false;
		}

	}
}
