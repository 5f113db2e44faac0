namespace Obbenix.Fa.LegacyServer.Module.Application.Contracts;

/// <summary>
/// Base record of the module's commands.
/// </summary>
public abstract record CommandBase<TResult>(Guid Id) : ICommand<TResult>
{
    /// <summary>
    /// Gives each command a fresh unique Id when none is passed.
    /// </summary>
    protected CommandBase() : this(Guid.NewGuid())
    {
    }
}
