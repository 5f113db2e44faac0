/*
 * Adds two lifetime helpers for WinForms controls: one ties an IDisposable to a control's Disposed
 * event, the other routes a key press anywhere in the application to a reactive command.
 * BindCommandToKey installs an application-wide message filter and puts its removal into the
 * caller's CompositeDisposable, so the binding lasts until that collection is disposed.
 */
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Common.Extensions;

public static class ControlExtensions
{
    extension<T>(T disposable) where T : IDisposable
    {
        public T DisposeWith(Control control)
        {
            // The lambda keeps the disposable reachable until the control is disposed, and the
            // handler is never detached.
            control.Disposed += (s, e) => { disposable.Dispose(); };
            return disposable;
        }
    }

    /// <summary>
    /// Привязывает выполнение команды к нажатию указанной клавиши (с использованием MessageFilter).
    /// Фильтр удаляется при освобождении disposables.
    /// </summary>
    public static void BindCommandToKey<TParam, TResult>(
        this Control control,
        Keys key,
        IReactiveCommand<TParam, TResult> command,
        CompositeDisposable disposables)
    {
        if (control == null)
            throw new ArgumentNullException(nameof(control));
        if (command == null)
            throw new ArgumentNullException(nameof(command));
        if(disposables == null)
            throw new ArgumentNullException(nameof(disposables));

        var filter = new KeyMessageFilter<TParam, TResult>(control, key, command, disposables);
        Application.AddMessageFilter(filter);

        // Without this removal the filter would stay in the application's list and keep firing.
        disposables.Add(Disposable.Create(() => { Application.RemoveMessageFilter(filter); }));
    }

    private sealed class KeyMessageFilter<TParam, TResult> : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;

        /// <summary>
        /// Held weakly so the application's filter list does not keep the control reachable; once
        /// it is collected or disposed, keys pass through untouched.
        /// </summary>
        private readonly WeakReference<Control> _controlRef;
        private readonly Keys _key;
        private readonly IReactiveCommand<TParam, TResult> _command;
        private readonly CompositeDisposable _disposables;

        public KeyMessageFilter(
            Control control,
            Keys key,
            IReactiveCommand<TParam, TResult> command,
            CompositeDisposable disposables)
        {
            _controlRef = new WeakReference<Control>(control ?? throw new ArgumentNullException(nameof(control)));
            _key = key;
            _command = command ?? throw new ArgumentNullException(nameof(command));
            _disposables = disposables ?? throw new ArgumentNullException(nameof(disposables));
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
                return false;

            if (!_controlRef.TryGetTarget(out var control) || control.IsDisposed)
                return false;

            // Only the low 16 bits of WParam are compared, so a Keys value that carries modifier
            // flags cannot match. Returning true swallows the key, and the focused control never
            // receives it.
            if ((m.WParam.ToInt32() & 0xFFFF) == (int)_key)
            {
                _command.Execute().Subscribe().DisposeWith(_disposables);
                return true;
            }

            return false;
        }
    }
}
