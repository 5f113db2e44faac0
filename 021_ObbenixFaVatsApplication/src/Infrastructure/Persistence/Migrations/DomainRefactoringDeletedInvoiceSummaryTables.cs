using Microsoft.EntityFrameworkCore.Migrations;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    public partial class DomainRefactoringDeletedInvoiceSummaryTables : Migration
    {
    }
}
