/*
 * Two palette-driven schemas, dark and light, share everything through an abstract base and differ
 * only in the palette name they report. The base fills every color property from the
 * IPaletteProvider given to OnSetPalette. It looks each color up by a named token and wraps the
 * result in a new UIColor. Heights, border widths and fonts stay fixed constants, the same as in
 * Outlook2003Schema. No constructor here assigns a color, so every UIColor property stays null
 * until OnSetPalette has run on the instance.
 */
using System.Drawing;
using System.Windows.Forms;
using Obbenix.Fa.UI.Abstractions;

namespace PelriDor;

public class DarkSchema : SkinBasedSchema
{
  public DarkSchema(IPaletteManager paletteManager) : base(paletteManager)
  {
  }

  /// <summary>
  /// This one string is all that sets the dark schema apart; every color comes from whatever
  /// palette OnSetPalette receives.
  /// </summary>
  public override string PaletteName => "FA_Dark";
}
public class LightSchema : SkinBasedSchema
{
  public LightSchema(IPaletteManager paletteManager) : base(paletteManager)
  {
  }

  /// <summary>
  /// Same as DarkSchema except for this name.
  /// </summary>
  public override string PaletteName => "FA_Light";
}
/// <summary>
/// Keeps Outlook2003Schema's layout (heights 24, 32, 34, 6 and 20, border widths of 1, and the same
/// fonts) but takes its colors from a palette instead of fixed RGB values.
/// </summary>
public abstract class SkinBasedSchema : UISchema
{
  /// <summary>
  /// Each font is created once per schema instance at construction and is never replaced in this
  /// class.
  /// </summary>
  public override Font HeaderTextFont { get; protected set; } = new Font("Tahoma", 10f, FontStyle.Bold);

  public override Font NavigationButtonTextFont { get; protected set; } = new Font("Tahoma", 8f, FontStyle.Bold);

  public override Font NavigationPaneItemFont { get; protected set; } = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);

  protected SkinBasedSchema(IPaletteManager paletteManager) : base(paletteManager)
  {
  }

  /// <summary>
  /// Maps each color property to a palette token. The assignments are independent, so their order
  /// does not matter. The selected and hover One/Two pairs read the same token, which makes those
  /// gradients one flat color. The lost-state pairs read Background4 and Background4Hover, so they
  /// keep a slight gradient.
  /// </summary>
  protected override void OnSetPalette(IPaletteProvider paletteProvider)
  {
    BackgroundColor = GetColor(paletteProvider, "colorNeutralBackground1");
    BorderColor = GetColor(paletteProvider, "colorNeutralStroke1");
    HeaderBeginColor = GetColor(paletteProvider, "colorBrandBackground");
    HeaderEndColor = GetColor(paletteProvider, "colorBrandBackgroundPressed");
    NavigationButtonSelectedColorOne = GetColor(paletteProvider, "colorBrandBackgroundSelected");
    NavigationButtonSelectedColorTwo = GetColor(paletteProvider, "colorBrandBackgroundSelected");
    NavigationButtonGotColorOne = GetColor(paletteProvider, "colorBrandBackgroundHover");
    NavigationButtonGotColorTwo = GetColor(paletteProvider, "colorBrandBackgroundHover");
    NavigationButtonLostColorOne = GetColor(paletteProvider, "colorNeutralBackground4");
    NavigationButtonLostColorTwo = GetColor(paletteProvider, "colorNeutralBackground4Hover");
    NavigationSplitterBeginColor = GetColor(paletteProvider, "colorNeutralBackground2");
    NavigationSplitterEndColor = GetColor(paletteProvider, "colorNeutralStroke2");
    NavigationSplitterPointOneColor = GetColor(paletteProvider, "colorNeutralForeground3");
    // Splitter point two reads the same stroke token as BorderColor, so the two always match.
    NavigationSplitterPointTwoColor = GetColor(paletteProvider, "colorNeutralStroke1");
    NavigationSplitterPointThreeColor = GetColor(paletteProvider, "colorNeutralStroke2");
    NavigationPaneBackColorOne = GetColor(paletteProvider, "colorNeutralBackground3");
    NavigationPaneBackColorTwo = GetColor(paletteProvider, "colorNeutralBackground4");
    // Same token as BackgroundColor, so item backs blend with the panel background.
    NavigationPaneItemBackColor = GetColor(paletteProvider, "colorNeutralBackground1");
    NavigationPaneItemGotColorOne = GetColor(paletteProvider, "colorBrandBackgroundHover");
    NavigationPaneItemGotColorTwo = GetColor(paletteProvider, "colorBrandBackgroundHover");
    NavigationPaneItemLostColorOne = GetColor(paletteProvider, "colorNeutralBackground4");
    NavigationPaneItemLostColorTwo = GetColor(paletteProvider, "colorNeutralBackground4Hover");
    NavigationPaneItemSelectedColorOne = GetColor(paletteProvider, "colorBrandBackgroundSelected");
    NavigationPaneItemSelectedColorTwo = GetColor(paletteProvider, "colorBrandBackgroundSelected");
    ToolStripBeginColor = GetColor(paletteProvider, "colorNeutralBackground2");
    ToolStripEndColor = GetColor(paletteProvider, "colorNeutralBackground3");
    MenuStripBeginColor = GetColor(paletteProvider, "colorNeutralBackground1");
    MenuStripEndColor = GetColor(paletteProvider, "colorNeutralBackground2");
  }

  /// <summary>
  /// Each call builds a separate UIColor, so two properties read from one token still hold distinct
  /// objects, each with its own cached Pen and Brush. What comes back for an unknown token depends
  /// on the provider.
  /// </summary>
  UIColor GetColor(IPaletteProvider paletteProvider, string colorName)
  {
    return new UIColor(paletteProvider.GetColor(colorName));
  }

  public override UIColor BackgroundColor { get; protected set; }

  public override UIColor BorderColor { get; protected set; }

  public override UIColor HeaderBeginColor { get; protected set; }

  public override UIColor HeaderEndColor { get; protected set; }

  /// <summary>
  /// Sizes are constants independent of the palette, so switching between the dark and light
  /// schemas never changes geometry.
  /// </summary>
  public override int HeaderHeight
  {
    get
    {
      return 24;
    }
  }

  public override UIColor NavigationButtonSelectedColorOne { get; protected set; }

  public override UIColor NavigationButtonSelectedColorTwo { get; protected set; }

  public override UIColor NavigationButtonGotColorOne { get; protected set; }

  public override UIColor NavigationButtonGotColorTwo { get; protected set; }

  public override UIColor NavigationButtonLostColorOne { get; protected set; }

  public override UIColor NavigationButtonLostColorTwo { get; protected set; }

  public override int NavigationButtonHeight
  {
    get
    {
      return 32;
    }
  }

  public override int NavigationToolBarHeight
  {
    get
    {
      return 34;
    }
  }

  public override UIColor NavigationSplitterBeginColor { get; protected set; }

  public override UIColor NavigationSplitterEndColor { get; protected set; }

  public override UIColor NavigationSplitterPointOneColor { get; protected set; }

  public override UIColor NavigationSplitterPointTwoColor { get; protected set; }

  public override UIColor NavigationSplitterPointThreeColor { get; protected set; }

  public override int NavigationSplitterHeight
  {
    get
    {
      return 6;
    }
  }

  public override UIColor NavigationPaneBackColorOne { get; protected set; }

  public override UIColor NavigationPaneBackColorTwo { get; protected set; }

  public override UIColor NavigationPaneItemBackColor { get; protected set; }

  public override UIColor NavigationPaneItemGotColorOne { get; protected set; }

  public override UIColor NavigationPaneItemGotColorTwo { get; protected set; }

  public override UIColor NavigationPaneItemLostColorOne { get; protected set; }

  public override UIColor NavigationPaneItemLostColorTwo { get; protected set; }

  public override UIColor NavigationPaneItemSelectedColorOne { get; protected set; }

  public override UIColor NavigationPaneItemSelectedColorTwo { get; protected set; }

  public override int NavigationPaneBorderWidth
  {
    get
    {
      return 1;
    }
  }

  public override int NavigationPaneItemBorderWidth
  {
    get
    {
      return 1;
    }
  }

  public override int NavigationPaneItemHeaderHeight
  {
    get
    {
      return 20;
    }
  }

  public override UIColor ToolStripBeginColor { get; protected set; }

  public override UIColor ToolStripEndColor { get; protected set; }

  public override UIColor MenuStripBeginColor { get; protected set; }

  public override UIColor MenuStripEndColor { get; protected set; }

  /// <summary>
  /// This class never assigns it, so it keeps the enum default BorderStyle.None unless a derived
  /// class sets it.
  /// </summary>
  public override BorderStyle PaneDataBorderStyle { get; protected set; }
}
