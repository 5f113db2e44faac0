using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Iron.BarCode.Extensions
{
	internal class FileLocator
	{
		/// <summary>
		/// Locates a file by name and copies its content to the destination path.
		/// </summary>      
		public static bool CopyFile(string fileName, string destinationPath)
		{
			var filePath = LocateFile(fileName, true);

			try
			{
				using (var source = new FileStream(filePath, FileMode.Open, FileAccess.Read))
				{
					orrase.vtolji(source, destinationPath);
					return true;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Locate absolute path of system by file name.
		/// </summary>
		/// <param name="filePath">File name or path to locate.</param>
		/// <param name="copyWhenFound">Try to copy the file to the application folder when it is only found by the last search.</param>
		/// <returns>Absolute path of the file.</returns>
        internal static string LocateFile(string filePath, bool copyWhenFound = true)
        {
            string fileName = Path.GetFileName(filePath);

            if (File.Exists(filePath))
                return filePath;

            string SearchIn(Func<string> getDirectory)
            {
                try
                {
                    var directory = getDirectory();
                    if (directory != null && Directory.Exists(Path.GetFullPath(directory)))
                    {
                        var matches = SearchInDir(Path.GetFullPath(directory), fileName, true);
                        if (matches.Any())
                            return matches.Select(Path.GetFullPath).First();
                    }
                }
                catch
                {

                }

                return null;
            }

            var found =
                SearchIn(() =>
                {
                    var directory = Path.GetDirectoryName(filePath);
                    return string.IsNullOrWhiteSpace(directory) ? "." : directory;
                })
                ?? SearchIn(Directory.GetCurrentDirectory)
                ?? SearchIn(() => AppDomain.CurrentDomain.BaseDirectory)
                ?? SearchIn(() => Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase))
                ?? SearchIn(() => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

            if (found != null)
                return found;

            var baseDirectory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            try
            {
                if (baseDirectory.EnumerateFiles("*.*").Count() > 0)
                {
                    var matches = SearchInDir(baseDirectory.FullName, fileName, true);
                    if (matches.Count() > 0)
                    {
                        if (copyWhenFound)
                        {
                            try
                            {
                                File.Copy(Path.Combine(baseDirectory.FullName, fileName),
                                    Path.Combine(baseDirectory.FullName,
                                        Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory)));
                                return LocateFile(filePath, false);
                            }
                            catch
                            {

                            }
                        }

                        throw new FileNotFoundException(
                            "Dependency " + fileName + " not found; Please install manually", fileName: fileName);
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                if (ex.FileName == fileName)
                    throw ex;
            }


            throw new FileNotFoundException(
                "Dependency " + fileName + " not found; Please install manually", fileName: fileName);
        }



        private static IEnumerable<string> SearchInDir(string directory, string fileName, bool stopOnMatch = true)
        {
            var matches = new List<string>();
            try
            {
                matches.AddRange(Directory.GetFiles(directory, fileName, SearchOption.TopDirectoryOnly));
                if (stopOnMatch && matches.Count > 0) 
                    return matches;

                foreach (var subDirectory in Directory.GetDirectories(directory))
                {
                    matches.AddRange(SearchInDir(subDirectory, fileName, stopOnMatch: stopOnMatch));
                }

            }
            catch (UnauthorizedAccessException) { }

            return matches;
        }

		/// <summary>
		/// Copies embedded binary resources to the destination path.  
		/// </summary>    
		/// <param name="resourceName">Name of the embedded resource to copy. </param>    
		/// <param name="assembly">Assembly from which the embedded resource needs to be copied from.</param>
		/// <param name="destinationPath">Path the resource is saved to.</param>
		public static bool CopyEmbeddedResource(string resourceName, Assembly assembly, string destinationPath)
		{
			using (Stream stream = GetEmbeddedResourceStream(resourceName, assembly))
			{
				if (stream != null)
				{
					try
					{
						orrase.vtolji(stream, destinationPath);
					}
					catch (Exception e)
					{
						throw new orrass($"We were unable to open {resourceName}. Unable to Save to {destinationPath}", e);
					}
				}

				return true;
			}
		}

        public static Stream GetEmbeddedResourceStream(string resourceName, Assembly assembly)
        {
            var fileName = resourceName;
            var manifestName = assembly.GetManifestResourceNames().FirstOrDefault(name => name.EndsWith(fileName));
            if (string.IsNullOrWhiteSpace(manifestName))
            {
                throw new orrast($"Couldn't find embedded resource {fileName}. Please reinstall or report this.");
            }
            IronSoftware.Logger.Log($"Calling {fileName} From {assembly.FullName}", System.ConsoleColor.DarkGreen);
            return assembly.GetManifestResourceStream(manifestName);
        }
    }
}
