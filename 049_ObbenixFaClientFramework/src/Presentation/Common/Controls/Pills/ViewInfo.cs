/*
 * Carries the layout rectangle and side margins that SetViewInfo applies to a pill.
 */
using System.Drawing;

namespace Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills
{
    public record ViewInfo(Rectangle Bounds, int LeftMargin, int RightMargin);
}
