/*
 * Main shell view model that lists the application modes visible in the current context and opens
 * sub-modes through the injected navigation service. GetModesCommand filters every known mode by
 * its visibility check, and its results feed AppModes, which stays null until the first run. On
 * activation the list is loaded once, then recomputed whenever the current tenant changes.
 * InitSubModeCommand builds a sub-mode's view model, navigates to it and returns it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Navigations;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Main
{
    public class MainViewModel: ViewModel
    {
        private readonly ObservableAsPropertyHelper<IReadOnlyList<AppModeType>> _appModes;
        
        private ReactiveCommand<Unit, AppModeType[]> GetModesCommand { get; }

        public ReactiveCommand<AppSubModeType, NavigatableViewModel> InitSubModeCommand { get; }

        public IReadOnlyList<AppModeType> AppModes => _appModes.Value;

        private INavigationService _navigationService;

        public MainViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            GetModesCommand = ReactiveCommand.Create(GetAppModes).HandleExceptions(this);
            _appModes = GetModesCommand.ToProperty(this, x => x.AppModes);

            // Takes the sub-mode to open and emits the view model it navigated to, so callers can
            // keep working with that instance.
            InitSubModeCommand = ReactiveCommand.Create((AppSubModeType subMode) =>
            {
                NavigatableViewModel subViewModel = subMode.CreateViewModel();

                if(_navigationService==null)
                {
                    throw new Exception("Navigation service not assigned");
                }

                _navigationService.NavigateTo(subViewModel);
                return subViewModel;
            });
        }

        private AppModeType[] GetAppModes() =>
            AppModeType.All.Where(x => x.IsVisidle(Context)).ToArray();

        protected override void OnWhenActivated(CompositeDisposable disposable)
        {
            base.OnWhenActivated(disposable);

            // WhenAnyValue also emits the current tenant as soon as it subscribes; the AppModes
            // check skips these emissions until the first load has produced a list.
            this.WhenAnyValue(x => x.Context.CurrentTenant).
                Where(x => AppModes != null).
                Subscribe(x =>
                {
                    // Reloads only when the visible modes differ from the displayed list.
                    if (!GetAppModes().SequenceEqual(AppModes))
                    {
                        GetModesCommand.Execute().Subscribe().DisposeWith(disposable);
                    }
                }).DisposeWith(disposable);

            // Initial load for this activation; its subscription ends with the activation's
            // disposables.
            GetModesCommand.Execute().Subscribe().DisposeWith(disposable);

        }
    }
}
