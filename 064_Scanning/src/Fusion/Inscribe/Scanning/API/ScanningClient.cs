using Fusion.Inscribe.Printing.Model;
using Fusion.Inscribe.Scanning.Common;
using Fusion.Scheduling;
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Threading;

namespace Fusion.Inscribe.Scanning.API
{
    /// <summary>
    /// Client to Manage the scanning Service.
    /// </summary>
    public sealed class ScanningClient
    {
        #region Private Variables       
        /// <summary>
        /// Private instance variable to download and submit documents to inscribe
        /// </summary>
        private static Lazy<ScanningClient> _instance;

        /// <summary>
        /// Private LoggerHelper object which is used to log every action.
        /// </summary>
        private LoggerHelper loggerHelper = new LoggerHelper();

        /// <summary>
        /// Private instance variable for the Background worker used to process documents.
        /// </summary>
        private readonly BackgroundWorker _executeWorker;

        /// <summary>
        /// Private instance variable for the Mutex Object to prevent parallelism. 
        /// </summary>
        private AutoResetEvent _waitHandler;

        /// <summary>
        /// Private instance variable for the scheduler 
        /// </summary>
        private Scheduler _scheduler;

        /// <summary>
        /// Private instance variable to control job execution.
        /// </summary>
        private Job _job;

        /// <summary>
        /// Private int holding the interval that documents submssion should be attempted with
        /// </summary>
        private int _interval = 10;
        #endregion

        #region Singleton Instance

        /// <summary>
        /// Public Singleton instance to get instance handler for ScanningClient Object.
        /// </summary>
        /// <returns>Scanning client instance to interact programmatically</returns>
        public ScanningClient Instance
        {
            get
            {
                return ScanningClient._instance.Value;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for ScanningClient Object.
        /// </summary>
        /// <param name="configuration">Scanning configuration holding the submission interval.</param>
        private ScanningClient(ScanningConfiguration configuration)
        {
            // Any failure is only logged, never thrown. A half-built client can then reach the
            // singleton and fail later with null fields.
            try
            {
                _interval = configuration.Interval;
                _executeWorker = new BackgroundWorker();
                // The completion handler signals _waitHandler, which releases the SubmitJob call
                // blocked on it.
                _executeWorker.RunWorkerCompleted += _scheduleThread_RunWorkerCompleted;
                _executeWorker.DoWork += (_, e) => ExecuteWorker();
                // The event starts signalled, so the first WaitOne in SubmitJob passes at once.
                // Later WaitOne calls block until the worker's completion handler sets it again.
                _waitHandler = new AutoResetEvent(true);
                _scheduler = new Scheduler();
                _job = new Job();
                // The job fires every _interval seconds. With Interval = 10, SubmitJob is
                // attempted at 10 s, 20 s and so on, and ticks that arrive while the worker is
                // busy are skipped.
                _job.Run.Every.Seconds(_interval);
            }
            catch (Exception ex)
            {
                WriteExceptionLog(ex, "Exception occurred when starting service. Exception at ScanningClient method.");
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Private Method to process documents
        /// </summary>
        private void ExecuteWorker()
        {
            try
            {
                //Get directories from app config file
                string inboxDirectory = ConfigurationManager.AppSettings.Get(ConfigKeys.InboxKey);
                string processingDirectory = ConfigurationManager.AppSettings.Get(ConfigKeys.ProcessingKey);
                string processedDirectory = ConfigurationManager.AppSettings.Get(ConfigKeys.ProcessedKey);
                string errorDirectory = ConfigurationManager.AppSettings.Get(ConfigKeys.ErrorKey);

                //initialize required fields
                string strError = string.Empty;
                int count = 0;

                // A new worker is created on every run. Its handler is therefore attached once per
                // instance rather than piling up on a shared object.
                var worker = DocumentWorker.Create();
                worker.DocumentRecieved += Worker_DocumentRecieved;

                //Process and submit files found to inscribe
                if (!worker.Inbox(inboxDirectory).Processing(processingDirectory).Processed(processedDirectory).Error(errorDirectory).ProcessFiles(false, "ALL", out count, out strError))
                {
                    WriteLog("Exception occurred during job execution. Error at ExecuteWorker method. ErrorMessage: " + strError);
                }
            }
            catch (Exception ex)
            {
                WriteExceptionLog(ex, "Exception during job execution. Exception at ExecuteWorker method.");
            }
        }

        /// <summary>
        /// The fluent interface raises a plain EventHandler. The cast yields null when the args are
        /// of another type, so subscribers may receive null args.
        /// </summary>
        private void Worker_DocumentRecieved(object sender, EventArgs e)
        {
            OnDocumentReceived(e as DocumentRecievedEventArgs);
        }

        /// <summary>
        /// Private method to run after thread completes execution.
        /// </summary>
        private void _scheduleThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (_waitHandler != null)
                {
                    WriteInfoLog("Worker Completed");
                    _waitHandler.Set();
                }
            }
            catch (Exception ex)
            {
                WriteExceptionLog(ex, "Exception in thread completion. Exception at _scheduleThread_RunWorkerCompleted method.");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Public method to create a signleton instance of the Scanning Client.
        /// </summary>
        /// <returns>Scanning Client Singleton Instance</returns>
        public static ScanningClient CreateSingletonObj(ScanningConfiguration configuration, bool force)
        {
            // Only the first call or a forced call builds a new Lazy. Otherwise the configuration
            // argument is ignored and the existing instance is returned.
            if (_instance == null)
            {
                // This check-then-assign is not synchronised, so concurrent first calls could each
                // create an instance.
                _instance = new Lazy<ScanningClient>(() => new ScanningClient(configuration));
            }
            else if (force)
            {
                // A forced call replaces the singleton, but the old instance's worker and wait
                // handle are left as they are.
                _instance = new Lazy<ScanningClient>(() => new ScanningClient(configuration));
            }
            return _instance.Value;
        }

        /// <summary>
        /// Public method to kickoff or resumer document download and submission.
        /// </summary>
        /// <param name="errorMessage">String holding any errors that might be encountered.</param>
        public bool Start(out string errorMessage)
        {
            errorMessage = string.Empty;

            try
            {
                // The Start method only registers the job, and a later call registers it again. It
                // returns true once submission succeeds, not when documents have been processed.
                _scheduler.SubmitJob(_job, job => SubmitJob(job));
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WriteExceptionLog(ex, "Exception during job submisson. Exception at Start method.");
                return false;
            }
        }

        /// <summary>
        /// Private method to write exception logs to logger
        /// </summary>
        /// <param name="ex">Exception that was recieved</param>
        /// <param name="message">message to log for the exception</param>
        private void WriteExceptionLog(Exception ex, string message)
        {
            loggerHelper.WriteLog(LogLevel.Error, ex, message);
        }

        /// <summary>
        /// Private method to write error message logs to logger
        /// </summary>
        /// <param name="message">message to log for the error</param>
        private void WriteLog(string message)
        {
            loggerHelper.WriteLog(LogLevel.Error, message);
        }


        /// <summary>
        /// Private method to write debug logs to the logger.
        /// </summary>
        /// <param name="message">string that needs to be logged</param>
        private void WriteInfoLog(string message)
        {
            loggerHelper.WriteLog(LogLevel.Debug, message);
        }

        /// <summary>
        /// Event to fire when a document has been processed and submitted.
        /// </summary>
        public event EventHandler<DocumentRecievedEventArgs> DocumentRecieved;

        public void OnDocumentReceived(DocumentRecievedEventArgs e)
        {
            DocumentRecieved?.Invoke(this, e);
        }

        /// <summary>
        /// This runs on each scheduler tick. It starts the worker only if it is idle and then
        /// blocks the scheduler's thread until the previous run's completion has set the wait
        /// handle.
        /// </summary>
        private void SubmitJob(Job job)
        {
            try
            {
                if (_executeWorker != null
                    && !_executeWorker.IsBusy)
                {
                    _executeWorker.RunWorkerAsync();

                    if (_waitHandler != null)
                    {
                        // On the first tick this returns immediately because of the initial
                        // signalled state. Afterwards it waits for a completion signal.
                        _waitHandler.WaitOne();
                        WriteInfoLog("WorkerStarted");
                    }
                }
            }
            catch (Exception ex)
            {
                WriteExceptionLog(ex, "Exception in thread running worker. Exception at Start method.");
            }
        }
        #endregion
    }
}
