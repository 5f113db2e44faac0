/*
 * Base view model for a navigable page. It has reactive title, subtitle, description and image
 * properties, Header aliases for them, named callbacks, breadcrumb links and rules for closing. On
 * activation, each change to a base property raises a change notification for its Header alias.
 * OnNavigated builds Links by appending a link to this model after the parent's links. It then
 * sends a NavigatedMessage and overwrites the retained copy on MessageContract.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

public class NavigatedViewModel : InitializedViewModel
{
    /// <summary>
    /// Callbacks keyed by name; subscribing with an existing name replaces the earlier callback.
    /// </summary>
    private readonly Dictionary<string, Action<NavigatedViewModel>> _callbacks = [];

    public string Id { get; set; }

    [Reactive] public virtual string Group { get; set; }

    [Reactive] public virtual string Title { get; set; }

    [Reactive] public virtual string Subtitle { get; set; }

    [Reactive] public virtual string Description { get; set; }

    [Reactive] public virtual string ImageName { get; set; }

    public virtual bool CanClose => true;

    public virtual bool ShowDescription => false;

    [Reactive] public bool IsSelected { get; set; }

    public BreadcrumbsLink[] Links { get; private set; }

    public virtual bool CloseWhenFiscalYearChanged => true;

    /// <summary>
    /// By default the Header properties read and write the plain properties. Overrides may diverge,
    /// while the activation subscriptions keep the Header change notifications firing.
    /// </summary>
    public virtual string HeaderTitle
    {
        get => Title;
        set => Title = value;
    }

    public virtual string HeaderSubtitle
    {
        get => Subtitle;
        set => Subtitle = value;
    }

    public virtual string HeaderDescription
    {
        get => Description;
        set => Description = value;
    }

    public virtual string HeaderImageName
    {
        get => ImageName;
        set => ImageName = value;
    }

    [Reactive] public bool IsAccessed { get; protected set; }

    public virtual string PermissionKey => string.Empty;

    protected override void OnWhenActivated(System.Reactive.Disposables.CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);

        // WhenAnyValue emits on subscribe, so each Header notification also fires once at
        // activation.
        this.WhenAnyValue(x => x.Title).Subscribe(_ => this.RaisePropertyChanged(nameof(HeaderTitle))).DisposeWith(disposables);
        this.WhenAnyValue(x => x.Subtitle).Subscribe(_ => this.RaisePropertyChanged(nameof(HeaderSubtitle))).DisposeWith(disposables);
        this.WhenAnyValue(x => x.Description).Subscribe(_ => this.RaisePropertyChanged(nameof(HeaderDescription))).DisposeWith(disposables);
        this.WhenAnyValue(x => x.ImageName).Subscribe(_ => this.RaisePropertyChanged(nameof(HeaderImageName))).DisposeWith(disposables);
    }

    public void SubscribeCallback(string callbackName, Action<NavigatedViewModel> callback)
    {
        _callbacks[callbackName] = callback;
    }

    public void InvokeCallback(string callbackName)
    {
        // Unknown callback names are ignored without error.
        if (_callbacks.TryGetValue(callbackName, out var callback1))
        {
            callback1(this);
        }
    }

    public void OnNavigated()
    {
        // Update links
        var currentLinks = ParentModel?.GetProperty("Links", Array.Empty<BreadcrumbsLink>()) ?? Array.Empty<BreadcrumbsLink>();
        var newLinks = new List<BreadcrumbsLink>();
        if (currentLinks.Length > 0)
        {
            newLinks.AddRange(currentLinks);
        }

        // Id is a new GUID in "N" format, which is 32 hex digits without dashes. Title serves as
        // both text values, and activating the link navigates back to this model.
        newLinks.Add(new BreadcrumbsLink(Guid.NewGuid().ToString("N"), Title, Title, () => { this.NavigateModel(this); }));
        Links = newLinks.ToArray();

        // Recall model filling events
        this.SendMessage(new NavigatedMessage(this));
        // Sending default right after the message stops a later listener that replays the latest
        // message from receiving this navigation again.
        MessageBusContractCleaner.ClearRetainedMessage<NavigatedMessage>(MessageContract);
    }

    /// <summary>
    /// Indicate if the current view model can be closed. This will be call when active view model change or when started
    /// </summary>
    /// <returns></returns>
    public virtual bool CanCloseWithReason(ClosePageReason reason)
    {
        // A fiscal-year change is vetoed when CloseWhenFiscalYearChanged is false; for every other
        // case, CanClose decides.
        if (reason == ClosePageReason.FiscalYearChanging && !CloseWhenFiscalYearChanged)
        {
            return false;
        }

        return CanClose;
    }

    private void SetAccessed(bool accessed)
    {
        IsAccessed = accessed;
    }
}
