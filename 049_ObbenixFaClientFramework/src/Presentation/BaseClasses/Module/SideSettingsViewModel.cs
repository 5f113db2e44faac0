/*
 * Collects settings view models sent over the ReactiveUI message bus into a side panel.
 * ListenEvents subscribes to three message types filtered by this view model's MessageContract.
 * Settings messages either go to the ModalRequested stream or join ContentViewModels, add messages
 * append, and close messages remove by id. ContentViewModels is replaced by a new array rather
 * than changed in place, so each change sets the reactive property.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module
{
    public class SideSettingsViewModel : ViewModelBase
    {
        private readonly Subject<ViewModelBase> _modalRequested = new();
        /// <summary>
        /// Holds the current set of bus subscriptions; assigning a new value disposes the previous
        /// one.
        /// </summary>
        private readonly SerialDisposable _listeners = new();
        [Reactive]
        public ViewModelBase[] ContentViewModels { get; set; }
        public IObservable<ViewModelBase> ModalRequested => _modalRequested;

        public SideSettingsViewModel()
        {
            ContentViewModels = [];

            _modalRequested.DisposeWith(_disposables);
            _listeners.DisposeWith(_disposables);
        }

        //This method is called from module after activation
        public void ListenEvents()
        {
            // Replacing the holder releases the subscriptions of an earlier activation.
            var listeners = new CompositeDisposable();
            _listeners.Disposable = listeners;

            //get new message once something raises SettingsMessage.
            MessageBus.Current.Listen<SideSettingsMessage>(MessageContract)
                .Subscribe(msg =>
                {
                    // Modal requests are not stored in the list, and only subscribers of
                    // ModalRequested see them.
                    if (msg.PresentationMode == SettingsPresentationMode.Modal)
                    {
                        _modalRequested.OnNext(msg.SettingsViewModel);
                        return;
                    }

                    // Duplicates are not checked, so sending the same view model twice lists it
                    // twice.
                    ContentViewModels = ContentViewModels.Append(msg.SettingsViewModel).ToArray();
                }).DisposeWith(listeners);

            MessageBus.Current.Listen<CloseMessage>(MessageContract)
                .Subscribe(x => CloseView(x.SenderId))
                .DisposeWith(listeners);

            MessageBus.Current.Listen<AddMessage>(MessageContract)
                .Subscribe(msg => { ContentViewModels = ContentViewModels.Append(msg.AddViewModel).ToArray(); })
                .DisposeWith(listeners);
        }

        public void CloseView(Guid viewModelId)
        {
            // An unknown id leaves the list as it is. For example, ids [a, b, c] with b closed
            // give [a, c].
            var vm = ContentViewModels.FirstOrDefault(x => x.ViewModelId == viewModelId);
            if (vm is not null)
            {
                ContentViewModels = ContentViewModels.Where(x => x != vm).ToArray();
            }
        }
    }
}
