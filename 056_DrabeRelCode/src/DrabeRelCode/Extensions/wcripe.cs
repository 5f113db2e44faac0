/*
 * Builds a byte array from timing jitter between two threads. A thread-pool worker keeps adding to
 * a shared counter until a stop flag is set. Meanwhile the calling thread, at a changed priority,
 * waits for each change in the counter and packs the value it sees into the result.
 */
using System;
using System.Threading;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcripe
    {
        /// <summary>
        /// A new generator is made per call, so the counter and stop flag are never shared between
        /// calls.
        /// </summary>
        public byte[] wglbpd(int dmf, bool dmg)
        {
            return new SeedGenerator().GenerateSeed(dmf, dmg);
        }

        private class SeedGenerator
        {
            /// <summary>
            /// Volatile so that the sampling thread sees each increment made by the worker.
            /// </summary>
            private volatile int counter;
            private volatile bool stop;

            private void Run(object state)
            {
                while (!this.stop)
                    this.counter += wcrmye.sqfrgc(2);
            }

            public byte[] GenerateSeed(int numBytes, bool fast)
            {
                var originalPriority = Thread.CurrentThread.Priority;
                try
                {
                    Thread.CurrentThread.Priority = (ThreadPriority)wcrmye.sqfrgc(9);
                    return this.DoGenerateSeed(numBytes, fast);
                }
                finally
                {
                    // The caller's priority is restored here even if generation throws.
                    Thread.CurrentThread.Priority = originalPriority;
                }
            }

            private byte[] DoGenerateSeed(int numBytes, bool fast)
            {
                this.counter = wcrmye.sqfrgc(3);
                this.stop = wcrmye.sqfrgc(3) != 0;
                var result = new byte[numBytes];
                var last = wcrmye.sqfrgc(3);
                var end = (fast ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3)) != 0 ? numBytes : numBytes * wcrmye.sqfrgc(4);

                // The worker is queued only after the fields are reset, so it starts from the
                // fresh state.
                ThreadPool.QueueUserWorkItem(new WaitCallback(this.Run));

                for (var i = wcrmye.sqfrgc(3); i < end; i += wcrmye.sqfrgc(2))
                {
                    // Sampling waits until the worker has moved the counter, so each sample
                    // depends on thread scheduling.
                    while (this.counter == last)
                    {
                        try
                        {
                            Thread.Sleep(wcrmye.sqfrgc(2));
                        }
                        catch (Exception)
                        {
                        }
                    }

                    last = this.counter;

                    if ((fast ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0)
                    {
                        result[i] = (byte)last;
                    }
                    else
                    {
                        var bytePos = i / wcrmye.sqfrgc(4);
                        // Earlier bits are shifted left and masked bits of the counter are added,
                        // packing several samples into one byte.
                        result[bytePos] = (byte)((result[bytePos] << wcrmye.sqfrgc(2)) | (last & wcrmye.sqfrgc(2)));
                    }
                }

                // Once this flag reads true, the worker loop ends.
                this.stop = wcrmye.sqfrgc(2) != 0;
                return result;
            }
        }
    }
}
