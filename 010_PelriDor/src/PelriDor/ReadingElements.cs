/*
 * Builds a read-only panel that lists named caption/value rows under a header. ReadingItem owns a
 * ReadingSubItemCollection, lays its rows out top to bottom in ResizeSubItems and paints them in
 * Draw. A change to a sub-item, its collection or the item itself runs ReadingItem.Update, which
 * recomputes the layout and then asks the parent TzReading to redraw, unless the item's update
 * lock is held. TzReadingPane paints a header and frame around a hosted control, by default a
 * scrollable TzReadingContainer holding a TzReading, plus an optional Open button. The converters
 * and collection editors let a forms designer create and serialize these objects.
 */
namespace PelriDor;

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using IxtaVik;

/// <summary>
/// A titled block of sub-item rows. Its constructor subscribes to the static TzLocalization events,
/// so the item stays referenced by them until Dispose unsubscribes it.
/// </summary>
[TzCustomConfigClass]
[TypeConverter(typeof(ReadingItemConverter))]
public class ReadingItem : IDisposable {
    #region Fields

    /// <summary>
    /// Shared by every ReadingItem and read only through Counter, so each new item gets a different
    /// numeric name suffix.
    /// </summary>
    private static int m_Counter;

    private string m_Name = "ReadingItem";

    private TzReading m_Parent;
    /// <summary>
    /// Horizontal gap in pixels between the caption column and the value column, where Draw puts
    /// the leader line.
    /// </summary>
    private int m_MinWidthLine = 20;
    private ReadingSubItemCollection m_SubItems;

    private TzLocalizationString m_Caption;
    private int m_Width = 200;
    private int m_Height = 24;
    /// <summary>
    /// A percentage, not pixels: MaxWidthCaption turns it into the caption column width.
    /// </summary>
    private int m_WidthCaption = 50;

    /// <summary>
    /// Recomputed on every Draw call, so they only ever hold the rectangles of the last paint.
    /// </summary>
    private Rectangle m_Rect;
    private Rectangle m_RectCaption;
    private Rectangle m_RectItem;

    /// <summary>
    /// While this locker is not Unlocked, Invalidate does not reach the parent, so batches of
    /// changes cause one redraw.
    /// </summary>
    private TzEventLocker m_LockUpdate;
    private int m_Top, m_Left;

    #endregion

    /// <summary>
    /// Reading this property has a side effect: it returns the current count and then increments
    /// it. The first item constructed becomes "ReadingItem0" and the next "ReadingItem1".
    /// </summary>
    public static int Counter {
        get { return m_Counter++; }
    }

    public ReadingItem() {
        Init();
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public ReadingSubItemCollection SubItems {
        get { return m_SubItems; }
    }

    /// <summary>
    /// The setter relays out and redraws only when the text really changes, so assigning the same
    /// caption again costs nothing.
    /// </summary>
    [Browsable(true)]
    public string Caption {
        get { return m_Caption.Text; }
        set {
            if (m_Caption.Text != value) {
                m_Caption.Text = value;
                Update();
            }
        }
    }

    [Browsable(true)]
    public int CaptionID {
        set { m_Caption.LocalizationID = value; }
        get { return m_Caption.LocalizationID; }
    }

    [Browsable(true)]
    public string Name {
        set { m_Name = value; }
        get { return m_Name; }
    }

    /// <summary>
    /// Each of these size setters calls Update, so a new value relays out the rows at once.
    /// </summary>
    [TzConfigItem]
    [Browsable(true)]
    public int WidthCaption {
        get { return m_WidthCaption; }
        set {
            m_WidthCaption = value;
            Update();
        }
    }

    [TzConfigItem]
    [Browsable(true)]
    public int Width {
        get { return m_Width; }
        set {
            m_Width = value;
            Update();
        }
    }

    [TzConfigItem]
    [Browsable(false)]
    public int Height {
        get { return m_Height; }
        set {
            m_Height = value;
            Update();
        }
    }

    /// <summary>
    /// Moving the item runs Update, which moves every sub-item too, because their Locations are
    /// derived from this one.
    /// </summary>
    [Browsable(false)]
    public Point Location {
        get { return new Point(m_Left, m_Top); }
        set {
            m_Left = value.X;
            m_Top = value.Y;
            Update();
        }
    }

    [Browsable(false)]
    public Size Size {
        get { return new Size(m_Width, m_Height); }
    }

    [Browsable(false)]
    public TzReading Parent {
        get { return m_Parent; }
        set { m_Parent = value; }
    }

    /// <summary>
    /// Width left after the gap, scaled by the WidthCaption percentage and truncated. With Width
    /// 200, gap 20 and WidthCaption 50: 50 * 180 / 100 = 90 pixels.
    /// </summary>
    private int MaxWidthCaption {
        get { return (int)(m_WidthCaption * (m_Width - m_MinWidthLine) / 100.0f); }
    }

    /// <summary>
    /// Whatever width the caption column and the gap leave over. With the same numbers: 200 - 20 -
    /// 90 = 90 pixels.
    /// </summary>
    private int MaxWidthValue {
        get { return m_Width - m_MinWidthLine - MaxWidthCaption; }
    }

    private void Init() {
        InitControl();
    }

    /// <summary>
    /// The sub-item collection gets this item as Parent right away, so every later Add sets the
    /// sub-item's Parent to this item.
    /// </summary>
    private void InitControl() {
        m_Name = m_Name + Counter.ToString();

        m_SubItems = new ReadingSubItemCollection();
        m_SubItems.Parent = this;

        m_LockUpdate = new TzEventLocker();
        m_Caption = new TzLocalizationString("");
        m_Caption.LocalizeString += Caption_LocalizeString;
        TzLocalization.BeginLocalization += TzLocalization_BeginLocalization;
        TzLocalization.EndLocalization += TzLocalization_EndLocalization;
    }

    /// <summary>
    /// Clearing the sub-items also disposes each of them, through the collection's OnClear.
    /// Afterwards m_Caption is null, so Caption must not be read once the item has been disposed.
    /// </summary>
    private void DoneControl() {
        SubItems.Clear();
        if (m_Caption != null) {
            m_Caption.LocalizeString -= Caption_LocalizeString;
            m_Caption.Dispose();
            m_Caption = null;
        }
        TzLocalization.BeginLocalization -= TzLocalization_BeginLocalization;
        TzLocalization.EndLocalization -= TzLocalization_EndLocalization;
    }

    /// <summary>
    /// Relies on the Locations and Height set by the last ResizeSubItems. It paints the background,
    /// the blue caption in the top 18 pixels, then each row: its caption clipped to the caption
    /// column and, when ShowValue is true, a leader line plus the value at the start of the value
    /// column.
    /// </summary>
    public void Draw(Graphics g) {
        m_Rect = new Rectangle(Location.X, Location.Y, Width, Height);
        m_RectCaption = new Rectangle(new Point(Location.X, Location.Y), new Size(Width, 18));

        g.FillRectangle(SystemBrushes.Window, m_Rect);
        g.DrawString(Caption, TzReading.FontCaptionItem, Brushes.Blue, m_RectCaption, TzReading.FormatCaption);

        foreach (ReadingSubItem item in m_SubItems) {
            var sizeCaption_ = item.SizeCaptionRequire(MaxWidthCaption);
            // The leader runs along the bottom of the measured caption, from its right end to the
            // value column. With a caption 40 wide, MaxWidthCaption 90 and gap 20, it goes from X
            // + 40 to X + 110.
            var pt_ = new Point(item.Location.X + sizeCaption_.Width, item.Location.Y + sizeCaption_.Height);
            var pt0_ = new Point(item.Location.X + MaxWidthCaption + m_MinWidthLine,
                                 item.Location.Y + sizeCaption_.Height);

            m_RectItem = new Rectangle(item.Location, new Size(MaxWidthCaption, sizeCaption_.Height));
            g.DrawString(item.Caption, TzReading.FontItem, Brushes.Black, m_RectItem, TzReading.FormatItem);

            if (item.ShowValue) {
                g.DrawLine(TzReading.PenItem, pt_, pt0_);
                var sizeValue_ = item.SizeValueRequire(MaxWidthValue);
                m_RectItem =
                    new Rectangle(new Point(item.Location.X + MaxWidthCaption + m_MinWidthLine, item.Location.Y),
                                  new Size(MaxWidthValue, sizeValue_.Height));
                item.Draw(g, m_RectItem);
            }
        }
    }

    /// <summary>
    /// Needs both a parent and a released lock. With no parent the layout is still kept up to date,
    /// but nothing is redrawn.
    /// </summary>
    public void Invalidate() {
        if (m_Parent != null && m_LockUpdate.Unlocked) {
            m_Parent.UpdateControl();
        }
    }

    public void BeginUpdate() {
        Lock();
    }

    /// <summary>
    /// Update runs only if the locker reports Unlocked after this Unlock, so one redraw covers all
    /// changes made since BeginUpdate.
    /// </summary>
    public void EndUpdate() {
        Unlock();
        if (m_LockUpdate.Unlocked) {
            Update();
        }
    }

    public void Lock() {
        m_LockUpdate.Lock();
    }

    public void Unlock() {
        m_LockUpdate.Unlock();
    }

    /// <summary>
    /// Layout is recomputed even while locked; only the redraw request waits for the lock.
    /// </summary>
    public void Update() {
        ResizeSubItems();
        Invalidate();
    }

    /// <summary>
    /// Stacks the rows below a 24-pixel title band. Each row is as tall as the taller of its
    /// measured caption and value, plus 6 pixels of spacing. The value is measured even when
    /// ShowValue is false. Rows of height 14 and 28 land at Y + 24 and Y + 44, the running offset
    /// ends at 78, and Height becomes 24 + 78 = 102. With no rows, Height is 48.
    /// </summary>
    public void ResizeSubItems() {
        var indent_ = 24;
        int h2_, h3_;
        var maxw2_ = 0;
        var maxw3_ = 0;
        m_Height = indent_;
        foreach (ReadingSubItem item in m_SubItems) {
            var size_ = item.SizeCaptionRequire(MaxWidthCaption);
            h2_ = size_.Height;
            if (size_.Width > maxw3_) {
                maxw3_ = size_.Width;
            }
            size_ = item.SizeValueRequire(MaxWidthValue);
            h3_ = size_.Height;
            if (size_.Width > maxw2_) {
                maxw2_ = size_.Width;
            }
            item.Location = new Point(Location.X, Location.Y + indent_);
            var maxHeight_ = h2_ > h3_ ? h2_ : h3_;
            indent_ += maxHeight_ + 6;
        }
        m_Height += indent_;
    }

    #region Localization

    private void Caption_LocalizeString(object sender, TzLocalizeEventArgs args) {
        Update();
    }

    /// <summary>
    /// A localization pass locks the item, so the caption changes it makes produce no redraw one by
    /// one.
    /// </summary>
    private void TzLocalization_BeginLocalization(object sender, EventArgs e) {
        BeginUpdate();
    }

    /// <summary>
    /// Releases the lock taken in BeginLocalization and lays out and redraws once.
    /// </summary>
    private void TzLocalization_EndLocalization(object sender, EventArgs e) {
        EndUpdate();
    }

    #endregion

    #region IDisposable Member

    public void Dispose() {
        DoneControl();
    }

    #endregion
}

/// <summary>
/// Lets a designer serializer write a ReadingItem as a call to the parameterless constructor. The
/// false argument marks that description as incomplete, so its properties must be serialized as
/// well.
/// </summary>
public class ReadingItemConverter : TypeConverter {
    public override bool CanConvertTo(ITypeDescriptorContext? context, Type? destinationType) {
        if (destinationType == typeof(InstanceDescriptor)) {
            return true;
        }
        return base.CanConvertTo(context, destinationType);
    }

    public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture, object? value,
                                      Type? destinationType) {
        if (destinationType == typeof(InstanceDescriptor)) {
            var ci_ = typeof(ReadingItem).GetConstructor(new Type[0]);
            var item_ = (ReadingItem)value!;
            return new InstanceDescriptor(ci_, new object[0], false);
        }
        return base.ConvertTo(context, culture, value, destinationType ?? throw new ArgumentNullException(nameof(destinationType)));
    }
}

/// <summary>
/// Typed list of ReadingItems with a Hashtable from Name to list index, used by the string indexer.
/// </summary>
public class ReadingItemCollection : System.Collections.CollectionBase {
    #region Fields

    private TzReading m_Parent;
    private System.Collections.Hashtable m_Table;

    #endregion

    #region Properties

    [Browsable(false)]
    public TzReading Parent {
        get { return m_Parent; }
        set { m_Parent = value; }
    }

    #endregion

    public ReadingItemCollection() {
        Init();
    }

    /// <summary>
    /// Only this method sets the item's Parent. Items put in through the indexer setter or IList
    /// methods keep whatever Parent they had.
    /// </summary>
    public void Add(ReadingItem item) {
        item.Parent = m_Parent;
        List.Add(item);
    }

    private void Init() {
        m_Table = new System.Collections.Hashtable(20);
    }

    public ReadingItem this[int index] {
        get { return this.List[index] as ReadingItem; }
        set { this.List[index] = value; }
    }

    /// <summary>
    /// An unknown name finds no table entry, and unboxing that null to int throws
    /// NullReferenceException.
    /// </summary>
    public ReadingItem this[string index] {
        get { return this[FindItem(index)]; }
        set { this[FindItem(index)] = value; }
    }

    private int FindItem(string name) {
        return (int)m_Table[name];
    }

    /// <summary>
    /// Unlike ReadingItem.Invalidate, this path has no update lock: each insert, remove or clear
    /// redraws the parent at once.
    /// </summary>
    private void Update() {
        if (m_Parent != null) {
            m_Parent.UpdateControl();
        }
    }

    #region Overrides

    /// <summary>
    /// Clear disposes every item before the list is emptied, so cleared items must not be used
    /// again. Remove does not dispose.
    /// </summary>
    protected override void OnClear() {
        foreach (ReadingItem item in this) {
            item.Dispose();
        }
        base.OnClear();
    }

    /// <summary>
    /// The table is keyed by Name, so inserting a second item with the same Name makes
    /// Hashtable.Add throw ArgumentException.
    /// </summary>
    protected override void OnInsertComplete(int index, object? value) {
        base.OnInsertComplete(index, value);
        var item_ = value as ReadingItem;
        m_Table.Add(item_!.Name, index);
        Update();
    }

    /// <summary>
    /// After the removed name is dropped, every index above the removed one moves down by one.
    /// Names at 0, 1 and 2 with index 1 removed leave the last one at 1. The keys are copied into
    /// an ArrayList first, because changing the Hashtable while enumerating its Keys would
    /// invalidate the enumerator.
    /// </summary>
    protected override void OnRemoveComplete(int index, object? value) {
        base.OnRemoveComplete(index, value);
        var item_ = value as ReadingItem;
        m_Table.Remove(item_!.Name);
        foreach (var key_ in new System.Collections.ArrayList(m_Table.Keys)) {
            var i_ = (int)m_Table[key_!]!;
            if (i_ > index) {
                m_Table[key_!] = i_ - 1;
            }
        }
        Update();
    }

    protected override void OnClearComplete() {
        base.OnClearComplete();
        m_Table.Clear();
        Update();
    }

    #endregion

    public override string ToString() {
        return "Items";
    }
}

/// <summary>
/// Designer editor for ReadingItemCollection. CreateInstance ignores the requested type and returns
/// a new ReadingItem, which takes its numbered name from Counter.
/// </summary>
public class ReadingItemCollectionEditor : CollectionEditor {
    private System.Type[] types;

    public ReadingItemCollectionEditor(Type type) : base(type) {
        types = new Type[1] { typeof(ReadingItem) };
    }

    protected override Type[] CreateNewItemTypes() {
        return types;
    }

    protected override object CreateInstance(Type? itemType) {
        return new ReadingItem();
    }
}

/// <summary>
/// One row: a localizable caption and a Value of any type. Boolean values are drawn as a check box
/// image, anything else as its ToString text.
/// </summary>
[TypeConverter(typeof(ReadingSubItemConverter))]
public class ReadingSubItem : IDisposable {
    #region Fields

    private ReadingItem m_Parent;

    private string m_Name;

    private TzLocalizationString m_Caption;
    private object m_Value;

    private Point m_Location;
    private Size m_Size;

    /// <summary>
    /// Check box size, also reported as the value's size when Value is a bool.
    /// </summary>
    private Size sizeBox = new Size(12, 12);
    private bool showValue = true;

    #endregion

    #region Constructors

    /// <summary>
    /// Each constructor calls InitControl first, because the Caption and CaptionID setters use the
    /// m_Caption it creates and its defaults are then overridden.
    /// </summary>
    public ReadingSubItem() {
        InitControl();
    }

    public ReadingSubItem(string name) {
        InitControl();
        m_Name = name;
    }

    public ReadingSubItem(string name, string caption) {
        InitControl();
        m_Name = name;
        Caption = caption;
    }

    public ReadingSubItem(string name, int captionID) {
        InitControl();
        m_Name = name;
        CaptionID = captionID;
    }

    /// <summary>
    /// showValue is set before CaptionID, so it is already in place if changing the caption leads
    /// to a relayout.
    /// </summary>
    public ReadingSubItem(string name, int captionID, bool showValue) {
        InitControl();
        m_Name = name;
        this.showValue = showValue;
        CaptionID = captionID;
    }

    #endregion

    #region Properties

    [Browsable(true)]
    [Category("SubItem properties")]
    public string Name {
        get { return m_Name; }
        set { m_Name = value; }
    }

    [Browsable(true)]
    [Category("SubItem properties")]
    public string Caption {
        get { return m_Caption.Text; }
        set {
            if (m_Caption.Text != value) {
                m_Caption.Text = value;
                Update();
            }
        }
    }

    [Browsable(true)]
    public int CaptionID {
        get { return m_Caption.LocalizationID; }
        set { m_Caption.LocalizationID = value; }
    }

    /// <summary>
    /// The setter does not call Update. Row height is computed whether or not the value is shown,
    /// so only the next paint changes.
    /// </summary>
    [Browsable(true)]
    public bool ShowValue {
        get { return showValue; }
        set { showValue = value; }
    }

    /// <summary>
    /// Must be non-null: Draw and SizeValueRequire call Value.GetType(). The setter relays out the
    /// parent even when the value is unchanged.
    /// </summary>
    [Browsable(true)]
    [Category("SubItem properties")]
    public object Value {
        get { return m_Value; }
        set {
            m_Value = value;
            Update();
        }
    }

    /// <summary>
    /// Assigned by the parent's ResizeSubItems; the parent's Draw reads it to place the row.
    /// </summary>
    [Browsable(false)]
    public Point Location {
        get { return m_Location; }
        set { m_Location = value; }
    }

    [Browsable(false)]
    public Size Size {
        get { return m_Size; }
        set { m_Size = value; }
    }

    [Browsable(false)]
    public ReadingItem Parent {
        get { return m_Parent; }
        set { m_Parent = value; }
    }

    #endregion

    #region Init & Done

    private void InitControl() {
        m_Name = "name";
        m_Value = "";
        m_Caption = new TzLocalizationString("caption");
        m_Caption.LocalizeString += Caption_LocalizeString;
    }

    private void DoneControl() {
        if (m_Caption != null) {
            m_Caption.LocalizeString -= Caption_LocalizeString;
            m_Caption.Dispose();
            m_Caption = null;
        }
    }

    #endregion

    #region Functions

    /// <summary>
    /// Indeterminate serves as the marker for a value that is not a bool, so only Checked and
    /// Unchecked ever reach BoxImage from here. For a box, dy centres it vertically and shifts it
    /// up one pixel. A 14-pixel rect gives (14 - 12) / 2 - 1 = 0. The image is inset one pixel
    /// inside the drawn border.
    /// </summary>
    public void Draw(Graphics g, System.Drawing.Rectangle rect) {
        var state_ = CheckState.Indeterminate;
        if (Value.GetType() == typeof(Boolean)) {
            if ((Boolean)Value) {
                state_ = CheckState.Checked;
            } else {
                state_ = CheckState.Unchecked;
            }
        }

        var strValue_ = Value.ToString();
        if (state_ == CheckState.Indeterminate) {
            g.DrawString(strValue_, TzReading.FontItem, System.Drawing.Brushes.Black, rect, TzReading.FormatItem);
        } else {
            int dx_;
            int dy_;
            dx_ = 0;
            dy_ = ((rect.Height - sizeBox.Height) / 2) - 1;

            var rectBox_ = new System.Drawing.Rectangle(rect.X + dx_, rect.Y + dy_, sizeBox.Width, sizeBox.Height);
            var pen_ = new System.Drawing.Pen(TzControlPaint.DisabledButtonBorderColor, 0);
            g.DrawRectangle(pen_, rectBox_);
            pen_.Dispose();
            var image_ = BoxImage(state_);
            g.DrawImage(image_, rectBox_.X + 1, rectBox_.Y + 1, rectBox_.Width - 1, rectBox_.Height - 1);
            image_.Dispose();
        }
    }

    public void Update() {
        Invalidate();
    }

    /// <summary>
    /// Routes every sub-item change to ReadingItem.Update, which relays out all rows and redraws.
    /// </summary>
    public void Invalidate() {
        if (m_Parent != null) {
            m_Parent.Update();
        }
    }

    /// <summary>
    /// A bool takes the fixed box size. Any other value is measured as text wrapped to the given
    /// width, which the parent passes as MaxWidthValue.
    /// </summary>
    public Size SizeValueRequire(int width) {
        if (Value.GetType() == typeof(bool)) {
            return sizeBox;
        }
        return UIUtils.TextSize(Value.ToString(), TzReading.FontItem, width, TzReading.FormatItem);
    }

    /// <summary>
    /// Measured within the caption column width the parent passes, so long captions wrap and give
    /// taller rows.
    /// </summary>
    public Size SizeCaptionRequire(int width) {
        return UIUtils.TextSize(Caption, TzReading.FontItem, width, TzReading.FormatItem);
    }

    #endregion

    #region Localization Functions

    private void Caption_LocalizeString(object sender, TzLocalizeEventArgs args) {
        Update();
    }

    #endregion

    /// <summary>
    /// Builds a manifest resource name from the state and loads the bitmap from this assembly.
    /// Checked gives "TelbeNix.Resources.Graphics.CheckBox - Checked Disabled.bmp". The disabled
    /// variant is always used. The caller owns the returned Image and disposes it.
    /// </summary>
    protected Image BoxImage(CheckState state) {
        var builder_ = new StringBuilder(68);
        builder_.Append("TelbeNix.Resources.Graphics.CheckBox - ");
        switch (state) {
        case CheckState.Unchecked:
            builder_.Append("Unchecked ");
            break;
        case CheckState.Checked:
            builder_.Append("Checked ");
            break;
        case CheckState.Indeterminate:
            builder_.Append("Mixed ");
            break;
        }
        builder_.Append("Disabled");
        builder_.Append(".bmp");
        return new Bitmap(typeof(ReadingSubItem).Assembly.GetManifestResourceStream(builder_.ToString()));
    }

    #region IDisposable Member

    public void Dispose() {
        DoneControl();
    }

    #endregion
}

/// <summary>
/// Lets a designer serializer turn a sub-item into constructor code. Other destination types go to
/// the base converter, and a null destinationType throws ArgumentNullException.
/// </summary>
public class ReadingSubItemConverter : TypeConverter {
    public override bool CanConvertTo(ITypeDescriptorContext? context, Type? destinationType) {
        if (destinationType == typeof(InstanceDescriptor)) {
            return true;
        }
        return base.CanConvertTo(context, destinationType);
    }

    public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture, object? value,
                                      Type? destinationType) {
        if (destinationType == typeof(InstanceDescriptor)) {
            // The designer recreates a sub-item through a constructor taking two strings,
            // passing its Name and Caption. Its other properties are written out separately.
            var ci_ = typeof(ReadingSubItem).GetConstructor(new Type[2] {
                                                                                 typeof(string), typeof(string)
                                                                         });
            var item_ = (ReadingSubItem)value!;
            return new InstanceDescriptor(ci_, new object[2] { item_.Name, item_.Caption }, false);
        }
        return base.ConvertTo(context, culture, value, destinationType ?? throw new ArgumentNullException(nameof(destinationType)));
    }
}

/// <summary>
/// Same name-to-index scheme as ReadingItemCollection, but for sub-items. Its Update calls the
/// owning ReadingItem's Update, so every change relays out and redraws.
/// </summary>
public class ReadingSubItemCollection : System.Collections.CollectionBase {
    #region Fields

    private ReadingItem m_Parent;
    private System.Collections.Hashtable m_Table;

    #endregion

    #region Properties

    [Browsable(false)]
    public ReadingItem Parent {
        get { return m_Parent; }
        set { m_Parent = value; }
    }

    #endregion

    public ReadingSubItemCollection() {
        Init();
    }

    public void Add(ReadingSubItem item) {
        item.Parent = m_Parent;
        List.Add(item);
    }

    private void Init() {
        m_Table = new System.Collections.Hashtable(20);
    }

    public ReadingSubItem this[int index] {
        get { return this.List[index] as ReadingSubItem; }
        set { this.List[index] = value; }
    }

    /// <summary>
    /// Unlike ReadingItemCollection, this indexer goes through List directly. An unknown name still
    /// throws NullReferenceException when unboxing.
    /// </summary>
    public ReadingSubItem this[string index] {
        get { return this.List[FindItem(index)] as ReadingSubItem; }
        set { this.List[FindItem(index)] = value; }
    }

    private int FindItem(string name) {
        return (int)m_Table[name];
    }

    private void Update() {
        if (m_Parent != null) {
            m_Parent.Update();
        }
    }

    #region Overrides

    /// <summary>
    /// Disposing each sub-item detaches its caption's LocalizeString handler before the list is
    /// emptied.
    /// </summary>
    protected override void OnClear() {
        foreach (ReadingSubItem item in this) {
            item.Dispose();
        }
        base.OnClear();
    }

    protected override void OnInsertComplete(int index, object? value) {
        base.OnInsertComplete(index, value);
        var item_ = value as ReadingSubItem;
        m_Table.Add(item_!.Name, index);
        Update();
    }

    protected override void OnRemoveComplete(int index, object? value) {
        base.OnRemoveComplete(index, value);
        var item_ = value as ReadingSubItem;
        m_Table.Remove(item_!.Name);
        foreach (var key_ in new System.Collections.ArrayList(m_Table.Keys)) {
            var i_ = (int)m_Table[key_!]!;
            if (i_ > index) {
                m_Table[key_!] = i_ - 1;
            }
        }
        Update();
    }

    protected override void OnClearComplete() {
        base.OnClearComplete();
        m_Table.Clear();
        Update();
    }

    #endregion

    public override string ToString() {
        return "SubItems";
    }
}

/// <summary>
/// CreateInstance ignores the requested type and returns a default sub-item, named "name" with
/// caption "caption".
/// </summary>
public class ReadingSubItemCollectionEditor : CollectionEditor {
    private System.Type[] types;

    public ReadingSubItemCollectionEditor(Type type) : base(type) {
        types = new Type[1] { typeof(ReadingItem) };
    }

    protected override Type[] CreateNewItemTypes() {
        return types;
    }

    protected override object CreateInstance(Type? itemType) {
        return new ReadingSubItem();
    }
}

/// <summary>
/// Auto-scrolling host for one TzReading placed at the origin, so the scroll range follows that
/// control's bounds.
/// </summary>
public class TzReadingContainer : ScrollableControl {
    #region Private Members

    private System.ComponentModel.Container components;

    private TzReadingPane m_Parent;
    private TzReading m_Reading;

    #endregion

    #region Constructors & Destructors

    public TzReadingContainer(TzReadingPane parent) {
        m_Parent = parent;
        this.BackColor = SystemColors.Window;
        AutoScroll = true;

        // Both the arrow step and the page step move the view by 10 pixels.
        this.SetStyle(ControlStyles.UserMouse, true);
        this.HorizontalScroll.SmallChange = 10;
        this.VerticalScroll.SmallChange = 10;
        this.HorizontalScroll.LargeChange = 10;
        this.VerticalScroll.LargeChange = 10;

        m_Reading = new TzReading(m_Parent);
        m_Reading.Location = new Point(0, 0);
        m_Reading.TabIndex = 0;
        this.Controls.Add(m_Reading);
        InitializeComponent();
        Name = "ReadingContainer";
    }

    #endregion

    #region Properties

    [TypeConverter(typeof(CollectionConverter)),
    Editor(typeof(ReadingItemCollectionEditor), typeof(UITypeEditor)),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public ReadingItemCollection Items {
        // Forwards to the hosted TzReading, so items added here are the ones it draws.
        get { return m_Reading.Items; }
    }

    public TzReading Reading {
        get { return m_Reading; }
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Disposing the container also disposes the TzReading it created.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
            if (m_Reading != null) {
                m_Reading.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    private void InitializeComponent() {
        Name = "ReadingContainer";
        Size = new Size(632, 536);
    }

    #endregion
}

/// <summary>
/// Panel that paints a bold caption, a separator and a thick frame behind a hosted control, with an
/// optional Open button at the top right. When ConfigActive is true, attaching it to a parent loads
/// its settings through TzConfigManager and detaching it saves them.
/// </summary>
[TzCustomConfigClass]
public class TzReadingPane : UserControl {
    #region Private Members

    private System.ComponentModel.Container components;

    private System.Windows.Forms.Control subControl;
    private TzReadingContainer m_ReadingContainer;

    /// <summary>
    /// Created lazily on first use and shared by all panes.
    /// </summary>
    private static System.Drawing.StringFormat m_FormatCaption;
    private static System.Drawing.Font m_FontCaption;
    private static System.Drawing.Pen m_PenRect;

    private string m_Caption;
    private TzButton m_BtnOpen;

    private TzEventLocker m_LockUpdate;
    #endregion

    #region Custom Events

    public event EventHandler? OpenButtonClicked;
    public event EventHandler? SettingsChanged;

    #endregion

    #region Static Properties

    public static System.Drawing.StringFormat FormatCaption {
        get {
            if (m_FormatCaption == null) {
                m_FormatCaption = new System.Drawing.StringFormat();
                m_FormatCaption.Alignment = System.Drawing.StringAlignment.Near;
                m_FormatCaption.LineAlignment = System.Drawing.StringAlignment.Center;
                m_FormatCaption.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
                m_FormatCaption.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            }
            return m_FormatCaption;
        }
    }

    public static System.Drawing.Font FontCaption {
        get {
            if (m_FontCaption == null) {
                m_FontCaption = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Bold);
            }
            return m_FontCaption;
        }
    }

    public static System.Drawing.Pen PenRect {
        get {
            if (m_PenRect == null) {
                m_PenRect = new System.Drawing.Pen(System.Drawing.Brushes.DimGray, 8);
            }
            return m_PenRect;
        }
    }

    #endregion

    #region Constructors & Destructors

    public TzReadingPane() {
        InitControl();
    }

    /// <summary>
    /// A caller-supplied control is hosted instead of the reading container. The container is still
    /// created, so Items keeps working through it, but it is not added to Controls.
    /// </summary>
    public TzReadingPane(System.Windows.Forms.Control subControl) {
        this.subControl = subControl;
        InitControl();
    }

    #endregion

    /// <summary>
    /// Write-only: hands the ID to the button's TextID.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int ButtonOpenID {
        set { m_BtnOpen.TextID = value; }
    }

    /// <summary>
    /// The caption is drawn in OnPaintBackground, so Invalidate is enough to show a new one.
    /// </summary>
    [Browsable(true),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Caption {
        get { return m_Caption; }
        set {
            if (m_Caption != value) {
                m_Caption = value;
                this.Invalidate();
            }
        }
    }

    [TypeConverter(typeof(CollectionConverter)),
     Editor(typeof(ReadingItemCollectionEditor), typeof(UITypeEditor)),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    TzConfigItem]
    public ReadingItemCollection Items {
        get { return m_ReadingContainer.Items; }
    }

    /// <summary>
    /// False for a zero-width or zero-height pane, for which no Bitmap can be created, and while
    /// BeginUpdate's lock is held. In both cases OnPaintBackground falls back to the base painting.
    /// </summary>
    public bool AllowUpdate {
        get { return (this.Width > 0 && this.Height > 0 && m_LockUpdate.Unlocked); }
    }

    /// <summary>
    /// Defaults to false, so the Open button stays hidden until IsButtonVisible is set.
    /// </summary>
    private bool m_IsVisibleButton;

    /// <summary>
    /// Shows or hides the button immediately. The next CalculateSize then hides it again if the
    /// pane is too narrow.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsButtonVisible {
        set {
            m_IsVisibleButton = value;
            m_BtnOpen.Visible = m_IsVisibleButton;
        }
        get { return m_IsVisibleButton; }
    }

    public TzReadingContainer ReadingContainer {
        get { return m_ReadingContainer; }
    }

    private bool m_configActive = true;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool ConfigActive {
        get { return m_configActive; }
        set { m_configActive = value; }
    }

    #region Init & Done

    /// <summary>
    /// The locker, the hosted control and the button must all exist before InitializeComponent.
    /// Setting Size there raises Resize, whose handler calls CalculateSize, which uses subControl
    /// and m_BtnOpen.
    /// </summary>
    private void InitControl() {
        this.Name = "ReadingPane";

        m_LockUpdate = new TzEventLocker();
        m_ReadingContainer = new TzReadingContainer(this);
        m_ReadingContainer.Name = "ReadingContainer";
        m_ReadingContainer.TabIndex = 0;
        if (subControl == null) {
            subControl = m_ReadingContainer;
        }

        m_BtnOpen = new TzButton();
        m_BtnOpen.Name = "ReadingButton";
        m_BtnOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
        m_BtnOpen.Text = "Open...";
        m_BtnOpen.Click += m_BtnOpen_Click;
        m_BtnOpen.TabIndex = 1;
        m_BtnOpen.Visible = m_IsVisibleButton;

        InitializeComponent();
        TabStop = false;

        Dock = System.Windows.Forms.DockStyle.Fill;
        BackColor = SystemColors.Window;
        SetStyle(
            ControlStyles.UserPaint | ControlStyles.UserMouse | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,
            true);
        CalculateSize();
        Controls.Add(subControl);
        Controls.Add(m_BtnOpen);
    }

    /// <summary>
    /// Places the hosted control 12 pixels in from the sides, 36 from the top and 8 from the
    /// bottom. A 760x504 pane gives it 736x460. The button sits 12 pixels from the right edge and
    /// is shown only if more than 200 pixels remain to its left. With an 80-wide button in a
    /// 760-wide pane: 760 - 12 - 80 = 668.
    /// </summary>
    private void CalculateSize() {
        this.SuspendLayout();

        subControl.Location = new System.Drawing.Point(12, 36);
        subControl.Size = new System.Drawing.Size(this.Width - 24, this.Height - 44);

        var visible =  this.Width - 12 - m_BtnOpen.Width > 200;
        m_BtnOpen.Visible = false;
        if (visible) {
            m_BtnOpen.Location = new System.Drawing.Point(this.Width - 12 - m_BtnOpen.Width, 6);
            m_BtnOpen.Visible = m_IsVisibleButton;
        }
        this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// While locked, AllowUpdate is false and the custom background is not painted.
    /// </summary>
    public void BeginUpdate() {
        m_LockUpdate.Lock();
    }

    /// <summary>
    /// One repaint follows, once the locker reports Unlocked.
    /// </summary>
    public void EndUpdate() {
        m_LockUpdate.Unlock();
        if (m_LockUpdate.Unlocked) {
            this.Invalidate();
        }
    }

    internal void OnSettingsChanged() {
        SettingsChanged?.Invoke(this, EventArgs.Empty);
    }

    #region Event Handlers

    /// <summary>
    /// Passes the button itself as sender, not this pane.
    /// </summary>
    private void m_BtnOpen_Click(object? sender, EventArgs e) {
        OpenButtonClicked?.Invoke(sender, e);
    }

    #endregion

    #region ReadingPane Overrides

    /// <summary>
    /// Settings are loaded or saved before the base raises ParentChanged, so handlers of that event
    /// see the loaded values.
    /// </summary>
    protected override void OnParentChanged(EventArgs e) {
        if (ConfigActive) {
            if (this.Parent != null) {
                TzConfigManager.Instance.LoadItem(this);
            }
            else {
                TzConfigManager.Instance.SaveItem(this);
            }
        }
        base.OnParentChanged(e);
    }

    /// <summary>
    /// Lays out the children again for the new size and repaints the header and frame, which depend
    /// on Width and Height.
    /// </summary>
    protected override void OnResize(EventArgs e) {
        base.OnResize(e);
        CalculateSize();
        this.Invalidate();
    }

    /// <summary>
    /// Draws the caption, the separator at y = 32 and the frame into an off-screen bitmap, then
    /// copies it in one step. The frame's points repeat in pairs so that the segments trace the
    /// four edges. The bitmap and its Graphics are created and disposed on every paint.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs pevent) {
        if (AllowUpdate) {
            var bitmap = new System.Drawing.Bitmap(this.Width, this.Height);
            var bmGraphics = System.Drawing.Graphics.FromImage(bitmap);
            bmGraphics.FillRectangle(SystemBrushes.Window, 0, 0, this.Width, this.Height);
            bmGraphics.DrawString(m_Caption, FontCaption, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(new System.Drawing.Point(16, 8), new System.Drawing.Size(this.Width - 16, 24)), FormatCaption);
            bmGraphics.DrawLine(System.Drawing.Pens.DarkGray, new System.Drawing.Point(12, 32), new System.Drawing.Point(this.Width - 12, 32));
            bmGraphics.DrawLines(PenRect,
                                 new System.Drawing.Point[8] {
                                                       new System.Drawing.Point(0, 0), new System.Drawing.Point(Width, 0),
                                                       new System.Drawing.Point(Width, 0),
                                                       new System.Drawing.Point(Width, Height),
                                                       new System.Drawing.Point(Width, Height),
                                                       new System.Drawing.Point(0, Height), new System.Drawing.Point(0, Height),
                                                       new System.Drawing.Point(0, 0)
                                                               });
            pevent.Graphics.DrawImage(bitmap, 0, 0);
            bmGraphics.Dispose();
            bitmap.Dispose();
        } else {
            base.OnPaintBackground(pevent);
        }
    }

    /// <summary>
    /// subControl is either the caller's control or the reading container, which in turn disposes
    /// its TzReading.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
            if (subControl != null) {
                subControl.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Default designer size is 760x504, filling the parent.
    /// </summary>
    private void InitializeComponent() {
        this.SuspendLayout();
        this.BackColor = SystemColors.Window;
        Name = "ReadingPane";
        this.Dock = System.Windows.Forms.DockStyle.Fill;
        Size = new Size(760, 504);
        this.ResumeLayout(false);
    }
    #endregion
}
