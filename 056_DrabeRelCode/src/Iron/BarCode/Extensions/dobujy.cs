/*
 * A time-stamp client. qqoaai passes the imprint to nmshnf, which uses BouncyCastle to build a
 * request with a nonce and the configured policy, and has nmshni send it. nmshnf then validates
 * the response against the request and returns the encoded token. nmshnf also changes
 * contentEstimated, so what qqoaaj reports depends on whether a request has already been made.
 * nmshni is virtual, so the transport can be overridden.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cmp;

namespace Iron.BarCode.Extensions
{
    internal class dobujy : dobuju
    {
        protected string tsaUrl;
        protected string username;
        protected string password;
        protected int contentEstimated;

        public String bmngbs
        {
            get { return tsaPolicy; }
            set { tsaPolicy = value; }
        }
        /// <summary>
        /// Read through bmngbs and parsed by DerObjectIdentifier, so it has to be a dotted OID
        /// string.
        /// </summary>
        string tsaPolicy = dobulm.cqlxam(8007);

        /// <summary>
        /// Both shorter constructors pass on to the four-argument one with the same default size
        /// estimate.
        /// </summary>
        public dobujy(string url) : this(url, null, null, dobuln.cqlxap(48)) { }

        public dobujy(string url, string username, string password) : this(url, username, password, dobuln.cqlxap(48)) { }

        public dobujy(string url, string username, string password, int contentEstimated)
        {
            this.tsaUrl = url;
            this.username = username;
            this.password = password;
            this.contentEstimated = contentEstimated;
        }

        public byte[] qqoaai(dobujv caller, byte[] imprint)
        {
            return nmshnf(imprint);
        }

        /// <summary>
        /// Before any request this is the estimate given to the constructor. After nmshnf it is the
        /// real token length plus a margin.
        /// </summary>
        public int qqoaaj()
        {
            return contentEstimated;
        }

        protected internal byte[] nmshnf(byte[] imprint)
        {
            var request = new TimeStampRequestGenerator();
            request.SetCertReq(dobuln.cqlxap(0) != 0);
            // The nonce comes from the clock ticks plus Environment.TickCount, and Validate below
            // checks that the response echoes it.
            var nonce = BigInteger.ValueOf(DateTime.Now.Ticks + Environment.TickCount);
            var oid = new DerObjectIdentifier(bmngbs);
            var timestampRequest = request.Generate(oid, imprint, nonce);

            var tsqBytes = timestampRequest.GetEncoded();
            byte[] tsaResponse = nmshni(tsqBytes);

            var response = new TimeStampResponse(tsaResponse);

            // Validate throws when the response does not match this request. The failure info is
            // then checked separately, and a non-zero value is reported with the URL in the
            // exception message.
            response.Validate(timestampRequest);
            PkiFailureInfo failure = response.GetFailInfo();
            int value = (failure == null) ? dobuln.cqlxap(1) : failure.IntValue;
            if (value != 0)
                throw new Exception(string.Format(dobulm.cqlxam(8021), tsaUrl, value));
            // A response with no token throws, and the message includes the server's status
            // string.
            TimeStampToken tsToken = response.TimeStampToken ??
                throw new Exception(dobulm.cqlxam(8120) + tsaUrl + dobulm.cqlxam(8126) + response.GetStatusString());
            var tsaInfo = tsToken.TimeStampInfo;
            var encoded = tsToken.GetEncoded();

            contentEstimated = encoded.Length + dobuln.cqlxap(17); //higher than 16 seems to work

            return encoded;
        }

        protected internal virtual byte[] nmshni(byte[] request)
        {
            HttpWebRequest webRequest = WebRequest.Create(tsaUrl) as HttpWebRequest;
            webRequest.ContentType = dobulm.cqlxam(8164);
            webRequest.Method = dobulm.cqlxam(8128);

            // Authentication is added only for a non-empty username. The username, a separator and
            // the password are UTF-8 encoded and Base64 encoded into a header value.
            if (username != null && !username.Equals(""))
            {
                string authInfo = username + dobulm.cqlxam(8135) + password;
                authInfo = Convert.ToBase64String(Encoding.UTF8.GetBytes(authInfo));
                webRequest.Headers[dobulm.cqlxam(8137)] = dobulm.cqlxam(8151) + authInfo;
            }

            // .Result and GetResult block the calling thread until the request is sent and the
            // response arrives.
            using (Stream requestStream = webRequest.GetRequestStreamAsync().Result)
            {
                requestStream.Write(request, dobuln.cqlxap(1), request.Length);
            }

            byte[] ret;
            string encoding;
            using (var webResponse = (HttpWebResponse)webRequest.GetResponseAsync().GetAwaiter().GetResult())
            {
                // Any status code other than the expected one throws IOException carrying the
                // code.
                if ((int)webResponse.StatusCode != dobuln.cqlxap(11))
                    throw new IOException(dobulm.cqlxam(8156) + (int)webResponse.StatusCode);

                using (Stream outout = webResponse.GetResponseStream())
                {
                    encoding = webResponse.Headers[dobulm.cqlxam(7732)];

                    var ms = new MemoryStream();
                    var filestream = outout;
                    byte[] buffer = new byte[dobuln.cqlxap(56)];
                    var readLength = dobuln.cqlxap(1);
                    while ((readLength = filestream.Read(buffer, dobuln.cqlxap(1), buffer.Length)) > dobuln.cqlxap(1))
                        ms.Write(buffer, dobuln.cqlxap(1), readLength);

                    ret = ms.ToArray();
                }
            }

            // When the matched response header is present and passes dobujs.easdez, the body is
            // treated as Base64 text and decoded before it is returned.
            if (encoding != null && dobujs.easdez(encoding, dobulm.cqlxam(7687)))
                ret = Convert.FromBase64String(Encoding.ASCII.GetString(ret));

            return ret;
        }
    }
}
