/*
 * Shows the configure view model's templates as accordion items and keeps the accordion selection
 * and the view model's current template in step. On activation it subscribes to Templates,
 * rebuilding the elements and resizing the control, and to each non-null Template, selecting the
 * element whose Tag equals it, both observed on the main thread scheduler. It also turns the
 * accordion's SelectedElementChanged event into executions of ChangeTemplateCommand with the
 * chosen TemplateItem. All three subscriptions end with the activation's disposables.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments.Pills.Templates;

namespace Obbenix.Fa.Client.Views.Reporting.Attachments.Pills;

public class AttachmentTempalteOptionView : DevExpress.XtraEditors.XtraUserControl, IViewFor<AttachmentTemplateOptionViewModel>
{
    /// <summary>
    /// Used both as each element's Height and in the control height calculation, so the two stay
    /// consistent.
    /// </summary>
    private const int ItemHeight = 36;
    /// <summary>
    /// With more templates than this, the height stops growing and the accordion scrolls instead.
    /// </summary>
    private const int MaxVisibleItems = 3;

    private IContainer components;
    private DevExpress.XtraBars.Navigation.AccordionControl accordionControl;
    private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement1;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public AttachmentTemplateOptionViewModel ViewModel { get; set; }
    
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    object IViewFor.ViewModel 
    { 
        get => ViewModel; 
        set => ViewModel = value as AttachmentTemplateOptionViewModel; 
    }
    
    public AttachmentTempalteOptionView()
    {
        InitializeComponent();
        // InitializeComponent sets AutoSize to true; switching it off afterwards lets the explicit
        // Height from UpdateControlHeight stand.
        AutoSize = false; // disable scaling for control

        this.WhenActivated(OnWhenActivated);
    }

    /// <summary>
    /// Example with DistanceBetweenRootGroups 3 and Padding 5: five items show three, giving
    /// 3*(36+3)+10+5 = 132; two items give 2*39+15 = 93. An empty list returns early and leaves the
    /// height unchanged.
    /// </summary>
    private void UpdateControlHeight(int itemCount)
    {
        if (itemCount == 0)
            return;

        // Set ScrollBarMode based on item count
        if (itemCount <= MaxVisibleItems)
            accordionControl.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Hidden;
        else
            accordionControl.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Auto;

        // Calculate the number of visible items (maximum MaxVisibleItems)
        int visibleItems = Math.Min(itemCount, MaxVisibleItems);

        // Add the spacing between items
        int spacing = accordionControl.DistanceBetweenRootGroups;

        // Calculate the height: visible items * (item height + spacing) + padding
        int totalHeight = visibleItems * (ItemHeight + spacing) + (Padding.Vertical) + 5;

        // Update the control height
        Height = totalHeight;
    }
    
    /// <summary>
    /// Depth-first search through the elements and their children, returning the first element
    /// whose Tag equals tagValue, or null if none matches.
    /// </summary>
    private DevExpress.XtraBars.Navigation.AccordionControlElement FindElementByTag(DevExpress.XtraBars.Navigation.AccordionControlElementCollection elements, object tagValue)
    {
        foreach (DevExpress.XtraBars.Navigation.AccordionControlElement element in elements)
        {
            if (element.Tag != null && element.Tag.Equals(tagValue))
                return element;

            if (element.Elements.Count > 0)
            {
                var result = FindElementByTag(element.Elements, tagValue);
                if (result != null)
                    return result;
            }
        }
        return null;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        accordionControl = new DevExpress.XtraBars.Navigation.AccordionControl();
        accordionControlElement1 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
        ((ISupportInitialize)accordionControl).BeginInit();
        SuspendLayout();
        // 
        // accordionControl
        // 
        accordionControl.AllowItemSelection = true;
        accordionControl.Appearance.AccordionControl.BackColor = Color.White;
        accordionControl.Appearance.AccordionControl.Options.UseBackColor = true;
        accordionControl.DistanceBetweenRootGroups = 3;
        accordionControl.Dock = DockStyle.Fill;
        accordionControl.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] { accordionControlElement1 });
        accordionControl.Location = new Point(5, 5);
        accordionControl.Margin = new Padding(0);
        accordionControl.Name = "accordionControl";
        accordionControl.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Auto;
        accordionControl.Size = new Size(230, 118);
        accordionControl.TabIndex = 0;
        // 
        // accordionControlElement1
        // 
        accordionControlElement1.Name = "accordionControlElement1";
        accordionControlElement1.Text = "Element1";
        // 
        // AttachmentTempalteOptionView
        // 
        Appearance.BackColor = Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSize = true;
        Controls.Add(accordionControl);
        Margin = new Padding(0);
        Name = "AttachmentTempalteOptionView";
        Padding = new Padding(5);
        Size = new Size(240, 128);
        ((ISupportInitialize)accordionControl).EndInit();
        ResumeLayout(false);
    }

    private void OnWhenActivated(CompositeDisposable disposables)
    {
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        ViewModel.AttachmentConfigureViewModel.WhenAnyValue(x => x.Templates)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(OnTemplatesChanged)
            .DisposeWith(disposables);

        this.ViewModel.AttachmentConfigureViewModel.WhenAnyValue(x => x.Template)
            .WhereNotNull()
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(OnTemplateChanged)
            .DisposeWith(disposables);

        Observable.FromEventPattern<DevExpress.XtraBars.Navigation.SelectedElementChangedEventHandler, DevExpress.XtraBars.Navigation.SelectedElementChangedEventArgs>(
                h => accordionControl.SelectedElementChanged += h,
                h => accordionControl.SelectedElementChanged -= h)
            .Select(e => e.EventArgs)
            .Subscribe(OnSelectedElementChanged)
            .DisposeWith(disposables);
    }

    private void OnTemplatesChanged(TemplateItem[] x)
    {
        // Also removes the designer placeholder element, so only the current templates are shown.
        accordionControl.Elements.Clear();

        foreach (var subItem in x)
        {
            // The Tag holds the TemplateItem so FindElementByTag and OnSelectedElementChanged can
            // map an element back to its template.
            var item = new DevExpress.XtraBars.Navigation.AccordionControlElement
            {
                Text = subItem.Title, Tag = subItem, Style = DevExpress.XtraBars.Navigation.ElementStyle.Item, Height = ItemHeight
            };
            accordionControl.Elements.Add(item);
        }

        UpdateControlHeight(x.Length);
    }

    private void OnTemplateChanged(TemplateItem x)
    {
        // If no element's Tag equals x, null is assigned as the selected element.
        var selectedElement = FindElementByTag(accordionControl.Elements, x);
        accordionControl.SelectedElement = selectedElement;
    }

    private void OnSelectedElementChanged(DevExpress.XtraBars.Navigation.SelectedElementChangedEventArgs x)
    {
        // Elements without a TemplateItem Tag, or a null element, are ignored and no command runs.
        if (x.Element?.Tag is TemplateItem templateItem)
        {
            ViewModel?.ChangeTemplateCommand.Execute(templateItem);
        }
    }
}
