/*
 * Permission bits. AllPermissions (-4) sets every bit except the lowest two, and NoPermissions
 * (-3904) also clears all eight named permission bits.
 */
using System;

namespace Iron.BarCode.Extensions
{
    [Flags]
    internal enum PdfPermissionFlags : int
    {
        NoPermissions = -3904,
        ExtractForAccessibility = 0x200,
        EditAnnotations = 0x20,
        AssembleDocument = 0x400,
        ExtractContent = 0x10,
        FillForms = 0x100,
        FullPrintRights = 0x800,
        Edit = 0x08,
        Print = 0x04,
        AllPermissions = -0x4,
    }
}
