namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using DrabeRelCode;
    using IronSoftware.Licenses;
    using IronSoftware.Licenses.Exceptions;
    
    internal static class kytbrk<
    TOKEN> where TOKEN :kytbpn, new() 
    {
        internal static bool Loop(ulong pointless_number, string Key)
        {
            ulong reduced=pointless_number%(ulong)kytdkl.bpqynq(3324);
            pointless_number=reduced;
            bool isSmall=
            (decimal)pointless_number<new decimal(kytdkl.bpqynq(237));
            if(!isSmall)
            {
                return kytbrl<TOKEN>.Loop(pointless_number,Key);
            }
            if(pointless_number%(ulong)kytdkl.bpqynq(2662)
            <(ulong)kytdkl.bpqynq(11))
            {
                pointless_number ^=(ulong)kytdkl.bpqynq(3325);
            }
            ulong remainder=pointless_number%(ulong)kytdkl.bpqynq(3326);
            if(kytdkl.bpqynq(20)>Enumerable.Count(remainder.ToString(kytdko.bpqyoa("",61621))+kytdko.bpqyoa("",63528)))
            {
                return kytdkl.bpqynq(3)!=0;
            }
            return kytbrl<TOKEN>.Loop(pointless_number,Key);
        }
    }
}
