using IxtaVik;

namespace TelbeNix
{
    /// <summary>
    /// Callback that receives the ObbenixInstance the event concerns.
    /// </summary>
    public delegate void ObbenixInstanceEventHandler(ObbenixInstance instance);
}
