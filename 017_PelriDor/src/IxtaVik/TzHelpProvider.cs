using System.Windows.Forms;

namespace IxtaVik
{
	/// <summary>
	/// A help provider whose keywords are help topics: F1 on a control opens its topic.
	/// </summary>
	public class TzHelpProvider : HelpProvider
	{
		public virtual void SetHelpKeyword(Control ctl, TzHelpTopic topic)
		{
			SetHelpNavigator(ctl, HelpNavigator.KeywordIndex);
			SetHelpKeyword(ctl, topic.ToString());
		}
	}
}
