/*
 * Holds two flags, Success and isValid, both false until set; isValid is backed by the field
 * _validate.
 */
namespace Fusion.Inscribe.Printing.Model
{
    public class UploadResponse
    {
        private bool _success;
        private bool _validate;

        public bool Success { get => _success; set => _success = value; }
        public bool isValid { get => _validate; set => _validate = value; }

    }
}
