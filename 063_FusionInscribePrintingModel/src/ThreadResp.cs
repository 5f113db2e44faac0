/*
 * Pairs a WebApiResponse with a ServiceControllerStatus; the status defaults to 0, which is not
 * one of that enum's named states, until set.
 */
using System.ServiceProcess;

namespace Fusion.Inscribe.Printing.Model
{
    public class ThreadResp
    {
        private WebApiResponse webapiRes;
        private ServiceControllerStatus serviceStatus;

        public WebApiResponse WebApiResponse { get => webapiRes; set => webapiRes = value; }
        public ServiceControllerStatus ServiceControllerStatus { get => serviceStatus; set => serviceStatus = value; }
    }
}
