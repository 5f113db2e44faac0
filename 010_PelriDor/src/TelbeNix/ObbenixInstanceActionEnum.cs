/*
 * Two choices for an instance action: create a new one or manage.
 */
namespace TelbeNix
{
    public enum ObbenixInstanceActionEnum
    {
        New, Manage
    }
}
