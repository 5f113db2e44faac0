/*
 * Returns an id, status, WebSocket URL and message as four strings; status is free text, so no set
 * of allowed values is enforced here.
 */
namespace Fusion.Inscribe.Printing.Model
{
    public class WebApiResponse
    {
        private string _id;
        private string _status;
        private string _webSocketURL;
        private string _message;

        public string ID { get => _id; set => _id = value; }
        public string Status { get => _status; set => _status = value; }
        public string WebSocketURL { get => _webSocketURL; set => _webSocketURL = value; }
        public string Message { get => _message; set => _message = value; }

    }
}
