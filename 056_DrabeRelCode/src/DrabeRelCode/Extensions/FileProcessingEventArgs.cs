using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Parameters passed to a file processing event subscriber
    /// </summary>
    internal sealed class FileProcessingEventArgs : System.EventArgs
    {
        private string processedFileName;
        private bool alreadyProcessed;

        /// <summary>
        /// Whether or not this file has already been processed.
        /// </summary>
        public bool AlreadyProcessed
        {
            get
            {
                return alreadyProcessed;
            }
            set
            {
                alreadyProcessed = value;
            }
        }

        /// <summary>
        /// The filename being processed.
        /// </summary>
        public string FileName
        {
            get
            {
                return processedFileName;
            }
        }

        /// <summary>
        /// Create a new FileProcessingEventArgs.
        /// </summary>
        public FileProcessingEventArgs(string filename)
        {
            if (null == filename)
                throw new ArgumentNullException("filename");
            processedFileName = filename;
        }


    }
}
