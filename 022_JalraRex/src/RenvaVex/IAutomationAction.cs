using System.Threading;
using System.Threading.Tasks;
using IxtaVik;
using JalraRex;

namespace RenvaVex
{
    /// <summary>The work of an automation task, run by the AutomationManager for a task's settings on a session.</summary>
    public interface IAutomationAction
    {
        string ActionName { get; }

        Task Execute(AutomationManager manager, ISettings settings, TzNetClient netClient, CancellationToken cancellationToken);
    }

    /// <summary>An action that keeps state during a run; the manager resets it after each run.</summary>
    public interface IResetableAutomationAction : IAutomationAction
    {
        void Reset();
    }

    /// <summary>An action that leaves a result in Tag (the file settings of what it stored); the manager logs it with the run.</summary>
    public interface ITagAutomationAction : IAutomationAction
    {
        object Tag { get; set; }
    }

    /// <summary>An action that the server runs on the session when the automation client sends it (AutomationTaskExecute).</summary>
    public interface IRemoteAutomationAction : IAutomationAction
    {
        TzCommandError OnExecute(TzNetClient TZ_CI, IActionSettings settings);
    }
}
