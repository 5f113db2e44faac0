namespace DrabeRelCode.Extensions
{
    internal abstract class BackgroundOperation
    {
        /// <summary>
        /// Stays null until a caller assigns a handler, so check before invoking.
        /// </summary>
        public BackgroundOperation.ResultsHandler OnResults;
        
        /// <summary>
        /// Also null until assigned.
        /// </summary>
        public BackgroundOperation.CompletedHandler OnCompleted;
        
        public abstract void Run();
        
        protected BackgroundOperation()
        {
        }
        
        public delegate bool ResultsHandler(upnmtz[] results);
        
        public delegate void CompletedHandler();
    }
}
