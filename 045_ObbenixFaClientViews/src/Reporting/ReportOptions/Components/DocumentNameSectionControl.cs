/*
 * Builds a document section with a read-only file path editor and a label, and ties the editor
 * text two-way to FileName on a PDF document view model. Bind does the wiring after construction:
 * it applies resources, sets ViewModel, binds the text, and attaches the editor's button to an
 * open-file dialog whose choice goes to SetPdf. The binding and the button handler are both
 * released when the given CompositeDisposable is disposed.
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

public class DocumentNameSectionControl : SectionControl
{
    private ObbenixPanelControl panelContent;
    private DescriptionLabel lblName;
    /// <summary>
    /// Read-only, so a file can only be chosen through its button.
    /// </summary>
    private ButtonEdit be_FilePath;

    public DocumentNameSectionControl()
    {
        InitializeComponent();
    }

    public void Bind(PdfDocumentViewModel viewModel, CompositeDisposable disposables)
    {
        ControlHelper.ApplyResources(this, viewModel);
        ViewModel = viewModel;

        // Bidirektionale Bindung: Text des Controls mit dem FileName des ViewModels verbinden
        this.Bind(viewModel, x => x.FileName, x => x.be_FilePath.Text)
            .DisposeWith(disposables);

        // A local function gives one delegate instance that can be removed again; it captures this
        // call's viewModel.
        void OnBrowseButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using var openFileDialog = new OpenFileDialog
            {
                Filter = ControlHelper.GetResourceString(this, "PDF_Documents_FILTER")
            };

            // A cancelled dialog leaves the view model unchanged.
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                viewModel.SetPdf(openFileDialog.FileName);
        }

        // Button-Klick Handler hinzufügen
        be_FilePath.ButtonClick += OnBrowseButtonClick;
        
        // Event-Handler für Click beim Dispose entfernen
        Disposable.Create(() => be_FilePath.ButtonClick -= OnBrowseButtonClick)
            .DisposeWith(disposables);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(DocumentNameSectionControl));
        panelContent = new ObbenixPanelControl();
        be_FilePath = new ButtonEdit();
        lblName = new DescriptionLabel();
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
        panelContent.Controls.Add(lblName);
        panelContent.Name = "panelContent";
        panelContent.ScrollBarSmallChange = 2;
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
        // lblName
        // 
        lblName.Appearance.Font = (Font)resources.GetObject("lblName.Appearance.Font");
        lblName.Appearance.Options.UseFont = true;
        resources.ApplyResources(lblName, "lblName");
        lblName.Name = "lblName";
        // 
        // DocumentNameSectionControl
        // 
        Appearance.BackColor = (Color)resources.GetObject("DocumentNameSectionControl.Appearance.BackColor");
        Appearance.Options.UseBackColor = true;
        Controls.Add(panelContent);
        DoubleBuffered = true;
        resources.ApplyResources(this, "$this");
        Name = "DocumentNameSectionControl";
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
