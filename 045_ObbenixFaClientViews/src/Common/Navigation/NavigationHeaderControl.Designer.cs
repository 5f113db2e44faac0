using System.Resources;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Common.Navigation;

partial class NavigationHeaderControl
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private HtmlContentControl htmlContentControl;
    private SvgImageCollection svgImageCollection;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationHeaderControl));
        htmlContentControl = new HtmlContentControl();
        svgImageCollection = new SvgImageCollection(components);
        ((System.ComponentModel.ISupportInitialize)htmlContentControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)svgImageCollection).BeginInit();
        SuspendLayout();
        // 
        // htmlContentControl
        // 
        resources.ApplyResources(htmlContentControl, "htmlContentControl");
        htmlContentControl.HtmlImages = svgImageCollection;
        htmlContentControl.HtmlTemplate.Styles = resources.GetString("htmlContentControl.HtmlTemplate.Styles");
        htmlContentControl.HtmlTemplate.Template = resources.GetString("htmlContentControl.HtmlTemplate.Template");
        htmlContentControl.Name = "htmlContentControl";
        // 
        // svgImageCollection
        // 
        svgImageCollection.ImageSize = new System.Drawing.Size(32, 32);
        svgImageCollection.Add("Image", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.Image"));
        svgImageCollection.Add("ReportDocument", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ReportDocument"));
        svgImageCollection.Add("ReportJob", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ReportJob"));
        svgImageCollection.Add("ImageLocalize", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageLocalize"));
        svgImageCollection.Add("PDF", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.PDF"));
        svgImageCollection.Add("ReportCustom", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ReportCustom"));
        svgImageCollection.Add("SeeDo", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.SeeDo"));
        svgImageCollection.Add("SeparatorImage", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.SeparatorImage"));
        svgImageCollection.Add("ReportAttachment", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ReportAttachment"));
        // 
        // NavigationHeaderControl
        // 
        Appearance.Font = (System.Drawing.Font)resources.GetObject("NavigationHeaderControl.Appearance.Font");
        Appearance.Options.UseFont = true;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(htmlContentControl);
        Name = "NavigationHeaderControl";
        ((System.ComponentModel.ISupportInitialize)htmlContentControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)svgImageCollection).EndInit();
        ResumeLayout(false);
    }

    #endregion
}
