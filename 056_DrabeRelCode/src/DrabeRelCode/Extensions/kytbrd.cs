namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;
    using DrabeRelCode;
    using IronSoftware.Licenses;
    using IronSoftware.Licenses.Exceptions;
    
    internal static class kytbrd<
    TOKEN> where TOKEN :kytbpn, new() 
    {
        internal static bool Loop(
        ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed,
        out string Message)
        {
            int hashcode=default(int);
            Message=null;
            pointless_number %= (ulong)kytdkl.bpqynq(3306);
            bool routing=true;
            for(int state=kytdkl.bpqynq(15);routing;)
            {
                state ^=kytdkl.bpqynq(2892);
                switch(state-234)
                {
                    case 0:state=11;break;
                    case 1:if(pointless_number<(ulong)kytdkl.bpqynq(3307))
                    {
                        state=13;break;
                    }
                    return kytbre<TOKEN>.Loop(pointless_number,Key,Product,
                    AssemblyBeingLicensed,out Message);
                    case 2:if(pointless_number%(ulong)kytdkl.bpqynq(2652)<(ulong)kytdkl.bpqynq(98))
                    {
                        state=kytdkl.bpqynq(81);break;
                    }
                    routing=false;break;
                    case 3:pointless_number ^=(ulong)kytdkl.bpqynq(3245);
                    routing=false;break;
                    default:state=kytdkl.bpqynq(15);break;
                }
            }
            ulong remainder=pointless_number%(ulong)kytdkl.bpqynq(3308);
            for(int step=kyszfk.jngjvp(122);;)
            {
                step ^=kytdkl.bpqynq(4158);
                switch(step)
                {
                    case-232:hashcode=remainder.ToString(kytdko.bpqyoa("",63488))
                    .GetHashCode();
                    step=-15;break;
                    case-231:Message=string.Format(kytdko.bpqyoa("",62208),
                    pointless_number);step=-10;break;
                    case-230:step=kyszfk.jngjvp(106);break;
                    case-229:if(Enumerable.Count(hashcode.ToString() + kytdko.bpqyoa("",63502)) < kytdkl.bpqynq(20))
                    {
                        step=-13;break;
                    }
                    return kytbre<TOKEN>.Loop(pointless_number,Key,Product,
                    AssemblyBeingLicensed,out Message);
                    case-228:return kytdkl.bpqynq(3)!=0;
                    default:step=kyszfk.jngjvp(122);break;
                }
            }
        }
    }
}
