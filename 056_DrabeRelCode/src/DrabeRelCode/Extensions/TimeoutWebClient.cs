/*
 * Overrides request creation in WebClient so that every request gets a timeout of
 * kytdkl.bpqynt(13) seconds, converted to milliseconds.
 */
using System;
namespace DrabeRelCode.Extensions
{
    sealed class TimeoutWebClient : System.Net.WebClient
    {
        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            System.Net.WebRequest request = base.GetWebRequest(uri);
            request.Timeout = (int)TimeSpan.FromSeconds(kytdkl.bpqynt(13)).TotalMilliseconds;
            return request;
        }
    }
}
