/*
 * Holds six strings. Each is copied once, when the type initializes, from the ldhjpw member of a
 * different static member of upnpbg.
 */
namespace DrabeRelCode.Extensions;

internal sealed class upnokw
{
    public static readonly string ayluhq = upnpbg.ijnnxh.ldhjpw;

    public static readonly string ayluhr = upnpbg.ijnnxo.ldhjpw;

    public static readonly string ayluhs = upnpbg.ijnnxv.ldhjpw;

    public static readonly string ayluht = upnpbg.ijnnxg.ldhjpw;

    public static readonly string ayluhu = upnpbg.ijnnxn.ldhjpw;

    public static readonly string ayluhv = upnpbg.ijnnxu.ldhjpw;
}
