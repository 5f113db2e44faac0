/*
 * Shows cost center hot options as an HTML strip and opens the clicked option's view in a flyout
 * popup under this control. SetCostCenterOptions makes the options the HTML data context and
 * refreshes the HTML when any option's Title or Subtitle changes. Those subscriptions and the
 * popup's apply and close subscriptions share one CompositeDisposable, which is replaced on each
 * SetCostCenterOptions call and disposed with the control.
 */
#nullable enable
using System.Reactive.Disposables;
using DevExpress.Utils;
using DevExpress.Utils.Html;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Base;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.HotOptions;
using Obbenix.Fa.UI.Abstractions;

namespace Obbenix.Fa.Client.Views.Cockpit;

public partial class CostCenterHotOptionsControl : XtraUserControl
{
    public CostCenterHotOptionsControl()
    {
        InitializeComponent();
        if ( this.IsInDesignMode() )
            return;
        htmlContentControl.ElementMouseDown += OnElementMouseDown;
    }
    
    /// <summary>
    /// Walks up to the nearest element with a non-blank Id, or returns an empty string if there is
    /// none; a click on text inside an option element gives that option's Id.
    /// </summary>
    private static string FindId( DxHtmlElement? element )
    {
        return element == null ? "" : string.IsNullOrWhiteSpace( element.Id ) ? FindId( element.ParentElement ) : element.Id;
    }

    public void SetCostCenterOptions( CostCenterOptionsViewModel options )
    {
        _options = options;
        
        // Drops the old options' subscriptions so they no longer refresh the HTML.
        _compositeDisposable?.Dispose();
        _compositeDisposable = new CompositeDisposable();
        
        htmlContentControl.DataContext = options;
        if ( options != null )
        {
            foreach ( HotOptionViewModel hotOptionViewModel in options.HotOptions )
            {
                hotOptionViewModel
                    .WhenAnyValue(x => x.Title, x => x.Subtitle )
                    .Subscribe(_ => htmlContentControl.RefreshDataContext())
                    .DisposeWith(_compositeDisposable);
            }            
        }
    }

    #region Overrides of XtraUserControl

    protected override void Dispose( bool disposing )
    {
        if (disposing) {
            _compositeDisposable?.Dispose();
            components?.Dispose();
        }
        base.Dispose( disposing );
    }

    #endregion

    private void OnElementMouseDown( object s, DxHtmlElementMouseEventArgs e )
    {
        if ( e.Button == MouseButtons.Left && Parent != null )
        {
            string id = FindId( e.Element );
            // SingleOrDefault throws if two options share the clicked Id.
            HotOptionViewModel? hotOption = _options?.HotOptions.SingleOrDefault( x => x.Id == id );
            if ( hotOption == null )
                return;

            Control control = ClientModule.CreateViewByModel( hotOption );
            // Both subscriptions are added again on every click and last until the next
            // SetCostCenterOptions call or Dispose.
            hotOption.ApplyCommand.Subscribe( x => flyoutPanel.HidePopup( animated: true ) ).DisposeWith( _compositeDisposable! );
            hotOption.CloseCommand.Subscribe( x => flyoutPanel.HidePopup( animated: true ) ).DisposeWith( _compositeDisposable! );
                
            control.Dock = DockStyle.Fill;
            const int padding = 3;
            // Adds 3 pixels to each side of the view's size, so a 200x100 view gives 203x103;
            // equal minimum and maximum sizes fix the popup at that size.
            Size preferedSize = new(control.Size.Width + padding, control.Size.Height + padding);
            flyoutPanel.Options.AnchorType = PopupToolWindowAnchor.Left;
            // The popup lines up with the clicked element's left edge, at this control's bottom
            // edge measured in the parent, so the parent becomes the owner.
            flyoutPanel.Options.HorzIndent = e.Element.AbsoluteBounds.Left;
            flyoutPanel.Options.VertIndent = Bottom;
            flyoutPanel.MaximumSize = preferedSize;
            flyoutPanel.MinimumSize = preferedSize;
            flyoutPanelControl.MaximumSize = preferedSize;
            flyoutPanelControl.MinimumSize = preferedSize;
            
            flyoutPanel.OwnerControl = Parent;
            flyoutPanelControl.Controls.Clear();
            flyoutPanelControl.Controls.Add( control );
            flyoutPanel.ShowPopup( animated: true );            
        }
    }
}
