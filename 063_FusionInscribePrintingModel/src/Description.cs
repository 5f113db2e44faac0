/*
 * Wraps a single string, exposed as en, with no added logic.
 */
namespace Fusion.Inscribe.Printing.Model
{
    public class Description
    {
        private string _en;

        public string en { get => _en; set => _en = value; }
    }
}
