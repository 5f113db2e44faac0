namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// Thread-safe parallel-for implementation.
    /// </summary>
    sealed partial class shyfwy
    {
        public delegate void vekikk(int i);

        private Thread[] nxygtt;
        private AutoResetEvent[] nxygtu;
        private ManualResetEvent[] nxygtv;
        private int nxygtw;
        private int nxygtx;
        private vekikk nxygty;

        /// <summary>
        /// The number of threads used by parallel-for.
        /// </summary>
        public static int wslygp
        {
            get
            {
                return nxygtq;
            }
            set
            {
                lock (nxygtr)
                {
                    nxygtq = Math.Max(1, value);
                }
            }
        }

        /// <summary>
        /// Executes a for loop in which iterations may run in parallel.
        /// </summary>
        /// <param name="i0">The start index, inclusive.</param>
        /// <param name="i1">The end index, exclusive.</param>
        /// <param name="body">The body to be invoked for each iteration.</param>
        public static void uopixt(int i0, int i1, vekikk body)
        {
            lock (nxygtr)
            {
                var pool = wslygq;
                pool.nxygty = body;
                pool.nxygtx = i1;
                var done = 0;

                // init 
                pool.nxygtw = i0 - 1;
                for (var i = 0; i < nxygtq; i++)
                {
                    pool.nxygtv[i].Reset(); // ensure all reset
                    pool.nxygtu[i].Set(); // run thread
                }

                // wait done
                for (; done < nxygtq; ++done)
                {
                    pool.nxygtv[done].WaitOne();
                }

                // release payload
                pool.nxygty = null;
            }
        }

        static int nxygtq = Environment.ProcessorCount;
        static object nxygtr = new object();

        volatile static shyfwy nxygts = null;

        private shyfwy()
        {
        }

        private static shyfwy wslygq
        {
            get
            {
                if (nxygts == null)
                {
                    nxygts = new shyfwy();
                    nxygts.uopixu();
                }
                else if (nxygts.nxygtt.Length != nxygtq)
                {
                    nxygts.uopixv();
                    nxygts.uopixu();
                }
                return nxygts;
            }
        }

        /// <summary>
        /// Suspend thread after the payload is done.
        /// </summary>
        private void uopixw(object state)
        {
            var name = (int)state;
            while (true)
            {
                var i = this.nxygtu[name].WaitOne(); // wait for ready mark
                if (this.nxygty == null) break; // die mark
                while (true)
                {
                    var j = Interlocked.Increment(ref this.nxygtw); // must be done inside loop
                    if (j < this.nxygtx) // has work to do
                        this.nxygty(j);
                    else // let leader know done
                    {
                        this.nxygtv[name].Set();
                        break;
                    }
                }
            }
        }
    }
}
