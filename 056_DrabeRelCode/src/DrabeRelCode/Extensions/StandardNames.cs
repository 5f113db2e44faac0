/*
 * Holds a fixed set of shared upnotm values as static read-only fields: thirteen taken from upnpaa
 * members, and one built from what upnrhr.qvqupl returns.
 */
namespace DrabeRelCode.Extensions
{
internal abstract class StandardNames
{
public static readonly upnotm Name1 = upnpaa.nofehz;

public static readonly upnotm Name2 = upnpaa.nofeia;

public static readonly upnotm Name3 = upnpaa.nofeib;

public static readonly upnotm Name4 = upnpaa.nofeic;

public static readonly upnotm Name5 = upnpaa.nofeid;

public static readonly upnotm Name6 = upnpaa.nofeie;

public static readonly upnotm Name7 = upnpaa.nofeif;

public static readonly upnotm Name8 = upnpaa.nofeig;

public static readonly upnotm Name9 = upnpaa.nofeih;

public static readonly upnotm Name10 = upnpaa.nofeii;

public static readonly upnotm Name11 = upnpaa.nofeij;

public static readonly upnotm Name12 = upnpaa.nofeik;

public static readonly upnotm Name13 = upnpaa.nofeil;

/// <summary>
/// Unlike the other fields, CustomName is a new upnotm instance, created once when the static
/// fields are initialized.
/// </summary>
public static readonly upnotm CustomName = new upnotm(upnrhr.qvqupl("", 61858));

/// <summary>
/// The class is abstract and its constructor protected, so only derived classes can construct it;
/// the fields are used without an instance.
/// </summary>
protected StandardNames()
{
}
}
}
