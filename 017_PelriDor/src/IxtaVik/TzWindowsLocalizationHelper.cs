/*
 * Localizes WinForms components through reflection. Localize settles on a string ID, fills the
 * component's Text and ToolTipText from TzLocalization, and records the ID in a shared dictionary
 * until the component is disposed. OnEndLocalization replays Localize for every recorded
 * component. A UI timer flashes yellow reversible rectangles over a linked chain of
 * ITzLocalization bounds and then stops itself. ProcessKeyDown hands the registered object under
 * the cursor, or null, to TzLocalization.OnSelectedLocalization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Concurrent;

namespace IxtaVik;
public static class TzWindowsLocalizationHelper
{

    /// <summary>
    /// Head of the chain that Timer_Tick walks through LinkNext.
    /// </summary>
    static ITzLocalization m_LocalizationObject;
    static bool m_counterState = false;
    /// <summary>
    /// Number of completed on/off pairs before the flashing stops.
    /// </summary>
    static int m_countTicks = 5;
    static int m_counterTicks = 0;

    /// <summary>
    /// Orders localization entries by StringID.
    /// </summary>
    internal class TzLocalizationInfoComparer : IComparer<TzLocalizationInfo>
    {
        public int Compare(TzLocalizationInfo x, TzLocalizationInfo y)
        {
            return x.StringID.CompareTo(y.StringID);
        }
    }

    static TzLocalizationInfoComparer m_comparer = new TzLocalizationInfoComparer();

    /// <summary>
    /// Maps each localized component, by reference, to the ID it was localized with, so
    /// OnEndLocalization can redo it; the indexer write keeps one entry per component.
    /// </summary>
    static ConcurrentDictionary<Component, string> dictComponents = new ConcurrentDictionary<Component, string>();

    /// <summary>
    /// This is the Windows Forms timer, so Tick runs on the UI thread that may draw on screen.
    /// </summary>
    static Timer m_Timer = new Timer();

    static TzWindowsLocalizationHelper()
    {
        m_Timer.Interval = 200;
        m_Timer.Tick += Timer_Tick;
    }
    public static void ShowLocalizationString(int stringID)
    {
        // Does nothing when the hash lookup yields null or an object that is not ITzLocalization.
        if (TzLocalization.TryGetFromHash(stringID) is ITzLocalization t)
        {
            ShowLocalizationString(t);
        }
    }
    public static void ShowLocalizationString(ITzLocalization LocalizationObject)
    {
        if (LocalizationObject != null)
        {
            m_LocalizationObject = LocalizationObject;
            m_Timer.Enabled = true;
        }
    }

    static void LocalizationShow(Rectangle rect)
    {
        // Grows the rectangle by 2 on each side and then shifts it by 1, so (10,10,100,20) becomes
        // (9,9,104,24).
        rect.Inflate(2, 2);
        rect.Offset(1, 1);
        // Screen-coordinate reversible fill, so drawing the same rectangle twice restores the
        // screen.
        ControlPaint.FillReversibleRectangle(rect, Color.Yellow);
        return;
    }

    public static string LocalizeControl(this Control control, string defaultText = null, string stringID = null)
    {
        if (string.IsNullOrEmpty(stringID))
        {
            var form = control.FindForm();
            // For form MainForm and control btnOk this gives ID_MainForm_btnOk; the ID is then
            // passed explicitly, so Localize skips its own ID derivation.
            stringID = "ID_" + form.Name + "_" + control.Name;
        }
        return Localize(control, defaultText, stringID);
    }

    public static string Localize(this Component component, string defaultText = null, string ID = null, bool byID = false)
    {
        var properties = component.GetType().GetProperties().ToList();

        // An explicit ID skips derivation. With byID the ID comes from the Name property, prefixed
        // by the form name when a Control or Parent is found. Without byID, a defaultText starting
        // with ID_ is taken as the ID and cleared as text.
        if (string.IsNullOrEmpty(ID))
        {
            if (byID)
            {
                var propName = properties.Where(p => p.Name == "Name" && p.CanRead).FirstOrDefault();
                if (propName != null)
                {
                    var nameValue = propName.GetValue(component);

                    Control control = component as Control;
                    if (control == null)
                    {
                        var propParent = properties.Where(p => p.Name == "Parent" && p.CanRead).FirstOrDefault();
                        if (propParent != null)
                        {
                            control = (Control)propParent.GetValue(component);
                        }
                    }

                    if (control != null)
                    {
                        var form = control.FindForm();
                        ID = $"ID_{form.Name}_{nameValue}";
                    }
                    else
                    {
                        ID = $"ID_{nameValue}";
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(defaultText) && defaultText.StartsWith("ID_"))
                {
                    ID = defaultText;
                    defaultText = null;
                }
            }
        }
        var propTextID = properties.Where(p => p.Name == "TextID" && p.CanRead).FirstOrDefault();
        var propText = properties.Where(p => p.Name == "Text" && p.CanRead && p.CanWrite).FirstOrDefault();
        // Only components with a readable TextID and a read/write Text take part; otherwise
        // defaultText is returned unchanged.
        if (propTextID != null && propText != null)
        {
            // The cast requires TextID to be an int; only a value of zero or less is treated as
            // unassigned and triggers localization.
            var textID = (int)propTextID.GetValue(component);
            if (textID <= 0)
            {
                var textValue = defaultText ?? (string)propText.GetValue(component);
                // Without an ID the current text itself becomes the lookup key and the stored ID.
                var useID = ID ?? textValue;
                var local = TzLocalization.LocalizeWithTooltip(useID, textValue);
                propText.SetValue(component, local.text);

                var propTooltipText = properties.Where(p => p.Name == "ToolTipText" && p.CanRead && p.CanWrite).FirstOrDefault();
                if (propTooltipText != null)
                {
                    propTooltipText.SetValue(component, local.tooltip);
                }

                dictComponents[component] = useID;
                component.Disposed += control_Disposed;

                return useID;
            }
        }
        return defaultText;
    }

    /// <summary>
    /// Detaches the handler and drops the entry so the dictionary stops holding disposed
    /// components.
    /// </summary>
    private static void control_Disposed(object sender, EventArgs e)
    {
        var control = sender as Component;
        control.Disposed -= control_Disposed;
        string id;
        dictComponents.TryRemove(control, out id);
    }

    static void Timer_Tick(object sender, EventArgs e)
    {
        // The counter rises only on every second tick. Starting from false, the fifth increment
        // happens on tick 10 (2 s at 200 ms), after an even number of draws, which leaves the
        // screen as it was.
        if (m_counterState)
            m_counterTicks++;
        m_counterState = !m_counterState;
        var obj = m_LocalizationObject;
        // Toggles the highlight over every object in the chain, not only the first.
        while (obj != null)
        {
            LocalizationShow(obj.LocalizationBounds);
            obj = obj.LinkNext;
        }


        if (m_counterTicks == m_countTicks)
        {
            m_counterTicks = 0;
            m_counterState = false;
            m_Timer.Enabled = false;
        }

    }

    public static bool LocalizationContains(ITzLocalization obj, Point ScreenPoint)
    {
        return obj.LocalizationBounds.Contains(ScreenPoint);
    }

    public static bool ProcessKeyDown()
    {
        ITzLocalization obj = null;
        try
        {
            Point ScreenPoint = Cursor.Position;
            // The first registered object whose bounds hold the cursor wins; any exception during
            // the search yields null.
            foreach (var o in  TzLocalization.RegisteredObjects)
            {
                if (LocalizationContains(o,ScreenPoint))
                {
                    obj = o;
                    break;
                }
            }
        }
        catch (Exception)
        {
            obj = null;
        }

        TzLocalization.OnSelectedLocalization(obj);
        // The result is true whether or not an object was found.
        return true;
    }

    public static void OnEndLocalization()
    {
        // ToList takes a snapshot because Localize writes back into the dictionary during the
        // loop, and TryGetValue skips entries removed by disposal meanwhile.
        foreach (var component in dictComponents.Keys.ToList())
        {
            string localId;
            if (dictComponents.TryGetValue(component, out localId))
            {
                // The stored ID is passed as defaultText. An ID starting with ID_ is promoted back
                // to the ID, while a plain text key such as Open becomes both the text and the ID,
                // so either way the same ID is used again.
                Localize(component, localId);
            }
        }
    }

}
