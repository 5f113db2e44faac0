namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;
    using DrabeRelCode;
    using IronSoftware.Licenses;
    using IronSoftware.Licenses.Exceptions;
    
    internal static class kytbrg<
    TOKEN> where TOKEN :kytbpn, new() 
    {
        internal static bool _also_pointless;
        
        internal static bool Exit(ulong pointless_number, string Key, string Product,
        Assembly AssemblyBeingLicensed, out string Message)
        {
            long exit_if=(long)pointless_number+DateTime.Now.Millisecond;
            pointless_number=(ulong)exit_if;
            string[]parts=new string[kytdkl.bpqynq(29)];parts[kytdkl.bpqynq(3)]=
            pointless_number.ToString();parts[kytdkl.bpqynq(2)]=kytdko.bpqyoa("",62779);
            parts[kytdkl.bpqynq(9)]=Key;parts[kytdkl.bpqynq(20)]=Product;parts[kytdkl.bpqynq(10)]=
            kytdko.bpqyoa("",58636);string joined=string.Concat(parts);
            string m=joined;
            if(!_also_pointless)
            {
                _also_pointless=m==pointless_number.ToString(kytdko.bpqyoa("",61505));
            }
            if(!_also_pointless)
            {
                return kytbuz<TOKEN>.ValidateA(Key,Product,
                AssemblyBeingLicensed,out Message);
            }
            Message=Product+kytdko.bpqyoa("",58926);
            return kytdkl.bpqynq(2)!=0;
        }
    }
}
