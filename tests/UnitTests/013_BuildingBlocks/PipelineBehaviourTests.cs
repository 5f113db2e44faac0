using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Behaviour;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace UnitTests.BuildingBlocks;

/// <summary>
/// Padded with spaces and in mixed case on purpose. A grant of "REPORTS.READ" must still match it,
/// so both sides are normalized.
/// </summary>
[RequirePermission(" Reports.Read ")]
public record ReadReportQuery : IRequest<string>;

public record FailingCommand : IRequest<string>;

public class ReadReportQueryHandler : IRequestHandler<ReadReportQuery, string>
{
    public Task<string> Handle(ReadReportQuery request, CancellationToken cancellationToken) => Task.FromResult("report");
}

public class FailingCommandHandler : IRequestHandler<FailingCommand, string>
{
    public Task<string> Handle(FailingCommand request, CancellationToken cancellationToken) => throw new ConflictException("busy");
}

public class PipelineBehaviourTests
{
    private sealed class UserContext(string userId) : IExecutionContextAccessor
    {
        public string UserId => userId;
        public string AppId => "test";
        public Guid TenantId => Guid.Empty;
        public string[] Roles => [];
        public bool IsTenantContext => false;
        public string LocalizationLanguageName => "de";
    }

    private sealed class Accounts(params string[] granted) : ICurrentUserAccountService
    {
        /// <summary>
        /// Grants pass through PermissionKey.Of, the same normalization the required permission
        /// gets.
        /// </summary>
        public Task<bool> HasPermissionAsync(string userId, PermissionKey permission, CancellationToken cancellationToken) =>
            Task.FromResult(granted.Select(PermissionKey.Of).Contains(permission));

        public Task<IReadOnlyCollection<PermissionKey>> GetPermissionsAsync(string userId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyCollection<PermissionKey>>(granted.Select(PermissionKey.Of).ToArray());
    }

    private sealed class ListLogger : ILogger
    {
        public List<string> Lines { get; } = [];
        public IDisposable BeginScope<TState>(TState state) where TState : notnull => null!;
        /// <summary>
        /// Only Information and above is recorded.
        /// </summary>
        public bool IsEnabled(LogLevel logLevel) => logLevel >= LogLevel.Information;
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter) =>
            Lines.Add(formatter(state, exception));
    }

    private sealed class ModuleExceptionBehaviour<TRequest, TResponse>(ListLogger logger)
        : UnhandledExceptionBehaviourBase<TRequest, TResponse>(logger)
    {
        /// <summary>
        /// The prefix every logged line must start with.
        /// </summary>
        public override string LogSource => "[Test]";
    }

    private static IMediator Mediator(string userId, ICurrentUserAccountService accounts, ListLogger? logger = null)
    {
        var services = new ServiceCollection();
        services.AddSingleton<IExecutionContextAccessor>(new UserContext(userId));
        services.AddSingleton(accounts);
        services.AddSingleton(logger ?? new ListLogger());
        services.AddMediatR(c =>
        {
            c.RegisterServicesFromAssemblyContaining<PipelineBehaviourTests>();
            // Registered first, so this behaviour wraps the authorization behaviour and also sees
            // what that one throws.
            c.AddOpenBehavior(typeof(ModuleExceptionBehaviour<,>));
            c.AddOpenBehavior(typeof(AuthorizationBehaviour<,>));
        });
        return services.BuildServiceProvider().GetRequiredService<IMediator>();
    }

    [Fact]
    public async Task Authorization_LetsAUserWithTheNormalizedPermissionThrough()
    {
        Assert.Equal("report", await Mediator("u1", new Accounts("REPORTS.READ")).Send(new ReadReportQuery()));
    }

    [Fact]
    public async Task Authorization_RefusesAMissingPermissionAndAMissingUser()
    {
        await Assert.ThrowsAsync<ForbiddenPermissionException>(() => Mediator("u1", new Accounts("reports.write")).Send(new ReadReportQuery()));
        // A user id of only whitespace counts as no user: 401-style UnauthorizedAccessException,
        // not forbidden.
        await Assert.ThrowsAsync<UnauthorizedAccessException>(() => Mediator(" ", new Accounts("reports.read")).Send(new ReadReportQuery()));
    }

    [Fact]
    public async Task UnhandledException_LogsTheRequestAndRethrows()
    {
        var logger = new ListLogger();

        // FailingCommand requires no permission, so an empty grant list lets it reach its handler.
        await Assert.ThrowsAsync<ConflictException>(() => Mediator("u1", new Accounts(), logger).Send(new FailingCommand()));

        Assert.Contains(logger.Lines, l => l.StartsWith("[Test] Request: ConflictException for request FailingCommand"));
        // The exception message is logged as a line of its own.
        Assert.Contains("busy", logger.Lines);
    }
}
