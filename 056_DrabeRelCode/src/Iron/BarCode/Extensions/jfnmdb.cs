/*
 * Converts jfnmda values to their text forms and back, with one method for each direction. sjdlon
 * accepts eeddci, eeddcj and eeddck and throws for any other value. sjdloo turns null, empty or
 * one specific string into eeddcl, maps two other strings to eeddci and eeddcj, and throws
 * ArgumentException for anything else, so parsing never yields eeddck.
 */
using System;

#region == PKCS#11 application context (AppType) ==

namespace Iron.BarCode.Extensions
{
    internal static class jfnmdb
    {
        public static string sjdlon(this jfnmda scqxeb)
        {
            switch (scqxeb)
            {
                case jfnmda.eeddci:    return jfnmfl.imlbnm(53069);
                case jfnmda.eeddcj:    return jfnmfl.imlbnm(53082);
                case jfnmda.eeddck:    return jfnmfl.imlbnm(53099);
                default: throw new ArgumentOutOfRangeException(jfnmfl.imlbnm(53113), scqxeb, jfnmfl.imlbnm(52892));
            }
        }

        public static jfnmda sjdloo(string scqxeb)
        {
            if (string.IsNullOrEmpty(scqxeb))                return jfnmda.eeddcl;
            if (scqxeb == jfnmfl.imlbnm(52932))              return jfnmda.eeddcl;
            if (scqxeb == jfnmfl.imlbnm(52973))              return jfnmda.eeddci;
            if (scqxeb == jfnmfl.imlbnm(52964))              return jfnmda.eeddcj;
            throw new ArgumentException(
                jfnmfl.imlbnm(52773) + scqxeb + jfnmfl.imlbnm(52619),
                jfnmfl.imlbnm(52685));
        }
    }
    #endregion
}
