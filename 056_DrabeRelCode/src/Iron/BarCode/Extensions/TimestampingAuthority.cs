using IronSoftware.Logger;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cmp;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Tsp;
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace Iron.BarCode.Extensions;

/// <summary>
/// The TimestampingAuthority class is a subclass of BasicTimestampingAuthority that represents a remote timestamping authority.
/// </summary>
internal class TimestampingAuthority : BasicTimestampingAuthority
{
	/// <summary>
	///     Gets the hash size.
	/// </summary>
	/// <value>The size of the hash.</value>
	protected int hashSize;

	/// <summary>
	///     The password for accessing the tsa Service.
	/// </summary>
	protected string password;

	/// <summary>
	///     The url of the tsa Service.
	/// </summary>
	protected string url;

	/// <summary>
	///     The user name for accessing the tsa Service.
	/// </summary>
	protected string username;

	/// <summary>
	/// Gets or sets the default URL of the Timestamp Server.
	/// </summary>
	/// <value>The default URL of the Timestamp Server.</value>
	public string DefaultUrl { get; set; } = "http://freetsa.org/tsr";

	/// <summary>
	///     Creates a new instance of Timestamp authority
	/// </summary>
	/// <param name="tsaUrl">Url of the tsa Service</param>
	public TimestampingAuthority(string tsaUrl) : this(tsaUrl, null, null, 4096)
	{
	}

	/// <summary>
	///     Creates a new instance of Timestamp authority
	/// </summary>
	/// <param name="tsaUrl">Url of the tsa Service</param>
	/// <param name="username">User name for accessing the tsa Service</param>
	/// <param name="password">Password for accessing the tsa Service</param>
	public TimestampingAuthority(string tsaUrl, string username, string password) : this(tsaUrl, username, password,
		4096)
	{
	}

	/// <summary>
	///     Creates a new instance of Timestamp authority
	/// </summary>
	/// <param name="tsaUrl">Url of the tsa Service</param>
	/// <param name="username">User name for accessing the tsa Service</param>
	/// <param name="password">Password for accessing the tsa Service</param>
	/// <param name="hashSize">Initial size estimate of the timestamp token</param>
	public TimestampingAuthority(string tsaUrl, string username, string password, int hashSize)
	{
		// hashSize is only a starting estimate of the token size. After each successful token,
		// GetTimeStampToken overwrites it with the real size plus padding.
		this.username = username;
		this.password = password;
		url = tsaUrl;
		this.hashSize = hashSize;
	}

	/// <summary>
	/// Returns the hash size.
	/// </summary>
	/// <returns></returns>
	public int GetHashSize()
	{
		return hashSize;
	}

	/// <summary>
	/// Returns the timestamp token.
	/// </summary>
	/// <param name="hashAlgorithm">The hash algorithm.</param>
	/// <param name="signature">The signature.</param>
	/// <returns></returns>
	public byte[] GetTimestampToken(IExternalDigest hashAlgorithm, byte[] signature)
	{
		return GetTimeStampToken(signature);
	}

	#region BasicTimestampingAuthority implementation

	/// <summary>
	/// Gets the timestamp token.
	/// </summary>
	/// <param name="digest">The digest.</param>
	/// <exception cref="Exception">
	///     Cannot get timestamp response: {url}
	/// </exception>
	protected internal byte[] GetTimeStampToken(byte[] digest)
	{
		var generator = new TimeStampRequestGenerator();
		// Asks the TSA to include its signing certificate in the token, so a verifier does not
		// need to fetch it separately.
		generator.SetCertReq(true); //get the certificate

		// Generator nonce
		var nonce = BigInteger.ValueOf(BitConverter.ToInt64(RandomNumberGenerator.GetBytes(8), 0) & long.MaxValue);

		// generate the request token based on the type of hashing
		var request = generator.Generate(new DerObjectIdentifier(this.hashAlgorithm), digest, nonce);
		// The same request object is kept so that Validate can check the response against its
		// nonce and message imprint.
		var requestBytes = request.GetEncoded();

		// Call the communications layer
		var respBytes = GetTSAResponse(requestBytes);

		// Handle the TSA response
		var response = new TimeStampResponse(respBytes);

		// validate communication level attributes (RFC 3161 PKIStatus)
		response.Validate(request);
		// Validate throws if the response status, nonce or imprint does not match the request. A
		// missing fail info is read as 0 below.
		var failInfo = response.GetFailInfo();

		// A null fail info means the TSA set no failure bits, which is treated as success.
		var value = failInfo?.IntValue ?? 0;

		// validate communication level attributes (RFC 3161 PKIFailureInfo)
		if (value != 0)
		{
			throw new Exception(
				$"Cannot get timestamp response: {url} | Unable to obtain time stamp. PKIFailureInfo:{value}");
		}

		// Action the response
		var tsToken = response.TimeStampToken;
		// tsToken can be null if the timestamp response is invalid
		if (tsToken == null)
		{
			// The token is null when the TSA rejected the request; the status string carries its
			// reason text.
			throw new Exception($"Cannot get timestamp response: {url} | {response.GetStatusString()}");
		}

		var tstInfo = tsToken.TimeStampInfo; // to view details

		// The DER-encoded token is what gets returned. It also resets the size estimate, e.g. a
		// 3000 byte token makes hashSize 3032.
		var encoded = tsToken.GetEncoded();

		// Update our token size estimate for the next call (padded to be safe)
		hashSize = encoded.Length + 32;

		return encoded;
	}

	/// <summary>
	/// Gets the TSA reponse.
	/// </summary>
	/// <param name="requestBytes">The request bytes.</param>
	/// <returns></returns>
	/// <exception cref="System.IO.IOException">Get timestamp response: {url}, error code: {statusCode}</exception>
	protected internal virtual byte[] GetTSAResponse(byte[] requestBytes)
	{
		// Setup the web request for the correct content type
		var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
		// RFC 3161 over HTTP requires this content type and a POST body holding the DER request.
		httpWebRequest.ContentType = "application/timestamp-query";
		httpWebRequest.Method = "POST";

		// Authenticate if required
		if (!(username is null) && !username.Equals(""))
		{
			// Basic authentication is sent only for a non-empty user name. A null password still
			// yields "user:" before encoding.
			var authInfo = username + ":" + password;
			authInfo = Convert.ToBase64String(Encoding.UTF8.GetBytes(authInfo));
			httpWebRequest.Headers["Authorization"] = "Basic " + authInfo;
		}

		// Build request stream
		var oRequestAsync = httpWebRequest.GetRequestStreamAsync().Result;
		oRequestAsync.Write(requestBytes, 0, requestBytes.Length);
		// The request stream must be closed before the response is requested, or the body is not
		// sent.
		oRequestAsync.Dispose();

		// Retrieve the response
		var webResponse = (HttpWebResponse)httpWebRequest.GetResponseAsync().GetAwaiter().GetResult();

		// Trap a bad response
		var statuscode = webResponse.StatusCode;
		// Non-success codes that the web stack itself turns into a WebException never reach this
		// check.
		if (statuscode != HttpStatusCode.OK)
		{
			// Failed to get a response from the TSA
			throw new IOException($"Get timestamp response: {url}, error code: {statuscode}");
		}

		// Retrieve the response stream
		var stream = webResponse.GetResponseStream();

		// Check for a content encoding
		var responseEncoding = webResponse.Headers["Content-Encoding"];

		// Transform to a memory stream for return
		var memoryStream = new MemoryStream();
		try
		{
			// The response length is not known in advance, so the body is copied in 4096 byte
			// chunks.
			var bytes = new byte[4096];
			int n;
			while ((n = stream.Read(bytes, 0, bytes.Length)) > 0)
			{
				memoryStream.Write(bytes, 0, n);
			}

			// The response is disposed as soon as it has been read, which releases the connection
			// before decoding.
			stream.Dispose();
			webResponse.Dispose();
			var content = memoryStream.ToArray();

			// Some TSAs send the token as base64 text, which is decoded here back to raw DER
			// bytes.
			if (responseEncoding == "base64")
				content = Convert.FromBase64String(Encoding.ASCII.GetString(content));

			return content;
		}
		finally
		{
			// ToArray has already copied the bytes, so disposing the buffer does not affect the
			// returned content.
			memoryStream?.Dispose();
		}
	}
	#endregion BasicTimestampingAuthority implementation
}
