namespace Obbenix.Fa.Client.Framework.Framework.Helpers;
public static class GuidExtentions
{
    /// <summary>
    /// Both constants have 32 characters, matching the "N" format of GetString.
    /// </summary>
    public const string Guid0 = "00000000000000000000000000000000";
    public const string Guid1 = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";

    /// <summary>
    /// Liefert eine formatierte Zeichenfolge aus der GUID. Das Format wird mit diesem Befehl übergeben. "N"
    /// </summary>
    public static string GetString(this Guid guid)
    {
        // "N" gives 32 hex digits with no hyphens or braces, the same length as Guid0 and Guid1.
        return guid.ToString("N");
    }
}
