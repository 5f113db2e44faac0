namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;


    using DrabeRelCode;

    using IronSoftware.Licenses;
    using IronSoftware.Licenses.Exceptions;

    internal static class kytbrj<
TOKEN> where TOKEN :kytbpn, new() 
    {
internal static bool Loop(ulong pointless_number, string Key)
{
ulong reduced=
pointless_number%(ulong)kytdkl.bpqynq(3321);
pointless_number=reduced;
bool isSmall=
(decimal)pointless_number<new decimal(kytdkl.bpqynq(261));
if(!isSmall)
{
return kytbrk<TOKEN>.Loop(pointless_number,
Key);
}
if(pointless_number%(ulong)kytdkl.bpqynq(65)
<(ulong)kytdkl.bpqynq(212))
{
pointless_number ^=(ulong)kytdkl.bpqynq(3322);
}
ulong remainder=pointless_number%(ulong)kytdkl.bpqynq(3323);
if(kytdkl.bpqynq(20)>Enumerable.Count(remainder.ToString(kytdko.bpqyoa("",57975))+kytdko.bpqyoa("",62476)))
{
return kytdkl.bpqynq(3)!=0;
}
return kytbrk<TOKEN>.Loop(pointless_number,
Key);
}
}
}
