/*
 * Registers the four application mapper implementations as scoped services, so each DI scope gets
 * one shared instance of each, and returns the same collection for chaining.
 */
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Core.Application.Mapping;

namespace Obbenix.Core.Server.Extensions
{
    public static class MapperServiceCollectionExtensions
    {
        public static IServiceCollection AddCoreMappers(this IServiceCollection services)
        {
            _ = services.AddScoped<ISyncPreviewMapper, SyncPreviewMapper>();
            _ = services.AddScoped<IParseMapper, ParseMapper>();
            _ = services.AddScoped<ICamtReportMapper, CamtReportMapper>();
            _ = services.AddScoped<IReportMapper, ReportMapper>();

            return services;
        }
    }
}
