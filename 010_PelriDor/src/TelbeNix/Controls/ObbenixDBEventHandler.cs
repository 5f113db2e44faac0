using IxtaVik;

namespace TelbeNix.Controls
{
    /// <summary>
    /// Callback that receives the database (ObbenixDB) the event concerns.
    /// </summary>
    public delegate void ObbenixDBEventHandler(ObbenixDB db);
}
