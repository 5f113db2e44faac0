/*
 * Holds one string id, exposed through a property named _id.
 */
namespace Fusion.Inscribe.Printing.Model
{
    public class Files
    {
        private string _idValue;

        public string _id { get => _idValue; set => _idValue = value; }
    }
}
