/*
 * Holds the settings for producing one barcode: its value in current, first and binary forms, plus
 * scale, colors, encoding, optional top and bottom labels, size and margins. Callers set fields
 * directly; only the Value setter has logic, and ToString hands the whole object to an outside
 * helper.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace DrabeRelCode.Extensions;

internal class BarcodeSpecification
{
    private string value;
    internal string OriginalValue;
    internal byte[] BinaryValue;

    internal int HorizontalScale = upnrho.qvqupb(33);
    internal int VerticalScale = upnrho.qvqupb(33);
    internal Color ForegroundColor = Color.Black;
    internal Color BackgroundColor = Color.White;
    internal BarcodeEncoding Encoding;

    internal BarcodeLabel TopLabel;

    internal BarcodeLabel BottomLabel;

    internal int Width;

    internal int Height;

    internal int HorizontalMargin;

    internal int VerticalMargin;

    internal string Value
    {
        get => value;
        set
        {
            this.value = value;
            // OriginalValue keeps the first non-null value ever assigned, so later assignments
            // change only the current value.
            if (OriginalValue == null)
                OriginalValue = value;
        }
    }

    public override string ToString()
    {
        return upnpyj.kqivev(this);
    }
}
