/*
 * Frame created by wcrmmi; uuddjq makes a wcrmmk from wjdbyg, has the stored wcrmml fill it
 * through olmuiz, and returns it.
 */
#pragma warning disable
namespace DrabeRelCode.Extensions
{
    internal sealed class wcrmmj : wcrmjg
    {
        public wcrmmj(wcrmje codec, wcrmml info, wcrmam settings) : base(codec, info, settings)
        {
        }

        internal override wcrmjj uuddjq()
        {
            wcrmml info = (wcrmml) wjdbyh;
            wcrmmk result = new wcrmmk(wjdbyg);
            info.olmuiz(result);
            return result;
        }
    }
}
