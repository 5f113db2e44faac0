/*
 * Extracts zip archives, from a file or an open stream, into an output directory. Both methods
 * resolve each entry against outDir and skip entries whose full path falls outside it. They create
 * the needed folders and skip files whose existing size already matches the entry, so rerunning
 * over a partly extracted folder only rewrites missing or resized files. Any failure is wrapped in
 * cnthrn.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using IronSoftware;

namespace Iron.BarCode.Extensions
{
	internal class cnthrc
	{
		public static void pjqjul(string file, string outDir)
		{
			string text = outDir;
			// Locks on the outDir string object, so only calls passing that same object run one at
			// a time; equal but separate strings take separate locks.
			lock (text)
			{
				try
				{
					// The trailing separator stops "/out" from matching a sibling such as
					// "/outside/x".
					string root = Path.GetFullPath(outDir).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
					using (FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
					{
						using (ZipArchive zipArchive = new ZipArchive(fileStream, ZipArchiveMode.Read, false))
						{
							foreach (ZipArchiveEntry zipArchiveEntry in zipArchive.Entries)
							{
								string fullPath = Path.GetFullPath(Path.Combine(outDir, zipArchiveEntry.FullName));
								if (!fullPath.StartsWith(root, StringComparison.Ordinal))
								{
									continue;
								}
								Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
								// Zero-length entries and directory entries (empty Name) only get
								// their folder created, so empty files are never written.
								if (zipArchiveEntry.Length != 0L && !string.IsNullOrEmpty(zipArchiveEntry.Name))
								{
									if (File.Exists(fullPath))
									{
										FileInfo fileInfo = new FileInfo(fullPath);
										// Only the size is compared, so an existing file of equal
										// length but different content is kept.
										if (fileInfo.Length == zipArchiveEntry.Length)
										{
											continue;
										}
									}
									zipArchiveEntry.ExtractToFile(fullPath, true);
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Wraps every failure, including a missing file or a corrupt archive, with the
					// original as the inner exception.
					throw new cnthrn("Could not unzip resource.", ex);
				}
			}
		}

		public static void pjqjum(Stream zipStream, string outDir)
		{
			string text = outDir;
			lock (text)
			{
				try
				{
					string root = Path.GetFullPath(outDir).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
					// With leaveOpen false, disposing the archive also closes the caller's
					// zipStream.
					using (ZipArchive zipArchive = new ZipArchive(zipStream, ZipArchiveMode.Read, false))
					{
						foreach (ZipArchiveEntry zipArchiveEntry in zipArchive.Entries)
						{
							string text2 = Path.GetFullPath(Path.Combine(outDir, zipArchiveEntry.FullName));
							// Off Windows, backslashes in entry names become slashes, so they form
							// subfolders instead of staying in file names.
							if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
							{
								text2 = text2.Replace("\\", "/");
							}
							if (!Path.GetFullPath(text2).StartsWith(root, StringComparison.Ordinal))
							{
								continue;
							}
							Directory.CreateDirectory(Path.GetDirectoryName(text2));
							if (zipArchiveEntry.Length != 0L && !string.IsNullOrEmpty(zipArchiveEntry.Name))
							{
								if (File.Exists(text2))
								{
									FileInfo fileInfo = new FileInfo(text2);
									if (fileInfo.Length == zipArchiveEntry.Length)
									{
										continue;
									}
								}
								zipArchiveEntry.ExtractToFile(text2, true);
							}
						}
					}
				}
				catch (Exception ex)
				{
					throw new cnthrn("Could not unzip resource.", ex);
				}
			}
		}
	}
}
