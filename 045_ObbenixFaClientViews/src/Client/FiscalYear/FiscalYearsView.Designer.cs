namespace Obbenix.Fa.Client.Views.Client.FiscalYear;

partial class FiscalYearsView
{
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FiscalYearsView));
        this.SuspendLayout();
        // 
        // FiscalYearsView
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Name = "FiscalYearsView";
        this.Size = new System.Drawing.Size(789, 484);
        this.ResumeLayout(false);

    }
}
