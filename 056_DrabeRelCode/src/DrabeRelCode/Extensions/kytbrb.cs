namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;
    using DrabeRelCode;
    using IronSoftware.Licenses;
    using IronSoftware.Licenses.Exceptions;
    
    internal static class kytbrb<
    TOKEN> where TOKEN :kytbpn, new() 
    {
        internal static bool Loop(
        ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed,
        out string Message)
        {
            int hashcode=default(int);
            Message=null;
            pointless_number %= (ulong)kytdkl.bpqynq(3298);
            bool routing=true;
            for(int state=kytckt.ykfdbi(109);routing;)
            {
                state ^=kytdkl.bpqynq(2514);
                switch(state+221)
                {
                    case 0:if(pointless_number%(ulong)kytdkl.bpqynq(3300)<(ulong)kytdkl.bpqynq(98))
                    {
                        state=-1;break;
                    }
                    routing=false;break;
                    case 1:if(pointless_number<(ulong)kytdkl.bpqynq(3299))
                    {
                        state=kyszfk.jngjvp(98);break;
                    }
                    return kytbrc<TOKEN>.Loop(pointless_number,Key,Product,
                    AssemblyBeingLicensed,out Message);
                    case 2:state=-4;break;
                    case 3:pointless_number ^=(ulong)kytdkl.bpqynq(3301);
                    routing=false;break;
                    default:state=kytckt.ykfdbi(109);break;
                }
            }
            ulong remainder=pointless_number%(ulong)kytdkl.bpqynq(3302);
            for(int step=kytdkl.bpqynq(161);;)
            {
                step ^=kytdkl.bpqynq(2512);
                switch(step)
                {
                    case 233:Message=string.Format(kytdko.bpqyoa("",59439),
                    pointless_number);step=53;break;
                    case 234:if(Enumerable.Count(hashcode.ToString() + kytdko.bpqyoa("",63640)) >= kytdkl.bpqynq(20))
                    {
                        return kytbrc<TOKEN>.Loop(pointless_number,Key,Product,
                        AssemblyBeingLicensed,out Message);
                    }
                    step=49;break;
                    case 235:step=51;break;
                    case 236:hashcode=remainder.ToString(kytdko.bpqyoa("",62851))
                    .GetHashCode();
                    step=kytdkl.bpqynq(103);break;
                    case 237:return kytdkl.bpqynq(3)!=0;
                    default:step=kytdkl.bpqynq(161);break;
                }
            }
        }
    }
}
