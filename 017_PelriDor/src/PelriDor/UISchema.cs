/*
 * Base class for UI themes. It holds the colours, fonts and sizes that header, navigation,
 * splitter, navigation pane, tool strip and menu strip drawing read through the implemented
 * interfaces. The constructor selects the palette named by PaletteName in the palette manager,
 * then passes that manager's provider to OnSetPalette, where a subclass can fill the protected
 * setters. Any value never set keeps its type's default: zero, null or a default UIColor.
 */
using Obbenix.Fa.UI.Abstractions;

namespace PelriDor
{
	public abstract class UISchema : IUIProperties, IUIHeaderProperties, IUINavigationProperties, IUINavigationSplitterProperties, IUINavigationPaneProperties, IUIToolStripProperties, IUIMenuStripProperties
	{
		private readonly IPaletteManager _paletteManager;

		/// <summary>
		/// PaletteName and OnSetPalette are virtual calls made here, before any derived constructor
		/// body runs. Overrides can rely on derived field initializers, but not on values assigned
		/// in the derived constructor.
		/// </summary>
		protected UISchema(IPaletteManager paletteManager)
		{
			_paletteManager = paletteManager;

			_paletteManager.SetPalette(PaletteName);
			OnSetPalette(_paletteManager.GetPaletteProvider());
		}

		/// <summary>
		/// Does nothing by default, so a theme that overrides neither this nor the setters reports
		/// only default values.
		/// </summary>
		protected virtual void OnSetPalette(IPaletteProvider paletteProvider)
		{
			
		}

		/// <summary>
		/// Palette selected when a subclass does not override the name.
		/// </summary>
		public virtual string PaletteName =>
			"FA_Light";

		public virtual int Version { get; protected set; }

		public virtual UIColor BackgroundColor { get; protected set; }

		public virtual UIColor BorderColor { get; protected set; }

		public virtual UIColor HeaderBeginColor { get; protected set; }

		public virtual UIColor HeaderEndColor { get; protected set; }

		public virtual System.Drawing.Font HeaderTextFont { get; protected set; }

		public virtual int HeaderHeight { get; protected set; }

		public virtual UIColor NavigationButtonSelectedColorOne { get; protected set; }

		public virtual UIColor NavigationButtonSelectedColorTwo { get; protected set; }

		public virtual UIColor NavigationButtonGotColorOne { get; protected set; }

		public virtual UIColor NavigationButtonGotColorTwo { get; protected set; }

		public virtual UIColor NavigationButtonLostColorOne { get; protected set; }

		public virtual UIColor NavigationButtonLostColorTwo { get; protected set; }

		public virtual System.Drawing.Font NavigationButtonTextFont { get; protected set; }

		public virtual int NavigationButtonHeight { get; protected set; }

		public virtual int NavigationToolBarHeight { get; protected set; }

		public virtual UIColor NavigationSplitterBeginColor { get; protected set; }

		public virtual UIColor NavigationSplitterEndColor { get; protected set; }

		public virtual UIColor NavigationSplitterPointOneColor { get; protected set; }

		public virtual UIColor NavigationSplitterPointTwoColor { get; protected set; }

		public virtual UIColor NavigationSplitterPointThreeColor { get; protected set; }

		public virtual int NavigationSplitterHeight { get; protected set; }

		public virtual UIColor NavigationPaneBackColorOne { get; protected set; }

		public virtual UIColor NavigationPaneBackColorTwo { get; protected set; }

		public virtual UIColor NavigationPaneItemBackColor { get; protected set; }

		public virtual UIColor NavigationPaneItemGotColorOne { get; protected set; }

		public virtual UIColor NavigationPaneItemGotColorTwo { get; protected set; }

		public virtual UIColor NavigationPaneItemLostColorOne { get; protected set; }

		public virtual UIColor NavigationPaneItemLostColorTwo { get; protected set; }

		public virtual UIColor NavigationPaneItemSelectedColorOne { get; protected set; }

		public virtual UIColor NavigationPaneItemSelectedColorTwo { get; protected set; }

		public virtual int NavigationPaneBorderWidth { get; protected set; }

		public virtual int NavigationPaneItemBorderWidth { get; protected set; }

		public virtual int NavigationPaneItemHeaderHeight { get; protected set; }

		public virtual System.Drawing.Font NavigationPaneItemFont { get; protected set; }

		public virtual UIColor ToolStripBeginColor { get; protected set; }

		public virtual UIColor ToolStripEndColor { get; protected set; }

		public virtual UIColor MenuStripBeginColor { get; protected set; }

		public virtual UIColor MenuStripEndColor { get; protected set; }

		/// <summary>
		/// Unlike the rest, this is a WinForms border style rather than a colour, font or size.
		/// </summary>
		public virtual System.Windows.Forms.BorderStyle PaneDataBorderStyle { get; protected set; }
	}
}
