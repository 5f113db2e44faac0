/*
 * Shows a centered "not found" state: a fixed 320-pixel-wide panel holds a document icon, a
 * headline and a one-line description, all with localized text. The constructor builds the panel
 * with absolute child positions. CenterContent places the panel in the middle of the control after
 * construction and again on every resize. The icon SVG is read from the assembly once and shared
 * by all instances.
 */
using System.IO;

using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;

using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// Vertically (and horizontally) centered empty state with a document icon and two lines of text.
/// Transparent fills keep the host surface color showing through.
/// </summary>
public class ItemNotFoundControl : XtraUserControl
{
    private const string IconResourceName = "Obbenix.Fa.Client.Views.Resources.FabricIcons.DocumentError.svg";
    /// <summary>
    /// The icon loads in the static initializer, so a missing resource fails when the class is
    /// first used, not when a later instance is created.
    /// </summary>
    private static readonly SvgImage Icon = LoadIcon();

    private readonly Panel _content;

    public ItemNotFoundControl()
    {
        Dock = DockStyle.Fill;
        Appearance.BackColor = Color.White;
        Appearance.Options.UseBackColor = true;

        // The headline at 152 leaves 24 pixels below the 128-high icon. The description starts at
        // 152 + 22 + 12 = 186, and the panel height is 186 + 40 = 226.
        int headlineY = 152;
        int descriptionY = headlineY + 22 + 12;

        _content = new Panel
        {
            Size = new Size(320, descriptionY + 40),
            BackColor = Color.Transparent
        };

        // X = 99 centers the 122-wide icon in the 320-wide panel: (320 - 122) / 2 = 99.
        SvgImageBox iconBox = new()
        {
            SvgImage = Icon,
            Location = new Point(99, 0),
            Size = new Size(122, 128),
            SizeMode = SvgImageSizeMode.Zoom
        };

        LabelControl headline = new()
        {
            Text = ReportingLocalization.Item_not_found,
            AutoSizeMode = LabelAutoSizeMode.None,
            Location = new Point(0, headlineY),
            Size = new Size(320, 22)
        };
        headline.Appearance.Font = new Font("Segoe UI Semibold", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
        headline.Appearance.ForeColor = Color.Black;
        headline.Appearance.Options.UseForeColor = true;
        headline.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        headline.Appearance.TextOptions.VAlignment = VertAlignment.Center;
        headline.Appearance.Options.UseTextOptions = true;

        LabelControl description = new()
        {
            Text = ReportingLocalization.Item_not_found_description,
            AutoSizeMode = LabelAutoSizeMode.None,
            Location = new Point(0, descriptionY),
            Size = new Size(320, 40)
        };
        description.Appearance.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
        description.Appearance.ForeColor = Color.Black;
        description.Appearance.Options.UseForeColor = true;
        description.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        description.Appearance.TextOptions.VAlignment = VertAlignment.Top;
        // NoWrap keeps the description on a single line inside its 40-pixel-high box.
        description.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
        description.Appearance.Options.UseTextOptions = true;

        _content.Controls.Add(iconBox);
        _content.Controls.Add(headline);
        _content.Controls.Add(description);
        Controls.Add(_content);
        CenterContent();
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        CenterContent();
    }

    private void CenterContent()
    {
        // Clamping at zero pins the panel to the left or top edge when the control is smaller than
        // the panel. For example, a width of 300 gives (300 - 320) / 2 = -10, which clamps to 0.
        _content.Location = new Point(Math.Max(0, (Width - _content.Width) / 2), Math.Max(0, (Height - _content.Height) / 2));
    }

    private static SvgImage LoadIcon()
    {
        using Stream stream = typeof(ItemNotFoundControl).Assembly.GetManifestResourceStream(IconResourceName)
                              ?? throw new InvalidOperationException($"Embedded resource '{IconResourceName}' was not found.");
        return SvgImage.FromStream(stream);
    }
}
