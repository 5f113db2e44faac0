/*
 * Shows navigated pages as items in a side accordion and hosts the view for the selected page in a
 * navigation frame beside it. Inside WhenActivated, each new Pages array from the view model
 * replaces the per-page property subscriptions and calls SyncPages. SyncPages matches accordion
 * items, groups and NavigationPage instances to view models by Tag reference. Clicking an item
 * writes SelectedPage back to the view model, and the SelectedPage subscription creates that
 * page's view the first time it is shown. Other handlers manage the minimized state, a chevron
 * drawn on the accordion header, a border highlight near the resize edge (driven by an application
 * message filter) and tooltips for truncated titles.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DevExpress.Utils.Html;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.Navigations;
using Obbenix.Fa.Client.Framework.Framework.Windows;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Extentions;
using Obbenix.Fa.Client.Views.Common.Style;
using Obbenix.Fa.Client.Views.Properties;

namespace Obbenix.Fa.Client.Views.Common.Navigation;

public class NavigationView : DevExpress.XtraEditors.XtraUserControl, IViewFor<NavigationViewModel>, INavigationPageService
{
	/// <summary>
	/// True while the cursor is inside the header chevron area, so the header is repainted only
	/// when that state changes.
	/// </summary>
	private bool isMouseHovered;
	/// <summary>
	/// Rendered in SetSkinColors with the current palette, drawn by Header_Paint, and disposed when
	/// the control is disposed.
	/// </summary>
	private System.Drawing.Image DoubleChevronRightImage;
	private System.Drawing.Image DoubleChevronLeftImage;
	/// <summary>
	/// The side panel gets half of w and h as padding, and the minimize button is sized to the
	/// panel minus w and h.
	/// </summary>
	private readonly static int w = 16;
	private readonly static int w2 = NavigationView.w / 2;
	private readonly static int h = 12;
	private readonly static int h2 = NavigationView.h / 2;
	/// <summary>
	/// The side panel's minimum width is normally 46 and rises to resizeMinWidth (200) while the
	/// resize border is shown; its width is capped at 600.
	/// </summary>
	private readonly static int minWidth = 46;
	private readonly static int resizeMinWidth = 200;
	private readonly static int maxWidth = 600;
	/// <summary>
	/// Created in OnLoad, but registered with the application only while the resize border is
	/// visible.
	/// </summary>
	private MouseMessageFilter _mouseFilter;
	private bool _showResizeBorder;
	/// <summary>
	/// Element ids in the item HTML template. Each visible element is paired with a "Ref" element,
	/// and a tooltip appears when the Ref element is wider than the visible one.
	/// </summary>
	private const string NavTitleId = "navTitle";
	private const string NavSubtitleId = "navSubtitle";
	private const string NavTitleRefId = "navTitleRef";
	private const string NavSubtitleRefId = "navSubtitleRef";

	private System.ComponentModel.IContainer components;
	private DevExpress.XtraBars.Navigation.AccordionControl accordionControl;
	private DevExpress.XtraBars.Navigation.AccordionControlElement elementOverview;
	private DevExpress.Utils.SvgImageCollection svgImageCollection;
	private DevExpress.Utils.ToolTipController toolTipController;
	private DevExpress.XtraEditors.SidePanel sidePanel;
	private DevExpress.XtraBars.Navigation.NavigationFrame navigationFrame;
	private DevExpress.XtraBars.Navigation.NavigationPage navigationPage;
	private ObbenixMinimizedButton btn_Minimize;
	private DevExpress.XtraEditors.PanelControl panelContent;

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	[System.ComponentModel.Browsable(false)]
	public NavigationViewModel ViewModel { get; set; }

	/// <summary>
	/// The non-generic setter keeps the value only if it is a NavigationViewModel; any other object
	/// sets ViewModel to null.
	/// </summary>
	object IViewFor.ViewModel
	{
		get => this.ViewModel;
		set => this.ViewModel = value as NavigationViewModel;
	}

	[System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public System.Windows.Forms.Control ContentControl
	{
		// Returns the frame's currently selected NavigationPage.
		get => (System.Windows.Forms.Control)this.navigationFrame.SelectedPage;
	}

	/// <summary>
	/// When true, the template's Title field shows the page's Subtitle instead (see
	/// AccordionControl_QueryHtmlElementData).
	/// </summary>
	[System.ComponentModel.DefaultValue(false)]
	public bool ShowSubtitleAsTabName { get; set; }

	public NavigationView()
	{
		this.InitializeComponent();
		// In the designer, only the designer layout is built; none of the runtime wiring below
		// runs.
		if (this.IsInDesignMode())
		{
			return;
		}

		this.sidePanel.MinimumSize = new System.Drawing.Size(NavigationView.minWidth, 0);
		this.sidePanel.MaximumSize = new System.Drawing.Size(NavigationView.maxWidth, 0);
		this.sidePanel.BorderThickness = 1;
		this.sidePanel.OverlayResizeZoneThickness = 4;
		this.sidePanel.Appearance.BorderColor = System.Drawing.Color.Transparent;
		this.sidePanel.OverlayResizeEnter += this.SidePanel_OverlayResizeEnter;
		// Removes the designer's placeholder element, so the accordion holds only what SyncPages
		// adds.
		this.accordionControl.Elements.Clear();
		this.WhenActivated(disposables =>
		{
			// Activation requires a view model; without one the bindings below could not be
			// created.
			System.ArgumentNullException.ThrowIfNull(this.ViewModel, nameof(this.ViewModel));

			// Maps the view model's flag to Always when it is true and to Never otherwise.
			this.OneWayBind(
					this.ViewModel,
					x => x.ShowFilterControl,
					x => x.accordionControl.ShowFilterControl,
					value => value == true ? DevExpress.XtraBars.Navigation.ShowFilterControl.Always : DevExpress.XtraBars.Navigation.ShowFilterControl.Never)
				.DisposeWith(disposables);

			// Skip(1) drops the value present at subscription time, so the accordion repaints only
			// on later localization changes.
			this.ViewModel.Context.WhenAnyValue(x => x.CurrentLocalization)
				.Skip(1)
				.ObserveOn(RxApp.MainThreadScheduler)
				.Subscribe(CurrentLocalization =>
				{
					this.accordionControl.Refresh();
				}).DisposeWith(disposables);

			// Assigning a new Disposable to this SerialDisposable disposes the previous one, so
			// the subscriptions for a replaced Pages array end when the next array arrives.
			SerialDisposable? pagesSubscriptions = new SerialDisposable().DisposeWith(disposables);

			this.ViewModel
					.WhenAnyValue(x => x.Pages)
					.Subscribe((NavigatedViewModel[] pages) =>
					{
						CompositeDisposable pageDisposables = new CompositeDisposable();

						// CombineLatest emits only after all four properties have produced a
						// value, then again whenever one of them changes. DistinctUntilChanged
						// stops a repeated value from causing an update.
						foreach (NavigatedViewModel p in pages)
						{
							// 4-way combine
							p.WhenAnyValue(pp => pp.Title)
							 .DistinctUntilChanged()
							 .CombineLatest(
								 p.WhenAnyValue(pp => pp.Subtitle).DistinctUntilChanged(),
								 p.WhenAnyValue(pp => pp.Description).DistinctUntilChanged(),
								 p.WhenAnyValue(pp => pp.ImageName).DistinctUntilChanged(),
								 (t, st, d, img) => new { t, st, d, img })
							 .ObserveOn(RxApp.MainThreadScheduler)
							 .Subscribe(vals =>
							 {
								 UpdateElementForPage(p, vals.t, vals.st, vals.d, vals.img);
							 })
							 .DisposeWith(pageDisposables);
						}

						// The subscriptions for the old array are disposed here, before SyncPages
						// rebuilds the tree for the new array.
						pagesSubscriptions.Disposable = pageDisposables;

						// Sync once now for the initial snapshot
						this.SyncPages(pages);
					})
					.DisposeWith(disposables);

			// This subscription is set up after the Pages subscription, so the initial SyncPages
			// has already created the pages before the first selection is looked up.
			this.ViewModel.WhenAnyValue(x => x.SelectedPage)
				.WhereNotNull()
				.Subscribe((viewModel) =>
				{
					// Pages are matched by reference to the view model stored in Tag. If no page
					// matches, the selection has no effect on the frame.
					var item = this.navigationFrame.Pages.Cast<DevExpress.XtraBars.Navigation.NavigationPage>().FirstOrDefault(i => i.Tag == viewModel);
					if (item != null)
					{
						// The view is created lazily, on the first selection of each page, and is
						// reused on later visits.
						if (item.Controls.Count == 0)
						{
							var viewControl = ClientModule.CreateViewByModel(viewModel, null);
							viewControl.Size = item.ClientSize;
							viewControl.Dock = System.Windows.Forms.DockStyle.Fill;
							item.Controls.Add(viewControl);
						}

						this.navigationFrame.SelectedPage = item;
					}
				}).DisposeWith(disposables);
		});

		this.accordionControl.QueryHtmlElementData += this.AccordionControl_QueryHtmlElementData;

		// The close image and close div ids come from the item HTML template. Clicking either
		// closes the page by its Id; pages with a null Id are ignored.
		this.accordionControl.HtmlElementMouseClick += (_, e) =>
		{
			if (e.Element == null || this.ViewModel is null)
			{
				return;
			}

			string? id = e.Element.Id;
			if (id == "imageCloseId" || id == "divCloseId")
			{
				var nav = e.Item.Tag as NavigatedViewModel;
				if (nav?.Id != null)
				{
					this.ViewModel.ClosePage(nav.Id);
				}
			}
		};

		// Clicking an item selects its view model. The frame then switches through the
		// SelectedPage subscription above, not here.
		this.accordionControl.ElementClick += (_, e) =>
		{
			if (e.Element.Style == DevExpress.XtraBars.Navigation.ElementStyle.Item)
			{
				var nav = (e.Element as DevExpress.XtraBars.Navigation.AccordionControlElement)?.Tag as NavigatedViewModel;
				if (nav is null || this.ViewModel is null)
				{
					return;
				}

				this.ViewModel.SelectedPage = nav;
			}
			else
			{
				// Prevent group from collapsing/expanding
				if (this.accordionControl.OptionsMinimizing.State != DevExpress.XtraBars.Navigation.AccordionControlState.Normal)
				{
					// Marking a group click as handled stops the accordion from expanding or
					// collapsing groups while it is not in the Normal state.
					e.Handled = true;
					return;
				}
			}
		};

		// In the Normal state, this branch hides the accordion, pads the side panel and shows the
		// minimize button in its place. The other state restores the accordion and re-enables
		// resizing.
		this.accordionControl.StateChanged += (s, e) =>
		{
			if (this.accordionControl.OptionsMinimizing.State == DevExpress.XtraBars.Navigation.AccordionControlState.Normal)
			{
				// Example: a side panel of 240x600 gives the button a minimum size of 224x588,
				// filling the panel inside its 8/6 padding.
				int minW = this.sidePanel.Width - NavigationView.w;
				int minH = this.sidePanel.Height - NavigationView.h;

				this.accordionControl.Visible = false;
				this.sidePanel.Padding = new System.Windows.Forms.Padding(NavigationView.w2, NavigationView.h2, NavigationView.w2, NavigationView.h2);
				this.sidePanel.AllowResize = false;
				this.btn_Minimize.Visible = true;
				this.btn_Minimize.MinimumSize = new System.Drawing.Size(minW, minH);
			}
			else
			{
				this.sidePanel.AllowResize = true;
				this.sidePanel.Padding = new System.Windows.Forms.Padding(0);
				this.btn_Minimize.Visible = false;
				this.btn_Minimize.MinimumSize = System.Drawing.Size.Empty;
				this.accordionControl.Visible = true;
			}
		};

		this.btn_Minimize.Click += (s, e) =>
		{
			this.accordionControl.OptionsMinimizing.State = DevExpress.XtraBars.Navigation.AccordionControlState.Minimized;
		};

		// Mouse move/leave handling for overlay mouse arrow symbol
		this.accordionControl.Header.MouseMove += AccordionControlOnMouseMove;
		// Paint draws the header background and the chevron; MouseMove repaints the header when
		// the cursor enters or leaves the chevron area.
		this.accordionControl.Header.Paint += Header_Paint;

		// Skin/Palette changes
		DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += OnPaletteChanged;
		this.toolTipController.GetActiveObjectInfo += OnAccordionToolTipGetActiveObjectInfo;

		// Initial skin color refresh
		SetSkinColors();

		// Event cleanup
		this.Disposed += (s, e) =>
		{
			// Eventhandlers
			this.accordionControl.Header.MouseMove -= AccordionControlOnMouseMove;
			// UserLookAndFeel.Default is static, so its handler must be removed here; otherwise
			// the static event would keep this control reachable after disposal.
			this.accordionControl.Header.Paint -= Header_Paint;
			DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= OnPaletteChanged;
			this.toolTipController.GetActiveObjectInfo -= this.OnAccordionToolTipGetActiveObjectInfo;

			// Images
			this.DoubleChevronLeftImage?.Dispose();
			this.DoubleChevronLeftImage = null;
			this.DoubleChevronRightImage?.Dispose();
			this.DoubleChevronRightImage = null;
		};
	}

	/// <summary>
	/// The filter is only created here; ResizeLineVisibility adds it to and removes it from the
	/// application's message loop.
	/// </summary>
	protected override void OnLoad(System.EventArgs e)
	{
		base.OnLoad(e);

		this._mouseFilter = new MouseMessageFilter();
		this._mouseFilter.MouseMoved += this.MouseFilter_MouseMoved;

		this.Disposed += (s, a) =>
		{
			if (this._mouseFilter is not null)
			{
				this._mouseFilter.MouseMoved -= this.MouseFilter_MouseMoved;
				this._mouseFilter = null;
			}
		};
	}

	/// <summary>
	/// The resize zone is the strip OverlayResizeZoneThickness pixels wide at the panel's right
	/// edge. Example: width 240 and thickness 4 cover X 236 to 239. The zone counts only while the
	/// accordion is visible.
	/// </summary>
	private void MouseFilter_MouseMoved(object? sender, System.EventArgs e)
	{
		System.Drawing.Point mouseOnSidePanel = this.sidePanel.PointToClient(System.Windows.Forms.Control.MousePosition);
		bool inResizeZone = mouseOnSidePanel.X >= this.sidePanel.Width - this.sidePanel.OverlayResizeZoneThickness &&
							  mouseOnSidePanel.X < this.sidePanel.Width &&
							  mouseOnSidePanel.Y > this.sidePanel.Top &&
							  mouseOnSidePanel.Y < this.sidePanel.Bottom &&
							  this.accordionControl.Visible;

		if (this._showResizeBorder != inResizeZone)
		{
			this.ResizeLineVisibility(inResizeZone);
		}
	}

	/// <summary>
	/// Entering the zone is reported by OverlayResizeEnter. Once the border is shown, the filter is
	/// registered, so mouse moves anywhere in the application can detect leaving the zone; the
	/// filter is removed again when the border hides. The IsDisposed check stops late mouse
	/// messages from touching a disposed panel.
	/// </summary>
	private void ResizeLineVisibility(bool visible)
	{
		if (this._showResizeBorder != visible && !this.IsDisposed)
		{
			this._showResizeBorder = visible;
			if (this._showResizeBorder)
			{
				this.sidePanel.MinimumSize = new System.Drawing.Size(NavigationView.resizeMinWidth, 0);
				this.sidePanel.Appearance.BorderColor = AppColors.NeutralStroke2.Color;

				if (this._mouseFilter is not null)
				{
					System.Windows.Forms.Application.AddMessageFilter(this._mouseFilter);
				}
			}
			else
			{
				this.sidePanel.MinimumSize = new System.Drawing.Size(NavigationView.minWidth, 0);
				this.sidePanel.Appearance.BorderColor = System.Drawing.Color.Transparent;

				if (this._mouseFilter is not null)
				{
					System.Windows.Forms.Application.RemoveMessageFilter(this._mouseFilter);
				}
			}

			this.sidePanel.Invalidate();
		}
	}

	private void SidePanel_OverlayResizeEnter(object? sender, DevExpress.XtraBars.Navigation.OverlayResizeEventArgs e)
	{
		this.ResizeLineVisibility(true);
	}

	/// <summary>
	/// Fills e.Info only when the cursor is over the title or subtitle of an item and that text is
	/// clipped. Otherwise e.Info is left unset and no tooltip is shown.
	/// </summary>
	private void OnAccordionToolTipGetActiveObjectInfo(object? sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
	{
		if (e.SelectedControl != this.accordionControl)
		{
			return;
		}

		var hit = this.accordionControl.CalcHitInfo(e.ControlMousePosition);
		if (hit.HitTest != DevExpress.XtraBars.Navigation.AccordionControlHitTest.Item ||
			hit.ItemInfo == null)
		{
			return;
		}

		// Get vm/control
		var vm = (hit.ItemInfo.Element as DevExpress.XtraBars.Navigation.AccordionControlElement)?.Tag as NavigatedViewModel;
		if (vm == null)
		{
			return;
		}

		// Use the current html element tree
		if (hit.ItemInfo.TemplateElement is not DxHtmlRootElement root)
		{
			return;
		}

		var titleEl = root.FindElementById(NavTitleId);
		var titleRefEl = root.FindElementById(NavTitleRefId);
		var title2El = root.FindElementById(NavSubtitleId);
		var title2RefEl = root.FindElementById(NavSubtitleRefId);

		var p = e.ControlMousePosition;
		// The key combines the hit type, the element name and the element id, so the tooltip
		// controller treats the title and subtitle of each item as separate tooltip targets.
		var key = hit.HitTest.ToString() + (hit.ItemInfo.Element as DevExpress.XtraBars.Navigation.AccordionControlElement)!.Name;

		if (titleEl != null && titleRefEl != null)
		{
			if (titleEl.AbsoluteBounds.Contains(p))
			{
				if (titleRefEl.ViewInfo.ClientRectangle.Width > titleEl.ViewInfo.ClientRectangle.Width)
				{
					// A title tooltip returns at once, so the subtitle is checked only when the
					// title does not qualify.
					e.Info = new DevExpress.Utils.ToolTipControlInfo(key + NavigationView.NavTitleId, vm.Title);
					return;
				}
			}
		}

		// A subtitle hidden by the template is skipped even when the cursor lies inside its
		// bounds.
		if (title2El != null && title2RefEl != null && title2El.ViewInfo.IsDisplayed)
		{
			if (title2El.AbsoluteBounds.Contains(p))
			{
				if (title2RefEl.ViewInfo.ClientRectangle.Width > title2El.ViewInfo.ClientRectangle.Width)
				{
					e.Info = new DevExpress.Utils.ToolTipControlInfo(key + NavigationView.NavSubtitleId, vm.Subtitle);
				}
			}
		}
	}

	private void OnPaletteChanged(object? sender, System.EventArgs e)
	{
		this.SetSkinColors();
	}

	/// <summary>
	/// Runs once from the constructor and again on every look-and-feel style change. It repaints
	/// the container backgrounds and re-renders both chevrons.
	/// </summary>
	private void SetSkinColors()
	{
		var palettePresenter = AppColors.NeutralBackground1.Color;
		this.accordionControl.Header.BackColor = palettePresenter;
		this.accordionControl.BackColor = palettePresenter;
		this.BackColor = palettePresenter;
		this.navigationFrame.BackColor = palettePresenter;
		this.navigationPage.BackColor = palettePresenter;
		this.sidePanel.BackColor = palettePresenter;

		// Adapt double chevron image colors
		DevExpress.Utils.Svg.SvgPalette palette = ((PaletteProvider)AppStyle.PaletteManager.GetPaletteProvider()).Palette;
		// Rendered at 16x16 with the active SVG palette, so the chevrons follow the current skin
		// colours.
		this.DoubleChevronRightImage = DevExpress.Utils.Svg.SvgBitmap.Create(Resources.DoubleChevronRight).Render(new System.Drawing.Size(16, 16), palette, DevExpress.Utils.DefaultBoolean.Default, DevExpress.Utils.DefaultBoolean.Default);
		this.DoubleChevronLeftImage = DevExpress.Utils.Svg.SvgBitmap.Create(Resources.DoubleChevronLeft).Render(new System.Drawing.Size(16, 16), palette, DevExpress.Utils.DefaultBoolean.Default, DevExpress.Utils.DefaultBoolean.Default);
	}

	/// <summary>
	/// Finds a top-level group by Name or creates one. Because Name is the group name, all pages
	/// with an equal Group string share one group. New groups start expanded and are tagged with a
	/// NavigationGroupViewModel that the HTML template reads.
	/// </summary>
	private DevExpress.XtraBars.Navigation.AccordionControlElement EnsureGroup(string groupName)
	{
		var group = this.accordionControl.Elements.FirstOrDefault(x => x.Style == DevExpress.XtraBars.Navigation.ElementStyle.Group && x.Name == groupName);
		if (group is null)
		{
			var vm = new NavigationGroupViewModel { Title = groupName };
			group = this.accordionControl.AddGroup();
			group.Name = groupName;
			group.Text = groupName;
			group.Expanded = true;
			group.Tag = vm;
		}

		return group!;
	}

	/// <summary>
	/// Only top-level groups are searched. Returns null for items placed directly at the root.
	/// </summary>
	private DevExpress.XtraBars.Navigation.AccordionControlElement? FindParentGroup(DevExpress.XtraBars.Navigation.AccordionControlElement element)
	{
		// Search one level deep
		return this.accordionControl.Elements
			.Where(e => e.Style == DevExpress.XtraBars.Navigation.ElementStyle.Group)
			.FirstOrDefault(g => g.Elements.Contains(element));
	}

	/// <summary>
	/// Reconciles the accordion and the frame with the given array inside one BeginUpdate/EndUpdate
	/// pair. Steps 2 and 3 run before step 4, so a group emptied only by moves in step 4 stays
	/// until a later call. An empty array removes every item, group and tagged page.
	/// </summary>
	private void SyncPages(NavigatedViewModel[] pages)
	{
		this.accordionControl.BeginUpdate();
		try
		{
			// 1) Build a quick set for membership checks (append-only OK)
			var currentSet = pages.ToHashSet();

			// 2) Remove deleted items from the accordion tree
			foreach (var item in this.GetAllItemElements().ToArray())
			{
				// Items whose Tag is not a NavigatedViewModel are removed as well. Arrays are
				// snapshotted with ToArray because the collections change inside these loops.
				var vm = item.Tag as NavigatedViewModel;
				if (vm is null || !currentSet.Contains(vm))
				{
					var parentGroup = this.FindParentGroup(item);
					if (parentGroup is not null)
					{
						parentGroup.Elements.Remove(item);
					}
					else
					{
						this.accordionControl.Elements.Remove(item);
					}
				}
			}

			// 3) Remove empty groups
			foreach (var grp in this.accordionControl.Elements.Where(e => e.Style == DevExpress.XtraBars.Navigation.ElementStyle.Group && e.Elements.Count == 0).ToArray())
			{
				this.accordionControl.Elements.Remove(grp);
			}

			// 4) Add new pages (or move if group changed)
			foreach (var p in pages)
			{
				// ensure destination container (group or root)
				DevExpress.XtraBars.Navigation.AccordionControlElementCollection container = string.IsNullOrEmpty(p.Group) ? this.accordionControl.Elements : this.EnsureGroup(p.Group).Elements;

				// find existing item for this vm (by Tag)
				var existing = this.GetAllItemElements().FirstOrDefault(e => e.Tag == p);

				// An existing item keeps its current text and image here; UpdateElementForPage
				// keeps those up to date.
				if (existing is null)
				{
					// create new item
					var newItem = new DevExpress.XtraBars.Navigation.AccordionControlElement
					{
						Style = DevExpress.XtraBars.Navigation.ElementStyle.Item,
						Tag = p,
						Name = p.Title,
						Text = p.Title + System.Environment.NewLine + p.Subtitle + System.Environment.NewLine + p.Description,
						Image = this.svgImageCollection.GetImage(p.ImageName),
					};

					container.Add(newItem);

					// Ensure NavigationPage exists for this VM
					bool hasPage = this.navigationFrame.Pages.Cast<DevExpress.XtraBars.Navigation.NavigationPage>().Any(pg => pg.Tag == p);
					if (!hasPage)
					{
						var page = new DevExpress.XtraBars.Navigation.NavigationPage();
						page.Tag = p; // <- link the same VM
						this.navigationFrame.Pages.Add(page);
					}
				}
				else
				{
					// move if its parent container changed
					var currentParent = this.FindParentGroup(existing)?.Elements ?? this.accordionControl.Elements;
					// Collections are compared by reference, so an item moves only when its group
					// actually differs from the target container.
					if (!ReferenceEquals(currentParent, container))
					{
						currentParent.Remove(existing);
						container.Add(existing);
					}
				}
			}

			// 5) Remove orphan NavigationPages
			foreach (var page in this.navigationFrame.Pages.Cast<DevExpress.XtraBars.Navigation.NavigationPage>().ToArray())
			{
				// The designer's navigationPage has no Tag, so it is never removed here.
				var vm = page.Tag as NavigatedViewModel;
				if (vm is not null && !currentSet.Contains(vm))
				{
					this.navigationFrame.Pages.Remove(page);
					page.Dispose();
				}
			}
		}
		finally
		{
			this.accordionControl.EndUpdate();
		}
	}

	/// <summary>
	/// A lazy iterator over root items and items directly inside top-level groups; items nested
	/// deeper are not returned. Callers that change the tree snapshot it with ToArray first.
	/// </summary>
	private IEnumerable<DevExpress.XtraBars.Navigation.AccordionControlElement> GetAllItemElements()
	{
		foreach (var e in this.accordionControl.Elements)
		{
			if (e.Style == DevExpress.XtraBars.Navigation.ElementStyle.Item)
			{
				yield return e;
			}

			if (e.Style == DevExpress.XtraBars.Navigation.ElementStyle.Group)
			{
				foreach (var c in e.Elements)
				{
					if (c.Style == DevExpress.XtraBars.Navigation.ElementStyle.Item)
					{
						yield return c;
					}
				}
			}
		}
	}

	/// <summary>
	/// Updates accordion story item based on navigted viewmodel udpate.
	/// Must run on UI thread.
	/// </summary>
	private void UpdateElementForPage(NavigatedViewModel p, string? title, string? subtitle, string? description, string? imageName)
	{
		// Returns without any change when SyncPages has not yet created an item for this view
		// model.
		var acc = this.GetAllItemElements().FirstOrDefault(x => x.Tag == p);
		if (acc is null)
		{
			return;
		}

		var newText = title + System.Environment.NewLine + subtitle + System.Environment.NewLine + description;

		var newImage = this.svgImageCollection.GetImage(imageName);

		// wrap mutation in BeginUpdate/EndUpdate to avoid flicker storms
		this.accordionControl.BeginUpdate();
		try
		{
			// Each property is assigned only when its value differs, so unchanged values are not
			// written back to the element.
			if (!Equals(acc.Image, newImage))
			{
				acc.Image = newImage;
			}

			if (!string.Equals(acc.Name, title, System.StringComparison.Ordinal))
			{
				acc.Name = title;
			}

			if (!string.Equals(acc.Text, newText, System.StringComparison.Ordinal))
			{
				acc.Text = newText;
			}
		}
		finally
		{
			this.accordionControl.EndUpdate();
		}
	}

	/// <summary>
	/// The hover area is 32x32 at 12 pixels from the header's left edge. Example: a header 48 high
	/// at top 0 gives a top of (48-16)/2-8 = 8.
	/// </summary>
	private void AccordionControlOnMouseMove(object? sender, System.Windows.Forms.MouseEventArgs e)
	{
		System.Drawing.Rectangle headerBounds = this.accordionControl.Header.Bounds;
		int hoverWidth = NavigationView.w * 2;
		int hoverHeight = 32;
		var overlayRect = new System.Drawing.Rectangle(
			headerBounds.Left + 12,
			headerBounds.Top + (headerBounds.Height - 16) / 2 - 8,
			hoverWidth,
			hoverHeight);

		bool isMouseOver = overlayRect.Contains(this.PointToClient(System.Windows.Forms.Cursor.Position));

		// Invalidating only on a change of hover state avoids a repaint on every mouse move.
		if ((isMouseHovered && !isMouseOver))
		{
			isMouseHovered = false;
			this.accordionControl.Header.Invalidate();
		}
		else if ((!isMouseHovered && isMouseOver))
		{
			isMouseHovered = true;
			this.accordionControl.Header.Invalidate();
		}
	}

	/// <summary>
	/// Paints over the whole header. The box is shaded with NeutralBackground3 while the cursor is
	/// in it, and the chevron points right in the Normal state and left otherwise.
	/// </summary>
	private void Header_Paint(object? sender, System.Windows.Forms.PaintEventArgs e)
	{
		var headerBackgroundBrush = new System.Drawing.SolidBrush(AppColors.NeutralBackground1.Color);
		var headerRectangle = accordionControl.Header.Bounds;

		// Draw the lower background of the header
		e.Graphics.FillRectangle(headerBackgroundBrush, headerRectangle);

		// Draw the box background
		int boxSize = 32;
		int spacing = 12;
		// Example: header height 48 gives a box top of (48-16)/2-8 = 8, the same 32x32 area as the
		// hover test.
		var boxRectangle = new Rectangle(headerRectangle.Left + spacing, headerRectangle.Top + (headerRectangle.Height - boxSize / 2) / 2 - boxSize / 4, boxSize, boxSize);
		if (boxRectangle.Contains(base.PointToClient(System.Windows.Forms.Cursor.Position)))
		{
			var boxBackgroundBrush = new SolidBrush(AppColors.NeutralBackground3.Color);
			e.Graphics.FillRectangle(boxBackgroundBrush, boxRectangle);
		}

		// Draw the chevron double icon
		var doubleChevronImage = accordionControl.OptionsMinimizing.State == DevExpress.XtraBars.Navigation.AccordionControlState.Normal ? this.DoubleChevronRightImage : this.DoubleChevronLeftImage;
		// The glyph is 16x16 (h + 4), placed 20 pixels from the left and centred vertically; a
		// 48-high header gives a top of 16.
		System.Drawing.Rectangle imageRectangle = new System.Drawing.Rectangle(headerRectangle.Left + spacing + 8, headerRectangle.Top + (headerRectangle.Height - (NavigationView.h + 4)) / 2, NavigationView.h + 4, NavigationView.h + 4);
		ObbenixBarManager.DrawTintedGlyph(e.Graphics, doubleChevronImage, imageRectangle, AppColors.NeutralForeground1.Color);
	}

	/// <summary>
	/// Only adds the page to the view model, and does nothing without a view model. The item and
	/// frame page appear through the Pages subscription and SyncPages.
	/// </summary>
	public void NavigateTo(NavigatedViewModel viewModel)
	{
		this.ViewModel?.AddPage(viewModel);
	}

	/// <summary>
	/// Supplies values for the fields in the HTML template. Expanded comes from the element itself;
	/// every other field is read by name from the tagged view model, with the current value passed
	/// as the fallback. Elements tagged with neither view model type keep their values.
	/// </summary>
	private void AccordionControl_QueryHtmlElementData(object? sender, DevExpress.XtraBars.Navigation.QueryAccordionHtmlElementDataEventArgs e)
	{
		if (e.Element.Style == DevExpress.XtraBars.Navigation.ElementStyle.Item)
		{
			var nav = e.Element?.Tag as NavigatedViewModel;
			if (nav is null)
			{
				return;
			}

			object fallback = e.Value;
			switch (e.FieldName)
			{
				case "Expanded":
					e.Value = e.Element?.Expanded ?? false;
					return;
				case "Title" when this.ShowSubtitleAsTabName:
					e.Value = nav.Subtitle;
					return;
			}

			e.Value = ViewModelBaseExtention.GetProperty<NavigatedViewModel, object>(nav, e.FieldName, fallback);
			return;
		}

		var group = e.Element?.Tag as NavigationGroupViewModel;
		if (group is null)
		{
			return;
		}

		object groupFallback = e.Value;
		if (e.FieldName == "Expanded")
		{
			e.Value = e.Element?.Expanded ?? false;
			return;
		}

		e.Value = ViewModelBaseExtention.GetProperty<NavigationGroupViewModel, object>(group, e.FieldName, groupFallback);
	}

	/// <summary>
	/// Returning false lets every message continue to its normal target; the filter only observes
	/// mouse moves.
	/// </summary>
	public sealed class MouseMessageFilter : System.Windows.Forms.IMessageFilter
	{
		public event System.EventHandler? MouseMoved;

		public bool PreFilterMessage(ref System.Windows.Forms.Message m)
		{
			if (m.Msg == 0x0200) // WM_MOUSEMOVE
			{
				this.MouseMoved?.Invoke(this, System.EventArgs.Empty);
			}

			return false;
		}
	}

	/// <summary>
	/// The components container owns the SVG image collection and the tooltip controller, so both
	/// are disposed here.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the designer layout. The side panel holds the minimize button and the accordion,
	/// panelContent holds the navigation frame, and the HTML templates and SVG images are loaded
	/// from the form's resources.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationView));
		accordionControl = new DevExpress.XtraBars.Navigation.AccordionControl();
		elementOverview = new DevExpress.XtraBars.Navigation.AccordionControlElement();
		svgImageCollection = new DevExpress.Utils.SvgImageCollection(components);
		toolTipController = new DevExpress.Utils.ToolTipController(components);
		sidePanel = new DevExpress.XtraEditors.SidePanel();
		btn_Minimize = new ObbenixMinimizedButton();
		navigationFrame = new DevExpress.XtraBars.Navigation.NavigationFrame();
		navigationPage = new DevExpress.XtraBars.Navigation.NavigationPage();
		panelContent = new DevExpress.XtraEditors.PanelControl();
		((System.ComponentModel.ISupportInitialize)(accordionControl)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(svgImageCollection)).BeginInit();
		sidePanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(navigationFrame)).BeginInit();
		navigationFrame.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(panelContent)).BeginInit();
		panelContent.SuspendLayout();
		SuspendLayout();
		// 
		// accordionControl
		// 
		accordionControl.Appearance.AccordionControl.BackColor = System.Drawing.Color.Transparent;
		accordionControl.Appearance.AccordionControl.BorderColor = System.Drawing.Color.Transparent;
		accordionControl.Appearance.AccordionControl.ForeColor = System.Drawing.Color.Transparent;
		accordionControl.Appearance.AccordionControl.Options.UseBackColor = true;
		accordionControl.Appearance.AccordionControl.Options.UseBorderColor = true;
		accordionControl.Appearance.AccordionControl.Options.UseForeColor = true;
		resources.ApplyResources(accordionControl, "accordionControl");
		accordionControl.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] { elementOverview });
		accordionControl.HtmlImages = svgImageCollection;
		accordionControl.HtmlTemplates.Group.Styles = resources.GetString("accordionControl.HtmlTemplates.Group.Styles");
		accordionControl.HtmlTemplates.Group.Template = resources.GetString("accordionControl.HtmlTemplates.Group.Template");
		accordionControl.HtmlTemplates.Item.Styles = resources.GetString("accordionControl.HtmlTemplates.Item.Styles");
		accordionControl.HtmlTemplates.Item.Template = resources.GetString("accordionControl.HtmlTemplates.Item.Template");
		accordionControl.Images = svgImageCollection;
		accordionControl.Name = "accordionControl";
		accordionControl.OptionsMinimizing.AllowMinimizeMode = DevExpress.Utils.DefaultBoolean.True;
		accordionControl.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Touch;
		accordionControl.ShowFilterControl = DevExpress.XtraBars.Navigation.ShowFilterControl.Always;
		accordionControl.ToolTipController = toolTipController;
		accordionControl.ViewType = DevExpress.XtraBars.Navigation.AccordionControlViewType.HamburgerMenu;
		// 
		// elementOverview
		// 
		elementOverview.Expanded = true;
		elementOverview.Name = "elementOverview";
		elementOverview.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
		resources.ApplyResources(elementOverview, "elementOverview");
		// 
		// svgImageCollection
		// 
		svgImageCollection.Add("Image", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.Image"));
		svgImageCollection.Add("ImageClose", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageClose"));
		svgImageCollection.Add("Overview", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.Overview"));
		svgImageCollection.Add("ImageMore", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageMore"));
		svgImageCollection.Add("ImageCreateReport", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageCreateReport"));
		svgImageCollection.Add("ImageDesign", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageDesign"));
		svgImageCollection.Add("ImagePreview", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImagePreview"));
		svgImageCollection.Add("ImageRename", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageRename"));
		svgImageCollection.Add("ImageClone", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageClone"));
		svgImageCollection.Add("ImageLocalize", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageLocalize"));
		svgImageCollection.Add("ImageAssignTenants", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageAssignTenants"));
		svgImageCollection.Add("ImageDelete", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageDelete"));
		svgImageCollection.Add("ImageAddToFavorites", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageAddToFavorites"));
		svgImageCollection.Add("ImageRemoveFromFavorites", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageRemoveFromFavorites"));
		svgImageCollection.Add("ImageExport", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageExport"));
		svgImageCollection.Add("ImageImport", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageImport"));
		svgImageCollection.Add("ReportLibrary", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ReportLibrary"));
		svgImageCollection.Add("ReportJob", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ReportJob"));
		svgImageCollection.Add("ReportDocument", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ReportDocument"));
		svgImageCollection.Add("PDF", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.PDF"));
		svgImageCollection.Add("ReportCustom", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ReportCustom"));
		svgImageCollection.Add("DoubleChevronLeft", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.DoubleChevronLeft"));
		svgImageCollection.Add("DoubleChevronRight", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.DoubleChevronRight"));
		svgImageCollection.Add("SeeDo", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.SeeDo"));
		svgImageCollection.Add("ReportAttachment", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ReportAttachment"));
		// 
		// sidePanel
		// 
		sidePanel.Appearance.BackColor = System.Drawing.Color.Transparent;
		sidePanel.Appearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
		sidePanel.Appearance.Options.UseBackColor = true;
		sidePanel.Appearance.Options.UseBorderColor = true;
		sidePanel.BorderThickness = 2;
		sidePanel.Controls.Add(btn_Minimize);
		sidePanel.Controls.Add(accordionControl);
		resources.ApplyResources(sidePanel, "sidePanel");
		sidePanel.Name = "sidePanel";
		sidePanel.OverlayResizeZoneThickness = 4;
		// 
		// btn_Minimize
		// 
		btn_Minimize.AllowFocus = false;
		resources.ApplyResources(btn_Minimize, "btn_Minimize");
		btn_Minimize.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btn_Minimize.ImageOptions.SvgImage");
		btn_Minimize.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
		btn_Minimize.Name = "btn_Minimize";
		btn_Minimize.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
		btn_Minimize.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
		// 
		// navigationFrame
		// 
		navigationFrame.AllowTransitionAnimation = DevExpress.Utils.DefaultBoolean.False;
		navigationFrame.Appearance.BackColor = System.Drawing.Color.Transparent;
		navigationFrame.Appearance.Options.UseBackColor = true;
		navigationFrame.Controls.Add(navigationPage);
		resources.ApplyResources(navigationFrame, "navigationFrame");
		navigationFrame.Name = "navigationFrame";
		// 
		// navigationPage
		// 
		navigationPage.Appearance.BackColor = System.Drawing.Color.Transparent;
		navigationPage.Appearance.Options.UseBackColor = true;
		resources.ApplyResources(navigationPage, "navigationPage");
		navigationPage.Name = "navigationPage";
		// 
		// panelContent
		// 
		panelContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		panelContent.Controls.Add(navigationFrame);
		resources.ApplyResources(panelContent, "panelContent");
		panelContent.Name = "panelContent";
		// 
		// NavigationView
		// 
		Appearance.BackColor = System.Drawing.Color.Transparent;
		Appearance.Font = (System.Drawing.Font)resources.GetObject("NavigationView.Appearance.Font");
		Appearance.Options.UseBackColor = true;
		Appearance.Options.UseFont = true;
		resources.ApplyResources(this, "$this");
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(panelContent);
		Controls.Add(sidePanel);
		Name = "NavigationView";
		((System.ComponentModel.ISupportInitialize)(accordionControl)).EndInit();
		((System.ComponentModel.ISupportInitialize)(svgImageCollection)).EndInit();
		sidePanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(navigationFrame)).EndInit();
		navigationFrame.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(panelContent)).EndInit();
		panelContent.ResumeLayout(false);
		ResumeLayout(false);
	}
}
