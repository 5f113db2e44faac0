/*
 * Shows a modal dialog that embeds the view created for an IDialogViewModel, stacked vertically
 * under an optional description and above an optional confirmation checkbox, separator line and
 * OK/Cancel button row. The constructor applies WindowsManagerOptions to the window chrome,
 * captions, alignment and which layout items are visible. ShowViewModel then sets the title,
 * description and button set, creates the view, sizes the form around it, binds the view model's
 * commands and shows the form modally. The steps share state through the layout items' Visibility:
 * later steps read what earlier ones set, so their call order matters. The result is true only
 * when the form closes with DialogResult.OK.
 */
using DevExpress.Mvvm;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ReactiveUI;
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;

namespace Obbenix.Fa.Client.Views.Services.WindowsManagers;

public class CustomWindowsManagerForm : XtraForm
{
    private const int DialogWidth = 600;

    /// <summary>
    /// Assigned once in the constructor and read by nearly every setup step, as well as by
    /// ShowViewModel's sizing.
    /// </summary>
    private readonly WindowsManagerOptions options;

    private IContainer components = null;
    private LabelControl horizontalLine;
    private PanelControl panelButtons;
    private ObbenixSimpleButton btn_OK;
    private PanelControl panelContent;
    private ObbenixSimpleButton btn_Cancel;
    private Panel panelOkCancel;
    private LabelControl lbl_Description;
    private CheckEdit checkEditConfirmation;
    private Panel panelCheck;
    private LayoutControl layoutControl;
    private LayoutControlGroup layoutControlGroup1;
    private LayoutControlItem layoutItem_Description;
    private LayoutControlItem layoutItem_Content;
    private LayoutControlItem layoutItem_Check;
    private LayoutControlItem layoutItem_Line;
    private LayoutControlItem layoutItem_Buttons;

    /// <summary>
    /// Used for the client width, the description's wrap width and the minimum width. For example,
    /// FormWidth null gives 600 and FormWidth 800 gives 800.
    /// </summary>
    private int DialogFormWidth => options.FormWidth ?? DialogWidth;

    public CustomWindowsManagerForm(WindowsManagerOptions windowsManagerOptions)
    {
        // Must run first, because every control field stays null until it does; options is
        // assigned next and before any step that reads it.
        InitializeComponent();
        options = windowsManagerOptions;

        // LayoutAndSize and ShowContentWithoutChrome switch AutoSize off again before they set
        // explicit sizes.
        AutoSize = true;
        ConfigureConfirmationCheck();
        HideOkButtonWhenCloseOnly();
        ConfigureWindowChrome();
        EnableDragOnMouseDown();
        // ConfigureButtonsAndText reads layoutItem_Line's visibility later, so this and
        // HideButtonRowWhenNoButtons decide whether the line can appear at all.
        ConfigureSeparatorLine();
        ApplyButtonCaptions();
        // Runs after ConfigureWindowChrome, so a non-resizable floating dialog ends with
        // FixedDialog borders rather than the None set there.
        UseFixedBorderWhenNotResizable();
        AlignButtonsToRightIfRequested();
        MaximizeIfRequested();
        // Runs last so that, when Buttons is None, it overrides the line visibility chosen by
        // ConfigureSeparatorLine.
        HideButtonRowWhenNoButtons();

        // The content panel and the description must not take keyboard focus.
        panelContent.TabStop = false;
        lbl_Description.TabStop = false;

        // Keep the layout control from reassigning the tab order.
        layoutControl.OptionsFocus.EnableAutoTabOrder = false;
    }

    /// <summary>
    /// Blocks until the dialog closes. A null dialogButtons hides the button row. Handlers added
    /// here stay attached to the form, so each call adds another set.
    /// </summary>
    public bool ShowViewModel(MessageButton? dialogButtons, string? title,
        string description, IDialogViewModel viewModel)
    {
        var compositeDisposable = new CompositeDisposable();
        // The command bindings and the OkCommand subscription end when the form is disposed, not
        // when ShowDialog returns.
        Disposed += (s, e) => compositeDisposable.Dispose();

        // This must come before CreateView, which checks layoutItem_Buttons' visibility to decide whether to
        // adopt the view's own buttons.
        ConfigureButtonsAndText(dialogButtons, title, description);

        var view = CreateView(viewModel);
        view.MouseDown += HandleCapture;
        // This also clears panelContent, so it must run before LayoutAndSize adds the view to it.
        ApplyViewBackColors(view);

        LayoutAndSize(view);
        BindCommands(viewModel, compositeDisposable);

        // Deferred to Shown so that button visibility is final when the brand color is chosen.
        Shown += ApplyBrandColor;
        return ShowDialog() == DialogResult.OK;
    }

    private void ConfigureConfirmationCheck()
    {
        if (options.ShowConfirmationCheck)
        {
            checkEditConfirmation.Text = options.ConfirmationCheckText;
            checkEditConfirmation.Visible = true;

            // The label is muted until focused; OK stays disabled until the
            // user has ticked the confirmation.
            checkEditConfirmation.ForeColor = AppColors.NeutralForeground3.Color;
            checkEditConfirmation.Enter += (_, _) =>
                checkEditConfirmation.ForeColor = AppColors.NeutralForeground1.Color;
            checkEditConfirmation.Leave += (_, _) =>
                checkEditConfirmation.ForeColor = AppColors.NeutralForeground3.Color;
            // Unchecked means OK is disabled, and checked means it is enabled; the two lines after
            // this force that state at setup time as well.
            checkEditConfirmation.CheckedChanged += (s, e) => btn_OK.Enabled = checkEditConfirmation.Checked;
            btn_OK.Enabled = checkEditConfirmation.Checked;

            // Re-apply the enabled state once the dialog is shown.
            Shown += (s, e) => btn_OK.Enabled = checkEditConfirmation.Checked;

            SetItemVisibility(layoutItem_Check, true);
        }
        else
        {
            checkEditConfirmation.Visible = false;
            panelCheck.Visible = false;
            SetItemVisibility(layoutItem_Check, false);
        }
    }

    private void HideOkButtonWhenCloseOnly()
    {
        if (!options.OnlyCloseButton)
        {
            return;
        }

        btn_OK.Visible = false;
        // With DialogResult None, a click on OK or an accept key press cannot close the form with
        // OK. ConfigureButtonsAndText also skips OK's visibility in this mode, so OK stays hidden.
        btn_OK.DialogResult = DialogResult.None;
    }

    private void ConfigureWindowChrome()
    {
        if (options.DialogStyle == DialogStyle.Standard)
        {
            MaximizeBox = options.ShowMaximizeMinimizeBoxes;
            MinimizeBox = options.ShowMaximizeMinimizeBoxes;
            CloseBox = options.ShowCloseButton;
            IconOptions.ShowIcon = options.ShowIcon;
            ControlBox = true;
            return;
        }

        // Floating style removes the title bar and border and drops the root group's designer
        // padding (24 on the sides and bottom) to 0.
        ControlBox = false;
        FormBorderStyle = FormBorderStyle.None;
        Padding = System.Windows.Forms.Padding.Empty;
        layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
    }

    private void EnableDragOnMouseDown()
    {
        // A left-button press on the form background or on either panel drags the window;
        // ShowViewModel wires the embedded view the same way.
        var draggableControls = new Control[] { this, panelContent, panelButtons };
        foreach (var control in draggableControls)
        {
            control.MouseDown += HandleCapture;
        }
    }

    private void ConfigureSeparatorLine()
    {
        // Only sets a starting point: ConfigureButtonsAndText keeps the line only if it is still
        // visible here and a button set is passed.
        horizontalLine.Visible = options.ShowButtonSeparators;
        SetItemVisibility(layoutItem_Line, options.ShowButtonSeparators);
    }

    private void ApplyButtonCaptions()
    {
        // EnsureDialogButtonsHaveEnoughWidth later widens the buttons to fit these captions.
        btn_OK.Text = options.OkButtonCaption;
        btn_Cancel.Text = options.CancelButtonCaption;
    }

    private void UseFixedBorderWhenNotResizable()
    {
        if (!options.IsResizable)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
        }
    }

    private void AlignButtonsToRightIfRequested()
    {
        if (options.ButtonsAlignment != DialogButtonsAlignment.Right)
        {
            return;
        }

        // Bringing panelOkCancel and then OK to the front makes WinForms dock Cancel first, at the
        // right edge. The spacer panel and then OK line up to its left, giving [OK][gap][Cancel].
        btn_Cancel.Dock = DockStyle.Right;
        panelOkCancel.Dock = DockStyle.Right;
        panelOkCancel.BringToFront();

        btn_OK.Dock = DockStyle.Right;
        btn_OK.BringToFront();
    }

    private void MaximizeIfRequested()
    {
        if (options.Maximize)
        {
            // Maximize also changes LayoutAndSize: the view fills the form and its size becomes
            // the minimum size.
            WindowState = FormWindowState.Maximized;
        }
    }

    private void HideButtonRowWhenNoButtons()
    {
        // This checks options.Buttons, which is separate from the dialogButtons argument given to
        // ShowViewModel.
        if (options.Buttons != DialogButtons.None)
        {
            return;
        }

        panelButtons.Visible = false;
        horizontalLine.Visible = false;
        SetItemVisibility(layoutItem_Buttons, false);
        SetItemVisibility(layoutItem_Line, false);
    }

    private void ConfigureButtonsAndText(MessageButton? dialogButtons, string? title, string description)
    {
        // Visibility here depends only on the argument, so a non-null dialogButtons shows the row
        // again even when HideButtonRowWhenNoButtons hid it.
        panelButtons.Visible = dialogButtons.HasValue;
        SetItemVisibility(layoutItem_Buttons, dialogButtons.HasValue);

        // Example: with ShowButtonSeparators true and MessageButton.OK the line shows. With
        // options.Buttons None the line item is already Never, so it stays hidden.
        var showLine = layoutItem_Line.Visibility == LayoutVisibility.Always && dialogButtons.HasValue;
        horizontalLine.Visible = showLine;
        SetItemVisibility(layoutItem_Line, showLine);

        Text = title;
        lbl_Description.Text = description;
        var showDescription = !string.IsNullOrEmpty(description);
        lbl_Description.Visible = showDescription;
        SetItemVisibility(layoutItem_Description, showDescription);

        if (!options.OnlyCloseButton)
        {
            // OK shows for OK and OKCancel and is hidden for null or any other value.
            btn_OK.Visible = dialogButtons is MessageButton.OKCancel or MessageButton.OK;
        }

        // Cancel shows only for OKCancel, so a MessageButton.OK dialog has no Cancel button.
        btn_Cancel.Visible = dialogButtons.HasValue && dialogButtons.Value == MessageButton.OKCancel;

        // Runs after the captions and visibility are set, so the buttons are measured with their
        // final text.
        EnsureDialogButtonsHaveEnoughWidth();
    }

    private Control CreateView(IDialogViewModel viewModel)
    {
        var view = ClientModule.CreateViewByModel(viewModel);
        if (view is null)
        {
            // When no view is returned, a red label naming the view model type takes its place and
            // no buttons are adopted from a view.
            return CreateViewNotFoundLabel(viewModel);
        }

        if (layoutItem_Buttons.Visibility != LayoutVisibility.Always)
        {
            AdoptDialogButtonsFromView(view);
        }

        return view;
    }

    private static LabelControl CreateViewNotFoundLabel(IDialogViewModel viewModel)
    {
        var label = new LabelControl();
        label.Text = "View not found " + viewModel.GetType().Name;
        label.AutoSizeMode = LabelAutoSizeMode.Horizontal;
        label.ForeColor = Color.Red;
        return label;
    }

    // When the form shows no button row, the view's own OK and Cancel buttons
    // become the form's accept and cancel buttons.
    private void AdoptDialogButtonsFromView(Control view)
    {
        // Only SimpleButtons with a DialogResult set are candidates, and the first OK and first
        // Cancel in the collected order win.
        var dialogButtons = view
            .CollectControls(x => x is SimpleButton { DialogResult: not DialogResult.None })
            .Cast<SimpleButton>()
            .ToList();
        if (dialogButtons.Count == 0)
        {
            return;
        }

        var okButton = dialogButtons.FirstOrDefault(x => x.DialogResult == DialogResult.OK);
        if (okButton is not null)
        {
            AcceptButton = okButton;
        }

        var cancelButton = dialogButtons.FirstOrDefault(x => x.DialogResult == DialogResult.Cancel);
        if (cancelButton is not null)
        {
            CancelButton = cancelButton;
        }
    }

    private void ApplyViewBackColors(Control view)
    {
        // The form and the content panel take the view's background so that the view blends into
        // the dialog.
        Appearance.Options.UseBackColor = true;
        Appearance.BackColor = view.BackColor;

        // Removes anything that an earlier call left in the panel.
        panelContent.Controls.Clear();

        panelContent.Appearance.Options.UseBackColor = true;
        panelContent.Appearance.BackColor = view.BackColor;

        // The view background is applied to panelButtons even when it stays hidden.
        panelButtons.Appearance.Options.UseBackColor = true;
        panelButtons.Appearance.BackColor = view.BackColor;
    }

    private void BindCommands(IDialogViewModel viewModel, CompositeDisposable compositeDisposable)
    {
        if (viewModel.OkCommand != null)
        {
            if (AcceptButton is SimpleButton okButton)
            {
                // AcceptButton is btn_OK or a button adopted from the view. After a click it sets
                // DialogResult back to None, which leaves the close with OK to the OkCommand
                // subscription below.
                okButton.Click += (s, e) => DialogResult = DialogResult.None;
            }

            if (!options.OnlyCloseButton)
            {
                btn_OK.BindCommand(viewModel.OkCommand).DisposeWith(compositeDisposable);
            }

            // Results are observed on the UI thread because setting DialogResult closes the modal
            // form. A true result closes it with OK, and false keeps it open.
            viewModel.OkCommand.ObserveOn(RxApp.MainThreadScheduler).Subscribe(ok =>
            {
                if (ok)
                {
                    DialogResult = DialogResult.OK;
                }
            }).DisposeWith(compositeDisposable);
        }

        if (viewModel.CancelCommand != null)
        {
            // btn_Cancel keeps its designer DialogResult of Cancel, so a click still closes the
            // form after the command runs.
            btn_Cancel.BindCommand(viewModel.CancelCommand).DisposeWith(compositeDisposable);
        }
    }

    private void LayoutAndSize(Control view)
    {
        // No chrome and no buttons: the view is shown on its own.
        if (options.DialogStyle == DialogStyle.Floating &&
            options.Buttons == DialogButtons.None)
        {
            ShowContentWithoutChrome(view);
            return;
        }

        // When not maximized, the view docks to the top and keeps its own height, and the minimum
        // size becomes the dialog width by the current minimum height.
        view.Dock = options.Maximize ? DockStyle.Fill : DockStyle.Top;
        var newMinimumSize = options.Maximize
            ? view.Size
            : new Size(DialogFormWidth, MinimumSize.Height);

        // The description height is pinned before the first measured layout pass.
        AutoSize = false;
        PinDescriptionHeight();
        panelContent.Controls.Add(view);

        // An explicit FormHeight fixes the outer size; without one, SizeToContent computes the
        // height.
        if (options.FormHeight is { } formHeight)
        {
            ApplyFixedHeight(formHeight, newMinimumSize);
        }
        else
        {
            // No explicit height: size the form from the view's own height.
            SizeToContent(view, newMinimumSize);
        }

        // Applies to both sizing paths.
        ClampHeightToScreen();
    }

    // No description, no chrome and no button row: the dialog is just the
    // embedded view.
    private void ShowContentWithoutChrome(Control view)
    {
        layoutControl.Visible = false;
        panelContent.Visible = false;

        AutoSize = false;
        Controls.Add(view);
        view.Dock = DockStyle.Top;
        // Example: FormWidth null and a 420×300 view give a 420×300 client area.
        ClientSize = new Size(options.FormWidth ?? view.Width, view.Height);
    }

    private void ApplyFixedHeight(int formHeight, Size minSize)
    {
        // Sets the outer Size, borders included, whereas SizeToContent sets ClientSize.
        Size = new Size(DialogFormWidth, formHeight);
        MinimumSize = minSize;
        layoutControl.PerformLayout();
    }

    private void SizeToContent(Control view, Size minSize)
    {
        // Apply the dialog width first so the view is laid out at its final width.
        var padding = layoutControlGroup1.Padding;
        // Keeps the current height, because only the width has to be settled before the view is
        // measured.
        ClientSize = new Size(DialogFormWidth, ClientSize.Height);
        layoutControl.PerformLayout();
        view.PerformLayout();

        // Pin the content (and confirmation) slot heights to their controls' heights.
        if (!options.Maximize)
        {
            // Example: a view 200 high with the content item's top padding of 8 gives a slot of
            // 208.
            PinControlHeight(layoutItem_Content, view.Height);
            if (layoutItem_Check.Visibility == LayoutVisibility.Always)
            {
                PinControlHeight(layoutItem_Check, checkEditConfirmation.Height);
            }
        }

        ClientSize = new Size(DialogFormWidth, padding.Top + MeasureStackedContentHeight(view) + padding.Bottom);
        MinimumSize = minSize;
        layoutControl.PerformLayout();
    }

    // The layout slots are stacked vertically, so the total content height
    // is the sum of the heights of the visible slots.
    private int MeasureStackedContentHeight(Control view)
    {
        // The description and line contribute their MaxSize height, which PinDescriptionHeight or
        // the designer (13 for the line) has fixed.
        var descriptionHeight = layoutItem_Description.Visibility == LayoutVisibility.Always
            ? layoutItem_Description.MaxSize.Height
            : 0;

        var contentHeight = layoutItem_Content.Visibility == LayoutVisibility.Always
            ? view.Height + layoutItem_Content.Padding.Top + layoutItem_Content.Padding.Bottom
            : 0;

        var checkHeight = layoutItem_Check.Visibility == LayoutVisibility.Always
            ? checkEditConfirmation.Height + layoutItem_Check.Padding.Top + layoutItem_Check.Padding.Bottom
            : 0;

        var lineHeight = layoutItem_Line.Visibility == LayoutVisibility.Always
            ? layoutItem_Line.MaxSize.Height
            : 0;

        var buttonsHeight = layoutItem_Buttons.Visibility == LayoutVisibility.Always
            ? layoutItem_Buttons.MaxSize.Height + layoutItem_Buttons.Padding.Top + layoutItem_Buttons.Padding.Bottom
            : 0;

        return descriptionHeight + contentHeight + checkHeight + lineHeight + buttonsHeight;
    }

    private void PinDescriptionHeight()
    {
        if (layoutItem_Description.Visibility != LayoutVisibility.Always)
        {
            return;
        }

        var padding = layoutControlGroup1.Padding;
        // Example: 600 minus 24 and 24 of root padding gives a wrap width of 552 in standard
        // style.
        var textWidth = DialogFormWidth - padding.Left - padding.Right;
        var textSize = TextRenderer.MeasureText(
            lbl_Description.Text,
            lbl_Description.Font,
            new Size(textWidth, int.MaxValue),
            TextFormatFlags.WordBreak);

        // Only the height is pinned to the measured wrapped-text height, so long descriptions get
        // as many lines as they need.
        layoutItem_Description.MinSize = new Size(1, textSize.Height);
        layoutItem_Description.MaxSize = new Size(0, textSize.Height);
    }

    // The dialog must never be taller than the screen's working area.
    private void ClampHeightToScreen()
    {
        // This is the primary display's working area, which excludes areas such as the taskbar.
        var maxHeight = SystemInformation.WorkingArea.Height;
        if (Height > maxHeight)
        {
            Height = maxHeight;
        }
    }

    private static void PinControlHeight(LayoutControlItem item, int controlHeight)
    {
        // Example: a checkbox 19 high with padding 16 and 6 gives an item height of 41.
        var height = controlHeight + item.Padding.Top + item.Padding.Bottom;
        item.SizeConstraintsType = SizeConstraintsType.Custom;
        // Custom constraints make the layout honor these sizes, and the minimum width is kept at
        // least 1.
        item.MinSize = new Size(Math.Max(item.MinSize.Width, 1), height);
        item.MaxSize = new Size(0, height);
    }

    private static void SetItemVisibility(BaseLayoutItem item, bool visible)
    {
        item.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
    }

    private void EnsureDialogButtonsHaveEnoughWidth()
    {
        EnsureButtonHasEnoughWidth(btn_OK);
        EnsureButtonHasEnoughWidth(btn_Cancel);
    }

    private static void EnsureButtonHasEnoughWidth(SimpleButton button)
    {
        // Adds 24 px to the measured caption width. Example: a caption 50 wide needs 74, so a
        // 60-wide button grows to 74 while a 90-wide one is left as is.
        var minimumWidth = TextRenderer.MeasureText(button.Text ?? string.Empty, button.Font).Width + 24;
        if (minimumWidth > button.Width)
        {
            button.Width = minimumWidth;
        }
    }

    // The brand color goes on OK when it is visible, otherwise on Cancel.
    private void ApplyBrandColor(object? sender, EventArgs e)
    {
        // Unsubscribes itself so that the color is applied only once per form.
        Shown -= ApplyBrandColor;

        if (btn_OK.Visible)
        {
            btn_OK.Appearance.BackColor = AppColors.BrandBackground.Color;
            btn_OK.Appearance.Options.UseBackColor = true;
            return;
        }

        if (btn_Cancel.Visible)
        {
            // Cancel is the only visible button: it becomes the accept button
            // and closes the dialog with DialogResult.OK.
            btn_Cancel.Appearance.BackColor = AppColors.BrandBackground.Color;
            btn_Cancel.Appearance.Options.UseBackColor = true;
            // This makes a Cancel-only dialog's ShowViewModel return true when that button closes
            // it.
            btn_Cancel.DialogResult = DialogResult.OK;
            AcceptButton = btn_Cancel;
        }
    }

    private void HandleCapture(object? sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            // Releasing capture and then sending the caption message lets Windows run its own move
            // loop, so the window follows the mouse as if its title bar were dragged.
            NativeWindowMethods.ReleaseCapture();
            NativeWindowMethods.SendMessage(Handle, 0xA1, 2, 0); // WM_NCLBUTTONDOWN | HTCAPTION
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls from resources and stacks the five layout items in a fixed order:
    /// description, content, check, line, buttons. It also sets the defaults that later steps
    /// adjust: OK as AcceptButton, Cancel as CancelButton, a white background, and root padding of
    /// 24 except at the top.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(CustomWindowsManagerForm));
        horizontalLine = new LabelControl();
        layoutControl = new LayoutControl();
        lbl_Description = new LabelControl();
        panelContent = new PanelControl();
        panelCheck = new Panel();
        checkEditConfirmation = new CheckEdit();
        panelButtons = new PanelControl();
        btn_OK = new ObbenixSimpleButton();
        panelOkCancel = new Panel();
        btn_Cancel = new ObbenixSimpleButton();
        layoutControlGroup1 = new LayoutControlGroup();
        layoutItem_Description = new LayoutControlItem();
        layoutItem_Content = new LayoutControlItem();
        layoutItem_Check = new LayoutControlItem();
        layoutItem_Line = new LayoutControlItem();
        layoutItem_Buttons = new LayoutControlItem();
        ((ISupportInitialize)layoutControl).BeginInit();
        layoutControl.SuspendLayout();
        ((ISupportInitialize)panelContent).BeginInit();
        panelCheck.SuspendLayout();
        ((ISupportInitialize)checkEditConfirmation.Properties).BeginInit();
        ((ISupportInitialize)panelButtons).BeginInit();
        panelButtons.SuspendLayout();
        ((ISupportInitialize)layoutControlGroup1).BeginInit();
        ((ISupportInitialize)layoutItem_Description).BeginInit();
        ((ISupportInitialize)layoutItem_Content).BeginInit();
        ((ISupportInitialize)layoutItem_Check).BeginInit();
        ((ISupportInitialize)layoutItem_Line).BeginInit();
        ((ISupportInitialize)layoutItem_Buttons).BeginInit();
        SuspendLayout();
        // 
        // horizontalLine
        // 
        resources.ApplyResources(horizontalLine, "horizontalLine");
        horizontalLine.LineOrientation = LabelLineOrientation.Horizontal;
        horizontalLine.LineVisible = true;
        horizontalLine.Name = "horizontalLine";
        horizontalLine.StyleController = layoutControl;
        // 
        // layoutControl
        // 
        layoutControl.Controls.Add(lbl_Description);
        layoutControl.Controls.Add(panelContent);
        layoutControl.Controls.Add(panelCheck);
        layoutControl.Controls.Add(horizontalLine);
        layoutControl.Controls.Add(panelButtons);
        resources.ApplyResources(layoutControl, "layoutControl");
        layoutControl.Name = "layoutControl";
        layoutControl.Root = layoutControlGroup1;
        // 
        // lbl_Description
        // 
        lbl_Description.Appearance.Font = (Font)resources.GetObject("lbl_Description.Appearance.Font");
        lbl_Description.Appearance.Options.UseFont = true;
        lbl_Description.Appearance.Options.UseTextOptions = true;
        lbl_Description.Appearance.TextOptions.Trimming = Trimming.None;
        lbl_Description.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        resources.ApplyResources(lbl_Description, "lbl_Description");
        lbl_Description.Name = "lbl_Description";
        lbl_Description.StyleController = layoutControl;
        // 
        // panelContent
        // 
        resources.ApplyResources(panelContent, "panelContent");
        panelContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelContent.Name = "panelContent";
        // 
        // panelCheck
        // 
        panelCheck.Controls.Add(checkEditConfirmation);
        resources.ApplyResources(panelCheck, "panelCheck");
        panelCheck.Name = "panelCheck";
        // 
        // checkEditConfirmation
        // 
        resources.ApplyResources(checkEditConfirmation, "checkEditConfirmation");
        checkEditConfirmation.Name = "checkEditConfirmation";
        checkEditConfirmation.Properties.Appearance.Font = (Font)resources.GetObject("checkEditConfirmation.Properties.Appearance.Font");
        checkEditConfirmation.Properties.Appearance.Options.UseFont = true;
        checkEditConfirmation.Properties.Caption = resources.GetString("checkEditConfirmation.Properties.Caption");
        // 
        // panelButtons
        // 
        panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelButtons.Controls.Add(btn_OK);
        panelButtons.Controls.Add(panelOkCancel);
        panelButtons.Controls.Add(btn_Cancel);
        resources.ApplyResources(panelButtons, "panelButtons");
        panelButtons.Name = "panelButtons";
        // 
        // btn_OK
        // 
        btn_OK.Appearance.Font = (Font)resources.GetObject("btn_OK.Appearance.Font");
        btn_OK.Appearance.Options.UseFont = true;
        btn_OK.DialogResult = DialogResult.OK;
        resources.ApplyResources(btn_OK, "btn_OK");
        btn_OK.Name = "btn_OK";
        btn_OK.ShowFocusRectangle = DefaultBoolean.False;
        // 
        // panelOkCancel
        // 
        resources.ApplyResources(panelOkCancel, "panelOkCancel");
        panelOkCancel.Name = "panelOkCancel";
        // 
        // btn_Cancel
        // 
        btn_Cancel.Appearance.Font = (Font)resources.GetObject("btn_Cancel.Appearance.Font");
        btn_Cancel.Appearance.Options.UseFont = true;
        btn_Cancel.DialogResult = DialogResult.Cancel;
        resources.ApplyResources(btn_Cancel, "btn_Cancel");
        btn_Cancel.Name = "btn_Cancel";
        btn_Cancel.ShowFocusRectangle = DefaultBoolean.False;
        // 
        // layoutControlGroup1
        // 
        layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
        layoutControlGroup1.GroupBordersVisible = false;
        layoutControlGroup1.Items.AddRange(new BaseLayoutItem[]
        {
            layoutItem_Description,
            layoutItem_Content,
            layoutItem_Check,
            layoutItem_Line,
            layoutItem_Buttons
        });
        layoutControlGroup1.Name = "Root";
        layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(24, 24, 0, 24);
        layoutControlGroup1.Size = new Size(406, 132);
        layoutControlGroup1.TextVisible = false;
        // 
        // layoutItem_Description
        // 
        layoutItem_Description.Control = lbl_Description;
        layoutItem_Description.Location = new Point(0, 0);
        layoutItem_Description.MaxSize = new Size(0, 36);
        layoutItem_Description.MinSize = new Size(1, 36);
        layoutItem_Description.Name = "layoutItem_Description";
        layoutItem_Description.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        layoutItem_Description.Size = new Size(358, 36);
        layoutItem_Description.SizeConstraintsType = SizeConstraintsType.Custom;
        layoutItem_Description.TextVisible = false;
        // 
        // layoutItem_Content
        // 
        layoutItem_Content.Control = panelContent;
        layoutItem_Content.Location = new Point(0, 36);
        layoutItem_Content.Name = "layoutItem_Content";
        layoutItem_Content.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 8, 0);
        layoutItem_Content.Size = new Size(358, 19);
        layoutItem_Content.TextVisible = false;
        // 
        // layoutItem_Check
        // 
        layoutItem_Check.Control = panelCheck;
        layoutItem_Check.Location = new Point(0, 55);
        layoutItem_Check.MinSize = new Size(1, 1);
        layoutItem_Check.Name = "layoutItem_Check";
        layoutItem_Check.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 16, 6);
        layoutItem_Check.Size = new Size(358, 8);
        layoutItem_Check.SizeConstraintsType = SizeConstraintsType.Custom;
        layoutItem_Check.TextVisible = false;
        // 
        // layoutItem_Line
        // 
        layoutItem_Line.Control = horizontalLine;
        layoutItem_Line.Location = new Point(0, 63);
        layoutItem_Line.MaxSize = new Size(0, 13);
        layoutItem_Line.MinSize = new Size(260, 13);
        layoutItem_Line.Name = "layoutItem_Line";
        layoutItem_Line.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        layoutItem_Line.Size = new Size(358, 13);
        layoutItem_Line.SizeConstraintsType = SizeConstraintsType.Custom;
        layoutItem_Line.TextVisible = false;
        // 
        // layoutItem_Buttons
        // 
        layoutItem_Buttons.Control = panelButtons;
        layoutItem_Buttons.Location = new Point(0, 76);
        layoutItem_Buttons.MaxSize = new Size(0, 32);
        layoutItem_Buttons.MinSize = new Size(245, 32);
        layoutItem_Buttons.Name = "layoutItem_Buttons";
        layoutItem_Buttons.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 8, 0);
        layoutItem_Buttons.Size = new Size(358, 32);
        layoutItem_Buttons.SizeConstraintsType = SizeConstraintsType.Custom;
        layoutItem_Buttons.TextVisible = false;
        // 
        // CustomWindowsManagerForm
        // 
        AcceptButton = btn_OK;
        Appearance.BackColor = Color.White;
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btn_Cancel;
        Controls.Add(layoutControl);
        FormBorderEffect = FormBorderEffect.Shadow;
        IconOptions.ShowIcon = false;
        Name = "CustomWindowsManagerForm";
        ((ISupportInitialize)layoutControl).EndInit();
        layoutControl.ResumeLayout(false);
        ((ISupportInitialize)panelContent).EndInit();
        panelCheck.ResumeLayout(false);
        ((ISupportInitialize)checkEditConfirmation.Properties).EndInit();
        ((ISupportInitialize)panelButtons).EndInit();
        panelButtons.ResumeLayout(false);
        ((ISupportInitialize)layoutControlGroup1).EndInit();
        ((ISupportInitialize)layoutItem_Description).EndInit();
        ((ISupportInitialize)layoutItem_Content).EndInit();
        ((ISupportInitialize)layoutItem_Check).EndInit();
        ((ISupportInitialize)layoutItem_Line).EndInit();
        ((ISupportInitialize)layoutItem_Buttons).EndInit();
        ResumeLayout(false);
    }
}
