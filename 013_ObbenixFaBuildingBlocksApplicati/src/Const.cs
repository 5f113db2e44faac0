/*
 * Holds shared constants: an admin role name, a metrics name, SQL timeout and retry limits,
 * readiness waits in seconds and a report file name.
 */
using System;

namespace Obbenix.Fa.BuildingBlocks.Application;

public static class Const
{
    /// <summary>
    /// 管理者ロール名
    /// </summary>
    public const string ADMIN_ROLE_NAME = "Administrator";

    public const string METRICS_MODULES = "Obbenix.Modules";

    public const int SQL_CONNECTION_TIMEOUT_SEC = 60;
    public const int SQL_MAX_RETRY_COUNT = 5;
    public static readonly TimeSpan SQL_MAX_RETRY_DELAY = TimeSpan.FromSeconds(10);

    public const int WAIT_TENANT_READY_SEC = 60;
    public const int WAIT_DB_READY_SEC = 30;

    public const string REPORT_SOURCE_NAME = "DefaultReports.json";

    /// <summary>
    /// GlobalWorkQueue enqueues its work under this id as the tenant id.
    /// </summary>
    public static readonly Guid GlobalId = Guid.Parse("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF");
}
