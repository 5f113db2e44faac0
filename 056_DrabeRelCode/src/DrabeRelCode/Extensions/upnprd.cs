using IronSoftware.Licenses;
using IronSoftware.Licenses.Exceptions;
using System;
using System.Reflection;
using System.Security.Cryptography;
using IronSoftware;

namespace DrabeRelCode.Extensions
{
    internal static class upnprd
    {
        public static bool fqyixw(string aecb, string aecc, Assembly aecd)
        {
            try
            {
                return upnpre.fvmvmx((ulong)upnrho.qvqupb(783), aecb);
            }
            catch (Exception ex)
            {
                {
                    string text = ex.Message;
                    if (text == null)
                    {
                        text = "";
                    }
                    LicensingException.Throw(text.Trim());
                }
                throw new Exception("License was unexpectedly not valid!");
            }
        }
    }
}
