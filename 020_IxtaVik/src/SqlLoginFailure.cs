using System;
using Microsoft.Data.SqlClient;

namespace ObbenixLib
{
    /// <summary>Tells a failed SQL Server login (error 18456) from other connection failures.</summary>
    public static class SqlLoginFailure
    {
        public const int LoginFailedNumber = 18456;

        /// <summary>Whether the exception, or one it wraps (SMO wraps the SqlException), is a refused login.</summary>
        public static bool IsLoginFailed(Exception ex)
        {
            for (var e = ex; e != null; e = e.InnerException)
                if (e is SqlException sql && sql.Number == LoginFailedNumber)
                    return true;
            return false;
        }
    }
}
