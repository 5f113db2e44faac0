/*
 * Shows a read-only grid of link tiles and opens the clicked tile's link with the system shell.
 * The grid is fed only through ModelView: setting it binds its Tiles as the data source and wires
 * the click handler once. Errors from opening a link are shown in a message box.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reactive.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Tile;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Vats;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Vats;

public partial class LinksTileControl : XtraUserControl, IViewFor<LinksTileControlViewModel>
{
    private LinksTileControlViewModel? _modelView;
    private bool _handlersAttached;

    public LinksTileControl()
    {
        InitializeComponent();

        labelLinks.ForeColor = AppColors.NeutralForeground2.Color;
    }

    private void AttachHandlers()
    {
        // ModelView can be set many times, and each set calls here; without this flag every set
        // would add another ItemClick handler, so one click would open the link several times.
        if (_handlersAttached)
        {
            return;
        }

        _handlersAttached = true;

        tileView.ItemClick += (s, e) =>
        {
            try
            {
                // The focused row is used as the clicked tile; rows that are not LinksTile, or
                // have a blank link, are ignored.
                if (tileView.GetFocusedRow() is LinksTile model && !string.IsNullOrWhiteSpace(model.Link))
                {
                    // Shell execution hands the link to whatever the system associates with it,
                    // rather than treating it as an executable path.
                    Process.Start(new ProcessStartInfo(model.Link)
                    {
                        UseShellExecute = true
                    });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        };
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public LinksTileControlViewModel? ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        set => ViewModel = value as LinksTileControlViewModel;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public LinksTileControlViewModel? ModelView
    {
        get => _modelView;
        set
        {
            _modelView = value;

            gridControl.DataSource = _modelView?.Tiles;

            AttachHandlers();
        }
    }
}
