/*
 * Builds an upnokx from content and a content type string. The content is serialized into a
 * MemoryStream through an upnnbg writer, and the type string and the resulting bytes are wrapped.
 * Both are then nested under upnpfg.urqrwt, with the bytes paired with upnpfg.urqrwm.
 */
using System.IO;
using Org.BouncyCastle.Cms;

namespace DrabeRelCode.Extensions;

internal sealed class upnoky
{
    public const string syaide = "1.2.840.113549.1.9.16.3.8";

    public upnokx uvgoae(upnolj content, string contentType)
    {
        upnovg contentTypeInfo;
        upnort encodedContent;
        try
        {
            MemoryStream memoryStream = new MemoryStream();
            upnnbg asn1OutputStream = new upnnbg(memoryStream, -1);
            content.vdigab(asn1OutputStream);
            upnnar.fbjmvx(asn1OutputStream);
            contentTypeInfo = new upnovg(new upnotm(contentType));
            encodedContent = new upnosj(memoryStream.ToArray());
        }
        catch (IOException ex)
        {
            // Any IOException raised while serializing is rethrown as a CmsException that keeps
            // the original as its inner exception.
            throw new CmsException(upnrhr.qvqupl("", 60707), ex);
        }
        upnpfj contentAttribute = new upnpfj(upnpfg.urqrwm, encodedContent);
        return new upnokx(new upnpfj(upnpfg.urqrwt, new upnpfh(contentTypeInfo, contentAttribute)));
    }
}
