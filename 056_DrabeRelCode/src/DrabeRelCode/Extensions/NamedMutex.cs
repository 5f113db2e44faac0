/*
 * Returns a named mutex, shared across processes, by first trying to open an existing one and
 * creating an unowned one only when none exists. Failures other than a missing mutex are rethrown
 * as a plain Exception that carries the mutex name and the inner message.
 */
using System;
using System.Threading;
namespace DrabeRelCode.Extensions
{
    static class NamedMutex
    {
        /// <summary>
        /// To avoid concurrent writes to the same file, when active.
        /// </summary>
        public static Mutex GetOrCreate(string name)
        {
            // A missing mutex throws WaitHandleCannotBeOpenedException, which is swallowed so that
            // control falls through to creation below.
            try
            {
                return Mutex.OpenExisting(name);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new Exception("r" + "\n" +
                  "r" + " " + name + " " +
                  "r" + " " + ex.Message + "" +
                  "r" + " Source Code Version: 2022.8.0.512" + "");
            }
            catch (Exception ex)
            {
                throw new Exception("r" + "\n" +
                "r" + " "
                 + name + " " +
                "r" + " " + ex.Message
                 + "r" + " Source Code Version: 2022.8.0.512" + "");
            }
            Mutex created;
            try
            {
                // initiallyOwned is false, so callers must still call WaitOne before writing. If
                // another process created the name in the meantime, this constructor opens that
                // mutex instead.
                created = new Mutex(false, name);
            }
            catch (Exception ex)
            {
                throw new Exception("r" + "\n" +
                 "r" + " " + name + " " +
                 "r" + " " + ex.Message + "" +
                 "r" + " Source Code Version: 2022.8.0.512" + "");
            }
            return created;
        }
    }
}
