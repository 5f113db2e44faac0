namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;
    using DrabeRelCode;
    using IronSoftware.Licenses;
    using IronSoftware.Licenses.Exceptions;
    
    internal static class kytbrf<
    TOKEN> where TOKEN :kytbpn, new() 
    {
        internal static bool Loop(
        ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed,
        out string Message)
        {
            int hashcode=default(int);
            Message=null;
            pointless_number %= (ulong)kytdkl.bpqynq(3313);
            bool routing=true;
            for(int state=kytcwz.xvitcx.keuqjc(139);routing;)
            {
                state ^=kytdkl.bpqynq(3877);
                switch(state+233)
                {
                    case 0:if(pointless_number%(ulong)kytdkl.bpqynq(2489)<(ulong)kytdkl.bpqynq(10))
                    {
                        state=-4;break;
                    }
                    routing=false;break;
                    case 1:if(pointless_number<(ulong)kytdkl.bpqynq(3314))
                    {
                        state=-15;break;
                    }
                    return kytbrg<TOKEN>.Exit(pointless_number,Key,Product,
                    AssemblyBeingLicensed,out Message);
                    case 2:state=kyszfk.jngjvp(100);break;
                    case 3:pointless_number ^=(ulong)kytdkl.bpqynq(3315);
                    routing=false;break;
                    default:state=kytcwz.xvitcx.keuqjc(139);break;
                }
            }
            ulong remainder=pointless_number%(ulong)kytdkl.bpqynq(3316);
            for(int step=kytark.pivhhg(167);;)
            {
                step ^=kytdkl.bpqynq(4155);
                switch(step)
                {
                    case-231:if(Enumerable.Count(hashcode.ToString() + kytdko.bpqyoa("",62426)) >= kytdkl.bpqynq(20))
                    {
                        return kytbrg<TOKEN>.Exit(pointless_number,Key,Product,
                        AssemblyBeingLicensed,out Message);
                    }
                    step=-57;break;
                    case-230:hashcode=remainder.ToString(kytdko.bpqyoa("",59720))
                    .GetHashCode();
                    step=-59;break;
                    case-229:Message=string.Format(kytdko.bpqyoa("",61501),
                    pointless_number);step=kytark.pivhhg(163);break;
                    case-228:step=-64;break;
                    case-227:return kytdkl.bpqynq(3)!=0;
                    default:step=kytark.pivhhg(167);break;
                }
            }
        }
    }
}
