using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Common;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Views
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Checks the process name, not the control, so this returns the same value for every
        /// control.
        /// </summary>
        public static bool IsInDesignMode(this Control control)
        {
            return System.Diagnostics.Process.GetCurrentProcess().ProcessName.Contains("DesignToolsServer");
        }

        public static Binding BindDynamicOptions(this Control control, string controlProperty,
                                                        DynamicOptionsViewModel options, string vmProperty, 
                                                        CompositeDisposable disposables, object nullValue = null)
        {
            return AddBinding(control, controlProperty, options, vmProperty, disposables, nullValue);
        }

        /// <summary>
        /// Binds the specified property of this control to the specified view model property
        /// </summary>
        /// <typeparam name="T">The type of the view model</typeparam>
        /// <param name="control">The control</param>
        /// <param name="viewModel">The view model</param>
        /// <param name="controlProperty">The functional property of the control</param>
        /// <param name="vmProperty">The view model property to bind to</param>
        /// <param name="disposables">The disposables</param>
        /// <param name="nullValue">The value to use when view model property is null</param>
        /// <returns>The binding. This can be used to set up trigger etc</returns>
        public static Binding Bind<T>(this Control control, T viewModel, 
                                                string controlProperty, string vmProperty, 
                                                CompositeDisposable disposables, object nullValue = null)
        {
            ArgumentNullException.ThrowIfNull(viewModel, nameof(viewModel));
            return AddBinding(control, controlProperty, viewModel, vmProperty, disposables, nullValue);
        }        

        /// <summary>
        /// Runs the command when the button or bar item is clicked, and enables the button or item
        /// while the command can execute.
        /// </summary>
        /// <param name="control">A control (its Click) or a bar item (its ItemClick)</param>
        /// <param name="command">The command</param>
        /// <param name="parameter">Gives the command's parameter at each click; none gives the default</param>
        /// <returns>Disposing it unbinds the command</returns>
        public static IDisposable BindCommand<TParam, TResult>(this Component control, ReactiveCommandBase<TParam, TResult> command, Func<object> parameter = null)
        {
            return BindCommand(control, command, parameter == null ? null : new Func<object, object>(_ => parameter()));
        }

        /// <summary>
        /// Like <see cref="BindCommand{TParam, TResult}(Component, ReactiveCommandBase{TParam, TResult}, Func{object})"/>;
        /// the parameter is given the clicked control or bar item.
        /// </summary>
        public static IDisposable BindCommand<TParam, TResult>(this Component control, ReactiveCommandBase<TParam, TResult> command, Func<object, object> parameter)
        {
            ArgumentNullException.ThrowIfNull(control, nameof(control));
            ArgumentNullException.ThrowIfNull(command, nameof(command));

            var disposables = new CompositeDisposable();
            // A parameter of another type than the command's (a Unit command, say) runs it with the default.
            void Execute(object sender)
            {
                var value = parameter?.Invoke(sender);
                command.Execute(value is TParam p ? p : default).Subscribe(_ => { }, _ => { }).DisposeWith(disposables);
            }

            BindClick(control, Execute, command.CanExecute, disposables);
            return disposables;
        }

        /// <summary>
        /// Binds a plain command (one a view model hands out as <see cref="System.Windows.Input.ICommand"/>)
        /// to the clicks of a control, bar item or editor button; it runs with no parameter.
        /// </summary>
        public static IDisposable BindCommand(this Component control, System.Windows.Input.ICommand command)
        {
            ArgumentNullException.ThrowIfNull(control, nameof(control));
            ArgumentNullException.ThrowIfNull(command, nameof(command));

            var disposables = new CompositeDisposable();
            var canExecute = Observable.FromEventPattern(h => command.CanExecuteChanged += h, h => command.CanExecuteChanged -= h)
                .Select(_ => command.CanExecute(null))
                .StartWith(command.CanExecute(null));
            BindClick(control, _ => { if (command.CanExecute(null)) command.Execute(null); }, canExecute, disposables);
            return disposables;
        }

        private static void BindClick(Component control, Action<object> execute, IObservable<bool> canExecute, CompositeDisposable disposables)
        {
            switch (control)
            {
                case Control c:
                    EventHandler click = (s, e) => execute(s);
                    c.Click += click;
                    Disposable.Create(() => c.Click -= click).DisposeWith(disposables);
                    canExecute.ObserveOn(RxApp.MainThreadScheduler).Subscribe(x => c.Enabled = x).DisposeWith(disposables);
                    break;
                case BarItem item:
                    ItemClickEventHandler itemClick = (s, e) => execute(e.Item);
                    item.ItemClick += itemClick;
                    Disposable.Create(() => item.ItemClick -= itemClick).DisposeWith(disposables);
                    canExecute.ObserveOn(RxApp.MainThreadScheduler).Subscribe(x => item.Enabled = x).DisposeWith(disposables);
                    break;
                case DevExpress.XtraEditors.Controls.EditorButton button:
                    EventHandler buttonClick = (s, e) => execute(button);
                    button.Click += buttonClick;
                    Disposable.Create(() => button.Click -= buttonClick).DisposeWith(disposables);
                    canExecute.ObserveOn(RxApp.MainThreadScheduler).Subscribe(x => button.Enabled = x).DisposeWith(disposables);
                    break;
                default:
                    throw new NotSupportedException($"Commands cannot be bound to {control.GetType().FullName}.");
            }
        }

        static Binding AddBinding(Control control, string controlProperty, object source, string sourceProperty,
                                            CompositeDisposable disposables, object nullValue = null)
        {
            var binding = control.DataBindings[controlProperty];
            // Reuses an existing binding only when both the source and the member match; otherwise
            // a new one is added.
            if (binding != null && binding.DataSource.Equals(source))
            {
                if (binding.BindingMemberInfo.BindingMember == sourceProperty)
                {
                    return binding;
                }
            }
            // Adding a second binding for the same control property throws in WinForms, so a
            // mismatched existing binding must be cleared first.
            if (binding != null)
            {
                control.DataBindings.Remove(binding);
            }
            binding = control.DataBindings.Add(controlProperty, source, sourceProperty, false, DataSourceUpdateMode.OnPropertyChanged, nullValue);
            // Removal is tied to the disposables, so the binding lives until that scope is
            // disposed.
            Disposable.Create(() =>
                {
                    // Skips removal when the binding is no longer active.
                    if (binding.IsBinding)
                    {
                        control.DataBindings.Remove(binding);
                    }
                })
                .DisposeWith(disposables);
            return binding;
        }
    }
}
