/*
 * Builds a document section with a read-only path editor and a label, binding the editor text
 * two-way to FileName on a document template view model. Bind applies resources, sets ViewModel,
 * creates the binding and attaches the editor's button to an open-file dialog. The dialog's choice
 * is stored in the view model's Options under "filePath" instead of going through a method. The
 * binding and the handler are released together when the supplied CompositeDisposable is disposed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ReactiveUI;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Documents;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public class DocumentPathSectionControl : SectionControl
{
    private ObbenixPanelControl panelContent;
    private DescriptionLabel lblPath;
    /// <summary>
    /// Read-only, so the user picks a path only through its button.
    /// </summary>
    private ButtonEdit be_FilePath;

    public DocumentPathSectionControl()
    {
        InitializeComponent();
    }

    public void Bind(DocumentTemplateViewModel viewModel, CompositeDisposable disposables)
    {
        ControlHelper.ApplyResources(this, viewModel);
        ViewModel = viewModel;
        
        // Bidirektionale Bindung: Text des Controls mit dem FileName des ViewModels verbinden
        this.Bind(viewModel, x => x.FileName, x => x.be_FilePath.Text)
            .DisposeWith(disposables);

        // Kept as a named local function so the same delegate can be unsubscribed later.
        void OnBrowseButtonClick(object? sender, ButtonPressedEventArgs e)
        {
            using var openFileDialog = new OpenFileDialog
            {
                Filter = ControlHelper.GetResourceString(this, "DIALOG_FILTER")
            };

            // On cancel nothing is written to Options.
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                viewModel.Options["filePath"] = openFileDialog.FileName;
        }
        
        // Button-Klick Handler hinzufügen
        be_FilePath.ButtonClick += OnBrowseButtonClick;
        
        // Event-Handler für Click beim Dispose entfernen
        Disposable.Create(() => be_FilePath.ButtonClick -= OnBrowseButtonClick)
            .DisposeWith(disposables);
    }

    /// <summary>
    /// BeginInit and SuspendLayout bracket the setup, so the layout is applied once at the end.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(DocumentPathSectionControl));
        panelContent = new ObbenixPanelControl();
        be_FilePath = new ButtonEdit();
        lblPath = new DescriptionLabel();
        ((ISupportInitialize)panelContent).BeginInit();
        panelContent.SuspendLayout();
        ((ISupportInitialize)be_FilePath.Properties).BeginInit();
        ((ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // panelContent
        // 
        resources.ApplyResources(panelContent, "panelContent");
        panelContent.BorderStyle = BorderStyles.NoBorder;
        panelContent.Controls.Add(be_FilePath);
        panelContent.Controls.Add(lblPath);
        panelContent.Name = "panelContent";
        // 
        // be_FilePath
        // 
        resources.ApplyResources(be_FilePath, "be_FilePath");
        be_FilePath.Name = "be_FilePath";
        be_FilePath.Properties.Appearance.Font = (Font)resources.GetObject("be_FilePath.Properties.Appearance.Font");
        be_FilePath.Properties.Appearance.Options.UseFont = true;
        be_FilePath.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        be_FilePath.Properties.ReadOnly = true;
        // 
        // lblPath
        // 
        lblPath.Appearance.Font = (Font)resources.GetObject("lblPath.Appearance.Font");
        lblPath.Appearance.Options.UseFont = true;
        resources.ApplyResources(lblPath, "lblPath");
        lblPath.Name = "lblPath";
        // 
        // DocumentPathSectionControl
        // 
        Appearance.BackColor = (Color)resources.GetObject("DocumentPathSectionControl.Appearance.BackColor");
        Appearance.Options.UseBackColor = true;
        Controls.Add(panelContent);
        DoubleBuffered = true;
        resources.ApplyResources(this, "$this");
        Name = "DocumentPathSectionControl";
        SubTitle = "Document";
        Title = "Document";
        Controls.SetChildIndex(panelContent, 0);
        ((ISupportInitialize)panelContent).EndInit();
        panelContent.ResumeLayout(false);
        ((ISupportInitialize)be_FilePath.Properties).EndInit();
        ((ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
