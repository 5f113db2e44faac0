using System.Data;

namespace Obbenix.Reporting.Application.Common.Interfaces;

/// <summary>
/// Application-layer abstraction for opening a tenant-scoped ADO.NET SQL connection.
/// </summary>
public interface ISqlConnectionFactory {
	/// <summary>
	/// Returns a connection that is already open. The caller is responsible for disposing it.
	/// </summary>
	IDbConnection GetOpenConnection();
}
