namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// Link label with app-standard colors and no underline.
/// </summary>
public class ObbenixLinkLabel : LinkLabel
{
	public ObbenixLinkLabel() : base()
	{
		// Visited links keep the pressed color, so a used link looks like a pressed one.
		LinkColor = Common.Style.AppColors.BrandForegroundLink.Color;
		ActiveLinkColor = Common.Style.AppColors.BrandForegroundLinkHover.Color;
		VisitedLinkColor = Common.Style.AppColors.BrandForegroundLinkPressed.Color;
		LinkBehavior = LinkBehavior.NeverUnderline;
	}
}
