/*
 * Shows a compact icon button whose click runs a translate command, and that command opens a
 * dialog anchored beside the button. The constructor builds a TranslateViewModel around that
 * handler and binds the button to its TranslateCommand. The binding is released on the control's
 * Disposed event, and Dispose disposes the view model itself. In design mode all of this is
 * skipped, so ViewModel stays null and EditorMode reads as the default.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Disposables;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.Common.Translate;
using Obbenix.Fa.Client.Views.Common.Forms;

namespace Obbenix.Fa.Client.Views.Common;

public class LocalizeButton : SimpleButton
{
    private const int XShift = 10;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public TranslateViewModel ViewModel { get; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(TranslateEditorMode.TextEdit)]
    public TranslateEditorMode EditorMode
    {
        get => this.IsInDesignMode() ? default : ViewModel.EditorMode;
        set
        {
            if (!this.IsInDesignMode())
                ViewModel.EditorMode = value;
        }
    }

    private readonly CompositeDisposable _disposables = [];

    public LocalizeButton()
    {
        if (this.IsInDesignMode())
            return;

        // The button is disabled around ShowDialog so it cannot be pressed again until the call
        // returns. The anchor is the button's left edge moved 10 px left, at its vertical middle,
        // in screen coordinates. For example, Location (100, 50) under a parent at screen (200,
        // 300) with Height 32 gives (290, 366). Without a form or parent the dialog gets
        // Point.Empty.
        ViewModel = new(_ =>
        {
            Enabled = false;

            var location = Point.Empty;
            if (FindForm() is not null && Parent is not null)
            {
                var screenLocation = Parent.PointToScreen(Location);
                location = new Point(screenLocation.X - XShift, screenLocation.Y + Height / 2);
            }

            ViewModelXtraForm.ShowDialog(_, location, FindForm());

            Enabled = true;
        });

        // The button disposes the view model itself in Dispose, so automatic disposal is switched
        // off here.
        ViewModel.AutoDisposed = false;
        this.BindCommand(ViewModel.TranslateCommand).DisposeWith(_disposables);

        Disposed += (_, _) =>
        {
            _disposables.Dispose();
        };

        ComponentResourceManager ComponentResourceManager = new(typeof(LocalizeButton));
        ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
        ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(ComponentResourceManager.GetObject("svgImage")));
        ImageOptions.SvgImageSize = new Size(16, 16);
        PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
        Size = new(32, 32);
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);

        // ViewModel is null when the button is constructed in design mode, hence the check.
        if (ViewModel is not null && !ViewModel.IsDisposed)
            ViewModel.Dispose();
    }
}
