using System;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Field order, types and sequential layout must match the engine's native struct exactly, since
/// reordering or retyping one field shifts every later offset. aieusg walks native arrays of this
/// struct with a stride of Marshal.SizeOf&lt;aieusd&gt;(), so adding or removing a field changes
/// that stride on both sides. Each string is passed as a pointer plus a separate length, and the
/// associated files as two parallel arrays, both of AssoicatedFilesCount entries.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct aieusd
{
    /// <summary>
    ///     Identifies whether this attachment is new and is available for
    ///     filling in by the client.
    /// </summary>
    public int IsNew;

    /// <summary>
    ///     Indirect object number
    /// </summary>
    public uint objNum;

    /// <summary>
    ///     Page Index
    /// </summary>
    public int PageIndex;

    /// <summary>
    ///     Value of /Type entry in the stream dictionary
    /// </summary>
    public int Subtype;

    /// <summary>
    ///     Left coordinate for attachment's bounding box
    /// </summary>
    public double Left;

    /// <summary>
    ///     Right coordinate for attachment's bounding box
    /// </summary>
    public double Right;

    /// <summary>
    ///     Bottom coordinate for attachment's bounding box
    /// </summary>
    public double Bottom;

    /// <summary>
    ///     Top coordinate for attachment's bounding box
    /// </summary>
    public double Top;

    /// <summary>
    ///     Length of string displaying value of /F entry in the page object dictionary
    /// </summary>
    public int DisplayStrLen;

    /// <summary>
    ///     Pointer to displaying value of /F entry in the page object
    ///     dictionary
    /// </summary>
    public IntPtr DisplayStr;

    /// <summary>
    ///     Length of string displaying value of /Desc entry in the page
    ///     object dictionary
    /// </summary>
    public int DescriptionStrLen;

    /// <summary>
    ///     Pointer to displaying value of /Desc entry in the page object
    ///     dictionary
    /// </summary>
    public IntPtr Description;

    /// <summary>
    ///     Length of string displaying value of /UF entry in the page object dictionary
    /// </summary>
    public int DisplayUnicodeStrLen;

    /// <summary>
    ///     Pointer to displaying value of /UF entry in the page object
    ///     dictionary
    /// </summary>
    public IntPtr DisplayUnicodeStr;

    /// <summary>
    ///     Length of string displaying value of /AFRelationship entry in the page
    ///     object dictionary
    /// </summary>
    public int AfRelationshipLen;

    /// <summary>
    ///     Pointer to displaying value of /AFRelationship entry in the page
    ///     object dictionary
    /// </summary>
    public IntPtr AfRelationship;

    /// <summary>
    ///     Length of string displaying value of /MimeType entry in the page
    ///     object dictionary
    /// </summary>
    public int MimeTypeLen;

    /// <summary>
    ///     Pointer to displaying value of /MimeType entry in the page object
    ///     dictionary
    /// </summary>
    public IntPtr MimeType;

    /// <summary>
    ///     Number of associated files in the /AF entry
    /// </summary>
    public int AssoicatedFilesCount;

    /// <summary>
    ///     Length of strings displaying value of /AF entry values in the stream dictionary
    /// </summary>
    /// <remarks>Number of elements must be equal to assoicatedFilesCount</remarks>
    public IntPtr AssoicatedFilesLens;

    /// <summary>
    ///     Pointer to displaying values of /AF entry values in the stream dictionary
    /// </summary>
    /// <remarks>Number of pointers in the array must be equal to assoicatedFilesCount</remarks>
    public IntPtr AssoicatedFiles;

    /// <summary>
    ///     Null terminal
    /// </summary>
    public IntPtr Terminator;
}
