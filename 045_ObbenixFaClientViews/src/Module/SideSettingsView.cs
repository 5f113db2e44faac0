using System.Collections.Immutable;
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Forms;
using Obbenix.Fa.Shared.Dto;
using DevExpress.XtraBars.Navigation;
using Microsoft.Extensions.DependencyInjection;

namespace Obbenix.Fa.Client.Views.Module;

public class SideSettingsView : DevExpress.Utils.FlyoutPanel, IViewFor<SideSettingsViewModel>
{
    public const int MIN_WIDTH = 585;

    private Control? _view;
    private int _viewWidth;
    private System.ComponentModel.IContainer? components;
    private DevExpress.Utils.FlyoutPanelControl flyoutPanelControl = null!;
    private DevExpress.XtraBars.Navigation.NavigationFrame navigationFrame = null!;

    public SideSettingsView()
    {
        InitializeComponent();
        if (this.IsInDesignMode())
            return;
        BackColor = System.Drawing.Color.White;
        navigationFrame.BackColor = System.Drawing.Color.White;
        this.Disposed += (_, _) => this._disposables.Dispose();
    }

    private readonly CompositeDisposable _disposables = [];
    object? IViewFor.ViewModel { get; set; }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SideSettingsViewModel? ViewModel
    {
        get => ((IViewFor)this).ViewModel as SideSettingsViewModel;
        set
        {
            ((IViewFor)this).ViewModel = value;
            if (value != null)
                OnAssignModel();
        }
    }

    private void OnAssignModel()
    {
        ArgumentNullException.ThrowIfNull(ViewModel);
        this.ViewModel.ModalRequested
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(vm => BladeModalForm.Show(vm, OwnerControl ?? this));

        this.ViewModel
            .WhenAnyValue(x => x.ContentViewModels)
            .Where(x => !this.IsDisposed)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(viewModels =>
            {
                if (OwnerControl != null && Width != OwnerControl.Height)
                {
                    Width = MIN_WIDTH;
                    Height = OwnerControl.Height;
                }
                if (_view != null)
                {
                    _view.SizeChanged -= View_SizeChanged;
                    _view = null;
                }
                var existingPages = this.navigationFrame.Pages.ToArray();
                for (int i = existingPages.Length - 1; i >= 0; --i)
                {
                    var page = existingPages[i];
                    var vm = page.Tag as ViewModelBase;
                    if (vm == null || viewModels.Contains(vm))
                        continue;
                    this.navigationFrame.Pages.Remove(page);
                    page.Dispose();
                    if (vm.AutoDisposed && !vm.IsDisposed)
                        vm.Dispose();
                    else
                        (vm as IDialogViewModel)?.CancelCommand?.Execute().Subscribe();
                }
                foreach (var vm in viewModels)
                {
                    var page = this.navigationFrame.Pages.FirstOrDefault(x => x.Tag == vm)
                          ?? navigationFrame.AddPage(ClientModule.CreateViewByModel(vm, x => x.Height = navigationFrame.ClientSize.Height));
                    page.Tag = vm;
                }
                if (this.navigationFrame.Pages.Count > 0)
                {
                    var currentPage = this.navigationFrame.Pages.LastOrDefault();
                    if (currentPage is NavigationPage navigationPage && navigationPage.Tag is ViewModelBase vm)
                    {
                        vm.GetProperty("AutoSettingsWidth", ViewSettings.AutoSettingsWidth);
                        this.Options.CloseOnOuterClick = false;
                        _view = navigationPage.Controls[0];
                        Width = _view.Width + 4;// thin outer border
                        View_SizeChanged(this, EventArgs.Empty); // visible item must have correct size => event only works after openen popup
                        navigationFrame.SelectedPage = navigationPage;
                        _view!.SizeChanged += View_SizeChanged;
                    }
                    if (!this.IsPopupOpen) // show only if the popup is not already open
                    {
                        ShowPopup();
                        SlideInFromRight();
                    }
                }
                else
                {
                    this.HidePopup(true);
                }
            })
            .DisposeWith(_disposables);
    }
    /// <summary>
    /// Slides the FlyoutPanel in from the right edge of the window.
    /// The panel must already be visible (ShowPopup called before).
    /// </summary>
    private void SlideInFromRight()
    {
        try
        {
            if (this.Parent == null || !IsPopupOpen) return;

            this.BeginInvoke(new System.Action(() =>
            {
                var parent = this.Parent;
                if (parent == null || !IsPopupOpen) return;

                int targetLeft = parent.Left;
                int distance = parent.Width; // slide in from the right edge

                if (distance <= 0) return;

                parent.Left = targetLeft + distance;

                int startTicks = Environment.TickCount;

                var timer = new System.Windows.Forms.Timer { Interval = 15 };
                timer.Tick += (_, _) =>
                {
                    var p = this.Parent;
                    if (p == null || !IsPopupOpen)
                    {
                        timer.Stop();
                        timer.Dispose();
                        return;
                    }

                    double t = Math.Min(1.0, (Environment.TickCount - startTicks) / 200.0);
                    double eased = 1.0 - Math.Pow(1.0 - t, 3);

                    p.Left = targetLeft + (int)(distance * (1.0 - eased));

                    if (t >= 1.0)
                    {
                        p.Left = targetLeft;
                        timer.Stop();
                        timer.Dispose();
                    }
                };
                timer.Start();
            }));
        }
        catch (Exception ex)
        {
#if DEBUG
            System.Diagnostics.Debug.WriteLine("SlideInFromRight: " + ex.Message);
#endif
        }
    }

    protected override bool OnBeforeHide(CancelEventArgs e)
    {
        if (Options.CloseOnOuterClick && ViewModel != null)
        {
            if (this.navigationFrame.SelectedPage?.Tag is ViewModelBase selectedVM)
            {
                this.ViewModel.CloseView(selectedVM.ViewModelId);
            }
        }
        return base.OnBeforeHide(e);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components is not null) components.Dispose();
        base.Dispose(disposing);
    }
#pragma warning disable S3442
#pragma warning disable S1144
    #region Componenten Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        flyoutPanelControl = new DevExpress.Utils.FlyoutPanelControl();
        navigationFrame = new DevExpress.XtraBars.Navigation.NavigationFrame();
        ((System.ComponentModel.ISupportInitialize)flyoutPanelControl).BeginInit();
        flyoutPanelControl.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)navigationFrame).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // flyoutPanelControl
        // 
        flyoutPanelControl.AlwaysScrollActiveControlIntoView = false;
        flyoutPanelControl.Controls.Add(navigationFrame);
        flyoutPanelControl.Dock = DockStyle.Fill;
        flyoutPanelControl.FlyoutPanel = this;
        flyoutPanelControl.Location = new Point(0, 0);
        flyoutPanelControl.Name = "flyoutPanelControl";
        flyoutPanelControl.Size = new Size(892, 619);
        flyoutPanelControl.TabIndex = 0;
        // 
        // navigationFrame
        // 
        navigationFrame.AllowTransitionAnimation = DevExpress.Utils.DefaultBoolean.True;
        navigationFrame.Dock = DockStyle.Fill;
        navigationFrame.Location = new Point(2, 2);
        navigationFrame.Name = "navigationFrame";
        navigationFrame.SelectedPage = null;
        navigationFrame.Size = new Size(888, 615);
        navigationFrame.TabIndex = 0;
        navigationFrame.Text = "navigationFrame";
        navigationFrame.TransitionAnimationProperties.FrameInterval = 1000;
        // 
        // ModuleSettingsView
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(flyoutPanelControl);
        Name = "ModuleSettingsView";
        Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Right;
        Options.AnimationType = DevExpress.Utils.Win.PopupToolWindowAnimation.None;
        Options.CloseOnOuterClick = true;
        Size = new Size(892, 619);

        ((System.ComponentModel.ISupportInitialize)flyoutPanelControl).EndInit();
        flyoutPanelControl.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)navigationFrame).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
    }

    #endregion
    private void View_SizeChanged(object? sender, EventArgs e)
    {
        View_SizeChanged();
    }

    private void View_SizeChanged()
    {
        if (this.Parent != null && this.OwnerControl != null && _view != null)
        {
            var viewFor = _view as IViewFor;
            if (viewFor != null)
            {
                var viewModel = viewFor.ViewModel as ViewModel;
                if (viewModel != null)
                {
                    bool autoSettingsWidth = viewModel?.GetProperty("AutoSettingsWidth", ViewSettings.AutoSettingsWidth) ?? false;
                    int width = _view.MinimumSize.Width > 0 ? _view.MinimumSize.Width : _view.Width;
                    if (autoSettingsWidth && width < MIN_WIDTH)
                    {
                        width = MIN_WIDTH;
                    }
                    if (_viewWidth != width)
                    {
                        _view.Width = width;
                        if (this.IsPopupOpen)
                        {
                            this.Parent!.Location = new System.Drawing.Point(this.Parent.Location.X - (width - _viewWidth), this.Parent!.Location.Y);
                            this.Parent!.Width = width + 4;
                        }
                        _viewWidth = width;
                    }
                }
            }
        }
    }
}
