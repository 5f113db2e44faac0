namespace PelriDor;

/// <summary>
/// A TzCheckBox that stays in the Tab order after it is checked.
/// </summary>
public class TzCheckBox2 : TzCheckBox
{
	protected override void InitControl()
	{
		base.InitControl();
		withTabStop = true;
		base.TabStop = true;
	}
}
