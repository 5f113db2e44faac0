/*
 * Base view model for an options panel with a title, a subtitle and two commands. Apply runs the
 * overridable OnApply, and Refresh runs the Refresh inherited from ViewModel.
 */
using System.Reactive;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Obbenix.Fa.Client.Framework.Common.Options;

public class BaseOptionsViewModel : ViewModel
{
    /// <summary>
    /// NoFilter, 0, is the selection that subclasses reset to on Refresh.
    /// </summary>
    protected const int NoFilter = 0;

    [Reactive]
    public string Title { get; set; }

    [Reactive]
    public string SubTitle { get; set; }


    public ReactiveCommand<Unit, Unit> ApplyCommand   { get; }

    public ReactiveCommand<Unit, Unit> RefreshCommand { get; }

    public BaseOptionsViewModel(string title, string subTitle)
    {
        Title    = title;
        SubTitle = subTitle;
        
        ApplyCommand   = ReactiveCommand.Create(OnApply);
        RefreshCommand = ReactiveCommand.Create(Refresh);
    }

    protected override void OnWhenActivated(System.Reactive.Disposables.CompositeDisposable disposable)
    {
        base.OnWhenActivated(disposable);
    }

    /// <summary>
    /// Empty by default; the filter panels override it and call it last.
    /// </summary>
    protected virtual void OnApply()
    {

    }
}
