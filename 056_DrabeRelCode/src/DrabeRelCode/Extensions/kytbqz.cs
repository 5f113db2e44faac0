namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;
    using DrabeRelCode;
    using IronSoftware.Licenses;
    using IronSoftware.Licenses.Exceptions;
    
    internal static class kytbqz<
    TOKEN> where TOKEN :kytbpn, new() 
    {
        internal static bool Loop(
        ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed,
        out string Message)
        {
            int hashcode=default(int);
            Message=null;
            pointless_number %= (ulong)kytdkl.bpqynq(3290);
            bool routing=true;
            for(int state=kyszfk.jngjvp(105);routing;)
            {
                state ^=kytdkl.bpqynq(2956);
                switch(state+227)
                {
                    case 0:state=-62;break;
                    case 1:if(pointless_number%(ulong)kytdkl.bpqynq(3292)<(ulong)kytdkl.bpqynq(15))
                    {
                        state=-1;break;
                    }
                    routing=false;break;
                    case 2:if(pointless_number<(ulong)kytdkl.bpqynq(3291))
                    {
                        state=kytark.pivhhg(163);break;
                    }
                    return kytbra<TOKEN>.Loop(pointless_number,Key,Product,
                    AssemblyBeingLicensed,out Message);
                    case 3:pointless_number ^=(ulong)kytdkl.bpqynq(3293);
                    routing=false;break;
                    default:state=kyszfk.jngjvp(105);break;
                }
            }
            ulong remainder=pointless_number%(ulong)kytdkl.bpqynq(2516);
            for(int step=kytark.pivhhg(159);;)
            {
                step ^=kytdkl.bpqynq(3346);
                switch(step)
                {
                    case-225:step=-9;break;
                    case-224:Message=string.Format(kytdko.bpqyoa("",57942),
                    pointless_number);step=-53;break;
                    case-223:if(Enumerable.Count(hashcode.ToString() + kytdko.bpqyoa("",60043)) < kytdkl.bpqynq(20))
                    {
                        step=-56;break;
                    }
                    return kytbra<TOKEN>.Loop(pointless_number,Key,Product,
                    AssemblyBeingLicensed,out Message);
                    case-222:hashcode=remainder.ToString(kytdko.bpqyoa("",63508))
                    .GetHashCode();
                    step=-55;break;
                    case-221:return kytdkl.bpqynq(3)!=0;
                    default:step=kytark.pivhhg(159);break;
                }
            }
        }
    }
}
