using System.Drawing;
using System.Windows.Forms;
using Obbenix.Fa.UI.Abstractions;

namespace PelriDor;


/// <summary>
/// Fixed grey classic theme. Its sizes and fonts match Outlook2003Schema, so only the colours
/// differ between the two.
/// </summary>
public class SilverSchema : UISchema
{
  public SilverSchema(IPaletteManager paletteManager) : base(paletteManager)
  {
    // ---
  }

  /// <summary>
  /// Распзначение высоты контрола - заголовка.
  /// </summary>
  public override int HeaderHeight
  {
    get
    {
      // Size in pixels; it is the same in all schemas, so switching themes keeps the layout.
      return 24;
    }
  }

  /// <summary>
  /// Распзначение высоты контрола - кнопки для навигации по панели.
  /// </summary>
  public override int NavigationButtonHeight
  {
    get
    {
      return 32;
    }
  }

  /// <summary>
  /// Распзначение высоты контрола - панели для навигации по панели кнопок.
  /// </summary>
  public override int NavigationToolBarHeight
  {
    get
    {
      return 34;
    }
  }

  /// <summary>
  /// Распзначение высоты контрола - сплитера для изменения ширины панели кнопок навигации.
  /// </summary>
  public override int NavigationSplitterHeight
  {
    get
    {
      return 6;
    }
  }

  /// <summary>
  /// Распзначение ширины границ панели навигации.
  /// </summary>
  public override int NavigationPaneBorderWidth
  {
    get
    {
      return 1;
    }
  }

  /// <summary>
  /// Распзначение ширины границ элемента навигационной панели.
  /// </summary>
  public override int NavigationPaneItemBorderWidth
  {
    get
    {
      return 1;
    }
  }

  /// <summary>
  /// Распзначение высоты заголовка элемента навигационной панели.
  /// </summary>
  public override int NavigationPaneItemHeaderHeight
  {
    get
    {
      return 20;
    }
  }

  /// <summary>
  /// Распзначение цвета панели
  /// </summary>
  public override UIColor BackgroundColor { get; protected set; } = UIColor.FromArgb(246, 245, 244);

  /// <summary>
  /// Распзначение цвета границы панели
  /// </summary>
  public override UIColor BorderColor { get; protected set; } = UIColor.FromArgb(128, 128, 128);

  /// <summary>
  /// Распзначение начального цвета градиента панели
  /// </summary>
  public override UIColor HeaderBeginColor { get; protected set; } = UIColor.FromArgb(168, 168, 190);

  /// <summary>
  /// Распзначение конечного цвета градиента панели
  /// </summary>
  public override UIColor HeaderEndColor { get; protected set; } = UIColor.FromArgb(112, 112, 146);

  /// <summary>
  /// Распзначение шрифта текста заголовка панели
  /// </summary>
  public override Font HeaderTextFont { get; protected set; } = new Font("Tahoma", 10f, FontStyle.Bold);

  /// <summary>
  /// Распзначение начального цвета градиента кнопки навигации (кнопка выбрана).
  /// </summary>
  public override UIColor NavigationButtonSelectedColorOne { get; protected set; } = UIColor.FromArgb(212, 213, 216);

  /// <summary>
  /// Распзначение конечного цвета градиента кнопки навигации (кнопка выбрана).
  /// </summary>
  public override UIColor NavigationButtonSelectedColorTwo { get; protected set; } = UIColor.FromArgb(212, 213, 216);

  /// <summary>
  /// Распзначение начального цвета градиента кнопки навигации (над кнопкой курсор мышки).
  /// </summary>
  public override UIColor NavigationButtonGotColorOne { get; protected set; } = UIColor.FromArgb(182, 189, 210);

  /// <summary>
  /// Распзначение конечного цвета градиента кнопки навигации (над кнопкой курсор мышки).
  /// </summary>
  public override UIColor NavigationButtonGotColorTwo { get; protected set; } = UIColor.FromArgb(182, 189, 210);

  /// <summary>
  /// Распзначение начального цвета градиента кнопки навигации (фокус покинул панель кнопок).
  /// </summary>
  public override UIColor NavigationButtonLostColorOne { get; protected set; } = UIColor.FromArgb(255, 255, 255);

  /// <summary>
  /// Распзначение конечного цвета градиента кнопки навигации (фокус покинул панель кнопок).
  /// </summary>
  public override UIColor NavigationButtonLostColorTwo { get; protected set; } = UIColor.FromArgb(213, 209, 201);

  /// <summary>
  /// Распзначение шрифта кнопки навигации.
  /// </summary>
  public override Font NavigationButtonTextFont { get; protected set; } = new Font("Tahoma", 8f, FontStyle.Bold);

  /// <summary>
  /// Распзначение начального цвета градиента панели переключения отображения панели кнопок.
  /// </summary>
  public override UIColor NavigationSplitterBeginColor { get; protected set; } = UIColor.FromArgb(212, 208, 200);

  /// <summary>
  /// Распзначение конечного цвета градиента панели переключения отображения панели кнопок.
  /// </summary>
  public override UIColor NavigationSplitterEndColor { get; protected set; } = UIColor.FromArgb(128, 128, 128);

  /// <summary>
  /// Распзначение цвета первой точки в панели переключения отображения панели кнопок.
  /// </summary>
  public override UIColor NavigationSplitterPointOneColor { get; protected set; } = UIColor.FromArgb(249, 249, 251);

  /// <summary>
  /// Распзначение цвета второй точки в панели переключения отображения панели кнопок.
  /// </summary>
  public override UIColor NavigationSplitterPointTwoColor { get; protected set; } = UIColor.FromArgb(40, 50, 71);

  /// <summary>
  /// Распзначение цвета третей точки в панели переключения отображения панели кнопок.
  /// </summary>
  public override UIColor NavigationSplitterPointThreeColor { get; protected set; } = UIColor.FromArgb(97, 116, 152);

  /// <summary>
  /// Распзначение начального цвета градиента панели навигации.
  /// </summary>
  public override UIColor NavigationPaneBackColorOne { get; protected set; } = UIColor.FromArgb(142, 141, 140);

  /// <summary>
  /// Распзначение конечного цвета градиента панели навигации.
  /// </summary>
  public override UIColor NavigationPaneBackColorTwo { get; protected set; } = UIColor.FromArgb(150, 150, 150);

  /// <summary>
  /// Распзначение цвета элемента навигации.
  /// </summary>
  public override UIColor NavigationPaneItemBackColor { get; protected set; } = UIColor.FromArgb(246, 245, 244);

  /// <summary>
  /// Распзначение начального цвета градиента элемента навигации ( фокус покинул панель навигации ).
  /// </summary>
  public override UIColor NavigationPaneItemGotColorOne { get; protected set; } = UIColor.FromArgb(182, 189, 210);

  /// <summary>
  /// Распзначение конечного цвета градиента элемента навигации ( фокус покинул панель навигации ).
  /// </summary>
  public override UIColor NavigationPaneItemGotColorTwo { get; protected set; } = UIColor.FromArgb(182, 189, 210);

  /// <summary>
  /// Распзначение начального цвета градиента элемента навигации ( фокус покинул основное окно ).
  /// </summary>
  public override UIColor NavigationPaneItemLostColorOne { get; protected set; } = UIColor.FromArgb(241, 241, 245);

  /// <summary>
  /// Распзначение конечного цвета градиента элемента навигации ( фокус покинул основное окно ).
  /// </summary>
  public override UIColor NavigationPaneItemLostColorTwo { get; protected set; } = UIColor.FromArgb(216, 216, 230);

  /// <summary>
  /// Распзначение начального цвета градиента элемента навигации ( элемент выбран ).
  /// </summary>
  public override UIColor NavigationPaneItemSelectedColorOne { get; protected set; } = UIColor.FromArgb(212, 214, 216);

  /// <summary>
  /// Распзначение конечного цвета градиента элемента навигации ( элемент выбран ).
  /// </summary>
  public override UIColor NavigationPaneItemSelectedColorTwo { get; protected set; } = UIColor.FromArgb(212, 214, 216);

  /// <summary>
  /// Распзначение шрифта элемента панели навигации.
  /// </summary>
  public override Font NavigationPaneItemFont { get; protected set; } = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);

  /// <summary>
  /// Распзначение начального цвета левой и правой части панели инструментов меню и дополнительных панелей.
  /// </summary>
  public override UIColor ToolStripBeginColor { get; protected set; } = UIColor.FromArgb(243, 244, 250);

  /// <summary>
  /// Распзначение конечного цвета левой и правой части панели инструментов меню и дополнительных панелей.
  /// </summary>
  public override UIColor ToolStripEndColor { get; protected set; } = UIColor.FromArgb(153, 151, 181);

  /// <summary>
  /// Распзначение начального цвета средней части панели меню.
  /// </summary>
  public override UIColor MenuStripBeginColor { get; protected set; } = UIColor.FromArgb(215, 215, 229);

  /// <summary>
  /// Распзначение конечного цвета средней части панели меню.
  /// </summary>
  public override UIColor MenuStripEndColor { get; protected set; } = UIColor.FromArgb(243, 243, 247);

  public override string ToString()
  {
    // Returns the class name as the display name of the schema.
    return nameof(SilverSchema);
  }
  /// <summary>
  /// tzDataPanel - Border style user for PaneDataPanel's Double buffering 
  /// </summary>
  public override BorderStyle PaneDataBorderStyle { get; protected set; }
}
