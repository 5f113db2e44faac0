/*
 * Three-state access result; Unknown comes first, so default values read Unknown.
 */
namespace JalraRex.MasterDB
{
    internal enum MasterDbAccess
    {
        Unknown,
        Denied,
        Granted
    }
}
