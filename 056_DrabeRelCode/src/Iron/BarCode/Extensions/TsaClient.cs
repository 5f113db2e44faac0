using Org.BouncyCastle.Asn1.Cmp;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Tsp;
using System;
using System.IO;
using System.Net;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Time stamp client that sends an encoded request body by HTTP to url and parses the reply.
    /// Credentials are optional.
    /// </summary>
    internal class TsaClient : aieuuo
    {
        #region Member Variables
        /// <summary>
        /// Starts at 4096 unless a value is given. After each successful request it is replaced by
        /// the real token length plus 32.
        /// </summary>
        protected int tokenSizeEstimate;
        protected string password;
        protected string url;
        protected string username;
        #endregion

        #region Public Fields
        public string DigestAlgorithmOid { get => digestAlgorithmOid; set => digestAlgorithmOid = value; }
        #endregion

        #region Fields
        /// <summary>
        /// Sent with the imprint in every request, so it should name the hash that produced the
        /// imprint.
        /// </summary>
        private string digestAlgorithmOid = aieuwh.lnhjeq(59921);
        #endregion

        #region Constructors
        /// <summary>Creates an instance of a TSAClient that will use the specified URL.</summary>
        /// <param name="url">The URL for the Time Stamping Authority.</param>
        public TsaClient(string url) : this(url, null, null, 4096)
        {
        }

        /// <summary>
        /// Creates an instance of a TSAClient that will use the specified URL,
        /// username and password.
        /// </summary>
        /// <param name="url">The URL for the Time Stamping Authority.</param>
        /// <param name="username">The user name to access to the Time Stamping Authority.</param>
        /// <param name="password">The password to access to the Time Stamping Authority.</param>
        public TsaClient(string url, string username, string password) : this(url, username, password, 4096)
        {
        }

        /// <summary>
        /// Creates an instance of a TSAClient that will use the specified URL,
        /// username, password and token size.
        /// </summary>
        /// <param name="url">The URL for the Time Stamping Authority.</param>
        /// <param name="username">The user name to access to the Time Stamping Authority.</param>
        /// <param name="password">The password to access to the Time Stamping Authority.</param>
        /// <param name="tokSzEstimate">Estimated size of the time stamp token.</param>
        public TsaClient(string url, string username, string password, int tokSzEstimate)
        {
            this.url = url;
            this.username = username;
            this.password = password;
            this.tokenSizeEstimate = tokSzEstimate;
        }
        #endregion

        #region Public Methods
        /// <summary>Get RFC 3161 timestamp.Generates the timestamp token from external TSA (timestamp authority) server.</summary>
        /// <param name="si">si Previously obtained signature.</param>
        /// <param name="imprint">The digest to be time-stamped, as a byte array.</param>
        public byte[] GetTimeStampToken(aieuup si, byte[] imprint)
        {
            return RequestTimeStampToken(imprint);
        }

        /// <summary>Get the size estimate of the token.</summary>
        public int GetTokenSizeEstimate()
        {
            return tokenSizeEstimate;
        }
        #endregion

        #region Protected Internal Methods
        /// <summary>
        /// Generates the timestamp token from external TSA (timestamp authority) server.
        /// </summary>
        /// <param name="imprint">The digest to be time-stamped, as a byte array.</param>
        /// <returns>Byte representation of the timeStampToken, ASN-1 encoded TimeStampToken structure</returns>
        /// <exception cref="WebException">If HTTP transport error happens</exception>
        /// <exception cref="TspException">If there are TSA protocol errors</exception>
        protected internal byte[] RequestTimeStampToken(byte[] imprint)
        {
            TimeStampRequestGenerator generator = new();
            // Asks the authority to include its certificate in the token, so the token can be
            // checked without fetching that certificate separately.
            generator.SetCertReq(true);
            // Validate checks that the response matches this request, including this nonce.
            BigInteger nonce = BigInteger.ValueOf(DateTime.Now.Ticks + Environment.TickCount);
            Org.BouncyCastle.Asn1.DerObjectIdentifier derOID = new(DigestAlgorithmOid);
            TimeStampRequest request = generator.Generate(derOID, imprint, nonce);
            byte[] requestBytes = request.GetEncoded();
            byte[] responseBytes = SendTimeStampRequest(requestBytes);

            TimeStampResponse response = new(responseBytes);
            // Validate throws when the response does not match the request, before any failure
            // info is read.
            response.Validate(request);
            PkiFailureInfo failure = response.GetFailInfo();
            // Missing failure info counts as 0, which means no failure.
            int value = failure == null ? 0 : failure.IntValue;
            if (value != 0)
            {
                throw new Exception(string.Format(aieuwh.lnhjeq(59907), url, value));
            }
            // A response with no token throws, and the status string is put in the message.
            TimeStampToken timeStampToken = response.TimeStampToken ?? throw new Exception(aieuwh.lnhjeq(60014) + url + aieuwh.lnhjeq(60008) + response.GetStatusString());
            _ = timeStampToken.TimeStampInfo;
            byte[] encoded = timeStampToken.GetEncoded();
            // The 32-byte margin gives later size estimates some room over the last token seen.
            tokenSizeEstimate = encoded.Length + 32;
            return encoded;
        }

        /// <summary>
        /// It sends timestamp request to TSA server
        /// </summary>
        /// <param name="requestBytes">Encoded time stamp request</param>
        /// <returns>Response bytes of the TSA server</returns>
        /// <exception cref="IOException">If the server does not answer with OK</exception>
        protected internal virtual byte[] SendTimeStampRequest(byte[] requestBytes)
        {
            // Setup the web request.
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = aieuwh.lnhjeq(60082);
            httpWebRequest.Method = aieuwh.lnhjeq(60054);

            // An authorization header is added only for a non-empty username. A null password adds
            // nothing after the separator.
            if (username != null && !username.Equals(""))
            {
                string authInfo = username + aieuwh.lnhjeq(60049) + password;
                authInfo = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(authInfo));
                httpWebRequest.Headers[aieuwh.lnhjeq(60063)] = aieuwh.lnhjeq(60033) + authInfo;
            }
            // Get request stream.
            Stream inputStream = httpWebRequest.GetRequestStreamAsync().Result;

            // Write body.
            inputStream.Write(requestBytes, 0, requestBytes.Length);
            // The request stream must be closed before asking for the response, because closing it
            // completes the body.
            inputStream.Dispose();

            // Get response.
            HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponseAsync().GetAwaiter().GetResult();
            // Catches non-200 statuses that get this far instead of being thrown by the request.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new IOException(aieuwh.lnhjeq(60042) + (int)response.StatusCode);
            }

            // Read response.
            Stream outputStream = response.GetResponseStream();
            // This header is read here, before the response is disposed, because it is needed
            // later.
            string encoding = response.Headers[aieuwh.lnhjeq(60130)];

            MemoryStream memoryStream = new();
            byte[] buffer = new byte[1024];
            int bytesRead = 0;
            while ((bytesRead = outputStream.Read(buffer, 0, buffer.Length)) > 0)
            {
                memoryStream.Write(buffer, 0, bytesRead);
            }

            outputStream.Dispose();
            response.Dispose();

            byte[] respBytes = memoryStream.ToArray();

            // When the header matches, the body is treated as ASCII base64 text and decoded into
            // the raw response bytes.
            if (encoding != null && aieuum.nqktvf(encoding, aieuwh.lnhjeq(60113)))
            {
                // Convert base64 from top string.
                respBytes = Convert.FromBase64String(System.Text.Encoding.ASCII.GetString(respBytes));
            }

            return respBytes;
        }
        #endregion
    }
}
