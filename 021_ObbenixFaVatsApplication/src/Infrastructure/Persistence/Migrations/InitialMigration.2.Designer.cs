using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    [DbContext(typeof(VatDbContext))]
    [Migration("20240118165003_InitialMigration")]
    public partial class InitialMigration : Migration
    {
    }
}
