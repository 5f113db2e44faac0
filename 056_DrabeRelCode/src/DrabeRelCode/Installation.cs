/*
 * Holds a process-wide folder for deploying native components. The folder can be set once and is
 * checked when it is set. The setter stores a folder only after confirming it can be listed and
 * that a file can be created in it. A failed check throws DrabeRelCodeFileException. Until a
 * folder is stored, both getters return the fallback path instead.
 */
using Iron.BarCode.Extensions;
using DrabeRelCode.Exceptions;
using System;
using System.Security.Cryptography;

namespace DrabeRelCode
{
    public static class Installation
    {

        /// <summary>
        /// Empty until the setter accepts a folder. Once it holds a value, it decides what both
        /// getters return and blocks every later assignment.
        /// </summary>
        private static string _deploymentPath;
        private static string _fallbackTempPath;

        /// <summary>
        /// A subfolder path under the deployment folder, named by
        /// HistoricalLogicRewriteExtensions.QString(). With no folder set, the fallback path is
        /// returned as is, with no subfolder added.
        /// </summary>
        internal static string _temp
        {
            get
            {
                if (!String.IsNullOrEmpty(_deploymentPath))
                {
                    return System.IO.Path.Combine(_deploymentPath , HistoricalLogicRewriteExtensions.QString());
                }
                else
                {
                    return _fallbackTempPath;
                }

            }
        }
        /// <summary>
        /// Gets or sets the folder for native components to be deployed.
        /// </summary>
        public static string DeploymentPath
        {
            get
            {
                if (!String.IsNullOrEmpty(_deploymentPath))
                {
                    return _deploymentPath;
                }
                else
                {
                    return _fallbackTempPath;
                }
            }
            set
            {
                // Only the first assignment is accepted. Any later set, even to the same folder,
                // throws DrabeRelCodeException carrying the folder already stored.
                if (String.IsNullOrEmpty(_deploymentPath))
                {
                    if (IsDirectoryExist(value) && IsDirectoryWritable(value))
                    {
                        _deploymentPath = value;
                    }
                    else
                    {
                        throw new DrabeRelCodeFileException("" + value) { };
                    }
                }
                else
                {
                    throw new DrabeRelCodeException("" + _deploymentPath);
                }
            }
        }

        private static bool IsDirectoryExist(string folderPath)
        {

            var di = new System.IO.DirectoryInfo(folderPath);
            try
            {
                // Listing the subdirectories shows that the folder exists and can be read; the
                // returned array itself is not used.
                var aclection = di.GetDirectories();
                return true;
            }
            catch
            {
                throw new DrabeRelCodeFileException("" + folderPath);
            }
        }
        private static bool IsDirectoryWritable(string folderPath)
        {
            try
            {
                // Creates a randomly named file with a one-byte buffer. DeleteOnClose removes it
                // when the using block disposes the stream, so a passing check leaves no file
                // behind.
                using (var fs = System.IO.File.Create(
                    System.IO.Path.Combine(
                        folderPath,
                        System.IO.Path.GetRandomFileName()
                    ),
                    1,
                    System.IO.FileOptions.DeleteOnClose)
                )
                { }
                return true;
            }
            catch
            {
                throw new DrabeRelCodeFileException("" + folderPath);
            }
        }
    }

}
