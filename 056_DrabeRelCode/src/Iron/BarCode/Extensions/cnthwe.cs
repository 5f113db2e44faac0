/*
 * Reduces value and forwards it to cnthwf.abbyoz. It returns early only when the threshold branch
 * and the short-text test both hold.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthwe
{    
     internal static bool ceoudc(ulong value,
                                string key,
                                cnthrf product)
    {
        value %= (ulong)cntiik.hvdwhi(0x264);
            
        if((decimal)value < cntiik.hvdwhi(0x42)) {
            // When the remainder is not below the limit, value keeps its reduced form and goes
            // unchanged into the digit test.
            if(value % (ulong)cntiik.hvdwhi(0x265) < (ulong)cntiik.hvdwhi(544))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(0x266); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(0x267)).ToString(cntiij.hvdwhf(56122));
            if(digits.ToArray().Concat(cntiij.hvdwhf(56126)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthwf.abbyoz(value, key, product);
    }
}
