/*
 * Holds an ID, a database ID and a sync time; a new instance starts with an empty database ID and
 * SqlDateTime.MinValue.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.InteropServices.ComTypes;
using IxtaVik;

namespace JalraRex {
    public class DictData {
        public int ID;
        public string dbID;
        public DateTime syncTime;

        public DictData() {
            dbID = string.Empty;
            syncTime = SqlDateTime.MinValue.Value;
        }
    }
}
