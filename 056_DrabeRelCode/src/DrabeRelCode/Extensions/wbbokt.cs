/*
 * jrmifj starts the Loop chain at wbboku<b> with a looked-up seed and the licence key. Any
 * exception's message, with null replaced by an empty string, is trimmed and passed to
 * LicensingException.Throw.
 */
namespace DrabeRelCode.Extensions
{
internal static class wbbokt<b> where b : wbboiz, new()
{
    public static bool jrmifj(string licenseKey, string productName, System.Reflection.Assembly assembly)
    {
        try
        {
            return wbboku<b>.Loop((ulong)wbbqdx.ivdtqr(3293), licenseKey);
        }

        catch (System.Exception ex)
        {
            string Error_message = ex.Message;if(       Error_message==null )
            {
                Error_message="";
            }IronSoftware.Licenses.Exceptions.LicensingException.Throw(Error_message.Trim());

            // Reached only if Throw returns without throwing.
            throw new System.Exception(wbbqea.ivdtrb("", 62020));
        }
    }
}
}
