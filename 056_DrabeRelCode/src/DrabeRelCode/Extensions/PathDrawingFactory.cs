/*
 * Makes the drawing factory produce Geometry results by setting its result generator to a
 * PathGenerator.
 */
using System.Windows.Media;

namespace DrabeRelCode.Extensions
{
    internal sealed class PathDrawingFactory : IDrawingFactory<Geometry>
    {
        public PathDrawingFactory()
        {
            m_ResultImageGenerator = new PathGenerator();
        }
    }
}
