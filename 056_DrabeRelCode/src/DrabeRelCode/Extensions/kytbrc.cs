namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;
    using DrabeRelCode;
    using IronSoftware.Licenses;
    using IronSoftware.Licenses.Exceptions;
    
    internal static class kytbrc<
    TOKEN> where TOKEN :kytbpn, new() 
    {
        internal static bool Loop(
        ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed,
        out string Message)
        {
            int hashcode=default(int);
            Message=null;
            pointless_number %= (ulong)kytdkl.bpqynq(3303);
            bool routing=true;
            for(int state=Newtonsoft.Json.JsonSerializationException.ppbnqc(116);routing;)
            {
                state ^=kytdkl.bpqynq(4158);
                switch(state+228)
                {
                    case 0:state=-10;break;
                    case 1:if(pointless_number%(ulong)kytdkl.bpqynq(2631)<(ulong)kytdkl.bpqynq(9))
                    {
                        state=-11;break;
                    }
                    routing=false;break;
                    case 2:if(pointless_number<(ulong)kytdkl.bpqynq(3304))
                    {
                        state=-9;break;
                    }
                    return kytbrd<TOKEN>.Loop(pointless_number,Key,Product,
                    AssemblyBeingLicensed,out Message);
                    case 3:pointless_number ^=(ulong)kytdkl.bpqynq(3305);
                    routing=false;break;
                    default:state=Newtonsoft.Json.JsonSerializationException.ppbnqc(116);break;
                }
            }
            ulong remainder=pointless_number%(ulong)kytdkl.bpqynq(3161);
            for(int step=Newtonsoft.Json.JsonSerializationException.ppbnqc(127);;)
            {
                step ^=kytdkl.bpqynq(2516);
                switch(step)
                {
                    case-223:hashcode=remainder.ToString(kytdko.bpqyoa("",63213))
                    .GetHashCode();
                    step=-8;break;
                    case-222:if(Enumerable.Count(hashcode.ToString() + kytdko.bpqyoa("",58407)) >= kytdkl.bpqynq(20))
                    {
                        return kytbrd<TOKEN>.Loop(pointless_number,Key,Product,
                        AssemblyBeingLicensed,out Message);
                    }
                    step=kytcwz.xvitcx.keuqjc(139);break;
                    case-221:step=-7;break;
                    case-220:Message=string.Format(kytdko.bpqyoa("",58809),
                    pointless_number);step=-1;break;
                    case-219:return kytdkl.bpqynq(3)!=0;
                    default:step=Newtonsoft.Json.JsonSerializationException.ppbnqc(127);break;
                }
            }
        }
    }
}
