/*
 * Abstract work item: subclasses supply Run, and two public delegate fields hold the result and
 * completion callbacks.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class WorkItemBase
    {
        public WorkItemBase.ResultHandler ResultCallback;
        public WorkItemBase.CompletionHandler CompletedCallback;
        public abstract void Run();

        /// <summary>
        /// Being protected, this constructor is reachable only from subclasses.
        /// </summary>
        protected WorkItemBase()
        {
        }

        public delegate bool ResultHandler(shycyi[] results);
        public delegate void CompletionHandler();
    }

}
