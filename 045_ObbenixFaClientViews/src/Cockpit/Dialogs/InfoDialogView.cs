/*
 * Shows one message in a large, dark red label that wraps within a 350 by 96 control. The
 * constructor builds the label. Outside the designer, each activation requires a view model and
 * copies every value of its Message property, current and later, into the label text.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ReactiveUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Dialogs;

namespace Obbenix.Fa.Client.Views.Cockpit.Dialogs;

public class InfoDialogView : XtraUserControl, IViewFor<InfoDialogViewModel>
{
    private IContainer? components = null;

    public Panel? panel;
    private SearchControl? searchControl;
    private LabelControl lbl_Message;

    /// <summary>
    /// The ViewModel corresponding to this View
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public InfoDialogViewModel? ViewModel { get; set; }
    object? IViewFor.ViewModel
    {
        get => ViewModel;
        // The cast uses as, so assigning an object of any other type stores null instead of
        // throwing.
        set => ViewModel = value as InfoDialogViewModel;
    }


    private PanelControl bottomPanel;
    private SimpleButton btn_Ok;
    private TextEdit tb_SubTitle;

    public InfoDialogView()
    {
        InitializeComponent();

        // The designer supplies no view model, so only the layout is built there.
        if (this.IsInDesignMode())
            return;

        this.WhenActivated(disposables =>
        {
            // ViewModel must be assigned before the control is activated, or activation throws
            // here.
            ArgumentNullException.ThrowIfNull(ViewModel);

            this.ViewModel
                                .WhenAnyValue(x => x.Message)
                                .Subscribe(x => lbl_Message.Text = x)
                                ;
        });
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // components is only non-null if container-owned components were added, so it is disposed
        // only in that case and only on an explicit Dispose.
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
            this.lbl_Message = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // lbl_Message
            // 
            this.lbl_Message.Appearance.Font = new System.Drawing.Font("Segoe UI", 24F);
            this.lbl_Message.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.lbl_Message.Appearance.Options.UseFont = true;
            this.lbl_Message.Appearance.Options.UseForeColor = true;
            this.lbl_Message.Appearance.Options.UseTextOptions = true;
            this.lbl_Message.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lbl_Message.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lbl_Message.Location = new System.Drawing.Point(0, 0);
            this.lbl_Message.MaximumSize = new System.Drawing.Size(350, 96);
            this.lbl_Message.Name = "lbl_Message";
            this.lbl_Message.Size = new System.Drawing.Size(350, 96);
            this.lbl_Message.TabIndex = 0;
            // 
            // InfoDialogView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl_Message);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InfoDialogView";
            this.Size = new System.Drawing.Size(350, 96);
            this.ResumeLayout(false);

    }
    #endregion
}
