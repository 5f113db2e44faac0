// Stand-in for the licence proxy program "OBBENIX License", which hosts the licence vendor's native
// libraries (and through them its licence server); neither can be had here. It runs on 033's proxy
// hosting like the real program, and its licence service refuses every call.
using System.Threading.Tasks;
using Grpc.Core;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.BaseProxy.Hosting;

namespace Obbenix.License.StandIn
{
    public static class Program
    {
        public static Task Main(string[] args) => new GrpcService<RefusingStartup, LicenseProxyInfo>().Run(args);
    }

    public class RefusingStartup : Startup<LicenseProxyInfo>
    {
        protected override void OnConfigureServices(IServiceCollection services)
        {
        }

        protected override void OnMapGrpcService(IEndpointRouteBuilder endpoints)
        {
            endpoints.MapGrpcService<RefusingLicenseService>();
        }
    }

    /// <summary>
    /// Answers each licence call with a failure code and leaves its values unchanged; the last error
    /// says why.
    /// </summary>
    public class RefusingLicenseService : License.LicenseBase
    {
        public const int Refused = -1;

        public const string Reason = "No licence server can be reached: every licence call is refused.";

        public override Task<EmptyResponse> Check(EmptyRequest request, ServerCallContext context) =>
            Task.FromResult(new EmptyResponse());

        public override Task<OpenSessionResponse> OpenSession(OpenSessionRequest request, ServerCallContext context) =>
            Task.FromResult(new OpenSessionResponse { Result = Refused, Session = request.Session });

        public override Task<CloseSessionResponse> CloseSession(CloseSessionRequest request, ServerCallContext context) =>
            Task.FromResult(new CloseSessionResponse { Result = Refused });

        public override Task<QueryPropertyResponse> QueryProperty(QueryPropertyRequest request, ServerCallContext context) =>
            Task.FromResult(new QueryPropertyResponse { Result = Refused });

        public override Task<GetLastExceptionResponse> GetLastException(GetLastExceptionRequest request, ServerCallContext context) =>
            Task.FromResult(new GetLastExceptionResponse { Result = 0, Msg = Reason });

        public override Task<ImportDataResponse> ImportData(ImportDataRequest request, ServerCallContext context) =>
            Task.FromResult(new ImportDataResponse { Result = Refused });

        public override Task<ImportEmergencyCodeResponse> ImportEmergencyCode(ImportEmergencyCodeRequest request, ServerCallContext context) =>
            Task.FromResult(new ImportEmergencyCodeResponse { Result = Refused });

        public override Task<RegisterMobileAccessResponse> RegisterMobileAccess(RegisterMobileAccessRequest request, ServerCallContext context) =>
            Task.FromResult(new RegisterMobileAccessResponse { Result = Refused });

        public override Task<UnregisterMobileAccessResponse> UnregisterMobileAccess(UnregisterMobileAccessRequest request, ServerCallContext context) =>
            Task.FromResult(new UnregisterMobileAccessResponse { Result = Refused });

        public override Task<GetLicenseDataByDialogResponse> GetLicenseDataByDialog(GetLicenseDataByDialogRequest request, ServerCallContext context) =>
            Task.FromResult(new GetLicenseDataByDialogResponse { Result = Refused, Connection = request.Connection, License = request.License, NewLicense = request.NewLicense });

        public override Task<GetLocLicenseDataByDialogResponse> GetLocLicenseDataByDialog(GetLocLicenseDataByDialogRequest request, ServerCallContext context) =>
            Task.FromResult(new GetLocLicenseDataByDialogResponse { Result = Refused, Connection = request.Connection, License = request.License, NewLicense = request.NewLicense });

        public override Task<GetLicenseGUILastExceptionResponse> GetLicenseGUILastException(GetLicenseGUILastExceptionRequest request, ServerCallContext context) =>
            Task.FromResult(new GetLicenseGUILastExceptionResponse { Result = 0, Message = Reason });

        public override Task<GetLicenseDataFromWebResponse> GetLicenseDataFromWeb(GetLicenseDataFromWebRequest request, ServerCallContext context) =>
            Task.FromResult(new GetLicenseDataFromWebResponse { Result = Refused, Connection = request.Connection, License = request.License, NewLicense = request.NewLicense });

        public override Task<GetLozalizedErrorResponse> GetLozalizedError(GetLozalizedErrorRequest request, ServerCallContext context) =>
            Task.FromResult(new GetLozalizedErrorResponse { Result = 0, ErrorContent = Reason });

        public override Task<ShowEmergencyDialogResponse> ShowEmergencyDialog(ShowEmergencyDialogRequest request, ServerCallContext context) =>
            Task.FromResult(new ShowEmergencyDialogResponse { Result = Refused, InstallationCode = request.InstallationCode, EmergencyCode = request.EmergencyCode });

        public override Task<ShowLocEmergencyDialogResponse> ShowLocEmergencyDialog(ShowLocEmergencyDialogRequest request, ServerCallContext context) =>
            Task.FromResult(new ShowLocEmergencyDialogResponse { Result = Refused, InstallationCode = request.InstallationCode, EmergencyCode = request.EmergencyCode });
    }
}
