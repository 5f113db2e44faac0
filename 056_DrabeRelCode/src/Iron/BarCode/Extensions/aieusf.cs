using IronSoftware;
using IronSoftware.Pdfium;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Page-level attachment. It keeps managed copies of all fields and, after GetPointer, owns the
/// unmanaged string and array buffers it wrote until DeletePointer or Dispose releases them.
/// </summary>
internal class aieusf : aieute, aieutd, aieurz, IDocumentObject, IMarshalableStruct, IDisposable
{
    #region Внутренние поля

    /// <summary>
    ///     Unmanaged struct.
    /// </summary>
    private aieusd pdfAttachmentStruct;

    /// <summary>
    ///     Unmanaged memory pointer to <see cref="aieusd" />
    /// </summary>
    private IntPtr ptrPdfAttachmentStruct = IntPtr.Zero;

    /// <summary>
    ///     True when GetPointer allocated the block at <see cref="ptrPdfAttachmentStruct" /> itself.
    /// </summary>
    private bool ownsPdfAttachmentStruct;

    #endregion

    /// <summary>
    ///     Converts the initialized structure into pointer.
    /// </summary>
    /// <param name="settings">Instance of <see cref="aieusf" />.</param>
    public static implicit operator IntPtr(aieusf settings)
    {
        // Every conversion builds a fresh native copy through GetPointer, which first releases the
        // buffers of the previous copy. A pointer obtained earlier must not be used after another
        // conversion.
        return settings.GetPointer();
    }

    #region Внутренние переменные

    /// <summary>
    ///     Associated files of this attachment.
    /// </summary>
    private List<string> associatedFiles = new();

    /// <summary>
    ///     Label of the attachment in the document.
    /// </summary>
    private string label;

    /// <summary>
    ///     The subtype of the associated stream of this attachment.
    /// </summary>
    private aieutr subType;

    /// <summary>
    ///     Document attachment, which this attachment belongs to.
    /// </summary>
    private aieutc documentAttachment;

    /// <summary>
    ///     Metadata of this attachment.
    /// </summary>
    private aieutx metaData;

    /// <summary>
    ///     Id, which this attachment was initialized from.
    /// </summary>
    private IDocumentId documentId;

    /// <summary>
    ///     The number of the object, which dictionary contains aditional data
    ///     for this attachment.
    /// </summary>
    private uint objNum;

    /// <summary>
    ///     Path to this attachment in its hierarchy.
    /// </summary>
    private string path;

    /// <summary>
    ///     Description of the attachment.
    /// </summary>
    private string description;

    /// <summary>
    ///     Index of the page, at which this attachment is located.
    /// </summary>
    private uint pageIndex;

    /// <summary>
    ///     Left coordinate of this attachment's bounds.
    /// </summary>
    private double left;

    /// <summary>
    ///     Bottom coordinate of this attachment's bounds.
    /// </summary>
    private double bottom;

    /// <summary>
    ///     Width of this attachment's bounds.
    /// </summary>
    private double width;

    /// <summary>
    ///     Height of this attachment's bounds.
    /// </summary>
    private double height;

    #endregion

    #region Парные свойства

    /// <summary>
    ///     Associated files of this attachment.
    /// </summary>
    public List<string> AssociatedFiles
    {
        get => associatedFiles;
        internal set => associatedFiles = value;
    }

    /// <summary>
    ///     Label of the attachment in the document.
    /// </summary>
    public string Label
    {
        get => label;
        set => label = value;
    }

    /// <summary>
    ///     The subtype of the associated stream of this attachment.
    /// </summary>
    public aieutr SubType
    {
        get => subType;
        set => subType = value;
    }

    /// <summary>
    ///     Document attachment, which this attachment belongs to.
    /// </summary>
    public aieutc DocumentAttachment
    {
        get => documentAttachment;
        set => documentAttachment = value;
    }

    /// <summary>
    ///     Metadata of this attachment.
    /// </summary>
    public aieutx MetaData
    {
        get => metaData;
        set => metaData = value;
    }

    /// <summary>
    ///     Id, which this attachment was initialized from.
    /// </summary>
    public IDocumentId DocumentId
    {
        get => documentId;
        set => documentId = value;
    }

    /// <summary>
    ///     The number of the object, which dictionary contains aditional data
    ///     for this attachment.
    /// </summary>
    public uint ObjNum
    {
        get => objNum;
        set => objNum = value;
    }

    /// <summary>
    ///     Path to this attachment in its hierarchy.
    /// </summary>
    public string Path
    {
        get => path;
        set => path = value;
    }

    /// <summary>
    ///     Description of the attachment.
    /// </summary>
    public string Description
    {
        get => description;
        set => description = value;
    }

    /// <summary>
    ///     Index of the page, at which this attachment is located.
    /// </summary>
    public uint PageIndex
    {
        get => pageIndex;
        set => pageIndex = value;
    }

    /// <summary>
    ///     Left coordinate of this attachment's bounds.
    /// </summary>
    public double Left
    {
        get => left;
        set => left = value;
    }

    /// <summary>
    ///     Bottom coordinate of this attachment's bounds.
    /// </summary>
    public double Bottom
    {
        get => bottom;
        set => bottom = value;
    }

    /// <summary>
    ///     Width of this attachment's bounds.
    /// </summary>
    public double Width
    {
        get => width;
        set => width = value;
    }

    /// <summary>
    ///     Height of this attachment's bounds.
    /// </summary>
    public double Height
    {
        get => height;
        set => height = value;
    }

    #endregion

    #region Конструкторы и деструкторы

    /// <summary>
    ///     Initializes the extended version of pdf attachment with all field
    ///     copied from base one.
    /// </summary>
    /// <param name="pdfAttachment"></param>
    internal aieusf(aieute pdfAttachment)
    {
        // The AssociatedFiles list is shared by reference with the source, so adding to either one
        // changes both. DocumentAttachment and MetaData are not copied and stay at their defaults.
        AssociatedFiles = pdfAttachment.AssociatedFiles;
        Label = pdfAttachment.Label;
        SubType = pdfAttachment.SubType;
        DocumentId = pdfAttachment.DocumentId;
        ObjNum = pdfAttachment.ObjNum;
        Path = pdfAttachment.Path;
        PageIndex = pdfAttachment.PageIndex;
        Left = ((aieutd)pdfAttachment).Left;
        Bottom = ((aieutd)pdfAttachment).Bottom;
        Width = ((aieutd)pdfAttachment).Width;
        Height = ((aieutd)pdfAttachment).Height;
        Description = pdfAttachment.Description;
    }

    /// <summary>
    ///     Initializes an instance of <see cref="aieusf" />.
    /// </summary>
    internal aieusf()
    {
    }

    /// <summary>
    ///     Initializes an instance of <see cref="aieusf" />.
    /// </summary>
    /// <param name="documentId">Instance of <see cref="IDocumentId" />.</param>
    /// <param name="s">
    ///     Unmanaged memory pointer to <see cref="aieusd" />.
    /// </param>
    public aieusf(IDocumentId documentId, IntPtr s)
    {
        DocumentId = documentId;
        // Reads a one-time snapshot of the native struct. ?.Trim() keeps a null string result null
        // instead of throwing.
        var attachmentStruct = Marshal.PtrToStructure<aieusd>(s);

        // Label comes from the /UF slot and Path from the /F slot, the same mapping GetPointer
        // uses to write them back.
        Label = StringMarshaler.PointerToString(attachmentStruct.DisplayUnicodeStr,
            attachmentStruct.DisplayUnicodeStrLen)?.Trim();

        Path = StringMarshaler.PointerToString(attachmentStruct.DisplayStr, attachmentStruct.DisplayStrLen)?.Trim();
        // The int is cast to the enum without a range check, so an unknown native value is kept as
        // its raw number.
        SubType = (aieutr)attachmentStruct.Subtype;
        ObjNum = attachmentStruct.objNum;
        PageIndex = (uint)attachmentStruct.PageIndex;

        // Native memory stores edges, while the managed object stores origin plus size. For
        // example, Left 10, Right 110, Bottom 20, Top 70 gives Width 100 and Height 50.
        Left = attachmentStruct.Left;
        Width = attachmentStruct.Right - attachmentStruct.Left;
        Height = attachmentStruct.Top - attachmentStruct.Bottom;
        Bottom = attachmentStruct.Bottom;

        Description = StringMarshaler.PointerToString(attachmentStruct.Description,
            attachmentStruct.DescriptionStrLen)?.Trim();

        // Lengths and pointers arrive as two parallel native arrays of AssoicatedFilesCount
        // entries. A count of zero or less leaves the list empty and neither array is touched.
        if (attachmentStruct.AssoicatedFilesCount > 0)
        {
            var lens = new int[attachmentStruct.AssoicatedFilesCount];
            var ptrs = new IntPtr[attachmentStruct.AssoicatedFilesCount];
            Marshal.Copy(attachmentStruct.AssoicatedFilesLens, lens, 0, attachmentStruct.AssoicatedFilesCount);
            Marshal.Copy(attachmentStruct.AssoicatedFiles, ptrs, 0, attachmentStruct.AssoicatedFilesCount);
            for (var i = 0; i < attachmentStruct.AssoicatedFilesCount; i++)
            {
                var path = StringMarshaler.PointerToString(ptrs[i], lens[i]);
                AssociatedFiles.Add(path.Trim());
            }
        }
    }

    /// <summary>
    /// Releases only the buffers allocated by GetPointer.
    /// </summary>
    public void Dispose()
    {
        DeletePointer();
    }

    #endregion

    #region Внутренние методы

    /// <summary>
    ///     Free all unmanaged memory which was
    ///     allocated by <see cref="GetPointer" />.
    /// </summary>
    public void DeletePointer()
    {
        // Buffers are freed only if a struct was written. Each pointer is checked separately
        // because null strings and an empty file list leave their fields at zero.
        if (ptrPdfAttachmentStruct != IntPtr.Zero)
        {
            if (pdfAttachmentStruct.AssoicatedFiles != IntPtr.Zero)
            {
                var filePtrs = new IntPtr[pdfAttachmentStruct.AssoicatedFilesCount];
                Marshal.Copy(pdfAttachmentStruct.AssoicatedFiles, filePtrs, 0, filePtrs.Length);
                foreach (var filePtr in filePtrs)
                {
                    if (filePtr != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(filePtr);
                    }
                }

                Marshal.FreeHGlobal(pdfAttachmentStruct.AssoicatedFiles);
            }

            if (pdfAttachmentStruct.AssoicatedFilesLens != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pdfAttachmentStruct.AssoicatedFilesLens);
            }

            if (pdfAttachmentStruct.DisplayUnicodeStr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pdfAttachmentStruct.DisplayUnicodeStr);
            }

            if (pdfAttachmentStruct.DisplayStr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pdfAttachmentStruct.DisplayStr);
            }

            if (pdfAttachmentStruct.Description != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pdfAttachmentStruct.Description);
            }

            if (ownsPdfAttachmentStruct)
            {
                Marshal.FreeHGlobal(ptrPdfAttachmentStruct);
            }
        }

        // The fields are reset even when nothing was freed, so a second call, such as Dispose
        // after DeletePointer, never frees the same buffer twice.
        ptrPdfAttachmentStruct = IntPtr.Zero;
        ownsPdfAttachmentStruct = false;
        pdfAttachmentStruct.AssoicatedFiles = IntPtr.Zero;
        pdfAttachmentStruct.AssoicatedFilesLens = IntPtr.Zero;
        pdfAttachmentStruct.DisplayUnicodeStr = IntPtr.Zero;
        pdfAttachmentStruct.DisplayStr = IntPtr.Zero;
        pdfAttachmentStruct.Description = IntPtr.Zero;
        pdfAttachmentStruct.Terminator = IntPtr.Zero;
    }

    /// <summary>
    /// Values are combined by XOR, so the order of AssociatedFiles does not matter and two equal
    /// paths cancel each other out. The coordinates are summed and then truncated, so 10.4 + 20 +
    /// 100 + 50.3 = 180.7 contributes 180.
    /// </summary>
    public override int GetHashCode()
    {
        var res = aieuum.nqktvd(Label) ^
                  aieuum.nqktvd(Path) ^
                  aieuum.nqktvd(Description) ^
                  (int)SubType ^
                  (int)(ObjNum + PageIndex);
        res ^= (int)(Left + Bottom + Width + Height);
        foreach (var path in AssociatedFiles.Select(x => aieuum.nqktvd(x)))
        {
            res ^= path;
        }

        return res;
    }

    /// <summary>
    ///     Wraps unmanaged memory, copies unmanaged structure to the memory.
    /// </summary>
    /// <param name="ptr">
    ///     Unmanaged memory pointer to <see cref="aieusd" />.
    /// </param>
    /// <returns>
    ///     Unmanaged memory pointer to <see cref="aieusd" />.
    /// </returns>
    public IntPtr GetPointer(IntPtr? ptr = null)
    {
        // Releases the buffers of any earlier call first, so repeated calls do not stack
        // allocations. Each struct written here is marked IsNew = 1.
        DeletePointer();
        var attachmentStruct = default(aieusd);
        attachmentStruct.IsNew = 1;
        attachmentStruct.objNum = ObjNum;
        attachmentStruct.PageIndex = (int)PageIndex;
        attachmentStruct.Subtype = (int)SubType;

        attachmentStruct.Left = Left;
        // This is the inverse of the reading constructor. For example, Left 10 and Width 100 give
        // Right 110, and Bottom 20 and Height 50 give Top 70.
        attachmentStruct.Right = Left + Width;
        attachmentStruct.Top = Bottom + Height;
        attachmentStruct.Bottom = Bottom;

        // Label goes to the /UF slot, Path to /F and Description to /Desc. Each length is written
        // straight into the struct through the out parameter. MimeType and AfRelationship stay
        // zero.
        attachmentStruct.DisplayUnicodeStr = StringMarshaler.StringToWidePointer(Label, out attachmentStruct.DisplayUnicodeStrLen);
        attachmentStruct.DisplayStr = StringMarshaler.StringToWidePointer(Path, out attachmentStruct.DisplayStrLen);
        attachmentStruct.Description = StringMarshaler.StringToWidePointer(Description, out attachmentStruct.DescriptionStrLen);
        attachmentStruct.AssoicatedFilesCount = AssociatedFiles.Count;
        // Writes two parallel native arrays of Count entries: pointer-sized entries and int
        // lengths. An empty list sends a count of 0 with both pointers set to zero.
        if (AssociatedFiles.Count > 0)
        {
            attachmentStruct.AssoicatedFiles = Marshal.AllocHGlobal(IntPtr.Size * AssociatedFiles.Count);
            attachmentStruct.AssoicatedFilesLens = Marshal.AllocHGlobal(sizeof(int) * AssociatedFiles.Count);
            var lens = new int[AssociatedFiles.Count];
            var ptrs = new IntPtr[AssociatedFiles.Count];
            for (var i = 0; i < AssociatedFiles.Count; i++)
            {
                ptrs[i] = StringMarshaler.StringToWidePointer(AssociatedFiles[i], out lens[i]);
            }

            Marshal.Copy(lens, 0, attachmentStruct.AssoicatedFilesLens, AssociatedFiles.Count);
            Marshal.Copy(ptrs, 0, attachmentStruct.AssoicatedFiles, AssociatedFiles.Count);
        }
        else
        {
            attachmentStruct.AssoicatedFiles = IntPtr.Zero;
            attachmentStruct.AssoicatedFilesLens = IntPtr.Zero;
        }

        // The copy kept in pdfAttachmentStruct is what DeletePointer later reads to find the
        // buffers to free.
        attachmentStruct.Terminator = IntPtr.Zero;
        pdfAttachmentStruct = attachmentStruct;

        // A caller-supplied ptr is written in place; aieusg does this for each slot of its
        // contiguous array. Without one, a new block is allocated. Passing false to StructureToPtr
        // means whatever the target held before is not released.
        ownsPdfAttachmentStruct = ptr == null;
        ptr ??= Marshal.AllocHGlobal(Marshal.SizeOf(attachmentStruct));
        ptrPdfAttachmentStruct = ptr.Value;
        Marshal.StructureToPtr(attachmentStruct, ptr.Value, false);
        return ptr.Value;
    }

    #endregion
}
