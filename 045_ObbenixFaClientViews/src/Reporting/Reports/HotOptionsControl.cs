/*
 * Shows a hot-options collection as a strip of pills and opens an option's editor when a pill is
 * clicked. SetHotOptions subscribes to the collection's active options and turns each settled list
 * into pills on the UI thread. The subscription is kept in _disposables, so a later SetHotOptions
 * call or Dispose ends it. A click maps the pill id back to an option in the same collection and
 * hands it to FlyoutPanelHelper, wiring its apply, remove and close commands to the hide callback.
 */
using System.ComponentModel;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using DevExpress.XtraEditors;
using ControlExtensions = Obbenix.Fa.UI.Abstractions.ControlExtensions;

namespace Obbenix.Fa.Client.Views.Reporting.Reports;

public class HotOptionsControl : XtraUserControl
{
    /// <summary>
    /// Collection from the last SetHotOptions call; click handling reads it to resolve a pill id,
    /// and it is null until the first call.
    /// </summary>
    private HotOptionsCollectionViewModel? _hotOptions;
    private CompositeDisposable? _disposables;
    private IContainer? components;
    private PillsControl pillsControl;

    public HotOptionsControl()
    {
        InitializeComponent();

        if(this.IsInDesignMode())
        {
            return;
        }

        pillsControl.PillClicked += OnPillClicked;
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        _disposables?.Dispose();
        _disposables = null;
    }


    public void SetHotOptions(HotOptionsCollectionViewModel options, Control owner)
    {
        // Dropping the previous subscription first means only the newest collection updates the
        // pills.
        _disposables?.Dispose();
        _disposables = new CompositeDisposable();

        owner.Visible = options.HasOptions;
        _hotOptions = options;
        // Throttle waits until ActiveOptions has been unchanged for 100 ms and then emits only the
        // last value, so a burst of changes causes one rebuild; its timer fires off the UI thread,
        // hence ObserveOn before touching controls.
        _hotOptions
            .WhenAnyValue(x => x.ActiveOptions)
            .Throttle(TimeSpan.FromMilliseconds(100))
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(x =>
                       {
                           try
                           {
                               // Once the collection's own disposables are gone, the strip is
                               // emptied rather than rebuilt from a stale list.
                               if(!options.Disposables.IsDisposed)
                               {
                                   pillsControl.SetPills(x
                                                             .Select(hotOption =>
                                                                     {
                                                                         return new PillData(hotOption.Title, hotOption, hotOption.Subtitle,
                                                                                             hotOption.Id);
                                                                     })
                                                             .ToArray());
                               }
                               else
                               {
                                   pillsControl.Clear();
                               }
                           }
                           catch(Exception e)
                           {
                               // Only the message is logged; the exception is caught here, so it
                               // never ends the subscription.
                               options.Logger.LogError(e.Message);
                           }
                       })
            .DisposeWith(_disposables);
    }

    private void InitializeComponent()
    {
        pillsControl = new PillsControl();
        SuspendLayout();
        // 
        // pillsControl
        // 
        pillsControl.Appearance.BackColor = Color.White;
        pillsControl.Appearance.Font = new Font("Segoe UI", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
        pillsControl.Appearance.Options.UseBackColor = true;
        pillsControl.Appearance.Options.UseFont = true;
        pillsControl.Dock = DockStyle.Fill;
        pillsControl.Focusable = false;
        pillsControl.IsSmall = false;
        pillsControl.Location = new Point(0, 0);
        pillsControl.Margin = new Padding(0);
        pillsControl.MaxRowCount = -1;
        pillsControl.Name = "pillsControl";
        pillsControl.SelectedPillId = null;
        pillsControl.SingleScrollPanel = true;
        pillsControl.Size = new Size(905, 28);
        pillsControl.TabIndex = 1;
        pillsControl.WrapPills = false;
        // 
        // HotOptionsControl
        // 
        Appearance.BackColor = Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(pillsControl);
        Margin = new Padding(0);
        MinimumSize = new Size(0, 28);
        Name = "HotOptionsControl";
        Size = new Size(905, 28);
        ResumeLayout(false);
    }

    private void OnPillClicked(object s, PillEventArgs e)
    {
        if(Parent is null)
        {
            return;
        }

        // SingleOrDefault gives null when no active option has this id but throws if two share it,
        // so ids must be unique within ActiveOptions.
        BaseHotOptionViewModel? option = _hotOptions?.ActiveOptions.SingleOrDefault(x => x.Id == e.Pill.Id);

        if(option is null)
        {
            return;
        }

        // The position is the pill's left edge and 16 pixels below this control's bottom, passed
        // along with Parent.
        FlyoutPanelHelper.QueryShowPopup(Parent, 
                                         option
                                         , 
                                         e.Pill.Bounds.Left, 
                                         Bottom + 16, 
                                         (hideHandler, disposables) =>
                                             {
                                                 // Observable.Start schedules hideHandler on the main
                                                 // thread as soon as it is invoked, so any of the
                                                 // three commands below triggers it.
                                                 Func<IObservable<Unit>> onSubscribe = () => Observable.Start(hideHandler, RxApp.MainThreadScheduler);

                                                 option.ApplyCommand
                                                       .Subscribe(_ => onSubscribe())
                                                       .DisposeWith(disposables);

                                                 option.RemoveCommand
                                                       .Subscribe(_ => onSubscribe())
                                                       .DisposeWith(disposables);

                                                 option.CloseCommand
                                                       .Subscribe(_ => onSubscribe())
                                                       .DisposeWith(disposables);
                                             }, 
                                         () =>
                                             {
                                                 // Execute returns a cold observable; Subscribe is
                                                 // what actually runs CloseCommand.
                                                 Observable
                                                     .Start(() => { option.CloseCommand.Execute().Subscribe(); }, RxApp.MainThreadScheduler);
                                             }
                                        );
    }
}
