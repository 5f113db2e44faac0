/*
 * Wraps a single message string, null until set, with no logic.
 */
namespace Fusion.Inscribe.Printing.Model
{
    public class ThreadError
    {
        private string _Message;

        public string Message { get => _Message; set => _Message = value; }
    }
}
