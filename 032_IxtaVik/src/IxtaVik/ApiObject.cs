/*
 * Holds an API key, a login and two certificate thumbprints as read-only strings that are assigned
 * once by the constructor.
 */
namespace IxtaVik
{
    using System.Linq.Expressions;

    public class ApiObject
    {
        public string ApiKey { get; }
        public string Login { get; }
        public string ClientCertThumbprint { get; }
        public string ServerCertThumbprint { get; }

        /// <summary>
        /// Stores each argument as given, so null or empty values pass through unchecked.
        /// </summary>
        public ApiObject(string ApiKey, string Login, string ClientCertThumbprint, string ServerCertThumbprint)
        {
            this.ApiKey = ApiKey;
            this.Login = Login;
            this.ClientCertThumbprint = ClientCertThumbprint;
            this.ServerCertThumbprint = ServerCertThumbprint;
        }
    }
}
