#nullable disable

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    [DbContext(typeof(VatDbContext))]
    [Migration("20250821140934_DomainRefactoringDeletedInvoiceSummaryTables")]
    partial class DomainRefactoringDeletedInvoiceSummaryTables
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasDefaultSchema("vat")
                .HasAnnotation("ProductVersion", "10.0.0")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);
#pragma warning restore 612, 618
        }
    }
}
