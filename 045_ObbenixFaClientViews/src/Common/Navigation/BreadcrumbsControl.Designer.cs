namespace Obbenix.Fa.Client.Views.Common.Navigation;

partial class BreadcrumbsControl
{
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BreadcrumbsControl));
        htmlContentControl = new DevExpress.XtraEditors.HtmlContentControl();
        svgImageCollection = new DevExpress.Utils.SvgImageCollection(components);
        ((System.ComponentModel.ISupportInitialize)htmlContentControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)svgImageCollection).BeginInit();
        SuspendLayout();
        // 
        // htmlContentControl
        // 
        htmlContentControl.Dock = System.Windows.Forms.DockStyle.Fill;
        htmlContentControl.HtmlImages = svgImageCollection;
        htmlContentControl.HtmlTemplate.Styles = resources.GetString("htmlContentControl.HtmlTemplate.Styles");
        htmlContentControl.HtmlTemplate.Template = resources.GetString("htmlContentControl.HtmlTemplate.Template");
        htmlContentControl.Location = new System.Drawing.Point(0, 0);
        htmlContentControl.MinimumSize = new System.Drawing.Size(100, 32);
        htmlContentControl.Name = "htmlContentControl";
        htmlContentControl.Size = new System.Drawing.Size(873, 38);
        htmlContentControl.TabIndex = 0;
        htmlContentControl.ElementMouseClick += new DevExpress.Utils.Html.DxHtmlElementMouseEventHandler(HtmlContentControl_ElementMouseClick);
        htmlContentControl.ElementMouseOver += new DevExpress.Utils.Html.DxHtmlElementMouseEventHandler(HtmlContentControl_ElementMouseOver);
        htmlContentControl.ElementMouseOut += new DevExpress.Utils.Html.DxHtmlElementMouseEventHandler(HtmlContentControl_ElementMouseOut);
        // 
        // svgImageCollection
        // 
        svgImageCollection.ImageSize = new System.Drawing.Size(32, 32);
        svgImageCollection.Add("HomeImage", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.HomeImage"));
        svgImageCollection.Add("ChevronRightImage", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ChevronRightImage"));
        svgImageCollection.Add("HomeImageSolid", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.HomeImageSolid"));
        // 
        // BreadcrumbsControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(htmlContentControl);
        Margin = new System.Windows.Forms.Padding(0);
        MinimumSize = new System.Drawing.Size(0, 38);
        Name = "BreadcrumbsControl";
        Size = new System.Drawing.Size(873, 38);
        ((System.ComponentModel.ISupportInitialize)htmlContentControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)svgImageCollection).EndInit();
        ResumeLayout(false);
    }

    #endregion

    private DevExpress.XtraEditors.HtmlContentControl htmlContentControl;
    private DevExpress.Utils.SvgImageCollection svgImageCollection;
}
