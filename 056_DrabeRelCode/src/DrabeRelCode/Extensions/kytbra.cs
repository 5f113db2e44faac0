namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;
    using DrabeRelCode;
    using IronSoftware.Licenses;
    using IronSoftware.Licenses.Exceptions;
    
    internal static class kytbra<
    TOKEN> where TOKEN :kytbpn, new() 
    {
        internal static bool Loop(
        ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed,
        out string Message)
        {
            int hashcode=default(int);
            Message=null;
            pointless_number %= (ulong)kytdkl.bpqynq(3294);
            bool routing=true;
            for(int state=kytark.pivhhg(167);routing;)
            {
                state ^=kytdkl.bpqynq(2512);
                switch(state+226)
                {
                    case 0:if(pointless_number<(ulong)kytdkl.bpqynq(3295))
                    {
                        state=-57;break;
                    }
                    return kytbrb<TOKEN>.Loop(pointless_number,Key,Product,
                    AssemblyBeingLicensed,out Message);
                    case 1:if(pointless_number%(ulong)kytdkl.bpqynq(2670)<(ulong)kytdkl.bpqynq(20))
                    {
                        state=-7;break;
                    }
                    routing=false;break;
                    case 2:state=kysyjs.wayemu(128);break;
                    case 3:pointless_number ^=(ulong)kytdkl.bpqynq(3296);
                    routing=false;break;
                    default:state=kytark.pivhhg(167);break;
                }
            }
            ulong remainder=pointless_number%(ulong)kytdkl.bpqynq(3297);
            for(int step=kytark.pivhhg(157);;)
            {
                step ^=kytdkl.bpqynq(1760);
                switch(step)
                {
                    case-217:step=-57;break;
                    case-216:hashcode=remainder.ToString(kytdko.bpqyoa("",58095))
                    .GetHashCode();
                    step=kytark.pivhhg(170);break;
                    case-215:if(Enumerable.Count(hashcode.ToString() + kytdko.bpqyoa("",61709)) < kytdkl.bpqynq(20))
                    {
                        step=-54;break;
                    }
                    return kytbrb<TOKEN>.Loop(pointless_number,Key,Product,
                    AssemblyBeingLicensed,out Message);
                    case-214:Message=string.Format(kytdko.bpqyoa("",58897),
                    pointless_number);step=-53;break;
                    case-213:return kytdkl.bpqynq(3)!=0;
                    default:step=kytark.pivhhg(157);break;
                }
            }
        }
    }
}
