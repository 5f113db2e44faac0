/*
 * Hosts a blade content view model under a name and title, and forwards OK and close to the
 * content's commands. It closes itself once those commands produce a result.
 */
using System;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Common.FormsViewModels;
public class BladeViewModel : InitializedViewModel
{
    [Reactive]
    public string BladeName { get; set; }
    [Reactive]
    public string Title { get; set; }
    public ReactiveCommand<Unit, Unit> OkCommand { get; }
    public ReactiveCommand<Unit, Unit> CloseCommand { get; }
    public ReactiveCommand<Unit, Unit> RefreshCommand { get; }

    public BaseBladeContentViewModel ContentViewModel { get; }
    public BladeViewModel(BaseBladeContentViewModel contentViewModel, string bladeName, string title)
    {
        ContentViewModel = contentViewModel;
        BladeName = bladeName;
        Title = title;

        // The check runs once at construction, so a title that is null here is never followed
        // later.
        if (contentViewModel.LocalizedTitle != null)
        {
            // Updates are moved to the main thread scheduler, and a null text becomes an empty
            // title; the subscription ends with Disposables.
            contentViewModel.WhenAnyValue(x => x.LocalizedTitle!.Text).ObserveOn(RxApp.MainThreadScheduler).Subscribe(t => Title = t ?? string.Empty).DisposeWith(Disposables);
        }

        OkCommand = ReactiveCommand.Create(OnOk);
        CloseCommand = ReactiveCommand.Create(OnClose);
        RefreshCommand = ReactiveCommand.Create(Refresh);
    }
    protected virtual void OnOk()
    {
        // The blade closes only when the content's OK command emits a result.
        ContentViewModel.OkCommand.Execute().Subscribe(_ => this.CloseViewModel()).DisposeWith(Disposables);
    }
    protected virtual void OnClose()
    {
        ContentViewModel.CloseCommand.Execute().Subscribe(_ => this.CloseViewModel()).DisposeWith(Disposables);
    }
}
