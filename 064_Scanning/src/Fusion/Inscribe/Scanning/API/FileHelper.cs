/*
 * Wraps directory listing, file lookup and file move so that most failures reach the caller as a
 * plain System.Exception whose message names the paths involved. GetFiles and GetFileInfo check
 * their argument before touching the file system, while Move passes its paths straight to the file
 * APIs. The typed System.IO exceptions are caught and rethrown as Exception without an inner
 * exception, so callers can only inspect the message text. The three methods share no state and
 * can be called in any order.
 */
using System;
using System.IO;
using System.Security;

namespace Fusion.Inscribe.Scanning.API
{

    /// <summary>
    /// Helper Class with Utional Methods to process files and directories
    /// </summary>
    public static class FileHelper
    {
        #region public Static Methods

        /// <summary>
        /// Static Method to get all files for a Directory
        /// </summary>
        /// <param name="directory">Directory from which Files should be returned</param>
        /// <returns>String Array of all files in the specified directory</returns>
        public static string[] GetFiles(string directory)
        {
            try
            {
                // Null, empty and whitespace-only names all take the else branch before the file
                // system is touched.
                if (!string.IsNullOrWhiteSpace(directory))
                {
                    // Directory.Exists returns false rather than throwing for a missing,
                    // inaccessible or malformed path, so all of those reach the else branch.
                    if (System.IO.Directory.Exists(directory))
                    {
                        // Lists only files directly inside the directory, not in subdirectories,
                        // each prefixed with the directory as supplied; an empty directory gives
                        // an empty array and the order is not guaranteed.
                        return System.IO.Directory.GetFiles(directory);
                    }
                    else
                    {
                        // DirectoryNotFoundException derives from IOException, so it is caught by
                        // the I/O clause below and rethrown with that clause's message.
                        throw new DirectoryNotFoundException(string.Format("Get files request failed as teh supplied directory {0} was not found.",
                            directory));
                    }
                }
                else
                {
                    throw new ArgumentNullException("directory", "Get files request failed as no directory to parse was supplied");
                }
            }
            catch (PathTooLongException)
            {
                // PathTooLongException derives from IOException, so this clause must stay above
                // the IOException one or the compiler rejects it as unreachable.
                throw new Exception(string.Format("Get files request failed the supplied path {0} was too long to be used.", directory));
            }
            catch (IOException ex)
            {
                // The new message names only the directory; the text of the caught exception is
                // not carried over.
                throw new Exception(string.Format("Get files request failed a network or file access (I/O) error occurred when accessing the supplied directory {0}",
                    directory));
            }
            catch (UnauthorizedAccessException)
            {
                throw new Exception(string.Format("Get files request failed, security permissons prevented the system from accessing the supplied directory {0}",
                    directory));
            }
            catch (ArgumentException ex)
            {
                // ArgumentNullException derives from ArgumentException, so the empty-name case
                // above also ends here with this message.
                throw new Exception(string.Format("Get files request failed, the supplied directory {0} is either empty or contains invalid charcters preventing the system from using it.",
                    directory));
            }
        }

        /// <summary>
        /// Static method to get file information for a given .NET file
        /// </summary>
        /// <param name="filePath">File to evaluate</param>
        /// <returns>File Information on the supplied path</returns>
        public static FileInfo GetFileInfo(string filePath)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    // File.Exists returns false instead of throwing for null, invalid or
                    // inaccessible paths and for a path that names a directory, so all of those
                    // take the else branch.
                    if (File.Exists(filePath))
                    {
                        return new FileInfo(filePath);
                    }
                    else
                    {
                        // No catch below handles DirectoryNotFoundException, so this one leaves
                        // the method with its own type and message, unlike the other failures.
                        throw new DirectoryNotFoundException(string.Format("Get file info request failed as the supplied file {0} was not found.",
                            filePath));
                    }
                }
                else
                {
                    // As an ArgumentException, this is caught below and replaced by the
                    // invalid-characters message.
                    throw new ArgumentNullException("filePath", "Get file info request failed as no file to parse was supplied");
                }
            }
            catch (SecurityException ex)
            {
                // Raised by the FileInfo constructor when the caller lacks permission; the
                // original message is appended after the path.
                throw new Exception(string.Format("Get file info request failed, security permissons prevented the system from accessing the supplied file {0} - {1}",
                       filePath, ex.Message));
            }
            catch (ArgumentException ex)
            {
                throw new Exception(string.Format("Get file info request failed, the supplied path {0} is either empty or contains invalid charcters preventing the system from using it.",
                    filePath));
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new Exception(string.Format("Get file info request failed, security permissons prevented the system from accessing the supplied file {0} - {1}",
                       filePath, ex.Message));
            }
            catch (PathTooLongException)
            {
                throw new Exception(string.Format("Get file info request failed the supplied path {0} was too long to be used.", filePath));
            }
            catch (NotSupportedException)
            {
                throw new Exception(string.Format("Get file info request failed, the supplied path {0} is either empty or contains invalid charcters preventing the system from using it.",
                    filePath));
            }
        }

        /// <summary>
        /// Method to move or rename a file
        /// </summary>
        /// <param name="sourceFile">source of the file</param>
        /// <param name="targetFile">file to move it to</param>
        public static void Move(string sourceFile, string targetFile)
        {
            try
            {
                // File.Move with two arguments does not overwrite, so an existing target is
                // deleted first; if the move then fails, the old target is already gone.
                if (File.Exists(targetFile))
                {
                    File.Delete(targetFile);
                    File.Move(sourceFile, targetFile);
                }
                else
                {
                    // A missing source raises FileNotFoundException, an IOException, which
                    // surfaces through the I/O clause below with its message appended.
                    File.Move(sourceFile, targetFile);
                }
            }
            catch (PathTooLongException)
            {
                // Kept ahead of the IOException clause because PathTooLongException derives from
                // it.
                throw new Exception(string.Format("Move file request failed the supplied info for source {0}, target {1} was too long to be used.",
                    sourceFile, targetFile));
            }
            catch (IOException ex)
            {
                // Covers a missing source, a locked file or a missing target folder; ex.Message is
                // appended so the specific cause survives the rewrap.
                throw new Exception(string.Format("Move file request failed a network or file access (I/O) error occurred when accessing the supplied source {0}, target {1}-{2}",
                    sourceFile, targetFile, ex.Message));
            }
            catch (UnauthorizedAccessException)
            {
                // Raised when the target to delete is read-only or access to either location is
                // denied.
                throw new Exception(string.Format("Move file request failed, security permissons prevented the system from accessing the supplied source {0}, target {1}",
                    sourceFile, targetFile));
            }
            catch (ArgumentException)
            {
                // A null source or target also lands here, since ArgumentNullException derives
                // from ArgumentException.
                throw new Exception(string.Format("Move file request failed, the supplied source {0}, target {1} is either empty or contains invalid charcters preventing the system from using it.",
                    sourceFile, targetFile));
            }
            catch (NotSupportedException)
            {
                throw new Exception(string.Format("Move file request failed, the supplied source {0}, target {1} is either empty or contains invalid charcters preventing the system from using it.",
                    sourceFile, targetFile));
            }
        }
        #endregion
    }
}
