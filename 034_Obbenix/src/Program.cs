/*
 * Entry point that builds the web host through ObbenixAppHostBuilder with the "Modules" logger and
 * runs it.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using Obbenix.Fa.Shared.LogHelpers;
using Obbenix.Modules.Api;

public class Program
{
    private static void Main(string[] args) =>
        ObbenixAppHostBuilder.Create(WebApplication.CreateBuilder(args))
            .WithLogger(NLogHelper.GetLogger("Modules"))
            .Build()
            .Run();
}
