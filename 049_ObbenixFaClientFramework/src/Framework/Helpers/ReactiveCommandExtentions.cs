/*
 * Attaches error handling to ReactiveUI commands. HandleExceptions passes a command to a
 * ViewModelBase's handler and returns it for chaining. The other methods subscribe to
 * ThrownExceptions and write a trace error with the command name and the exception. Because
 * ThrownExceptions is observed, ReactiveUI does not send these failures to its default exception
 * handler.
 */
using System.Diagnostics;
using System.Reactive;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Framework.Helpers;
public static class ReactiveCommandExtentions
{
    public static ReactiveUI.ReactiveCommand<TParam, TResult> HandleExceptions<TParam, TResult>(
      this ReactiveUI.ReactiveCommand<TParam, TResult> obj,
      ViewModelBase vm,
      bool showErrors = true,
      bool trackBusy = true)
    {
        // Returns the same instance, so it can be chained straight after creating a command.
        vm.HandleExceptions(obj, showErrors, trackBusy);
        return obj;
    }

    public static ReactiveUI.ReactiveCommand<Unit, TResult> Create<TResult>(
        string name,
        Func<Task<TResult>> func)
    {
        // Takes no parameter. CommandFactory.Create is the same factory for commands that take an
        // input.
        var cmd = ReactiveUI.ReactiveCommand.CreateFromTask(func);
        cmd.ThrownExceptions.Subscribe(ex =>
        {
            Trace.TraceError("Command {0} failed: {1}", name, ex);
        });

        return cmd;
    }

    public static ReactiveUI.IReactiveCommand<TParam, TResult> WithLogging<TParam, TResult>(
        this ReactiveUI.IReactiveCommand<TParam, TResult> command,
        string name)
    {
        // Works on any existing command. The subscription is never disposed, so it lasts as long
        // as the command.
        command.ThrownExceptions.Subscribe(ex =>
        {
            Trace.TraceError("Command {0} failed: {1}", name, ex);
        });
        return command;
    }
}

public static class CommandFactory
{
    public static ReactiveUI.ReactiveCommand<TInput, TResult> Create<TInput, TResult>(
        string name,
        Func<TInput, Task<TResult>> func)
    {
        var cmd = ReactiveUI.ReactiveCommand.CreateFromTask(func);
        cmd.ThrownExceptions.Subscribe(ex =>
        {
            Trace.TraceError("Command {0} failed: {1}", name, ex);
        });

        return cmd;
    }
}
