using System;

namespace Fusion.Scheduling
{
    /// <summary>
    /// A job to run again and again; its interval is set fluently: job.Run.Every.Seconds(10).
    /// </summary>
    public class Job
    {
        public Job()
        {
            Run = new JobRun(this);
        }

        public JobRun Run { get; }

        public TimeSpan Interval { get; internal set; } = TimeSpan.FromSeconds(10);
    }

    public class JobRun
    {
        private readonly Job _job;

        internal JobRun(Job job)
        {
            _job = job;
        }

        public JobRun Every => this;

        public Job Seconds(int seconds)
        {
            _job.Interval = TimeSpan.FromSeconds(seconds);
            return _job;
        }
    }
}
