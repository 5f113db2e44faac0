/*
 * Implements ILicenseService by sending each call as a gRPC request to the license proxy. A static
 * constructor starts a background thread that builds one LicenseProxy for the whole process. That
 * thread publishes the proxy, or the failure to create it, through a shared TaskCompletionSource.
 * Each instance waits on that task, opens its own GrpcChannel to the proxy's Url, and checks that
 * the proxy answers. Each call then wraps the channel in a client, copies arguments into a
 * request, copies the reply's fields back into the ref arguments that the reply carries, and
 * returns the reply's Result code.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Grpc.Net.Client;

namespace Obbenix.License;

public class LicenseProxyService : ILicenseService
{
	/// <summary>
	/// Shared by all instances. The static constructor's thread completes it exactly once, with
	/// either the proxy or the exception thrown while creating it.
	/// </summary>
	private static TaskCompletionSource<LicenseProxy> _createLicenseProxy = new TaskCompletionSource<LicenseProxy>();

	private static LicenseProxy _licenseProxy;

	/// <summary>
	/// Owned by this instance and disposed in Dispose. Every client returned by GetClient shares
	/// it.
	/// </summary>
	private readonly GrpcChannel _channel;

	static LicenseProxyService()
	{
		// Creation runs on its own thread, so the type initializer returns at once. Callers block
		// later on the task instead.
		new Thread(state =>
		{
			try
			{
				_licenseProxy = new LicenseProxy(new LicenseProxyInfo());
				_createLicenseProxy.SetResult(_licenseProxy);
			}
			catch (Exception ex)
			{
				_createLicenseProxy.SetException(ex);
			}
		})
		{
			// A background thread, so a creation that never finishes does not keep the process
			// alive.
			IsBackground = true
		}.Start();
	}

	public static void Start()
	{
		// Calling this static method runs the static constructor and so starts proxy creation
		// early. Wait(0) does not block: it returns at once while creation is pending, and throws
		// AggregateException if creation has already failed.
		_createLicenseProxy.Task.Wait(0);
	}

	public LicenseProxyService()
	{
		// Blocks until the proxy exists. A failed creation is rethrown here as an
		// AggregateException, so construction fails.
		var licenseProxy = _createLicenseProxy.Task.Result;
		_channel = GrpcChannel.ForAddress(licenseProxy.Url);

		// With true the check has no deadline and lets RpcException escape, so an unreachable
		// proxy makes the constructor throw.
		CheckIsAvailable(true);
	}

	/// <summary>
	/// A new client per call costs little, because it only wraps the shared channel.
	/// </summary>
	private License.LicenseClient GetClient()
	{
		return new License.LicenseClient(_channel);
	}

	/// <summary>
	/// Sends one Check call. Example: with false and no reply within 10 seconds, the deadline
	/// passes, the RpcException is caught and false is returned. With true, the call has no
	/// deadline and any RpcException is rethrown.
	/// </summary>
	public bool CheckIsAvailable(bool throwExceptions)
	{
		var client = GetClient();

		try
		{
			CallOptions callOptions = default;
			if (!throwExceptions)
			{
				callOptions = callOptions.WithDeadline(DateTime.UtcNow.AddSeconds(10));
			}

			client.Check(new EmptyRequest(), callOptions);
		}
		catch (RpcException)
		{
			// Only RpcException is caught. Any other exception escapes whatever throwExceptions is
			// set to.
			if (throwExceptions)
			{
				throw;
			}

			return false;
		}

		return true;
	}

	public int OpenSession(ref string session, ref string licenseFilename)
	{
		var client = GetClient();

		// Protobuf string fields reject null, so a null argument throws ArgumentNullException
		// while the request is being built. A failed call surfaces as RpcException, not -1.
		var result = client.OpenSession(new OpenSessionRequest
		{
			Session = session,
			LicenseFilename = licenseFilename
		});

		// Only the Result code comes back. session and licenseFilename are sent but never
		// overwritten from the reply.
		return result.Result;
	}

	public int CloseSession()
	{
		var client = GetClient();

		var result = client.CloseSession(new CloseSessionRequest());
		return result.Result;
	}

	public int GetLastException(ref string msg, ref int helpCtx)
	{
		var client = GetClient();

		// The request carries nothing. msg and helpCtx are pure outputs taken from the reply.
		var result = client.GetLastException(new GetLastExceptionRequest());

		msg = result.Msg;
		helpCtx = result.HelpCtx;

		return result.Result;
	}

	public int ImportData(ref string data)
	{
		var client = GetClient();

		var result = client.ImportData(new ImportDataRequest
		{
			Data = data
		});

		return result.Result;
	}

	public int ImportEmergencyCode(ref string emergencyCode)
	{
		var client = GetClient();

		var result = client.ImportEmergencyCode(new ImportEmergencyCodeRequest
		{
			EmergencyCode = emergencyCode
		});

		return result.Result;
	}

	public int QueryProperty(ref string query, ref string result)
	{
		var client = GetClient();

		var queryResult = client.QueryProperty(new QueryPropertyRequest
		{
			Query = query
		});

		// query is only sent; result is overwritten with the reply's Value.
		result = queryResult.Value;

		return queryResult.Result;
	}

	public int RegisterMobileAccess(ref string computername, ref string installationCode)
	{
		var client = GetClient();

		var result = client.RegisterMobileAccess(new RegisterMobileAccessRequest
		{
			ComputerName = computername,
			InstallationCode = installationCode
		});

		return result.Result;
	}

	public int UnregisterMobileAccess(ref string computername, ref string installationCode)
	{
		var client = GetClient();

		var result = client.UnregisterMobileAccess(new UnregisterMobileAccessRequest
		{
			ComputerName = computername,
			InstallationCode = installationCode
		});

		return result.Result;
	}

	public int GetLicenseDataByDialog(int AWnd, ref string AConnection, ref string ALicense, ref string ANewLicense)
	{
		var client = GetClient();

		var result = client.GetLicenseDataByDialog(new GetLicenseDataByDialogRequest
		{
			Wnd = AWnd,
			Connection = AConnection,
			License = ALicense,
			NewLicense = ANewLicense
		});

		// All three strings travel both ways: they are sent in the request and then replaced by
		// the reply's fields.
		AConnection = result.Connection;
		ALicense = result.License;
		ANewLicense = result.NewLicense;

		return result.Result;
	}

	public int GetLocLicenseDataByDialog(int AWnd, string ALocalizationXML, ref string AConnection, ref string ALicense, ref string ANewLicense)
	{
		var client = GetClient();

		var result = client.GetLocLicenseDataByDialog(new GetLocLicenseDataByDialogRequest
		{
			Wnd = AWnd,
			LocalizationXml = ALocalizationXML,
			Connection = AConnection,
			License = ALicense,
			NewLicense = ANewLicense
		});

		AConnection = result.Connection;
		ALicense = result.License;
		ANewLicense = result.NewLicense;

		return result.Result;
	}

	public int GetLicenseGUILastException(ref string message, ref int helpContext)
	{
		var client = GetClient();

		// Unlike GetLastException, the current message and helpContext are also sent before being
		// replaced from the reply.
		var result = client.GetLicenseGUILastException(new GetLicenseGUILastExceptionRequest
		{
			Message = message,
			HelpContext = helpContext
		});

		message = result.Message;
		helpContext = result.HelpContext;

		return result.Result;
	}

	public int GetLicenseDataFromWeb(int AWnd, ref string AConnection, ref string ALicense, ref string ANewLicense)
	{
		var client = GetClient();

		var result = client.GetLicenseDataFromWeb(new GetLicenseDataFromWebRequest
		{
			Wnd = AWnd,
			Connection = AConnection,
			License = ALicense,
			NewLicense = ANewLicense
		});

		AConnection = result.Connection;
		ALicense = result.License;
		ANewLicense = result.NewLicense;

		return result.Result;
	}

	public int GetLozalizedError(int AWnd, string ALocalizationXML, int AErorCode, ref string AErrorContent)
	{
		var client = GetClient();

		var result = client.GetLozalizedError(new GetLozalizedErrorRequest
		{
			Wnd = AWnd,
			LocalizationXml = ALocalizationXML,
			ErrorCode = AErorCode,
			ErrorContent = AErrorContent
		});

		// AErrorContent is sent with the request and then replaced by the reply's text.
		AErrorContent = result.ErrorContent;

		return result.Result;
	}

	public int ShowEmergencyDialog(int AWnd, ref string AInstallationCode, ref string AEmergencyCode)
	{
		var client = GetClient();

		var result = client.ShowEmergencyDialog(new ShowEmergencyDialogRequest
		{
			Wnd = AWnd,
			InstallationCode = AInstallationCode,
			EmergencyCode = AEmergencyCode
		});

		// Both codes are sent and then replaced by the reply's values.
		AInstallationCode = result.InstallationCode;
		AEmergencyCode = result.EmergencyCode;

		return result.Result;
	}

	public int ShowLocEmergencyDialog(int AWnd, string ALocalizationXML, ref string AInstallationCode, ref string AEmergencyCode)
	{
		var client = GetClient();

		var result = client.ShowLocEmergencyDialog(new ShowLocEmergencyDialogRequest
		{
			Wnd = AWnd,
			LocalizationXml = ALocalizationXML,
			InstallationCode = AInstallationCode,
			EmergencyCode = AEmergencyCode
		});

		AInstallationCode = result.InstallationCode;
		AEmergencyCode = result.EmergencyCode;

		return result.Result;
	}

	public void Dispose()
	{
		// Closes only this instance's channel. The static LicenseProxy is not touched here, so
		// later instances keep using it.
		_channel?.Dispose();
	}
}
