using System;
using System.Threading;

namespace Fusion.Scheduling
{
    /// <summary>
    /// Runs each submitted job on its own background thread: it waits the job's interval, then calls
    /// the action, and again after the action returns, so ticks that fall while it runs are skipped.
    /// </summary>
    public class Scheduler
    {
        public void SubmitJob(Job job, Action<Job> action)
        {
            var thread = new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(job.Interval);
                    action(job);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
