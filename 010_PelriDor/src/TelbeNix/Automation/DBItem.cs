/*
 * Immutable pair of a database ID and whether that database is the master.
 */
namespace TelbeNix.Automation
{
    public class DBItem
    {
        public string ID { get; }
        public bool IsMaster { get; }
        public DBItem(string id, bool isMaster)
        {
            ID = id;
            IsMaster = isMaster;
        }
    }
}
