// HELP: https://www.reactiveui.net/learn/building-view-model

using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reflection;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.Common.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses
{
    /// <summary>
    /// Extension methods that send close, settings and navigation requests over ReactiveUI's
    /// MessageBus under the view model's MessageContract, create owned child view models, and read
    /// properties by reflection.
    /// </summary>
    public static class ViewModelBaseExtention
    {
        /// <summary>
        /// The parameter named T is the child: it is added to vm's Disposables collection so it is
        /// released along with vm.
        /// </summary>
        public static void DisposeWith(this ViewModelBase T, ViewModelBase vm)
        {
            vm.Disposables.Add(T);
        }

        public static void CloseViewModel(this ViewModelBase vm)
        {
            // Ok is left at its default here, whereas the two variants below set it explicitly to
            // true or false.
            SendMessage(vm, new CloseMessage(vm.ViewModelId));
        }

        public static void CloseViewModelOk(this ViewModelBase vm)
        {
            SendMessage(vm, new CloseMessage(vm.ViewModelId) { Ok = true });
        }

        public static void CloseViewModelCancel(this ViewModelBase vm)
        {
            SendMessage(vm, new CloseMessage(vm.ViewModelId) { Ok = false });
        }

        public static void SendMessage<T>(this ViewModelBase vm, T message) where T : BaseMessage
        {
            // Sender setzen falls vorhanden
            message.SetObjectProperty("Id", vm.ViewModelId.ToString("N"));
            // The message carries the sender's contract and is sent under that same contract, so
            // it reaches only subscribers listening on that contract.
            message.MessageContract = vm.MessageContract;

            ReactiveUI.MessageBus.Current.SendMessage(message, vm.MessageContract);
        }

        public static Task<bool> ShowSideSettings(this ViewModelBase vm, ViewModelBase vmSettings)
        {
            return ShowSettings(vm, vmSettings, SettingsPresentationMode.Flyout);
        }

        public static Task<bool> ShowModalSettings(this ViewModelBase vm, ViewModelBase vmSettings)
        {
            return ShowSettings(vm, vmSettings, SettingsPresentationMode.Modal);
        }

        /// <summary>
        /// Completes with true on OK and false on Cancel; a settings screen disposed before either
        /// completes false (one that is not a dialog only then).
        /// </summary>
        private static async Task<bool> ShowSettings(ViewModelBase vm, ViewModelBase vmSettings, SettingsPresentationMode mode)
        {
            // The task completes only once. Every handler checks IsCompleted first, because
            // SetResult throws if the task already has a result, such as when the settings screen
            // is disposed after OK.
            var tcs = new TaskCompletionSource<bool>();

            vm.SendMessage(new SideSettingsMessage(vmSettings, mode));

            if (vmSettings is IDialogViewModel dialogVm)
            {
                // The null-conditional skips a missing command. Both subscriptions go into the
                // settings view model's Disposables, so they end when that view model is disposed.
                dialogVm.OkCommand?
                    .Subscribe(_ =>
                    {
                        if (!tcs.Task.IsCompleted)
                        {
                            tcs.SetResult(true);
                        }
                    })
                    .DisposeWith(vmSettings.Disposables);

                dialogVm.CancelCommand?
                    .Subscribe(_ =>
                    {
                        if (!tcs.Task.IsCompleted)
                        {
                            tcs.SetResult(false);
                        }
                    })
                    .DisposeWith(vmSettings.Disposables);

                vmSettings.OnDisposed += (s, e) =>
                {
                    if (!tcs.Task.IsCompleted)
                    {
                        tcs.SetResult(false);
                    }
                };
            }
            else
            {
                vmSettings.OnDisposed += (s, e) =>
                {
                    if (!tcs.Task.IsCompleted)
                    {
                        tcs.SetResult(false);
                    }
                };
            }

            // Waits until OK, Cancel or disposal completes the task; if none of them happens, this
            // await does not finish.
            return await tcs.Task;
        }

        public static void NavigateModel<T>(this ViewModelBase vm, T viewModel) where T : NavigatedViewModel
        {
            // The navigated model takes the caller's contract so its own messages travel on the
            // same channel.
            viewModel.MessageContract = vm.MessageContract;
            ReactiveUI.MessageBus.Current.SendMessage(new NavigationMessage(vm.ViewModelId, viewModel), vm.MessageContract);

            MessageBusContractCleaner.ClearRetainedMessage<NavigationMessage>(vm.MessageContract);
        }

        /// <summary>
        /// The owner flag defaults to true, so a child is disposed with its creator unless the
        /// caller opts out.
        /// </summary>
        public static T CreateViewModel<T>(this ViewModelBase viewModel, bool owner = true) where T : ViewModelBase, new()
        {
            return ConfigureViewModel(viewModel, new T(), owner);
        }

        public static T CreateViewModel<T>(this ViewModelBase viewModel, Func<T> vmFactory, bool owner = true) where T : ViewModelBase
        {
            return ConfigureViewModel(viewModel, vmFactory(), owner);
        }

        private static T ConfigureViewModel<T>(ViewModelBase parentViewModel, T viewModel, bool disposeWithParent) where T : ViewModelBase
        {
            // The parent is always set. Ownership is optional: an owned child gets AutoDisposed
            // false and joins the parent's Disposables, while an unowned child keeps its
            // AutoDisposed value.
            viewModel.ConfigureParent(parentViewModel);

            if (disposeWithParent)
            {
                viewModel.AutoDisposed = false;
                viewModel.DisposeWith(parentViewModel);
            }

            return viewModel;
        }

        /// <summary>
        /// Sets Parent for the ViewModel and returns the same ViewModel.
        /// </summary>
        public static T ConfigureParent<T>(this T viewModel, ViewModelBase parent) where T : ViewModelBase
        {
            viewModel.SetParent(parent);

            return viewModel;
        }

        /// <summary>
        /// Get Property from ViewModel
        /// </summary>
        /// <typeparam name="T">Property value type</typeparam>
        /// <param name="propertyName">PropertyName</param>
        /// <param name="defaultValue">Default value if property not exists</param>
        /// <returns>value</returns>
        public static TValue GetProperty<T, TValue>(this T viewModel, string propertyName, TValue defaultValue) where T : ViewModelBase
        {
            return viewModel.GetObjectProperty(propertyName, defaultValue);
        }

        /// <summary>
        /// Set Property from ViewModel
        /// </summary>
        /// <typeparam name="T">Property value type</typeparam>
        /// <param name="propertyName">PropertyName</param>
        /// <param name="value">Value</param>
        /// <returns>true if setted or false on error</returns>
        public static bool SetProperty<T, TValue>(this T viewModel, string propertyName, TValue value) where T : ViewModelBase
        {
            return viewModel.SetObjectProperty(propertyName, value);
        }


        public static PropertyInfo[] GetProperties<TProp>(this ViewModelBase obj)
        {
            // Type.GetProperties() without flags returns public instance and static properties.
            // This method keeps only exact type matches, while GetBasedProperties also keeps
            // properties whose type derives from or implements TProp.
            var objectProperties = obj.GetType().GetProperties();

            return objectProperties.Where(p => p.PropertyType == typeof(TProp)).ToArray();
        }

        public static PropertyInfo[] GetBasedProperties<TProp>(this ViewModelBase obj)
        {
            var objectProperties = obj.GetType().GetProperties();

            return objectProperties.Where(p => typeof(TProp).IsAssignableFrom(p.PropertyType)).ToArray();
        }

        /// <summary>
        /// Collects only direct children, with no recursion. A child is kept only if its value is
        /// non-null and IsAutoValidation is true.
        /// </summary>
        public static ValidationViewModel[] GetChieldViewModels(this ValidationViewModel obj)
        {
            var childs = new List<ValidationViewModel>();

            var properties = obj.GetViewModelProperties();

            foreach (var property in properties)
            {
                // Skip Parent: Circular reference
                if (property.Name == nameof(ValidationViewModel.ParentModel))
                {
                    continue;
                }

                // The cast makes TValue object, so a property of any declared type can be read,
                // with null as the fallback.
                var val = obj.GetProperty(property.Name, (object)null);
                if (val != null)
                {
                    var validationModel = val as ValidationViewModel;

                    if (validationModel != null && validationModel.IsAutoValidation)
                    {
                        childs.Add(validationModel);
                    }
                }
            }

            return childs.ToArray();
        }

        public static IEnumerable<PropertyInfo> GetViewModelProperties(this ValidationViewModel obj)
        {
            ArgumentNullException.ThrowIfNull(obj);

            Type baseType = typeof(ValidationViewModel);

            // Limited to public instance properties, unlike GetProperties above, which also
            // returns static ones.
            return obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                .Where(p => baseType.IsAssignableFrom(p.PropertyType));
        }

        public static async Task<bool> ShowDialog(this IDialogViewModel obj, bool withRoundedCorners = false)
        {
            // Resolves IDialogService and calls its ShowDialog synchronously with empty title and
            // message, no buttons and no dialog style. It returns Ok wrapped in an
            // already-completed task.
            return await Task.FromResult(obj.GetRequiredService<IDialogService>().ShowDialog(obj, string.Empty, string.Empty, new WindowsManagerOptions() { Buttons = DialogButtons.None, DialogStyle = DialogStyle.None}).Ok);
        }
    }
}
