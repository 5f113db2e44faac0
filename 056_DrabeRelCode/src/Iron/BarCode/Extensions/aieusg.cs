using IronSoftware;
using IronSoftware.Pdfium;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Document-level embedded file. It carries dates, checksum, MIME type and the page-level
/// attachments nested under it, and converts them to and from the engine's aieuse layout.
/// </summary>
internal class aieusg : aieutc, aieurz, IDocumentObject, IMarshalableStruct, IDisposable
{
    #region Внутренние поля

    /// <summary>
    ///     Unmanaged struct.
    /// </summary>
    private aieuse pdfDocumentAttachmentStruct;

    /// <summary>
    ///     Unmanaged memory pointer to <see cref="aieuse" />
    /// </summary>
    private IntPtr ptrPdfDocumentAttachmentStruct = IntPtr.Zero;

    #endregion

    /// <summary>
    ///     Converts the initialized structure into pointer.
    /// </summary>
    /// <param name="settings">Instance of <see cref="aieusg" />.</param>
    public static implicit operator IntPtr(aieusg settings)
    {
        // Each conversion builds a fresh native copy through GetPointer.
        return settings.GetPointer();
    }

    #region Внутренние переменные

    /// <summary>
    ///     Attachments of this document attachment.
    /// </summary>
    private List<aieute> attachments = new();

    /// <summary>
    ///     Metadata of this attachment.
    /// </summary>
    private aieutx metaData;

    /// <summary>
    ///     Associated files of this attachment.
    /// </summary>
    private List<string> associatedFiles = new();

    /// <summary>
    ///     Path of this attachment.
    /// </summary>
    private string associatedPath;

    /// <summary>
    ///     The subtype of the associated stream of this attachment.
    /// </summary>
    private aieuts attachmentEmbeddedSubtype;

    /// <summary>
    ///     Creation date of the attachment.
    /// </summary>
    private string creationDate;

    /// <summary>
    ///     Modification date of the attachment.
    /// </summary>
    private string modificationDate;

    /// <summary>
    ///     Index of this attachment.
    /// </summary>
    private int index;

    /// <summary>
    ///     Name of the attachment in the document.
    /// </summary>
    private string name;

    /// <summary>
    ///     Checksum that uniquely identifies the file.
    /// </summary>
    private string checksum;

    /// <summary>
    ///     The number of the object, which dictionary contains aditional data
    ///     for this attachment.
    /// </summary>
    private uint objNum;

    /// <summary>
    ///     Description of the attachment.
    /// </summary>
    private string description;

    /// <summary>
    ///     Id, which this attachment was initialized from.
    /// </summary>
    private IDocumentId documentId;

    /// <summary>
    ///     Mime-type of the attachment.
    /// </summary>
    private string mimeType;

    /// <summary>
    ///     Index of the page, at which this attachment is located.
    /// </summary>
    private uint pageIndex;

    #endregion

    #region Парные свойства

    /// <summary>
    ///     Attachments of this document attachment.
    /// </summary>
    public List<aieute> Attachments
    {
        get => attachments;
        private set => attachments = value;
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
    ///     Associated files of this attachment.
    /// </summary>
    public List<string> AssociatedFiles
    {
        get => associatedFiles;
        internal set => associatedFiles = value;
    }

    /// <summary>
    ///     Path of this attachment.
    /// </summary>
    public string AssociatedPath
    {
        get => associatedPath;
        internal set => associatedPath = value;
    }

    /// <summary>
    ///     The subtype of the associated stream of this attachment.
    /// </summary>
    public aieuts AttachmentEmbeddedSubtype
    {
        get => attachmentEmbeddedSubtype;
        internal set => attachmentEmbeddedSubtype = value;
    }

    /// <summary>
    ///     Creation date of the attachment.
    /// </summary>
    public string CreationDate
    {
        get => creationDate;
        internal set => creationDate = value;
    }

    /// <summary>
    ///     Modification date of the attachment.
    /// </summary>
    public string ModificationDate
    {
        get => modificationDate;
        internal set => modificationDate = value;
    }

    /// <summary>
    ///     Index of this attachment.
    /// </summary>
    public int Index
    {
        get => index;
        set => index = value;
    }

    /// <summary>
    ///     Name of the attachment in the document.
    /// </summary>
    public string Name
    {
        get => name;
        set => name = value;
    }

    /// <summary>
    ///     Logical state of the attachment.
    /// </summary>
    public bool IsAssociatedWith
    {
        // True only when the cmwglr bit is set, whatever other flags are present. Assigning true
        // sets the bit and assigning false clears it, leaving other flags untouched.
        get => (AttachmentEmbeddedSubtype & aieuts.cmwglr) ==
               aieuts.cmwglr;
        set => AttachmentEmbeddedSubtype = value
            ? AttachmentEmbeddedSubtype | aieuts.cmwglr
            : AttachmentEmbeddedSubtype & ~aieuts.cmwglr;
    }

    /// <summary>
    ///     Checksum that uniquely identifies the file.
    /// </summary>
    public string Checksum
    {
        get => checksum;
        set => checksum = value;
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
    ///     Description of the attachment.
    /// </summary>
    public string Description
    {
        get => description;
        internal set => description = value;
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
    ///     Is always <see cref="aieutt.ckihim" />.
    /// </summary>
    public aieutt Type => aieutt.ckihim;

    /// <summary>
    ///     Mime-type of the attachment.
    /// </summary>
    public string MimeType
    {
        get => mimeType;
        set => mimeType = value;
    }

    /// <summary>
    ///     Index of the page, at which this attachment is located.
    /// </summary>
    public uint PageIndex
    {
        get => pageIndex;
        set => pageIndex = value;
    }

    #endregion

    #region Конструкторы и деструкторы

    /// <summary>
    ///     Initializes an instance of <see cref="aieusg" />.
    /// </summary>
    internal aieusg()
    {
    }

    /// <summary>
    ///     Initializes the extended version of pdf document attachment with all field
    ///     copied from base one.
    /// </summary>
    /// <param name="pdfDocumentAttachment">Instance of <see cref="aieutc" />.</param>
    internal aieusg(aieutc pdfDocumentAttachment)
    {
        // Attachments and AssociatedFiles are shared by reference with the source. Checksum,
        // Index, DocumentId, PageIndex and MetaData are not copied and stay at their defaults.
        Attachments = pdfDocumentAttachment.Attachments;
        AssociatedFiles = pdfDocumentAttachment.AssociatedFiles;
        AssociatedPath = pdfDocumentAttachment.AssociatedPath;
        AttachmentEmbeddedSubtype = pdfDocumentAttachment.AttachmentEmbeddedSubtype;
        ModificationDate = pdfDocumentAttachment.ModificationDate;
        CreationDate = pdfDocumentAttachment.CreationDate;
        ObjNum = pdfDocumentAttachment.ObjNum;
        Description = pdfDocumentAttachment.Description;
        Name = pdfDocumentAttachment.Name;
        MimeType = pdfDocumentAttachment.MimeType;
    }

    /// <summary>
    ///     Initializes an instance of <see cref="aieusg" />.
    /// </summary>
    /// <param name="documentId">Instance of <see cref="IDocumentId" />.</param>
    /// <param name="s">
    ///     Unmanaged memory pointer to <see cref="aieuse" />.
    /// </param>
    internal aieusg(IDocumentId documentId, IntPtr s)
    {
        DocumentId = documentId;
        // Reads a one-time snapshot of the native struct. Checksum and Index are written by
        // GetPointer but not read back here.
        var attachmentStruct = Marshal.PtrToStructure<aieuse>(s);

        // AssociatedPath comes from the /F slot and Name from the /UF slot, matching GetPointer.
        AssociatedPath = StringMarshaler.PointerToString(attachmentStruct.DisplayStr, attachmentStruct.DisplayStrLen)
            ?.Trim();

        AttachmentEmbeddedSubtype = (aieuts)attachmentStruct.Subtype;
        ObjNum = attachmentStruct.objNum;
        Name = StringMarshaler.PointerToString(attachmentStruct.DisplayUnicodeStr,
            attachmentStruct.DisplayUnicodeStrLen)?.Trim();

        CreationDate = StringMarshaler
            .PointerToString(attachmentStruct.CreationDateStr, attachmentStruct.CreationDateStrLen)?.Trim();

        ModificationDate = StringMarshaler.PointerToString(attachmentStruct.ModificationDateStr,
            attachmentStruct.ModificationDateStrLen)?.Trim();

        Description = StringMarshaler.PointerToString(attachmentStruct.Description,
            attachmentStruct.DescriptionStrLen)?.Trim();

        MimeType = StringMarshaler.PointerToString(attachmentStruct.MimeType, attachmentStruct.MimeTypeLen)?.Trim();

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

        // Nested attachments form one contiguous native array of aieusd, where slot i lies at base
        // + i * Marshal.SizeOf<aieusd>(). ToInt64 keeps the address arithmetic valid for 64-bit
        // pointers. Each child gets this object as its DocumentAttachment.
        if (attachmentStruct.AttachmentsCount > 0)
        {
            var size = Marshal.SizeOf<aieusd>();
            for (var i = 0; i < attachmentStruct.AttachmentsCount; i++)
            {
                var currAttachment = new IntPtr(attachmentStruct.Attachments.ToInt64() + i * size);
                var attachment = new aieusf(documentId, currAttachment) { DocumentAttachment = this };
                Attachments.Add(attachment);
            }
        }

        // Only structs whose Terminator is 0 are passed to PdfiumInterop.FreeStruct. GetPointer
        // always writes 1, so memory built on the managed side is never handed to it. The call
        // must stay last, because every read above dereferences buffers inside that struct.
        if (attachmentStruct.Terminator == 0)
        {
            PdfiumInterop.FreeStruct(out s, 2);
        }
    }

    public void Dispose()
    {
        DeletePointer();
    }

    #endregion

    #region Внутренние методы

    /// <summary>
    /// Values are combined by XOR, so the order of nested attachments and associated files does not
    /// matter and equal entries cancel each other out. Each nested attachment contributes its own
    /// hash. Checksum and Index do not take part.
    /// </summary>
    public override int GetHashCode()
    {
        var res = (int)ObjNum + (int)AttachmentEmbeddedSubtype;
        res ^= aieuum.nqktvd(Name);
        res ^= aieuum.nqktvd(ModificationDate);
        res ^= aieuum.nqktvd(MimeType);
        res ^= aieuum.nqktvd(Description);
        res ^= aieuum.nqktvd(CreationDate);
        res ^= aieuum.nqktvd(AssociatedPath);
        foreach (var afile in Attachments.Select(x => x.GetHashCode()))
        {
            res ^= afile;
        }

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
    ///     Unmanaged memory pointer to <see cref="aieuse" />.
    /// </param>
    /// <returns>
    ///     Unmanaged memory pointer to <see cref="aieuse" />.
    /// </returns>
    public IntPtr GetPointer(IntPtr? ptr = null)
    {
        // Terminator = 1 marks this struct as built on the managed side. The reading constructor
        // uses that mark to avoid calling FreeStruct on it in a round trip.
        DeletePointer();
        var attachmentStruct = default(aieuse);
        attachmentStruct.Terminator = 1;
        attachmentStruct.objNum = ObjNum;
        attachmentStruct.Subtype = (int)AttachmentEmbeddedSubtype;
        // Each string is written together with its length through the out parameter.
        // AssociatedPath goes to /F and Name to /UF, mirroring the reading constructor.
        attachmentStruct.MimeType = StringMarshaler.StringToWidePointer(MimeType, out attachmentStruct.MimeTypeLen);
        attachmentStruct.ModificationDateStr =
            StringMarshaler.StringToWidePointer(ModificationDate, out attachmentStruct.ModificationDateStrLen);

        attachmentStruct.CreationDateStr =
            StringMarshaler.StringToWidePointer(CreationDate, out attachmentStruct.CreationDateStrLen);

        attachmentStruct.Checksum = StringMarshaler.StringToWidePointer(Checksum, out attachmentStruct.ChecksumLen);
        attachmentStruct.DisplayStr = StringMarshaler.StringToWidePointer(AssociatedPath, out attachmentStruct.DisplayStrLen);
        attachmentStruct.DisplayUnicodeStr = StringMarshaler.StringToWidePointer(Name, out attachmentStruct.DisplayUnicodeStrLen);
        attachmentStruct.Index = Index;
        attachmentStruct.Description = StringMarshaler.StringToWidePointer(Description, out attachmentStruct.DescriptionStrLen);
        attachmentStruct.AssoicatedFilesCount = AssociatedFiles.Count;
        // Writes two parallel arrays of Count entries each, pointers and int lengths. An empty
        // list sends count 0 with both pointers set to zero.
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

        // Nested attachments are laid out as one block of Count * Marshal.SizeOf<aieusd>() bytes.
        // Each slot is filled in place by an aieusf wrapper built from the element, so any aieute
        // implementation can be marshaled.
        attachmentStruct.AttachmentsCount = Attachments.Count;
        if (attachmentStruct.AttachmentsCount > 0)
        {
            var size = Marshal.SizeOf<aieusd>();
            attachmentStruct.Attachments = Marshal.AllocHGlobal(size * Attachments.Count);
            for (var i = 0; i < Attachments.Count; i++)
            {
                var currAttachment = new IntPtr(attachmentStruct.Attachments.ToInt64() + i * size);
                var attachment = new aieusf(Attachments[i]);
                attachment.GetPointer(currAttachment);
            }
        }
        else
        {
            attachmentStruct.Attachments = IntPtr.Zero;
        }

        pdfDocumentAttachmentStruct = attachmentStruct;

        ptr ??= Marshal.AllocHGlobal(Marshal.SizeOf(attachmentStruct));
        ptrPdfDocumentAttachmentStruct = ptr.Value;
        Marshal.StructureToPtr(attachmentStruct, ptr.Value, false);
        return ptr.Value;
    }

    public void DeletePointer()
    {
    }

    #endregion
}
