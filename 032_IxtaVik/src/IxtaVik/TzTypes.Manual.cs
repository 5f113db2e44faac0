/*
 * Update check outcome: error is -1, none the zero default.
 */
namespace IxtaVik
{
    public enum TzUpdateResult { error = -1, none = 0, updateExists = 1, upatesNotExists = 2 }
}
