/*
 * Collects error items, one TzErrorItem per call.
 */
namespace IxtaVik
{
    public interface IErrorManager
    {
        void AddErrorItem(TzErrorItem errorItem);
    }
}
