/*
 * A report-options section with two text editors, one for the report footer and one for an
 * optional additional title. A style property, which the designer can set, decides whether the
 * header editor is shown and which title the section carries. Set SelectionStyle before calling
 * Bind, because Bind reads the style again to pick the resource title. Bind ties the header editor
 * to the view model only when the model's options hold an "additionalTitle" entry.
 */
using System.ComponentModel;
using System.Reactive.Disposables;

using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

public class TitleOptionsControl : SectionControl
{
    /// <summary>
    /// Defaults to WithTitleAndFooter, the first enum value, which matches the "Header and footer"
    /// title set in InitializeComponent.
    /// </summary>
    private TitleOptionsStyle _titleOptionsStyle;
    private System.ComponentModel.IContainer components;
    private LocTextEdit edit_Header;
    private LocTextEdit edit_Footer;

    public enum TitleOptionsStyle
    {
        WithTitleAndFooter,
        WithFooter,
    }

    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public TitleOptionsStyle SelectionStyle
    {
        get => this._titleOptionsStyle;
        set
        {
            this._titleOptionsStyle = value;

            // A value that is neither of the two named members leaves both the title and the
            // header editor's visibility unchanged.
            switch (this._titleOptionsStyle)
            {
                case TitleOptionsStyle.WithTitleAndFooter:
                    this.Title = "Header and footer";
                    this.edit_Header.Visible = true;
                    break;
                case TitleOptionsStyle.WithFooter:
                    this.Title = "Footer";
                    this.edit_Header.Visible = false;
                    break;
            }
        }
    }

    public TitleOptionsControl() => this.InitializeComponent();

    public void Bind(BaseReportOptionsViewModel vm, CompositeDisposable disposables)
    {
        // Replaces the title chosen by the setter with a resource string keyed by the same style:
        // "lbl_Title.Text" for header and footer, "lbl_Title.Text2" for footer only.
        ControlHelper.ApplyResources(this, vm, resources =>
        {
            switch (this._titleOptionsStyle)
            {
                case TitleOptionsStyle.WithTitleAndFooter:
                    this.Title = resources.GetString("lbl_Title.Text");
                    break;
                case TitleOptionsStyle.WithFooter:
                    this.Title = resources.GetString("lbl_Title.Text2");
                    break;
            }
        });

        this.edit_Footer.BindModel(vm, "footer", disposables);
        // The footer editor is always bound. Without an "additionalTitle" option the header editor
        // has no binding, even if the style leaves it visible.
        if (vm.Options.TryGetOption("additionalTitle", out object _))
        {
            this.edit_Header.BindModel(vm, "additionalTitle", disposables);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new(typeof(Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl));
        this.edit_Header = new LocTextEdit();
        this.edit_Footer = new LocTextEdit();
        ((System.ComponentModel.ISupportInitialize)this.edit_Header).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.edit_Footer).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        this.SuspendLayout();
        // 
        // edit_Header
        // 
        this.edit_Header.Appearance.Font = (System.Drawing.Font)resources.GetObject("edit_Header.Appearance.Font");
        this.edit_Header.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.edit_Header, "edit_Header");
        this.edit_Header.MaxTextLength = 0;
        this.edit_Header.Name = "edit_Header";
        this.edit_Header.NullValuePrompt = "Additional title";
        // 
        // edit_Footer
        // 
        this.edit_Footer.Appearance.Font = (System.Drawing.Font)resources.GetObject("edit_Footer.Appearance.Font");
        this.edit_Footer.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.edit_Footer, "edit_Footer");
        this.edit_Footer.MaxTextLength = 0;
        this.edit_Footer.Name = "edit_Footer";
        this.edit_Footer.NullValuePrompt = "Footer";
        // 
        // TitleOptionsControl
        // 
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Font = (System.Drawing.Font)resources.GetObject("TitleOptionsControl.Appearance.Font");
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Controls.Add(this.edit_Footer);
        this.Controls.Add(this.edit_Header);
        this.Name = "TitleOptionsControl";
        resources.ApplyResources(this, "$this");
        this.Title = "Header and footer";
        this.Controls.SetChildIndex(this.edit_Header, 0);
        this.Controls.SetChildIndex(this.edit_Footer, 0);
        ((System.ComponentModel.ISupportInitialize)this.edit_Header).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.edit_Footer).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
