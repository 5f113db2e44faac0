/*
 * Supplies the two version strings the deployment factory asks for, each taken from a fixed
 * StringTable entry.
 */
using Newtonsoft.Json;
using IronSoftware.Deployment;

namespace Iron.BarCode.Extensions
{
    internal class DepVersionManager : BaseVersionFactory
    {
        public override string GetVersion()
        {
            return StringTable.Get(40548);
        }

        public override string GetCurrentVersion()
        {
            return StringTable.Get(40515);
        }
    }
}
