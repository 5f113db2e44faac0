/*
 * Contract that returns a Microsoft.Data.SqlClient connection for direct SQL access.
 */
using Microsoft.Data.SqlClient;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;

public interface ISqlConnectionFactory
{
    SqlConnection GetOpenConnection();
}
