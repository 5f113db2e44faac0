/*
 * Callback signature that receives the delete-message event arguments as one object.
 */
namespace PelriDor
{
    public delegate void GridDeleteMessageEventHandler(GridDeleteMessageEventArgs args);
}
