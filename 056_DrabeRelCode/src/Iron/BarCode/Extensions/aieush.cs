/*
 * Builds and maintains an observable list of form fields for one document, tied to an engine
 * object that keeps the native form state in step. The pointer constructor reads an array of
 * native field handles, wraps each one, picks a concrete field class from its type text and flag
 * bits, and may free the native array afterwards. The copy constructor takes fields from another
 * collection without telling the engine. Add, Remove, RemoveAt and Clear call the engine first and
 * then update the field's DocumentId and the list, so the engine and the list stay matched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Drawing;
using IronSoftware.Pdfium;
namespace Iron.BarCode.Extensions;

/// <summary>
/// Because the interface list names IList and ICollection again, calls made through those
/// interfaces reach the Add, Remove and Clear below. Calls made through an ObservableCollection or
/// Collection reference reach the base versions, which skip the engine.
/// </summary>
internal class aieush : ObservableCollection<aieutg>, aieuth, IList<aieutg>, ICollection<aieutg>, IEnumerable<aieutg>, IEnumerable
{
    private readonly aieutx engine;
    private readonly IDocumentId documentId;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Bindable(false)]
    internal aieush(
      aieutx engine,
      IDocumentId documentId,
      IntPtr fieldsPointer,
      int fieldCount,
      bool use_free = true)
    {
        this.engine = engine;
        this.documentId = documentId;
        // With no fields or no native array, the list stays empty and nothing is freed.
        if (fieldCount == 0 || fieldsPointer == IntPtr.Zero)
            return;
        IntPtr[] numArray = new IntPtr[fieldCount];
        Marshal.Copy(fieldsPointer, numArray, 0, fieldCount);
        for (int index = 0; index < fieldCount; ++index)
        {
            aieusg fieldData = new aieusg(documentId, numArray[index]);
            fieldData.xckldg = engine;
            aieutg field;
            // Types not matched below give null and are left out, so Count can end up smaller than
            // fieldCount.
            switch (fieldData.xcepwk)
            {
                case "Tx":
                    field = new aieutl((aieutc)fieldData);
                    break;
                case "Btn":
                    field = new aieuta((aieutc)fieldData);
                    break;
                case "Ch":
                    // For choice fields the cmwglx flag wins. Otherwise cmwgly gives aieuti only
                    // when the first aieute entry has non-blank ihwqom text, and everything else
                    // becomes aieusz.
                    if (fieldData.xcepwj.HasFlag(aieuts.cmwglx))
                        field = new aieutj((aieutc)fieldData);
                    else if (fieldData.xcepwj.HasFlag(aieuts.cmwgly) && !string.IsNullOrWhiteSpace(fieldData.xcepwg.FirstOrDefault<aieute>()?.ihwqom))
                        field = new aieuti((aieutc)fieldData);
                    else
                        field = new aieusz((aieutc)fieldData);
                    break;
                case "Sig":
                    field = new aieutk((aieutc)fieldData);
                    break;
                default:
                    field = null;
                    break;
            }
            if (field != null)
                base.Add(field);
        }
        // With use_free false the caller keeps ownership of the native array.
        if (!use_free)
            return;
        PdfiumInterop.FreeBytes(fieldsPointer, 0);
    }

    internal aieush(aieutx engine, IDocumentId documentId, aieuth fields)
    {
        this.engine = engine;
        this.documentId = documentId;
        foreach (aieutg field in fields)
            this.xunxye(field);
    }

    public override int GetHashCode()
    {
        int seed = 5555555;
        // XOR makes the result independent of item order, and two items with the same hash cancel
        // each other out.
        foreach (int hashCode in this.Select<aieutg, int>((Func<aieutg, int>)(item => item.GetHashCode())))
            seed ^= hashCode;
        return seed;
    }

    IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

    public aieutg xunxyf(string name)
    {
        // Matches on xcepwl first and falls back to Name, trimming both sides each time, so " A "
        // finds a field named "A". A miss on both throws aieugd.
        aieutg obj1 = this.FirstOrDefault<aieutg>((Func<aieutg, bool>)(x => ((aieutc)x).xcepwl.Trim() == name.Trim()));
        if (obj1 != null)
            return obj1;
        aieutg obj2 = this.FirstOrDefault<aieutg>((Func<aieutg, bool>)(x => ((aieutc)x).Name.Trim() == name.Trim()));
        if (obj2 != null)
            return obj2;
        throw new aieugd("Unable to locate form field named '" + name + "'");
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Bindable(false)]
    [Obsolete("Please use FindFormField(). Alternatively, you may use LINQ in order to locate a form.", false)]
    public aieutg xunxyg(string name) => this.xunxyf(name);

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Bindable(false)]
    [Obsolete("Please use the newer Form API in combination with LINQ to locate a form.", false)]
    public aieutg xunxyh(string oldName, string newName)
    {
        // First throws InvalidOperationException when no Name matches, rather than returning null.
        aieutg field = this.First<aieutg>((Func<aieutg, bool>)(x => ((aieutc)x).Name.Trim() == oldName.Trim()));
        ((aieutc)field).Name = newName;
        return field;
    }

    public void Add(aieutg field)
    {
        // The engine registers the field and returns its object number before the field joins the
        // list, so a throw here leaves the list unchanged.
        field.ObjNum = (uint)this.engine.AddFormField(this.documentId, field);
        field.DocumentId = this.documentId;
        base.Add(field);
    }

    /// <summary>
    /// Appends without engine registration; the copy constructor uses this path.
    /// </summary>
    internal void xunxye(aieutg field) => base.Add(field);

    /// <summary>
    /// Looks the item up and routes through Remove so the engine is told as well.
    /// </summary>
    public void RemoveAt(int index) => this.Remove(((IList<aieutg>)this)[index]);

    public bool Remove(aieutg field)
    {
        this.engine.RemoveFormField(this.documentId, field);
        field.DocumentId = (IDocumentId)null;
        return base.Remove(field);
    }

    public void Clear()
    {
        // Every field is unregistered and detached before the list is emptied in one step.
        foreach (aieutg field in (ObservableCollection<aieutg>)this)
        {
            this.engine.RemoveFormField(this.documentId, field);
            field.DocumentId = (IDocumentId)null;
        }
        base.Clear();
    }

    public bool IsReadOnly => false;
}
