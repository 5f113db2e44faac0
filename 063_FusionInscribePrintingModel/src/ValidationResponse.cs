/*
 * Has the same two flags as UploadResponse, both false by default, and adds a message string that
 * starts null.
 */
namespace Fusion.Inscribe.Printing.Model
{
    public class ValidationResponse
    {
        private bool _success;
        private bool _validate;
        private string _message;

        public bool Success { get => _success; set => _success = value; }
        public bool isValid { get => _validate; set => _validate = value; }
        public string Message { get => _message; set => _message = value; }
    }
}
