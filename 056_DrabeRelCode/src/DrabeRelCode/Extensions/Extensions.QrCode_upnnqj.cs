/*
 * Holds a primary and secondary byte array set at construction, each passed through upnnak.incdhy;
 * the primary may instead come from text via upnnas.owpuct. fxmarx and fxmary do nothing.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class upnnqj : upnnve
    {
        protected byte[] primaryData;
        protected byte[] secondaryData;
        public upnnqj(byte[] primary, byte[] secondary)
        {
            this.primaryData = upnnak.incdhy(primary);
            this.secondaryData = upnnak.incdhy(secondary);
        }
        public upnnqj(string primaryText, byte[] secondary)
        {
            this.primaryData = upnnas.owpuct(primaryText);
            this.secondaryData = upnnak.incdhy(secondary);
        }
        public void fxmarx()
        {
        }
        public void fxmary(byte[] data)
        {
        }
        public byte[] fxmarz()
        {
            // Returns the stored array itself, so caller writes reach this instance; fxmasa
            // instead returns incdhy's result on each call.
            return this.primaryData;
        }
        public byte[] fxmasa()
        {
            return upnnak.incdhy(secondaryData);
        }
    }
}
