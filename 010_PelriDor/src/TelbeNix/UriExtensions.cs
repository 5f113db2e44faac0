/*
 * Builds a new Uri equal to the given one but with another port.
 */
using System;

namespace TelbeNix
{
    public static class UriExtensions
    {
        public static Uri SetPort(this Uri uri, int newPort)
        {
            return new UriBuilder(uri) { Port = newPort }.Uri;
        }
    }
}
