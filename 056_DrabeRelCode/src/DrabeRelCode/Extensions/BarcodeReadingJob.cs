/*
 * Abstract base for barcode-reading jobs; subclasses implement Start and report through two
 * delegate fields that callers assign.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class BarcodeReadingJob
    {
        /// <summary>
        /// These are plain public fields, not events, so any holder of the job can replace or
        /// invoke them.
        /// </summary>
        public BarcodeReadingJob.ResultsHandler OnResults;
        public BarcodeReadingJob.CompletedHandler OnCompleted;

        public abstract void Start();

        protected BarcodeReadingJob()
        {
        }

        #region Events
        public delegate bool ResultsHandler(wbblqg[] crp);
        public delegate void CompletedHandler();
        #endregion 
    }
}
