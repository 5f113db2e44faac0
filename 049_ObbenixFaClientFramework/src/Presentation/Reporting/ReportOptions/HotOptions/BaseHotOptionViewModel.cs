/*
 * Base for small report-option view models ("hot options") that show a title and subtitle and
 * offer apply, remove and close commands against a shared BaseReportOptionsViewModel. The
 * constructor stores the owning report options, fills the title from the abstract GetTitle, and
 * wires the three commands through HandleExceptions. Apply and remove both run the owner's
 * OkCommand and wait for its first result, so derived classes write their value into the owner's
 * Options before calling base.OnApply. A localization change refreshes the title by calling
 * GetTitle again.
 */
using System.Reactive;
using System.Reactive.Linq;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;

public abstract class BaseHotOptionViewModel : ViewModel
{
    //---------------------------------------------------------------------
    public string Id { get; } = Guid.NewGuid().ToString();

    //---------------------------------------------------------------------
    [Reactive]
    public string Title { get; protected set; }

    //---------------------------------------------------------------------
    [Reactive]
    public string Subtitle { get; protected set; }

    //---------------------------------------------------------------------
    public virtual bool HasSubtitle => !string.IsNullOrEmpty(Subtitle);

    //---------------------------------------------------------------------
    public ReactiveUI.ReactiveCommand<Unit, Unit> CloseCommand { get; }

    //---------------------------------------------------------------------
    public ReactiveUI.ReactiveCommand<Unit, Unit> ApplyCommand { get; }

    //---------------------------------------------------------------------
    public ReactiveUI.ReactiveCommand<Unit, Unit> RemoveCommand { get; }

    //---------------------------------------------------------------------
    protected abstract string GetTitle();

    //---------------------------------------------------------------------
    public BaseReportOptionsViewModel ReportOptions { get; }

    //---------------------------------------------------------------------
    public BaseHotOptionViewModel(BaseReportOptionsViewModel options)
    {
        // Assigned before GetTitle runs so overrides can read ReportOptions; GetTitle runs from
        // the base constructor, before any derived constructor body, so an override cannot rely on
        // fields the derived class assigns there.
        ReportOptions = options;

        Title = GetTitle();
        Subtitle = "Empty Subtitle";

        ApplyCommand = ReactiveUI.ReactiveCommand.CreateFromTask(OnApply).HandleExceptions(this);
        RemoveCommand = ReactiveUI.ReactiveCommand.CreateFromTask(OnRemove).HandleExceptions(this);
        CloseCommand = ReactiveUI.ReactiveCommand.Create(OnClose).HandleExceptions(this);
    }

    //---------------------------------------------------------------------
    protected override void OnLocalize()
    {
        base.OnLocalize();
        string title = GetTitle();
        // Skips null titles and unchanged text, so no property change is raised when the text is
        // the same.
        if (title is not null && Title != title)
            Title = title;
    }

    //---------------------------------------------------------------------
    protected virtual async Task OnApply()
    {
        // Bridges the observable command into an awaitable task: the first emitted value completes
        // it, and an error faults it.
        var tcs = new TaskCompletionSource<object>();
        var subscription = ReportOptions.OkCommand.Execute()
            .Subscribe(_ => tcs.SetResult(true), ex => tcs.TrySetException(ex));
        try
        {
            await tcs.Task;
        }
        finally
        {
            // Ends the subscription to the command whether the wait finished or threw.
            subscription?.Dispose();
        }
    }

    //---------------------------------------------------------------------
    protected virtual async Task OnRemove()
    {
        // Runs the same OkCommand path as OnApply.
        var tcs = new TaskCompletionSource<object>();
        var subscription = ReportOptions.OkCommand.Execute()
            .Subscribe(_ => tcs.SetResult(true), ex => tcs.TrySetException(ex));
        try
        {
            await tcs.Task;
        }
        finally
        {
            subscription?.Dispose();
        }
    }

    //---------------------------------------------------------------------
    protected virtual void OnClose()
    {
    }
}
