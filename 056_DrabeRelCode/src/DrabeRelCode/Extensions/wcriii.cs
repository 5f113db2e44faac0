/*
 * Counts hits on one key pair. The first hit stamps firstTime and each later hit overwrites
 * lastTime, so nrbekx is the UTC span from the first to the latest hit, or null until a second
 * hit.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal sealed class wcriii
    {
        private DateTime firstTime;
        private DateTime? lastTime;
        private string primaryKey;
        private string secondaryKey;
        private int count;
        public string nrbeks { set { primaryKey = value; } }
        public string nrbekt { get { return secondaryKey; } set { secondaryKey = value; } }
        public int nrbeku { get { return count; } set { count = value; } }
        public DateTime nrbekv { get { return firstTime; } }
        public DateTime? nrbekw { get { return lastTime; } }
        public TimeSpan? nrbekx
        {
            get
            {
                if (lastTime == null) return null;
                return lastTime.Value - firstTime;
            }
        }
        public wcriii(string bym, string byn)
        {
            if (bym == null) throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("rzytpshv", 59838), wcrmye.sqfrgc(745)));
            if (byn == null) throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("pdpbkgpv", 59250), wcrmye.sqfrgc(746)));
            nrbeks = bym;
            nrbekt = byn;
        }
        public void lcnrqv()
        {
            // Branching on the count means that setting nrbeku back to 0 restamps firstTime on the
            // next call while the old lastTime stays set. For example, three calls leave a count
            // of 3 with lastTime at the third call.
            if (nrbeku == 0) firstTime = DateTime.UtcNow;
            else lastTime = DateTime.UtcNow;
            nrbeku++;
        }
    }
}
