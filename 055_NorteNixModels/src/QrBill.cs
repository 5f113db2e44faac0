/*
 * Holds a single string, content, with no logic or defaults.
 */
namespace NorteNix.Models
{
    public class QrBill
    {
        public string content { get; set; }
    }
}
