/*
 * Unpacks zip archives from a file path or from a caller's stream into a target folder. Both
 * methods resolve each entry to a full path and reject it through IsInsideFolder if it lands
 * outside the folder. They then create the entry's directory and extract only files that are
 * missing or differ in size. Any failure, including a rejected entry, is rethrown wrapped in
 * rnfegh.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions;

internal class ZipExtractor
{
	public static void ExtractFile(string zipPath, string targetFolder)
	{
		lock (targetFolder)
		{
			try
			{
				using FileStream stream = new FileStream(zipPath, FileMode.Open, FileAccess.Read, FileShare.Read);
				using ZipArchive zipArchive = new ZipArchive(stream, ZipArchiveMode.Read, leaveOpen: false);
				ReadOnlyCollection<ZipArchiveEntry> readOnlyCollection = zipArchive.Entries;
				foreach (ZipArchiveEntry item in readOnlyCollection)
				{
					string fullPath = Path.GetFullPath(Path.Combine(targetFolder, item.FullName));
					if (!IsInsideFolder(targetFolder, fullPath))
					{
						throw new InvalidDataException("Archive entry '" + item.FullName + "' is outside of the target folder.");
					}
					// The directory is created before the skip test, so directory-only entries
					// still produce their folder.
					Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
					// Skips zero-length entries and entries with an empty Name. An existing file
					// of equal length is kept unchanged, since only size is compared.
					if (item.Length != 0L && !string.IsNullOrEmpty(item.Name) && (!File.Exists(fullPath) || new FileInfo(fullPath).Length != item.Length))
					{
						item.ExtractToFile(fullPath, overwrite: true);
					}
				}
			}
			catch (Exception ex)
			{
				throw new rnfegh("Failed to extract the archive file.", ex);
			}
		}
	}

	public static void ExtractStream(Stream zipStream, string targetFolder)
	{
		lock (targetFolder)
		{
			try
			{
				using ZipArchive zipArchive = new ZipArchive(zipStream, ZipArchiveMode.Read, leaveOpen: false);
				ReadOnlyCollection<ZipArchiveEntry> readOnlyCollection = zipArchive.Entries;
				foreach (ZipArchiveEntry item in readOnlyCollection)
				{
					string path = Path.GetFullPath(Path.Combine(targetFolder, item.FullName));
					if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
					{
						// Off Windows, backslashes in entry names are turned into forward slashes
						// and the path is normalised again before the check.
						path = Path.GetFullPath(path.Replace("\\", "/"));
					}
					if (!IsInsideFolder(targetFolder, path))
					{
						throw new InvalidDataException("Archive entry '" + item.FullName + "' is outside of the target folder.");
					}
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					if (item.Length != 0L && !string.IsNullOrEmpty(item.Name) && (!File.Exists(path) || new FileInfo(path).Length != item.Length))
					{
						item.ExtractToFile(path, overwrite: true);
					}
				}
			}
			catch (Exception ex)
			{
				throw new rnfegh("Failed to extract the archive stream.", ex);
			}
		}
	}

	private static bool IsInsideFolder(string targetFolder, string fullPath)
	{
		// An empty target means the current directory, which matches how GetFullPath resolves a
		// relative combined path. A separator is appended, so "/data/out" becomes "/data/out/" and
		// "/data/outside/a" fails the prefix test. Case is ignored only on Windows.
		string root = Path.GetFullPath(string.IsNullOrEmpty(targetFolder) ? Directory.GetCurrentDirectory() : targetFolder);
		if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
		{
			root += Path.DirectorySeparatorChar;
		}
		StringComparison comparison = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
		return fullPath.StartsWith(root, comparison);
	}
}
