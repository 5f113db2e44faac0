namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;
    using DrabeRelCode;
    using IronSoftware.Licenses;
    using IronSoftware.Licenses.Exceptions;
    
    internal static class kytbre<
    TOKEN> where TOKEN :kytbpn, new() 
    {
        internal static bool Loop(
        ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed,
        out string Message)
        {
            int hashcode=default(int);
            Message=null;
            pointless_number %= (ulong)kytdkl.bpqynq(2008);
            bool routing=true;
            for(int state=kyszfk.jngjvp(122);routing;)
            {
                state ^=kytdkl.bpqynq(2333);
                switch(state+229)
                {
                    case 0:if(pointless_number<(ulong)kytdkl.bpqynq(3309))
                    {
                        state=-11;break;
                    }
                    return kytbrf<TOKEN>.Loop(pointless_number,Key,Product,
                    AssemblyBeingLicensed,out Message);
                    case 1:if(pointless_number%(ulong)kytdkl.bpqynq(3310)<(ulong)kytdkl.bpqynq(63))
                    {
                        state=kytckt.ykfdbi(104);break;
                    }
                    routing=false;break;
                    case 2:state=-12;break;
                    case 3:pointless_number ^=(ulong)kytdkl.bpqynq(3311);
                    routing=false;break;
                    default:state=kyszfk.jngjvp(122);break;
                }
            }
            ulong remainder=
            pointless_number%(ulong)kytdkl.bpqynq(3312);
            for(int step=kytark.pivhhg(167);;)
            {
                step ^=kytdkl.bpqynq(4156);
                switch(step)
                {
                    case-222:Message=string.Format(kytdko.bpqyoa("",62416),
                    pointless_number);step=-59;break;
                    case-221:if(Enumerable.Count(hashcode.ToString() + kytdko.bpqyoa("",63318)) >= kytdkl.bpqynq(20))
                    {
                        return kytbrf<TOKEN>.Loop(pointless_number,Key,Product,
                        AssemblyBeingLicensed,out Message);
                    }
                    step=-63;break;
                    case-220:step=-57;break;
                    case-219:hashcode=remainder.ToString(kytdko.bpqyoa("",58325))
                    .GetHashCode();
                    step=-64;break;
                    case-218:return kytdkl.bpqynq(3)!=0;
                    default:step=kytark.pivhhg(167);break;
                }
            }
        }
    }
}
