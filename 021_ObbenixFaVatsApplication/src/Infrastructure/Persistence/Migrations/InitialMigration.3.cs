using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations;

public partial class InitialMigration : Migration
{
}
