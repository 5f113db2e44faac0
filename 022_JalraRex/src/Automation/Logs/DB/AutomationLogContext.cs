using System;
using Microsoft.EntityFrameworkCore;

namespace RenvaVex.DB
{
    /// <summary>The last run of an automation task as stored (automation.AutomationLogEntries).</summary>
    public class AutomationLogEntry
    {
        public int AutomationLogEntryID { get; set; }
        public string ClientName { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>The serialized file settings of a report the task printed.</summary>
        public string FileSettings { get; set; }
        public DateTime FinishDate { get; set; }
        public bool IsSuccessful { get; set; }
        public DateTime StartDate { get; set; }
        public string TaskName { get; set; }
    }

    /// <summary>The automation log of the master database (schema "automation").</summary>
    public class AutomationLogContext : DbContext
    {
        public AutomationLogContext(DbContextOptions<AutomationLogContext> options) : base(options)
        {
        }

        public DbSet<AutomationLogEntry> AutomationLogEntries { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.HasDefaultSchema("automation");
            modelBuilder.Entity<AutomationLogEntry>().ToTable("AutomationLogEntries", "automation").HasKey(e => e.AutomationLogEntryID);
        }
    }
}
