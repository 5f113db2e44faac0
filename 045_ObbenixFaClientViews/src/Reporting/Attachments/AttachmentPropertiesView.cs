/*
 * Lays out a scrollable column of a section header, title, subtitle and description text editors
 * and a category editor, then connects them to an AttachmentSettingsViewModel when activated.
 * Activation applies resources and copies each text editor's Title into its NullValuePrompt.
 * Binding of the texts, the category data source and the category info is deferred to a callback
 * handed to ControlHelper.SubscribeToInitialize. Every binding is disposed with the activation's
 * CompositeDisposable, and the title editor receives focus once binding is done.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Extensions;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Attachments;

public class AttachmentPropertiesView : DevExpress.XtraEditors.XtraUserControl, IViewFor<AttachmentSettingsViewModel>
{
    private IContainer components;
    private SectionControl sectionControlEditAttachment;
    private LocTextEdit editTitle;
    private LocTextEdit editSubtitle;
    private LocTextEdit editDescription;
    private CategoryEdit categoryEditLoc;
    private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public AttachmentSettingsViewModel ViewModel { get; set; }

    object IViewFor.ViewModel 
    { 
        get => ViewModel; 
        set => ViewModel = value as AttachmentSettingsViewModel;
    }

    public AttachmentPropertiesView()
    {
        InitializeComponent();
        // Width is the designer value set by InitializeComponent (500), so the view never gets
        // narrower than that; a height of 0 sets no vertical minimum.
        MinimumSize = new Size(Width, 0); // disable scaling for control
      
        // In the designer no activation is registered, so OnWhenActivated and its non-null
        // ViewModel requirement are never reached there.
        if (this.IsInDesignMode())
            return;

        this.WhenActivated(OnWhenActivated);
    }

    protected void OnWhenActivated(CompositeDisposable disposables)
    {
        // The host must assign ViewModel before the control is activated, or activation throws
        // here.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));
        
        this.ApplyResources(ViewModel, _ =>
        {
            // Runs inside the ApplyResources callback, so the placeholders follow the titles after
            // resources are applied instead of the designer texts.
            editTitle.NullValuePrompt = editTitle.Title;
            editSubtitle.NullValuePrompt = editSubtitle.Title;
            editDescription.NullValuePrompt = editDescription.Title;
        });

        // Dieses Control soll erst Daten abrufen, wenn der erste Focus liegt
        Obbenix.Fa.Client.Views.Common.Helpers.ControlHelper.SubscribeToInitialize(ViewModel, this, null, 0, -1, () =>
        {
            editTitle.Required = true;
            
            editTitle.BindStringSanitized(ViewModel.Title, disposables);
            editSubtitle.BindStringSanitized(ViewModel.SubTitle, disposables);
            editDescription.BindStringSanitized(ViewModel.Description, disposables);

            categoryEditLoc.BindStringSanitized(ViewModel.Category, disposables);

            this.Bind(ViewModel, x => x.Categories, x => x.categoryEditLoc.DataSource)
                .DisposeWith(disposables);
            this.Bind(ViewModel, x => x.CategoryInfo, x => x.categoryEditLoc.Category)
                .DisposeWith(disposables);
            
            // BeginInvoke queues the focus change on the UI message loop, so it runs after this
            // callback and its bindings have finished.
            BeginInvoke(() =>
            {
                editTitle.Focus();
            });
        });
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        sectionControlEditAttachment = new SectionControl();
        editTitle = new LocTextEdit();
        editSubtitle = new LocTextEdit();
        editDescription = new LocTextEdit();
        categoryEditLoc = new CategoryEdit();
        xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
        ((ISupportInitialize)sectionControlEditAttachment).BeginInit();
        ((ISupportInitialize)editTitle).BeginInit();
        ((ISupportInitialize)editSubtitle).BeginInit();
        ((ISupportInitialize)editDescription).BeginInit();
        ((ISupportInitialize)categoryEditLoc).BeginInit();
        xtraScrollableControl1.SuspendLayout();
        SuspendLayout();
        // 
        // sectionControlEditAttachment
        // 
        sectionControlEditAttachment.Appearance.BackColor = Color.White;
        sectionControlEditAttachment.Appearance.Options.UseBackColor = true;
        sectionControlEditAttachment.AutoSize = true;
        sectionControlEditAttachment.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        sectionControlEditAttachment.Dock = DockStyle.Top;
        sectionControlEditAttachment.Location = new Point(0, 0);
        sectionControlEditAttachment.MaximumSize = new Size(537, 0);
        sectionControlEditAttachment.MinimumSize = new Size(537, 0);
        sectionControlEditAttachment.Name = "sectionControlEditAttachment";
        sectionControlEditAttachment.PaddingBottom = 12;
        sectionControlEditAttachment.PaddingSpace = 0;
        sectionControlEditAttachment.PaddingTop = 0;
        sectionControlEditAttachment.Size = new Size(537, 40);
        sectionControlEditAttachment.SubTitle = "Subtitle";
        sectionControlEditAttachment.TabIndex = 0;
        sectionControlEditAttachment.TabStop = false;
        sectionControlEditAttachment.Title = "Edit attachment";
        sectionControlEditAttachment.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // editTitle
        // 
        editTitle.AccessibleDescription = "";
        editTitle.AccessibleName = "";
        editTitle.AutoSize = true;
        editTitle.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        editTitle.Dock = DockStyle.Top;
        editTitle.Location = new Point(0, 40);
        editTitle.Margin = new Padding(0);
        editTitle.MaxTextLength = 100;
        editTitle.MinimumSize = new Size(265, 0);
        editTitle.Name = "editTitle";
        editTitle.NullValuePrompt = "Title";
        editTitle.Padding = new Padding(0, 0, 0, 12);
        editTitle.Size = new Size(500, 68);
        editTitle.TabIndex = 1;
        editTitle.Title = "Title";
        // 
        // editSubtitle
        // 
        editSubtitle.AutoSize = true;
        editSubtitle.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        editSubtitle.Dock = DockStyle.Top;
        editSubtitle.Location = new Point(0, 108);
        editSubtitle.Margin = new Padding(0);
        editSubtitle.MaxTextLength = 100;
        editSubtitle.MinimumSize = new Size(265, 0);
        editSubtitle.Name = "editSubtitle";
        editSubtitle.NullValuePrompt = "Subtitle";
        editSubtitle.Padding = new Padding(0, 0, 0, 12);
        editSubtitle.Size = new Size(500, 68);
        editSubtitle.TabIndex = 2;
        editSubtitle.Title = "Subtitle";
        // 
        // editDescription
        // 
        editDescription.AutoSize = true;
        editDescription.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        editDescription.Dock = DockStyle.Top;
        editDescription.Location = new Point(0, 176);
        editDescription.Margin = new Padding(0);
        editDescription.MaxTextLength = 100;
        editDescription.MinimumSize = new Size(265, 0);
        editDescription.Name = "editDescription";
        editDescription.NullValuePrompt = "Description";
        editDescription.Padding = new Padding(0, 0, 0, 12);
        editDescription.Size = new Size(500, 68);
        editDescription.TabIndex = 3;
        editDescription.Title = "Description";
        // 
        // categoryEditLoc
        // 
        categoryEditLoc.AutoSize = true;
        categoryEditLoc.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        categoryEditLoc.Dock = DockStyle.Top;
        categoryEditLoc.Location = new Point(0, 244);
        categoryEditLoc.Margin = new Padding(0);
        categoryEditLoc.MaxTextLength = 100;
        categoryEditLoc.MinimumSize = new Size(265, 68);
        categoryEditLoc.Name = "categoryEditLoc";
        categoryEditLoc.NullValuePrompt = "";
        categoryEditLoc.Size = new Size(500, 68);
        categoryEditLoc.TabIndex = 4;
        categoryEditLoc.Title = "";
        // 
        // xtraScrollableControl1
        // 
        xtraScrollableControl1.Appearance.BackColor = Color.White;
        xtraScrollableControl1.Appearance.Options.UseBackColor = true;
        xtraScrollableControl1.Controls.Add(categoryEditLoc);
        xtraScrollableControl1.Controls.Add(editDescription);
        xtraScrollableControl1.Controls.Add(editSubtitle);
        xtraScrollableControl1.Controls.Add(editTitle);
        xtraScrollableControl1.Controls.Add(sectionControlEditAttachment);
        xtraScrollableControl1.Dock = DockStyle.Fill;
        xtraScrollableControl1.Location = new Point(0, 0);
        xtraScrollableControl1.Name = "xtraScrollableControl1";
        xtraScrollableControl1.Size = new Size(500, 600);
        xtraScrollableControl1.TabIndex = 5;
        // 
        // AttachmentPropertiesView
        // 
        Appearance.BackColor = Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(xtraScrollableControl1);
        Margin = new Padding(0);
        Name = "AttachmentPropertiesView";
        Size = new Size(500, 600);
        ((ISupportInitialize)sectionControlEditAttachment).EndInit();
        ((ISupportInitialize)editTitle).EndInit();
        ((ISupportInitialize)editSubtitle).EndInit();
        ((ISupportInitialize)editDescription).EndInit();
        ((ISupportInitialize)categoryEditLoc).EndInit();
        xtraScrollableControl1.ResumeLayout(false);
        xtraScrollableControl1.PerformLayout();
        ResumeLayout(false);
    }
}
