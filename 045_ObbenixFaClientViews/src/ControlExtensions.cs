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

            switch (control)
            {
                case Control c:
                    EventHandler click = (s, e) => Execute(s);
                    c.Click += click;
                    Disposable.Create(() => c.Click -= click).DisposeWith(disposables);
                    command.CanExecute.ObserveOn(RxApp.MainThreadScheduler).Subscribe(x => c.Enabled = x).DisposeWith(disposables);
                    break;
                case BarItem item:
                    ItemClickEventHandler itemClick = (s, e) => Execute(e.Item);
                    item.ItemClick += itemClick;
                    Disposable.Create(() => item.ItemClick -= itemClick).DisposeWith(disposables);
                    command.CanExecute.ObserveOn(RxApp.MainThreadScheduler).Subscribe(x => item.Enabled = x).DisposeWith(disposables);
                    break;
                default:
                    throw new NotSupportedException($"Commands cannot be bound to {control.GetType().FullName}.");
            }

            return disposables;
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
