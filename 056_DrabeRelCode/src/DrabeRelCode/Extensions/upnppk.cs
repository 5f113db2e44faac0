/*
 * Entry point of the check. It starts upnppl.fapoxf with a fixed seed and turns any exception into
 * a LicensingException that carries the message gathered so far and the exception text.
 */
using IronSoftware.Licenses.Exceptions;
using System;

namespace DrabeRelCode.Extensions;

 internal static class upnppk
 {
   public static bool itlflr(string licenseKey, string productName, System.Reflection.Assembly assembly, out string message)
   {
     message = "";
     try
     {
       return upnppl.fapoxf((ulong) upnrho.qvqupb(3362), licenseKey, productName, assembly, out message);
     }
     catch (Exception ex)
     {
       LicensingException.Throw((message + upnrhr.qvqupl("",  59092) + ex.Message).Trim());
       // This line is reached only if LicensingException.Throw returns. It keeps the catch block
       // from ending without a value.
       throw new Exception(upnrhr.qvqupl("", 59445));
     }
   }
 }
