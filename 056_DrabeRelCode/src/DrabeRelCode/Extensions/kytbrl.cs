namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using DrabeRelCode;
    using IronSoftware.Licenses;
    using IronSoftware.Licenses.Exceptions;
    
    internal static class kytbrl<
    TOKEN> where TOKEN :kytbpn, new() 
    {
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong reduced=pointless_number%(ulong)kytdkl.bpqynq(3327);
            pointless_number=reduced;
            bool isSmall=
            (decimal)pointless_number<new decimal(kytdkl.bpqynq(209));
            if(!isSmall)
            {
                return kytbrm<TOKEN>.Loop(pointless_number,Key);
            }
            if(pointless_number%(ulong)kytdkl.bpqynq(301)
            <(ulong)kytdkl.bpqynq(2892))
            {
                pointless_number ^=(ulong)kytdkl.bpqynq(3328);
            }
            ulong remainder=pointless_number%(ulong)kytdkl.bpqynq(3329);
            if(kytdkl.bpqynq(20)>Enumerable.Count(remainder.ToString(kytdko.bpqyoa("",58893))+kytdko.bpqyoa("",59773)))
            {
                return kytdkl.bpqynq(3)!=0;
            }
            return kytbrm<TOKEN>.Loop(pointless_number,Key);
        }
    }
}
