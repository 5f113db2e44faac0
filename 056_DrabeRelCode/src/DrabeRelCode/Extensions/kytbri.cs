namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using DrabeRelCode;
    using IronSoftware.Licenses;
    using IronSoftware.Licenses.Exceptions;
    
    internal static class kytbri<
    TOKEN> where TOKEN :kytbpn, new() 
    {
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong reduced=pointless_number%(ulong)kytdkl.bpqynq(3318);
            pointless_number=reduced;
            bool isSmall=
            (decimal)pointless_number<new decimal(kytdkl.bpqynq(327));
            if(!isSmall)
            {
                return kytbrj<TOKEN>.Loop(pointless_number,Key);
            }
            if(pointless_number%(ulong)kytdkl.bpqynq(286)
            <(ulong)kytdkl.bpqynq(186))
            {
                pointless_number ^=(ulong)kytdkl.bpqynq(3319);
            }
            ulong remainder=pointless_number%(ulong)kytdkl.bpqynq(3320);
            if(kytdkl.bpqynq(20)>Enumerable.Count(remainder.ToString(kytdko.bpqyoa("",59429))+kytdko.bpqyoa("",57535)))
            {
                return kytdkl.bpqynq(3)!=0;
            }
            return kytbrj<TOKEN>.Loop(pointless_number,Key);
        }
    }
}
