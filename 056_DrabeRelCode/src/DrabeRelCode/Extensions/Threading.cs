/*
 * Abstract base for runnable work: subclasses implement Run, and callers attach two public
 * callback delegates.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class Threading
    {
        /// <summary>
        /// Both handler fields stay null until a caller assigns them.
        /// </summary>
        public ResultHandler TakeLastResult;
        public CompletedHandler PayThreadNoise;
        public abstract void Run();

        protected Threading()
        {
        }

        public delegate void CompletedHandler();
        public delegate bool ResultHandler(Result[] results);
    }
}
