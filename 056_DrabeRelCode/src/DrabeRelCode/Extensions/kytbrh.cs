namespace DrabeRelCode.Extensions
{
    using System;
    using System.Reflection;
    using DrabeRelCode;
    using IronSoftware.Licenses;
    using IronSoftware.Licenses.Exceptions;
    
    internal static class kytbrh<
    TOKEN> where TOKEN :kytbpn, new() 
    {
        public static bool ekopjr(string Key,string Product,Assembly AssemblyBeingLicensed)
        {
            try
            {
                return kytbri<TOKEN>.Loop((ulong)kytdkl.bpqynq(3317),Key);
            }catch (Exception e)
            {
                string message=e.Message;
                LicensingException.Throw(message==null ? string.Empty: message.Trim());
            }
            throw new Exception(kytdko.bpqyoa("",62168));
        }
    }
}
