/*
 * Shows a row of clickable pills drawn by a DevExpress HTML content control whose data context is
 * this control, so the template reads properties such as FontStyleString, LayoutCssClass and
 * CaptionStyleString. Pill state lives in a PillsControlViewModel created in the constructor. Once
 * activated, the control subscribes to the view model's redraw, scroll, click, selection and wrap
 * streams, and after each redraw it copies rendered element bounds back into the pills. Mouse and
 * arrow-key input is passed to the view model, and its click and selection streams are raised
 * again as the PillClicked, PillSelected and PillUnselected events.
 */
using System.Globalization;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills;
using Obbenix.Fa.Client.Views.Common.Extensions;
using Obbenix.Fa.Utility;
namespace Obbenix.Fa.Client.Views.Common.Controls;
public partial class PillsControl : XtraUserControl, IViewFor<PillsControlViewModel>, INotifyPropertyChanged
{
	/// <summary>
	/// The handlers are kept in fields so the same delegate instances can be removed when the
	/// activation is disposed; ??= keeps them the same across reactivations.
	/// </summary>
	private EventHandler? _htmlContentGotFocusHandler;
	private EventHandler? _htmlContentLostFocusHandler;
	/// <summary>
	/// True shows the paired scroll-button panel on the right; false shows a separate single-button
	/// panel on each side.
	/// </summary>
	private bool _singleScrollPanel = true;

	/// <summary>
	/// Caps the visible rows when pills wrap; zero or less (the default -1) sets no cap and leaves
	/// the height to UpdateVerticalScroll's uncapped path.
	/// </summary>
	[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public int MaxRowCount { get; set; } = -1;

	// Account for label side padding + focus border rendering inside DevExpress pills.
	// This keeps multiline text from being clipped near pill edges.
	private const int PillHorizontalChrome = 34;

	#region IViewFor

	[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public PillsControlViewModel? ViewModel { get; set; }

	object? IViewFor.ViewModel
	{
		get => ViewModel;
		set => ViewModel = value as PillsControlViewModel;
	}

	#endregion

	#region Events

	/// <summary>
	/// Add and remove discard their handlers, so subscribers are accepted but this event is never
	/// raised.
	/// </summary>
	public event PropertyChangedEventHandler? PropertyChanged
	{
		add { }
		remove { }
	}

	public event PillClickedEventHandler? PillClicked;
	public event PillSelectedEventHandler? PillSelected;
	public event PillUnselectedEventHandler? PillUnselected;

	#endregion

	public PillsControl()
	{
		// Created before anything else because WrapPills, Focusable, IsSmall and Pills dereference
		// ViewModel without a null check.
		ViewModel = new();
		ViewModel.DisposeWith(this);
		InitializeComponent();
		htmlContentControl.DataContext = this;

		// Going through the property runs ApplyScrollVisibility, so the panels match the mode
		// before activation.
		SingleScrollPanel = true;
		if (this.IsInDesignMode())
		{
			SetPills(
				new PillData("Fiscal year", "FY"),
				new PillData("Quarter 1", "Q1"),
				new PillData("Quarter 2", "Q2"),
				new PillData("Quarter 3", "Q3"),
				new PillData("Quarter 4", "Q4"));
		}

		this.WhenActivated(disposables =>
		{
			ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));
			htmlContentControl.DataContext = this;
			ApplyScrollVisibility();
			//Observe redraw
			ViewModel.RedrawNeeded.Throttle(TimeSpan.FromMilliseconds(50))
				.ObserveOn(RxApp.MainThreadScheduler)
				.Subscribe(_ => RefreshHtmlControl())
				.DisposeWith(disposables);

			this.Bind(ViewModel, x => x.Size, x => x.htmlContentControl.Size).DisposeWith(disposables);

			// Scroll-state changes are throttled to 150 ms before the panels are shown or hidden
			// again.
			ViewModel.WhenAnyValue(x => x.CanScrollLeft, x => x.CanScrollRight)
				.Throttle(TimeSpan.FromMilliseconds(150))
				.ObserveOn(RxApp.MainThreadScheduler)
				.Subscribe(_ => ApplyScrollVisibility())
				.DisposeWith(disposables);
			buttonLeft.Command = ViewModel.ScrollLeftCommand;
			buttonRight.Command = ViewModel.ScrollRightCommand;
			btn_SingleScrollLeft.Command = ViewModel.ScrollLeftCommand;
			btn_SingleScrollRight.Command = ViewModel.ScrollRightCommand;
			//Mouse-down detection and cursor set
			Observable.FromEventPattern<DevExpress.Utils.Html.DxHtmlElementMouseEventHandler, DevExpress.Utils.Html.DxHtmlElementMouseEventArgs>(h => htmlContentControl.ElementMouseDown += h, h => htmlContentControl.ElementMouseDown -= h)
				.Select(e => e.EventArgs)
				.Subscribe(e =>
				{
					// The hit element may be a child without an id, so FindElementId climbs to the
					// nearest ancestor with one; GetPill then gives null for background hits and
					// the click is ignored.
					string elementId = FindElementId(e.Element);
					PillItemViewModel? pill = GetPill(elementId);
					pill?.Click();
				})
				.DisposeWith(disposables);
			Observable.FromEventPattern<DevExpress.Utils.Html.DxHtmlElementMouseEventHandler, DevExpress.Utils.Html.DxHtmlElementMouseEventArgs>(h => htmlContentControl.ElementMouseUp += h, h => htmlContentControl.ElementMouseUp -= h)
				.Select(e => e.EventArgs)
				.Subscribe(e =>
				{
					//Pointer dragged from pill to background
					foreach (PillItemViewModel item in Pills)
						item.MouseUp();
					htmlContentControl.Cursor = Cursors.Arrow;
				})
				.DisposeWith(disposables);
			_htmlContentGotFocusHandler ??= OnHtmlContentGotFocus;
			_htmlContentLostFocusHandler ??= OnHtmlContentLostFocus;
			htmlContentControl.GotFocus += _htmlContentGotFocusHandler;
			htmlContentControl.LostFocus += _htmlContentLostFocusHandler;
			// Removing both handlers when the activation ends keeps a later activation from
			// subscribing them twice.
			Disposable.Create(() =>
			{
				if (_htmlContentGotFocusHandler is not null)
					htmlContentControl.GotFocus -= _htmlContentGotFocusHandler;
				if (_htmlContentLostFocusHandler is not null)
					htmlContentControl.LostFocus -= _htmlContentLostFocusHandler;
			}).DisposeWith(disposables);
			//Click pill
			ViewModel.PillClicks.ObserveOn(RxApp.MainThreadScheduler).Subscribe(pill => { PillClicked?.Invoke(this, new PillEventArgs(pill)); })
				.DisposeWith(disposables);
			//Select pill
			ViewModel.WhenAnyValue(x => x.SelectedPill)
				.ObserveOn(RxApp.MainThreadScheduler)
				.Subscribe(pill =>
				{
					// A null selection raises PillUnselected instead of PillSelected.
					if (pill is not null)
						PillSelected?.Invoke(this, new PillEventArgs(pill));
					else
						PillUnselected?.Invoke(this);
				}).DisposeWith(disposables);
			//Update height on wrap
			ViewModel.WhenAnyValue(x => x.WrapPills, x => x.MaxItemBottom).ObserveOn(RxApp.MainThreadScheduler)
				.Subscribe(x => UpdateVerticalScroll())
				.DisposeWith(disposables);
		});
	}

	protected override void OnHandleCreated(EventArgs e)
	{
		base.OnHandleCreated(e);
		// The data context is set again once the handle exists, as in the constructor and on
		// activation.
		htmlContentControl.DataContext = this;
	}

	public IReadOnlyList<PillItemViewModel> Pills => ViewModel.Pills;

	#region Public properties

	/// <summary>
	/// Small mode fixes the size at 10px; otherwise the point size is formatted with the invariant
	/// culture so the decimal separator is a dot, e.g. 10.5 gives "10.5px" and 12 gives "12px".
	/// </summary>
	public string FontStyleString => IsSmall
		? $"font-size:{10}px; font-family: '{Font.FontFamily.Name}';"
		: $"font-size:{Font.SizeInPoints.ToString("0.#", CultureInfo.InvariantCulture)}px; font-family: '{Font.FontFamily.Name}';";

	/// <summary>
	/// For example, not small and wrapping gives "pills wrap", while not wrapping gives "pills "
	/// with a trailing space.
	/// </summary>
	public string LayoutCssClass => (IsSmall ? "pill-small" : "pills") + " " + (WrapPills ? "wrap" : string.Empty);

	public string LeftMarginStyle => $"margin-left: {ViewModel?.LeftOffset}px;";

	/// <summary>
	/// The caption width is the control width minus the pill chrome, e.g. 414 gives max-width
	/// 380px; at 34 or less no max-width is added.
	/// </summary>
	public string CaptionStyleString => htmlContentControl.Width <= PillHorizontalChrome
		? FontStyleString
		: $"{FontStyleString} max-width: {htmlContentControl.Width - PillHorizontalChrome}px;";

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public bool WrapPills
	{
		get => ViewModel.WrapPills;
		set => ViewModel.WrapPills = value;
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public bool Focusable
	{
		get => ViewModel.Focusable;
		set => ViewModel.Focusable = value;
	}
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public bool SingleScrollPanel
	{
		get => _singleScrollPanel;
		set
		{
			_singleScrollPanel = value;
			ApplyScrollVisibility();
		}
	}

	[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public bool IsSmall
	{
		get => ViewModel.IsSmall;
		set => ViewModel.IsSmall = value;
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string? SelectedPillId
	{
		get => ViewModel?.SelectedPill?.Id;
		set
		{
			// The selection changes only when the id differs; an id that matches no pill gives a
			// null selection.
			if (ViewModel?.SelectedPill?.Id != value)
				ViewModel!.SelectedPill = ViewModel?.Pills.FirstOrDefault(x => x.Id == value);
		}
	}

	#endregion
	public void SelectByTag(object tag)
	{
		ViewModel?.SelectByTag(tag);
	}

	#region Private

	/// <summary>
	/// When not wrapping, size limits are cleared. When wrapping, the HTML control is sized to
	/// MaxItemBottom + 4; with MaxRowCount set and more rows than allowed, the height becomes
	/// (RowHeight + 4) × MaxRowCount, e.g. RowHeight 30 and 2 rows gives 68.
	/// </summary>
	private void UpdateVerticalScroll()
	{
		if (ViewModel?.WrapPills == false)
		{
			htmlContentControl.Dock = DockStyle.Fill;
			AutoScroll = false;
			AutoSize = false;
			MinimumSize = Size.Empty;
			MaximumSize = Size.Empty;
			return;
		}

		// Zero or less means there is no layout to measure yet, so the current size is kept.
		if (ViewModel.MaxItemBottom <= 0)
			return;

		htmlContentControl.Dock = DockStyle.Top;
		htmlContentControl.Height = ViewModel.MaxItemBottom + 4;
		if (MaxRowCount <= 0)
			return;

		int desiredHeight = 0;
		if (ViewModel.RowCount > MaxRowCount)
		{
			xtraScrollableControl.Dock = DockStyle.Top;
			desiredHeight = (ViewModel.RowHeight + 4) * MaxRowCount;
		}
		else
		{
			desiredHeight = ViewModel.MaxItemBottom + 4;
		}

		// Equal minimum and maximum heights fix the control at the computed height.
		AutoSize = false;
		MinimumSize = new Size(0, desiredHeight);
		MaximumSize = new Size(0, desiredHeight);
		Height = desiredHeight;
		xtraScrollableControl.Height = desiredHeight;
	}

	/// <summary>
	/// Recurses up through the parents; returns an empty string when no element in the chain has an
	/// id.
	/// </summary>
	private string FindElementId(DevExpress.Utils.Html.DxHtmlElement? element)
	{
		if (element == null)
			return string.Empty;
		if (!string.IsNullOrWhiteSpace(element.Id))
		{
			return element.Id;
		}
		return FindElementId(element.ParentElement);
	}

	private void ApplyScrollVisibility()
	{
		// Suspending layout makes the three visibility changes lay out once.
		SuspendLayout();
		// With no view model each panel counts as scrollable. ScrollWidth sums the visible panels,
		// e.g. both single panels give 30 + 30 = 60.
		panelSingleScrollLeft.Visible = _singleScrollPanel is false && (ViewModel?.CanScrollLeft ?? true);
		panelSingleScrollRight.Visible = _singleScrollPanel is false && (ViewModel?.CanScrollRight ?? true);
		panelDoubleScrollButtons.Visible = _singleScrollPanel && (ViewModel?.CanScroll ?? true);
		if (ViewModel != null)
		{
			ViewModel.ScrollWidth = (panelDoubleScrollButtons.Visible ? panelDoubleScrollButtons.Size.Width : 0) +
										(panelSingleScrollLeft.Visible ? panelSingleScrollLeft.Size.Width : 0) +
										(panelSingleScrollRight.Visible ? panelSingleScrollRight.Size.Width : 0);
		}
		ResumeLayout();
	}

	#endregion

	#region Public
	[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public string Html
	{
		get => htmlContentControl.HtmlTemplate.Template;
		// The template is rebuilt with the new markup while the current styles are kept; Styles
		// does the reverse.
		set => ResetHtmlControl(value, Styles);
	}/// <summary>
	 ///     The named styles that can be applied to HTML elements.
	 /// </summary>
	[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public string Styles
	{
		get => htmlContentControl.HtmlTemplate.Styles;
		set => ResetHtmlControl(Html, value);
	}

	public void SetPills(params PillData[] pills)
	{
		ViewModel?.SetPills(pills);
	}

	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		// Left and Right move focus between pills; when the view model reports no pill in that
		// direction, focus passes to the previous or next control and the key is not consumed.
		if (keyData is Keys.Right or Keys.Left)
		{
			bool result;
			if (keyData == Keys.Right)
				result = ViewModel!.FocusNext();
			else
				result = ViewModel!.FocusPrev();
			//Nothing selected; trigger tab event
			if (result is false)
			{
				FindForm()?.SelectNextControl(this, keyData != Keys.Left, true, true, false);
				return false;
			}
			return true;
		}
		switch (keyData)
		{
			//Activate the focused pill
			case Keys.Space or Keys.Return:
				// Space and Return click the focused pill, if any, and are always consumed.
				ViewModel.Pills.FirstOrDefault(x => x.Focused)?.Click();
				return true;
		}
		return base.ProcessCmdKey(ref msg, keyData);
	}

	private void SynchronzePills()
	{
		foreach (var item in Pills)
		{
			// Each pill is given its rendered absolute bounds and horizontal margins; a pill with
			// no matching element keeps its earlier view info.
			var element = htmlContentControl.FindElementById(item.Id);
			if (element != null)
			{
				item.SetViewInfo(new ViewInfo(element.AbsoluteBounds, element.ViewInfo.Margin.Left, element.ViewInfo.Margin.Right));
			}
		}
	}

	private PillItemViewModel? GetPill(string elementId) => ViewModel!.GetPill(elementId);

	private void RefreshHtmlControl()
	{
		// The data context is refreshed before syncing so the bounds reflect the new layout.
		htmlContentControl.RefreshDataContext();
		SynchronzePills();
	}

	private void OnHtmlContentGotFocus(object? sender, EventArgs e)
	{
		// Both focus handlers read the HTML control's actual Focused state instead of assigning a
		// fixed value.
		if (ViewModel != null)
			ViewModel.Focused = htmlContentControl.Focused;
	}

	private void OnHtmlContentLostFocus(object? sender, EventArgs e)
	{
		if (ViewModel != null)
			ViewModel.Focused = htmlContentControl.Focused;
	}

	private void ResetHtmlControl(string html, string css)
	{
		htmlContentControl.HtmlTemplate.Assign(new DevExpress.Utils.Html.HtmlTemplate { Template = html, Styles = css });
		RefreshHtmlControl();
	}

	public void Clear() => ViewModel?.ClearPills();
	#endregion
}
