namespace PelriDor
{
	/// <summary>
	/// The colour schemes SchemaManager.Type switches between; Default is the classic blue one.
	/// </summary>
	public enum UISchemaType
	{
		Default,
		Outlook2003,
		Silver,
		Light,
		Dark
	}

	/// <summary>
	/// What a UI schema tells each kind of element: the window, the header, the navigation bar and
	/// its splitter, the navigation pane, the tool strip and the menu strip.
	/// </summary>
	public interface IUIProperties
	{
		int Version { get; }
		UIColor BackgroundColor { get; }
		UIColor BorderColor { get; }
		System.Windows.Forms.BorderStyle PaneDataBorderStyle { get; }
	}

	public interface IUIHeaderProperties
	{
		UIColor HeaderBeginColor { get; }
		UIColor HeaderEndColor { get; }
		System.Drawing.Font HeaderTextFont { get; }
		int HeaderHeight { get; }
	}

	public interface IUINavigationProperties
	{
		UIColor NavigationButtonSelectedColorOne { get; }
		UIColor NavigationButtonSelectedColorTwo { get; }
		UIColor NavigationButtonGotColorOne { get; }
		UIColor NavigationButtonGotColorTwo { get; }
		UIColor NavigationButtonLostColorOne { get; }
		UIColor NavigationButtonLostColorTwo { get; }
		System.Drawing.Font NavigationButtonTextFont { get; }
		int NavigationButtonHeight { get; }
		int NavigationToolBarHeight { get; }
	}

	public interface IUINavigationSplitterProperties
	{
		UIColor NavigationSplitterBeginColor { get; }
		UIColor NavigationSplitterEndColor { get; }
		UIColor NavigationSplitterPointOneColor { get; }
		UIColor NavigationSplitterPointTwoColor { get; }
		UIColor NavigationSplitterPointThreeColor { get; }
		int NavigationSplitterHeight { get; }
	}

	public interface IUINavigationPaneProperties
	{
		UIColor NavigationPaneBackColorOne { get; }
		UIColor NavigationPaneBackColorTwo { get; }
		UIColor NavigationPaneItemBackColor { get; }
		UIColor NavigationPaneItemGotColorOne { get; }
		UIColor NavigationPaneItemGotColorTwo { get; }
		UIColor NavigationPaneItemLostColorOne { get; }
		UIColor NavigationPaneItemLostColorTwo { get; }
		UIColor NavigationPaneItemSelectedColorOne { get; }
		UIColor NavigationPaneItemSelectedColorTwo { get; }
		int NavigationPaneBorderWidth { get; }
		int NavigationPaneItemBorderWidth { get; }
		int NavigationPaneItemHeaderHeight { get; }
		System.Drawing.Font NavigationPaneItemFont { get; }
	}

	public interface IUIToolStripProperties
	{
		UIColor ToolStripBeginColor { get; }
		UIColor ToolStripEndColor { get; }
	}

	public interface IUIMenuStripProperties
	{
		UIColor MenuStripBeginColor { get; }
		UIColor MenuStripEndColor { get; }
	}

	/// <summary>
	/// A key handler that TzForm asks before its own command keys; true means the key was handled.
	/// </summary>
	public delegate bool KeyHandler(System.Windows.Forms.Keys keyData);
}
