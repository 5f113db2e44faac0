/*
 * Records the current EF Core model of AutomationLogContext. It holds a single AutomationLogEntry
 * entity in the "automation" schema, mapped to the AutomationLogEntries table with an int identity
 * key, two dates, a success flag and four text columns. EF Core compares this snapshot with the
 * context's mapping when a new migration is added, so the two have to match or the next migration
 * will contain unintended changes.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using RenvaVex.DB;

#nullable disable

namespace JalraRex.Migrations.AutomationLog
{
    [DbContext(typeof(AutomationLogContext))]
    partial class AutomationLogContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Tables with no explicit schema go into automation, and 128 is the SQL Server limit
            // on identifier length.
            modelBuilder
                .HasDefaultSchema("automation")
                .HasAnnotation("ProductVersion", "7.0.3")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Identity columns default to seed 1 and increment 1.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder, 1L, 1);

            modelBuilder.Entity("RenvaVex.DB.AutomationLogEntry", b =>
                {
                    b.Property<int>("AutomationLogEntryID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("AutomationLogEntryID"), 1L, 1);

                    b.Property<string>("ClientName")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("ErrorMessage")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("FileSettings")
                        .HasColumnType("nvarchar(max)");

                    // Both dates are non-nullable DateTime, so every entry stores a start and a
                    // finish value.
                    b.Property<DateTime>("FinishDate")
                        .HasColumnType("datetime2");

                    b.Property<bool>("IsSuccessful")
                        .HasColumnType("bit");

                    b.Property<DateTime>("StartDate")
                        .HasColumnType("datetime2");

                    b.Property<string>("TaskName")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("AutomationLogEntryID");

                    b.ToTable("AutomationLogEntries", "automation");
                });
#pragma warning restore 612, 618
        }
    }
}
