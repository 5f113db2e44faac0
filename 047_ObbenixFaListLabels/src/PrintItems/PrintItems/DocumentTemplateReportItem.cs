/*
 * Supplies a List & Label designer object for a document that is either embedded as bytes or
 * linked by file path. For printing, Bind reads the ReportFilter.isLink, ReportFilter.filePath and
 * ReportFilter.image variables after base.Bind, builds an ObbenixDesignerObject from them and adds
 * it to the ListLabel instance. For design, it adds a plain placeholder with an icon taken from
 * resources instead. Unbind removes the object that Bind stored, so Bind must run first on the
 * same instance.
 */
using System.Drawing;
using System.IO;
using combit.Reporting;

namespace Obbenix.Fa.ListLabels.PrintItems.PrintItems;

/// <summary>
/// report item template document
/// </summary>
internal class DocumentTemplateReportItem : ReportItem
{
    /// <summary>
    /// Set by Bind and removed again by Unbind; it holds whichever object was added last.
    /// </summary>
    private DesignerObject _designerObject;

    public DocumentTemplateReportItem(ReportData reportData, Func<string, string> getTempPathFunc,
        Action<string> logMessage, IList<string> generatedFiles) : base(reportData, new ReportTypeInfo(false, false),
        getTempPathFunc, logMessage, generatedFiles)
    {
    }

    protected override void Bind(bool forDesign, ListLabel ll)
    {
        base.Bind(forDesign, ll);

        if (forDesign == false)
        {
            var isLink = false;

            // A missing or non-bool value leaves isLink false.
            Variables.TryGetValue("ReportFilter.isLink", out var islinkObject);
            if (islinkObject is bool islLink)
                isLink = islLink;

            var filePath = string.Empty;
            Object? filePathObject;

            Variables.TryGetValue("ReportFilter.filePath", out filePathObject);
            if (filePathObject is string filePathString)
            {
                filePath = filePathString;
            }

            byte[] imageBuff = Array.Empty<byte>();
            object? imageObject;
            Variables.TryGetValue("ReportFilter.image", out imageObject);
            // The image may arrive as a Base64 string or as raw bytes. Null or DBNull leaves the
            // buffer empty, and any other type throws.
            if (imageObject != null && imageObject != DBNull.Value)
            {
                if (imageObject is string stringObject)
                {
                    imageBuff = Convert.FromBase64String(stringObject);
                }
                else if (imageObject is byte[] byteArrayObject)
                {
                    imageBuff = byteArrayObject;
                }
                else
                {
                    throw new InvalidDataException("Invalid image data");
                }
            }

            // check whether a either an embedded document or a file path is provided
            if (isLink && imageBuff.Length == 0)
            {
                // The file only has to exist for a link with no embedded bytes. For example,
                // isLink true with an empty buffer and a missing path throws
                // FileNotFoundException.
                if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                    throw new FileNotFoundException(null, filePath);
            }

            _designerObject = new ObbenixDesignerObject(filePath, isLink, imageBuff);
        }
        else
        {
            _designerObject = new DesignerObject();
            using (MemoryStream ms = new MemoryStream(Properties.Resources.ObbenixOle))
            {
                _designerObject.Icon = new Icon(ms);
                _designerObject.Description = "Obbenix OLE document";
            }
        }

        ll.DesignerObjects.Add(_designerObject);
    }

    protected override void Unbind(ListLabel ll)
    {
        base.Unbind(ll);

        ll.DesignerObjects.Remove(_designerObject);
    }
}
