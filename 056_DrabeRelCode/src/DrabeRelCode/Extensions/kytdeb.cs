/*
 * A kytddv that also carries the System.Drawing.Font it was built from, exposed as gcwxlc.
 */
namespace DrabeRelCode.Extensions;

using System.Drawing;

internal sealed class kytdeb : kytddv {
    private readonly Font font;

    public kytdeb(string fileName, bool bold, bool italic, Font font) : base(fileName, bold, italic) {
        this.font = font;
    }

    public Font gcwxlc => font;
}
