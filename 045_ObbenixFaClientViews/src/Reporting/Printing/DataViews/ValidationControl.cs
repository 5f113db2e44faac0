/*
 * Shows a one-line red error row, an icon and a label, that shrinks to zero height while valid and
 * grows to a remembered height while invalid. The IsValid setter calls HandleIsValid, which pins
 * MinimumSize, MaximumSize and Size together. _size keeps that height from construction and takes
 * the parent's width on reparenting. Bind links a ValidationViewModel to the control: ErrorMessage
 * is bound both ways to the label, and IsValid is throttled and moved to the UI thread before it
 * is applied. The caller's CompositeDisposable owns both subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.DataViews;

public class ValidationControl : XtraUserControl, IViewFor<ValidationViewModel>, IViewFor, IActivatableView
{
	/// <summary>
	/// Starts as true, so the control counts as valid until told otherwise; OnLoad applies this
	/// first state.
	/// </summary>
	private bool _isValid = true;

	/// <summary>
	/// Only the height is used by HandleIsValid. The designer's 23 is captured here, so that is the
	/// height an invalid row takes.
	/// </summary>
	private Size _size;

	private IContainer components;

	private PanelControl panel;

	private LabelControl lblError;

	private SvgImageBox svgImageBox;

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public ValidationViewModel ViewModel
	{
		get
		{
			return ((IViewFor)this).ViewModel as ValidationViewModel;
		}
		set
		{
			((IViewFor)this).ViewModel = value;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public string TextError
	{
		get
		{
			return lblError.Text;
		}
		set
		{
			lblError.Text = value;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Obsolete]
	public bool IsInvalid
	{
		get
		{
			return !IsValid;
		}
		set
		{
			IsValid = !value;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsValid
	{
		get
		{
			return _isValid;
		}
		set
		{
			// Setting the current value again does nothing, so the sizes are not reapplied.
			if (_isValid != value)
			{
				_isValid = value;
				HandleIsValid();
			}
		}
	}

	object IViewFor.ViewModel { get; set; }

	public ValidationControl()
	{
		InitializeComponent();
		base.TabStop = false;
		// Captured before any HandleIsValid call can collapse the control to zero height;
		// otherwise the invalid height would be lost.
		_size = base.Size;
	}

	protected override void OnLoad(EventArgs e)
	{
		// Needed because the IsValid setter ignores the unchanged initial true, so nothing has
		// collapsed the control yet.
		HandleIsValid();
		base.OnLoad(e);
	}

	protected override void OnParentChanged(EventArgs e)
	{
		base.OnParentChanged(e);
		if (base.Parent != null)
		{
			// Only the width follows the parent; the stored height stays as captured.
			_size = new Size(base.Parent.Width, _size.Height);
		}
	}

	public void Bind(ValidationViewModel viewModel, CompositeDisposable disposables, Action<ValidationViewModel> validationCallback = null)
	{
		ViewModel = viewModel;
		this.Bind(ViewModel, x => x.ErrorMessage, x => x.lblError.Text).DisposeWith(disposables);
		// WhenAnyValue emits the current value at once. Throttle passes only the last value after
		// 50 ms of quiet, so quick toggles end in one update. ObserveOn keeps the size changes on
		// the UI thread.
		viewModel.WhenAnyValue(x => x.IsValid).Throttle(TimeSpan.FromMilliseconds(50.0)).ObserveOn(RxApp.MainThreadScheduler).Subscribe(delegate(bool isValid)
		{
			IsValid = isValid;
			// Called for every throttled value, even when IsValid was already equal and the setter
			// did nothing.
			validationCallback?.Invoke(viewModel);
		}).DisposeWith(disposables);
	}

	public void HandleIsValid()
	{
		if (IsValid)
		{
			// Size.Empty as both limits removes the size constraints, and a 0x0 size hides the row
			// while it stays in its parent's controls.
			MaximumSize = Size.Empty;
			MinimumSize = Size.Empty;
			base.Size = Size.Empty;
		}
		else
		{
			// A zero width in the limits leaves the width unconstrained and fixes only the height,
			// for example 23.
			Size size = new Size(0, _size.Height);
			MaximumSize = size;
			MinimumSize = size;
			base.Size = size;
		}
	}

	public void Reset()
	{
		// Only the state changes; the label keeps its last message.
		IsValid = true;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		DevExpress.XtraEditors.SvgImageItem svgImageItem = new DevExpress.XtraEditors.SvgImageItem("1/0");
		DevExpress.XtraEditors.SvgImageItem svgImageItem2 = new DevExpress.XtraEditors.SvgImageItem("1/1");
		DevExpress.XtraEditors.SvgImageItem svgImageItem3 = new DevExpress.XtraEditors.SvgImageItem("1/2");
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.ValidationControl));
		this.panel = new DevExpress.XtraEditors.PanelControl();
		this.lblError = new DevExpress.XtraEditors.LabelControl();
		this.svgImageBox = new DevExpress.XtraEditors.SvgImageBox();
		((System.ComponentModel.ISupportInitialize)(this.panel)).BeginInit();
		this.panel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.svgImageBox)).BeginInit();
		this.SuspendLayout();
		this.panel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.panel.Controls.Add(this.lblError);
		this.panel.Controls.Add(this.svgImageBox);
		this.panel.Dock = DockStyle.Fill;
		this.panel.Location = new Point(0, 0);
		this.panel.Margin = new Padding(0);
		this.panel.Name = "panel";
		this.panel.Padding = new Padding(0, 6, 0, 0);
		this.panel.Size = new Size(0, 23);
		this.panel.TabIndex = 3;
		this.lblError.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
		this.lblError.Appearance.ForeColor = Color.Red;
		this.lblError.Appearance.Options.UseFont = true;
		this.lblError.Appearance.Options.UseForeColor = true;
		this.lblError.Appearance.Options.UseTextOptions = true;
		this.lblError.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
		this.lblError.Dock = DockStyle.Left;
		this.lblError.Location = new Point(19, 6);
		this.lblError.Margin = new Padding(0);
		this.lblError.MaximumSize = new Size(0, 21);
		this.lblError.MinimumSize = new Size(0, 21);
		this.lblError.Name = "lblError";
		this.lblError.Padding = new Padding(4, 0, 0, 0);
		this.lblError.Size = new Size(54, 21);
		this.lblError.TabIndex = 3;
		this.lblError.Text = "Text error";
		this.svgImageBox.AutoSizeInLayoutControl = true;
		svgImageItem.Appearance.Normal.BorderColor = Color.Red;
		svgImageItem.Appearance.Normal.FillColor = Color.Red;
		svgImageItem2.Appearance.Normal.BorderColor = Color.White;
		svgImageItem2.Appearance.Normal.BorderThickness = 0f;
		svgImageItem2.Appearance.Normal.FillColor = Color.Red;
		svgImageItem3.Appearance.Normal.BorderColor = Color.White;
		svgImageItem3.Appearance.Normal.BorderThickness = 0f;
		svgImageItem3.Appearance.Normal.FillColor = Color.Red;
		this.svgImageBox.CustomizedItems.Add(svgImageItem);
		this.svgImageBox.CustomizedItems.Add(svgImageItem2);
		this.svgImageBox.CustomizedItems.Add(svgImageItem3);
		this.svgImageBox.Dock = DockStyle.Left;
		this.svgImageBox.ItemAppearance.Normal.BorderColor = Color.White;
		this.svgImageBox.Location = new Point(0, 6);
		this.svgImageBox.Margin = new Padding(0);
		this.svgImageBox.MaximumSize = new Size(19, 18);
		this.svgImageBox.MinimumSize = new Size(19, 18);
		this.svgImageBox.Name = "svgImageBox";
		this.svgImageBox.Size = new Size(19, 18);
		this.svgImageBox.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Stretch;
		this.svgImageBox.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageBox.SvgImage");
		this.svgImageBox.TabIndex = 4;
		this.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
		this.Appearance.Options.UseFont = true;
		this.AutoScaleDimensions = new SizeF(7f, 15f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.panel);
		this.Margin = new Padding(0);
		this.MinimumSize = new Size(0, 23);
		this.Name = "ValidationControl";
		this.Size = new Size(0, 23);
		((System.ComponentModel.ISupportInitialize)(this.panel)).EndInit();
		this.panel.ResumeLayout(false);
		this.panel.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.svgImageBox)).EndInit();
		this.ResumeLayout(false);
	}
}
